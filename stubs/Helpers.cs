// Stand-in for the helpers of the TorneTec.Hbc.Data data kernel that loads this plug-in.
namespace TorneTec.Hbc.Data.Helpers.Generator
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public abstract class GeneratorBase<T> : IGenerator<T>
    {
        public T Generate(params object[] args) => this.GenerateMultiple1(1, args).Single();

        public IEnumerable<T> GenerateMultiple(int n, params object[] args) => this.GenerateMultiple1(n, args);

        public abstract IEnumerable<T> GenerateMultiple1(int n, IList args);
    }
}

namespace TorneTec.Hbc.Data.Helpers.Function
{
    using System;

    public static class SettableFunctions
    {
        public static readonly Func<IObjectBase, bool> ReadOnly = obj => false;
    }
}

namespace TorneTec.Hbc.Data.Helpers.DataAccessor
{
    using System;
    using torneTec.Common.Foundation.FundamentalTypes;

    public class SimpleDecoratorDataAccessor<T>(IDataAccessor<T> inner) : IDataAccessor<T>
    {
        public Func<IObjectBase, bool> SettableFunction { get; set; }

        public T GetValue(IObjectBase obj) => inner.GetValue(obj);

        public void SetValue(IObjectBase obj, T value)
        {
            if (this.SettableFunction != null && !this.SettableFunction(obj))
            {
                throw new InvalidOperationException("The value is read-only.");
            }

            inner.SetValue(obj, value);
        }
    }

    /// <summary>Deletes what <see cref="PreDelete"/> relates to an object before the object itself.</summary>
    public class DeletePropagationDataAccessor(IDataAccessor<Bool3> isDeleted, IDataAccessor<bool> propagation) : IDataAccessor<bool>
    {
        public IRelationAccessor PreDelete { get; set; }

        public bool GetValue(IObjectBase obj) => isDeleted.GetValue(obj) == Bool3.True;

        public void SetValue(IObjectBase obj, bool value)
        {
            if (value && this.PreDelete != null)
            {
                foreach (var related in this.PreDelete.GetRelated(obj))
                {
                    propagation.SetValue(related, true);
                }
            }

            isDeleted.SetValue(obj, value ? Bool3.True : Bool3.False);
        }
    }
}

namespace TorneTec.Hbc.Data.Helpers.RelationAccessor
{
    using System.Collections.Generic;
    using System.Linq;

    public class CombinedRelationAccessor(params IRelationAccessor[] parts) : IRelationAccessor
    {
        public IEnumerable<IObjectBase> GetRelated(IObjectBase obj) => parts.SelectMany(p => p.GetRelated(obj));
    }
}
