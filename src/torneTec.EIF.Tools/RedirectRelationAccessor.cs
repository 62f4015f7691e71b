namespace torneTec.EIF.Tools
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using TorneTec.Hbc.Data;
    using TorneTec.Hbc.Data.Management;

    /// <summary>
    /// A relation redirected to the objects held in the entities containers of one object.
    /// </summary>
    [RelationAccessor("torneTec_EIF_Redirect")]
    public class RedirectRelationAccessor : IRelationAccessor
    {
        private IObjectBase target;

        private IRelationAccessor entities;

        private IRelationAccessor relation;

        /// <summary>
        /// Initializes a new instance of the RedirectRelationAccessor class.
        /// </summary>
        /// <param name="target">object whose entities containers are read.</param>
        /// <param name="entities">relation from the target to its entities containers.</param>
        /// <param name="relation">relation from each container to the objects it holds.</param>
        public RedirectRelationAccessor(IObjectBase target, IRelationAccessor entities, IRelationAccessor relation)
        {
            this.target = target;
            this.entities = entities;
            this.relation = relation;
        }

        /// <summary>
        /// args must be the target object, then the entities relation, then the relation; fewer or
        /// other values throw on the index or the cast.
        /// </summary>
        [RelationAccessorProvider("torneTec_EIF_Redirect")]
        public static IRelationAccessor RedirectRelation(IInitializationInfo initInfo, IList args)
        {
            return new RedirectRelationAccessor((IObjectBase)args[0], (IRelationAccessor)args[1], (IRelationAccessor)args[2]);
        }

        /// <summary>
        /// Answers, in order, what the relation relates to each entities container of the target.
        /// </summary>
        public IEnumerable<IObjectBase> GetRelated(IObjectBase obj)
        {
            // Deferred: each enumeration reads the containers again, so later changes show. Order
            // is the containers' order, then each container's own order.
            return this.entities.GetRelated(this.target).SelectMany(container => this.relation.GetRelated(container));
        }
    }
}
