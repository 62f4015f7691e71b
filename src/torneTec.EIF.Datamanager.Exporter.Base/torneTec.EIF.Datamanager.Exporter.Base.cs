/*
 * Registers exporter support with the data kernel and exposes resource lookups through a resource
 * class; the disabled warning 1591 is the compiler warning for missing XML doc comments. A
 * generator creates exporter objects and, when its argument list matches a three-type schema,
 * writes Name, Processors and GeneratorExporterInfo onto each new object. Static relation
 * providers answer three relation names by building a redirect relation on the management access.
 * Property-set classes wrap base accessors in read-only decorators, or in delete-propagating
 * accessors for IsDeleted. The generator and each property-set class fetch their accessors from
 * the base access during construction, so the kernel field must be assigned before InitAccessors
 * runs.
 */
#pragma warning disable 1591

#region Generators
namespace torneTec.EIF.Datamanager.Exporter.Base.Generator
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using TorneTec.Hbc.Data;
    using TorneTec.Hbc.Data.Management;
    using torneTec.EIF.Tools;

    /// <summary>
    /// ExporterGenerator class.
    /// </summary>
    [Generator("torneTec_EIF_Exporter")]
    public class ExporterGenerator : TorneTec.Hbc.Data.Helpers.Generator.GeneratorBase<TorneTec.Hbc.Data.IObjectBase>
    {
        /// <summary>
        /// Base access from which every accessor and the inner generator are fetched; both
        /// constructors assign it before calling InitAccessors, which dereferences it.
        /// </summary>
        private TorneTec.Hbc.Data.Access dataKernel;

        /// <summary>
        /// Accessor used by Generate1 to write the first argument onto each generated object.
        /// </summary>
        private TorneTec.Hbc.Data.IDataAccessor<System.String> datName;

        /// <summary>
        /// Accessor used by Generate1 to write the second argument, a list of strings, onto each
        /// generated object.
        /// </summary>
        private TorneTec.Hbc.Data.IDataAccessor<System.Collections.Generic.IList<System.String>> datProcessors;

        /// <summary>
        /// Accessor used by Generate1 to write the third argument onto each generated object.
        /// </summary>
        private TorneTec.Hbc.Data.IDataAccessor<System.String> datGeneratorExporterInfo;

        /// <summary>
        /// Inner generator looked up under the same name as this class's Generator attribute;
        /// Generate1 delegates creation of the bare object to it.
        /// </summary>
        private TorneTec.Hbc.Data.IGenerator<TorneTec.Hbc.Data.IObjectBase> gen;

        private TorneTec.Hbc.Data.IObjectBase follower;

        private TorneTec.Hbc.Data.IObjectBase parent;

        /// <summary>
        /// Initializes a new instance of the ExporterGenerator class.
        /// </summary>
        /// <param name="dataKernel">data access of data kernel.</param>
        /// <param name="parent">parent object.</param>
        /// <param name="follower">follower object.</param>
        public ExporterGenerator(TorneTec.Hbc.Data.Access dataKernel, TorneTec.Hbc.Data.IObjectBase parent, TorneTec.Hbc.Data.IObjectBase follower)
        {
            this.dataKernel = dataKernel;
            this.follower = follower;
            this.parent = parent;
            // Must follow the dataKernel assignment, otherwise the accessor lookups would run on a
            // null field.
            this.InitAccessors();
        }

        /**<summary>Initializes accessors.</summary>*/
        private void InitAccessors()
        {
            // Accessors are looked up by property name string, so these names must match the names
            // used by the property-set classes in the Entities namespace.
            this.datName = this.dataKernel.DataAspect.GetDataAccessor<System.String>("Name");
            this.datProcessors = this.dataKernel.DataAspect.GetDataAccessor<System.Collections.Generic.IList<System.String>>("Processors");
            this.datGeneratorExporterInfo = this.dataKernel.DataAspect.GetDataAccessor<System.String>("GeneratorExporterInfo");
            this.gen = this.dataKernel.DataAspect.GetGenerator<TorneTec.Hbc.Data.IObjectBase>("torneTec_EIF_Exporter");
        }

        /**
         * <summary>
         *  Initializes a new instance of the ExporterGenerator class
         *  from the initialization information of the data kernel.
         * </summary>
         */
        public ExporterGenerator(TorneTec.Hbc.Data.Management.IInitializationInfo initInfo)
        {
            // Unlike the first constructor, parent and follower stay null here, and the kernel
            // comes from BaseAccess, as in the property-set classes.
            this.dataKernel = initInfo.BaseAccess;
            InitAccessors();
        }

        /// <summary>
        /// Produces one object per call: the arguments are checked against ParameterSets, the
        /// object is always created by the inner generator, and the three properties are written
        /// only when the check returned 0. For example, ("Exp1", a list holding "P1", "info")
        /// writes all three values, while an argument list whose check returns anything else yields
        /// an object with none of them set.
        /// </summary>
        public TorneTec.Hbc.Data.IObjectBase Generate1(System.Collections.IList args)
        {
            TorneTec.Hbc.Data.IObjectBase result = null;

            var mappingDataFlag = false;

            var Name = "";

            System.Collections.Generic.IList<System.String> Processors = null;

            var GeneratorExporterInfo = "";

            // A result of 0 is the only value that enables mapping; the casts below rely on the
            // positions and types of the single set in ParameterSets.
            int checkValueResult = torneTec.EIF.Tools.ArgumentParser.CheckArgumentSchema(args, ParameterSets);

            if (checkValueResult == 0)
            {
                Name = (System.String)args[0];

                Processors = (System.Collections.Generic.IList<System.String>)args[1];

                GeneratorExporterInfo = (System.String)args[2];

                mappingDataFlag = true;
            }

            // Runs whether or not the arguments matched, so bad arguments do not stop creation;
            // they only skip the property writes.
            result = gen.Generate();

            // Values are written after creation because the accessors need an existing object to
            // write to.
            if (mappingDataFlag)
            {
                datName.SetValue(result, Name);
                
                datProcessors.SetValue(result, Processors);
                
                datGeneratorExporterInfo.SetValue(result, GeneratorExporterInfo);
            }

            return result;
        }

        /// <summary>
        /// Calls Generate1 n times with the same argument list and collects the results eagerly in
        /// a list; n of 0 or less returns an empty list, and n of 3 returns three separately
        /// generated objects.
        /// </summary>
        public override IEnumerable<TorneTec.Hbc.Data.IObjectBase> GenerateMultiple1(int n, System.Collections.IList args)
        {
            var result = new List<TorneTec.Hbc.Data.IObjectBase>();
            for (var i = 0; i < n; ++i)
            {
                result.Add(Generate1(args));
            }

            return result;
        }

        /// <summary>
        /// Provides a string representation of the generator.
        /// </summary>
        /// <returns>generator name.</returns>
        public override string ToString()
        {
            // Same string as the Generator attribute and the inner generator lookup.
            return "torneTec_EIF_Exporter";
        }
		
        /// <summary>
        /// A single accepted signature: string, list of strings, string, in that order. Generate1
        /// casts fixed positions 0 to 2, so adding or reordering sets requires matching changes
        /// there.
        /// </summary>
        private static Type[][] ParameterSets = new Type[1][] {
                        new Type[] { typeof(string),
typeof(IList<string>),
typeof(string)}
            };
    }
}
#endregion

namespace torneTec.EIF.Datamanager.Exporter.Base.Relation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using TorneTec.Hbc.Data;
    using TorneTec.Hbc.Data.Management;

    /// <summary>
    /// Each RelationAccessor name is served by the static provider below that carries the same name
    /// in its RelationAccessorProvider attribute.
    /// </summary>
    [RelationAccessor("torneTec_EIF_Exporter_Application")]
    [RelationAccessor("torneTec_EIF_Exporter_Config")]
    [RelationAccessor("torneTec_EIF_Exporter")]
    public class Relations
    {
        #region Exporter Attributes

        /// <summary>
        /// Builds the relation by asking the management access for a "torneTec_EIF_Redirect"
        /// accessor, passing args[0] and two base relations: the exporter entities relation and the
        /// exporter relation itself. args must hold at least one element, since index 0 is read
        /// without a check.
        /// </summary>
        [RelationAccessorProvider("torneTec_EIF_Exporter")]
        public static IRelationAccessor ExporterBaseRelation(IInitializationInfo initInfo, IList args)
        {
            return initInfo.Access.DataAspect.GetRelationAccessor(
                "torneTec_EIF_Redirect",
                args[0],
                initInfo.BaseAccess.DataAspect.GetRelationAccessor("torneTec_EIF_ExporterEntities"),
                initInfo.BaseAccess.DataAspect.GetRelationAccessor("torneTec_EIF_Exporter"));
        }

        /// <summary>
        /// Same redirect pattern as ExporterBaseRelation, with the exporter config relation as the
        /// final argument.
        /// </summary>
        [RelationAccessorProvider("torneTec_EIF_Exporter_Config")]
        public static IRelationAccessor ExporterConfigRelation(IInitializationInfo initInfo, IList args)
        {
            return initInfo.Access.DataAspect.GetRelationAccessor(
                "torneTec_EIF_Redirect",
                args[0],
                initInfo.BaseAccess.DataAspect.GetRelationAccessor("torneTec_EIF_ExporterEntities"),
                initInfo.BaseAccess.DataAspect.GetRelationAccessor("torneTec_EIF_Exporter_Config"));
            
        }

        /// <summary>
        /// Differs from the two providers above by passing the application entities relation
        /// instead of the exporter entities relation.
        /// </summary>
        [RelationAccessorProvider("torneTec_EIF_Exporter_Application")]
        public static IRelationAccessor ExporterApplicationRelation(IInitializationInfo initInfo, IList args)
        {
            return initInfo.Access.DataAspect.GetRelationAccessor(
                "torneTec_EIF_Redirect",
                args[0],
                initInfo.BaseAccess.DataAspect.GetRelationAccessor("torneTec_EIF_ApplicationEntities"),
                initInfo.BaseAccess.DataAspect.GetRelationAccessor("torneTec_EIF_Exporter_Application"));
        } 
        #endregion
    }
}

#region Entities
namespace torneTec.EIF.Datamanager.Exporter.Base.Entities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using torneTec.Common.Foundation.FundamentalTypes;
    using torneTec.EIF.Tools;
    using TorneTec.Hbc.Data;
    using TorneTec.Hbc.Data.Management;
    using TorneTec.Hbc.Data.Helpers.DataAccessor;
    using TorneTec.Hbc.Data.Helpers.RelationAccessor;
    using System.CodeDom.Compiler;
    using System.Resources;
    using System.Globalization;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Properties that are object related.
    /// </summary>
    [PropertySet("torneTec_EIF_ExportConfigurable")]
    public class ExportConfigurable
    {
        /**<summary>Data kernel of bean.</summary>*/
        private Access dataKernel;

        /**<summary>Management data kernel of bean.</summary>*/
        private Access dataManagement;

        /// <summary>
        /// Raw base accessor; Enabled only ever hands it out wrapped in a decorator.
        /// </summary>
        private IDataAccessor<bool> datEnabled;

        /// <summary>
        /// Stored as Bool3 in the base kernel but exposed as bool by IsDeleted through the
        /// propagation accessor.
        /// </summary>
        private IDataAccessor<Bool3> datIsDeleted;

        /**<summary>Initializes accessors.</summary>*/
        private void InitAccessors()
        {
            this.datEnabled = this.dataKernel.DataAspect.GetDataAccessor<bool>("Enabled");
            this.datIsDeleted = this.dataKernel.DataAspect.GetDataAccessor<Bool3>("IsDeleted");
        }

        /// <summary>
        /// Initializes a new instance of the ExportConfigurable class.
        /// </summary>
        /// <param name="initInfo">Information about the data kernel.</param>
        public ExportConfigurable(IInitializationInfo initInfo)
        {
            this.dataKernel = initInfo.BaseAccess;
            this.dataManagement = initInfo.Access;
            InitAccessors();
        }

        /// <summary>
        /// Each call wraps the same base accessor in a new decorator whose settable function is
        /// SettableFunctions.ReadOnly, so every returned instance reads the same stored value.
        /// </summary>
        [DataAccessorProvider]
        public IDataAccessor<bool> Enabled(IList args)
        {
            var da = new SimpleDecoratorDataAccessor<bool>(this.datEnabled);
            da.SettableFunction = TorneTec.Hbc.Data.Helpers.Function.SettableFunctions.ReadOnly;
            return da;
        }

        #region IsDeleted
        [DataAccessorProvider]
        public IDataAccessor<bool> IsDeleted(IList args)
        {
            // Pairs the base Bool3 accessor with the management kernel's bool IsDeleted accessor.
            var da = new DeletePropagationDataAccessor(
                this.datIsDeleted,
                this.dataManagement.DataAspect.GetDataAccessor<bool>("IsDeleted"));
            // Assigns the combination of the Srec segment and A2L IF_DATA exporter file relations
            // as PreDelete; Exporter.IsDeleted has the same pairing but no PreDelete.
            da.PreDelete =
                new CombinedRelationAccessor(
                    this.dataKernel.DataAspect.GetRelationAccessor("torneTec_EIF_Exporter_File_Srec_Segment"),
                    this.dataKernel.DataAspect.GetRelationAccessor("torneTec_EIF_Exporter_File_A2L_IF_DATA"));
            return da;
        }
        #endregion
    }
}

namespace torneTec.EIF.Datamanager.Exporter.Base.Entities
{
    using System;
    using System.Collections;
    using torneTec.Common.Foundation.FundamentalTypes;
    using TorneTec.Hbc.Data;
    using TorneTec.Hbc.Data.Management;
    using TorneTec.Hbc.Data.Helpers.DataAccessor;

    [PropertySet("torneTec_EIF_Exporter")]
    public class Exporter
    {
        /// <summary>
        /// Base access; InitAccessors fetches both accessors from it.
        /// </summary>
        private Access dataKernel;

        /// <summary>
        /// Management access; IsDeleted fetches the bool IsDeleted accessor from it on every call.
        /// </summary>
        private Access dataManagement;

        private IDataAccessor<string> datGeneratorExporterInfo;

        private IDataAccessor<Bool3> datIsDeleted;

        private void InitAccessors()
        {
            this.datGeneratorExporterInfo = this.dataKernel.DataAspect.GetDataAccessor<string>("GeneratorExporterInfo");
            this.datIsDeleted = this.dataKernel.DataAspect.GetDataAccessor<Bool3>("IsDeleted");
        }

        public Exporter(IInitializationInfo initInfo)
        {
            this.dataKernel = initInfo.BaseAccess;
            this.dataManagement = initInfo.Access;
            InitAccessors();
        }

        /// <summary>
        /// The only provider here whose attribute names its property explicitly; the wrapper uses
        /// the same ReadOnly settable function as the other read-only providers.
        /// </summary>
        [DataAccessorProvider("GeneratorExporterInfo")]
        public IDataAccessor<string> GeneratorExporterInfo(IList args)
        {
            var da = new SimpleDecoratorDataAccessor<string>(this.datGeneratorExporterInfo);
            da.SettableFunction = TorneTec.Hbc.Data.Helpers.Function.SettableFunctions.ReadOnly;
            return da;
        }

        [DataAccessorProvider]
        public IDataAccessor<bool> IsDeleted(IList args)
        {
            // Builds a new propagation accessor per call from the cached base accessor and the
            // management IsDeleted accessor.
            return new DeletePropagationDataAccessor(
                this.datIsDeleted,
                this.dataManagement.DataAspect.GetDataAccessor<bool>("IsDeleted"));
        }
    }
}

namespace torneTec.EIF.Datamanager.Exporter.Base.Entities {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using torneTec.Common.Foundation.FundamentalTypes;
    using TorneTec.Hbc.Data;
    using TorneTec.Hbc.Data.Management;
    using TorneTec.Hbc.Data.Helpers.DataAccessor;

    /// <summary>
    /// Exposes the Processors list that ExporterGenerator writes through its own, unwrapped
    /// accessor.
    /// </summary>
    [PropertySet("torneTec_EIF_Processorsable")]
    public class Processorsable
    {
        private Access dataKernel;

        private Access dataManagement;

        /// <summary>
        /// Raw base accessor for Processors; ExporterGenerator writes through its own accessor of
        /// the same name, not through this wrapper.
        /// </summary>
        private IDataAccessor<IList<string>> datProcessors;

        private void InitAccessors()
        {
            this.datProcessors = this.dataKernel.DataAspect.GetDataAccessor<IList<string>>("Processors");
        }

        public Processorsable(IInitializationInfo initInfo)
        {
            this.dataKernel = initInfo.BaseAccess;
            this.dataManagement = initInfo.Access;
            InitAccessors();
        }

        [DataAccessorProvider]
        public IDataAccessor<IList<string>> Processors(IList args)
        {
            // Each call returns a new decorator over the same base accessor.
            var da = new SimpleDecoratorDataAccessor<IList<string>>(this.datProcessors);
            da.SettableFunction = TorneTec.Hbc.Data.Helpers.Function.SettableFunctions.ReadOnly;
            return da;
        }
    }
}

namespace torneTec.EIF.Datamanager.Exporter.Base.Entities
{
    using System;
    using System.Collections;
    using TorneTec.Hbc.Data;
    using TorneTec.Hbc.Data.Management;
    using TorneTec.Hbc.Data.Helpers.DataAccessor;

    /// <summary>
    /// Exposes SWModule with the same read-only wrapping pattern as the other property sets.
    /// </summary>
    [PropertySet("torneTec_EIF_ExportConfigurableExt")]
    public class ExportConfigurableExt
    {
        private Access dataKernel;

        private Access dataManagement;

        /// <summary>
        /// Raw base accessor for SWModule, cached once at construction.
        /// </summary>
        private IDataAccessor<string> datSWModule;

        private void InitAccessors()
        {
            this.datSWModule = this.dataKernel.DataAspect.GetDataAccessor<string>("SWModule");
        }

        public ExportConfigurableExt(IInitializationInfo initInfo)
        {
            this.dataKernel = initInfo.BaseAccess;
            this.dataManagement = initInfo.Access;
            InitAccessors();
        }

        [DataAccessorProvider]
        public IDataAccessor<string> SWModule(IList args)
        {
            // A new decorator per call over the cached accessor, with settable function
            // SettableFunctions.ReadOnly.
            var da = new SimpleDecoratorDataAccessor<string>(this.datSWModule);
            da.SettableFunction = TorneTec.Hbc.Data.Helpers.Function.SettableFunctions.ReadOnly;
            return da;
        }
    }
}

#endregion

#region Properties
namespace torneTec.EIF.Datamanager.Exporter.Base.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Configuration {
        
        /// <summary>
        /// Stays null until the ResourceManager getter first runs, then holds the instance it
        /// created.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Remains null until the Culture setter assigns a value.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Configuration() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Creates the manager on first access and returns the cached one afterwards.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's full name in this assembly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("torneTec.EIF.Datamanager.Exporter.Base.Properties.Configuration", typeof(Configuration).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // Changes the culture shared by every user of this class, since the field is
                // static.
                resourceCulture = value;
            }
        }
    }
}
#endregion
#pragma warning restore 1591
