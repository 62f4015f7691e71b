/*
 * Checks the plug-in as seen from a management layer over a kernel. Objects are made and related
 * directly in the kernel, and the assertions compare what the management layer answers with what
 * the kernel holds. The constructor loads the tools assembly and the exporter assembly into the
 * management layer. xUnit builds a new instance for each test, so no kernel state carries over
 * between tests. The private helpers at the end read and write the kernel directly and bypass the
 * plug-in.
 */
namespace torneTec.EIF.Datamanager.Exporter.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using torneTec.Common.Foundation.FundamentalTypes;
    using torneTec.EIF.Datamanager.Exporter.Base.Generator;
    using torneTec.EIF.Tools;
    using TorneTec.Hbc.Data;
    using Xunit;

    /// <summary>
    /// The plug-in's jobs, as a management layer over a kernel loads them.
    /// </summary>
    public class ExporterPlugInTests
    {
        private readonly Access kernel = new Access();

        private readonly Access management;

        public ExporterPlugInTests()
        {
            this.management = new Access(this.kernel);
            this.management.Load(typeof(ArgumentParser).Assembly);
            this.management.Load(typeof(ExporterGenerator).Assembly);
        }

        [Fact]
        public void GeneratorSetsFittingValuesInTheKernelAndNoneOtherwise()
        {
            var generator = this.management.DataAspect.GetGenerator<IObjectBase>("torneTec_EIF_Exporter");
            var processors = new List<string> { "CPU0", "CPU1" };
            // The values are read back from the kernel, so this checks that the generator stores
            // them there and not only in the management layer.
            this.AssertValues(generator.Generate("Hex", processors, "Intel HEX"), "Hex", processors, "Intel HEX");

            var two = generator.GenerateMultiple(2, "Srec", processors, "S-record").ToList();
            // Two generated exporters must be separate objects, even though both receive the same
            // processors list.
            Assert.Equal(2, two.Distinct().Count());
            Assert.All(two, exporter => this.AssertValues(exporter, "Srec", processors, "S-record"));

            // Two arguments match no parameter set's length, so no values are set.
            this.AssertValues(generator.Generate("Hex", processors), null, null, null);
            // There are three arguments, but "CPU0" is a string rather than an IList<string>, so
            // the first set does not fit and every value stays null.
            this.AssertValues(generator.Generate("Hex", "CPU0", "Intel HEX"), null, null, null);
        }

        [Fact]
        public void CheckArgumentSchemaAnswersTheFirstSetThatFits()
        {
            var sets = new[] { new[] { typeof(string), typeof(IList<string>) }, new[] { typeof(int) } };
            Assert.Equal(0, ArgumentParser.CheckArgumentSchema(new object[] { "Hex", new List<string>() }, sets));
            Assert.Equal(1, ArgumentParser.CheckArgumentSchema(new object[] { 3 }, sets));
            // An empty argument list has count 0, which equals no set's length (2 and 1), so the
            // result is -1.
            Assert.Equal(-1, ArgumentParser.CheckArgumentSchema(new object[0], sets));
            // The count 2 matches set 0, but the second value is not an IList<string>, and set 1
            // needs a count of 1, so the result is -1.
            Assert.Equal(-1, ArgumentParser.CheckArgumentSchema(new object[] { "Hex", "CPU0" }, sets));
        }

        [Fact]
        public void ReadOnlyViewsReadTheKernelAndRefuseToSet()
        {
            var exporter = this.New("torneTec_EIF_Exporter");
            var config = this.New("torneTec_EIF_Exporter_Config");
            // Each call writes a value into the kernel, reads it back through the management
            // layer, expects a write there to throw, and then checks that the kernel still holds
            // the first value.
            this.AssertReadOnly<IList<string>>(exporter, "Processors", new List<string> { "CPU0" }, new List<string>());
            this.AssertReadOnly(exporter, "GeneratorExporterInfo", "Intel HEX", "changed");
            this.AssertReadOnly(config, "Enabled", true, false);
            this.AssertReadOnly(config, "SWModule", "BootLoader", "changed");
        }

        [Fact]
        public void DeletingAConfigDeletesItsSegmentAndIfDataButAnExporterOnlyItself()
        {
            var config = this.New("torneTec_EIF_Exporter_Config");
            var exporter = this.New("torneTec_EIF_Exporter");
            var segments = new[] { this.New("Segment"), this.New("Segment") };
            var ifData = this.New("IF_DATA");
            this.Relate(config, "torneTec_EIF_Exporter_File_Srec_Segment", segments[0]);
            this.Relate(config, "torneTec_EIF_Exporter_File_A2L_IF_DATA", ifData);
            // The exporter uses the same segment relation as the config, which shows that
            // propagation depends on the deleted object's kind and not on the relation alone.
            this.Relate(exporter, "torneTec_EIF_Exporter_File_Srec_Segment", segments[1]);
            var isDeleted = this.management.DataAspect.GetDataAccessor<bool>("IsDeleted");

            isDeleted.SetValue(config, true);
            Assert.True(isDeleted.GetValue(config));
            // In the kernel, IsDeleted is a Bool3, while the management layer shows it as a bool.
            Assert.Equal(Bool3.True, this.Kernel<Bool3>(segments[0], "IsDeleted"));
            Assert.Equal(Bool3.True, this.Kernel<Bool3>(ifData, "IsDeleted"));
            Assert.False(isDeleted.GetValue(exporter));

            isDeleted.SetValue(exporter, true);
            Assert.Equal(Bool3.True, this.Kernel<Bool3>(exporter, "IsDeleted"));
            // Deleting the exporter marks only the exporter itself, so the segment it relates to
            // stays undeleted.
            Assert.False(isDeleted.GetValue(segments[1]));
        }

        [Fact]
        public void RelationsGiveTheObjectsHeldInTheRootsEntitiesContainers()
        {
            var root = this.New("Root");
            var exporterEntities = this.New("torneTec_EIF_ExporterEntities");
            var applicationEntities = this.New("torneTec_EIF_ApplicationEntities");
            var exporters = new[] { this.New("torneTec_EIF_Exporter"), this.New("torneTec_EIF_Exporter") };
            var config = this.New("torneTec_EIF_Exporter_Config");
            var application = this.New("torneTec_EIF_Exporter_Application");
            this.Relate(root, "torneTec_EIF_ExporterEntities", exporterEntities);
            this.Relate(root, "torneTec_EIF_ApplicationEntities", applicationEntities);
            this.Relate(exporterEntities, "torneTec_EIF_Exporter", exporters);
            this.Relate(exporterEntities, "torneTec_EIF_Exporter_Config", config);
            this.Relate(applicationEntities, "torneTec_EIF_Exporter_Application", application);

            // The exporters come back in the order they were stored on the Exporters object.
            Assert.Equal(exporters, this.Related("torneTec_EIF_Exporter", root));
            Assert.Equal(new[] { config }, this.Related("torneTec_EIF_Exporter_Config", root));
            Assert.Equal(new[] { application }, this.Related("torneTec_EIF_Exporter_Application", root));
            // A root with no containers related to it gives an empty result rather than an error.
            Assert.Empty(this.Related("torneTec_EIF_Exporter", this.New("Root")));
        }

        /// <summary>
        /// The root is passed both as the argument that builds the relation and as the object whose
        /// related objects are asked for.
        /// </summary>
        private IEnumerable<IObjectBase> Related(string relation, IObjectBase root) =>
            this.management.DataAspect.GetRelationAccessor(relation, root).GetRelated(root);

        private IObjectBase New(string kind) => this.kernel.DataAspect.GetGenerator<IObjectBase>(kind).Generate();

        private T Kernel<T>(IObjectBase obj, string name) => this.kernel.DataAspect.GetDataAccessor<T>(name).GetValue(obj);

        private void Relate(IObjectBase obj, string relation, params IObjectBase[] related) =>
            this.kernel.DataAspect.GetDataAccessor<IList<IObjectBase>>(relation).SetValue(obj, related);

        private void AssertValues(IObjectBase exporter, string name, IList<string> processors, string info)
        {
            Assert.Equal(name, this.Kernel<string>(exporter, "Name"));
            // Assert.Same requires the generator to store the given list instance itself, not a
            // copy.
            Assert.Same(processors, this.Kernel<IList<string>>(exporter, "Processors"));
            Assert.Equal(info, this.Kernel<string>(exporter, "GeneratorExporterInfo"));
        }

        private void AssertReadOnly<T>(IObjectBase obj, string name, T value, T other)
        {
            this.kernel.DataAspect.GetDataAccessor<T>(name).SetValue(obj, value);
            var view = this.management.DataAspect.GetDataAccessor<T>(name);
            Assert.Equal(value, view.GetValue(obj));
            Assert.Throws<InvalidOperationException>(() => view.SetValue(obj, other));
            Assert.Equal(value, this.Kernel<T>(obj, name));
        }
    }
}
