/*
 * Builds a small object tree directly in a kernel, loads the plug-in's assemblies into a
 * management layer over that kernel, and then uses the plug-in only through that layer.
 * Command-line arguments are read in groups of three (name, comma-separated processors, info), and
 * each group becomes an exporter through the plug-in's generator. The exporters are stored on the
 * Exporters object. The program then prints the exporters' values, the root's three relations and
 * the config's values, shows that a read-only value refuses a write, and prints IsDeleted after
 * the config is deleted.
 */
namespace torneTec.EIF.Datamanager.Exporter.Example
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TorneTec.Hbc.Data;

    /// <summary>
    /// Does the host's part: loads the plug-in into a management layer over a small kernel data set and uses its jobs.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Returning here also keeps exporters[0] further down valid, because any non-empty
            // argument list yields at least one group and so at least one exporter.
            if (args.Length == 0)
            {
                Console.WriteLine("usage: example NAME PROCESSOR,PROCESSOR INFO [NAME PROCESSORS INFO ...]");
                return;
            }

            var kernel = new Access();
            // The management layer wraps the kernel; the plug-in's jobs are registered only on
            // this layer, while New and Relate below write to the kernel directly.
            var management = new Access(kernel);
            management.Load(typeof(torneTec.EIF.Tools.ArgumentParser).Assembly);
            management.Load(typeof(Base.Generator.ExporterGenerator).Assembly);

            // Creates an object of the given kind in the kernel and names it, without going
            // through any plug-in generator.
            IObjectBase New(string kind, string name)
            {
                var obj = kernel.DataAspect.GetGenerator<IObjectBase>(kind).Generate();
                kernel.DataAspect.GetDataAccessor<string>("Name").SetValue(obj, name);
                return obj;
            }

            // Replaces the whole list stored under the relation name with a copy of the given
            // objects, so calling it twice for one relation keeps only the second call's objects.
            void Relate(IObjectBase obj, string relation, params IObjectBase[] related) =>
                kernel.DataAspect.GetDataAccessor<IList<IObjectBase>>(relation).SetValue(obj, related.ToList());

            var root = New("Root", "Root");
            var exporterEntities = New("torneTec_EIF_ExporterEntities", "Exporters");
            var applicationEntities = New("torneTec_EIF_ApplicationEntities", "Applications");
            var config = New("torneTec_EIF_Exporter_Config", "Config1");
            var segment = New("torneTec_EIF_Exporter_File_Srec_Segment", "Segment1");
            var ifData = New("torneTec_EIF_Exporter_File_A2L_IF_DATA", "IF_DATA1");
            var application = New("torneTec_EIF_Exporter_Application", "Application1");
            // Resulting tree: Root holds Exporters and Applications, Exporters holds Config1,
            // Applications holds Application1, and Config1 holds Segment1 and IF_DATA1.
            Relate(root, "torneTec_EIF_ExporterEntities", exporterEntities);
            Relate(root, "torneTec_EIF_ApplicationEntities", applicationEntities);
            Relate(exporterEntities, "torneTec_EIF_Exporter_Config", config);
            Relate(applicationEntities, "torneTec_EIF_Exporter_Application", application);
            Relate(config, "torneTec_EIF_Exporter_File_Srec_Segment", segment);
            Relate(config, "torneTec_EIF_Exporter_File_A2L_IF_DATA", ifData);
            kernel.DataAspect.GetDataAccessor<bool>("Enabled").SetValue(config, true);
            kernel.DataAspect.GetDataAccessor<string>("SWModule").SetValue(config, "BootLoader");

            var data = management.DataAspect;
            var generator = data.GetGenerator<IObjectBase>("torneTec_EIF_Exporter");
            var exporters = new List<IObjectBase>();
            for (var i = 0; i < args.Length; i += 3)
            {
                // For the arguments Hex CPU0,CPU1 IntelHEX Srec, the groups are [Hex, CPU0,CPU1,
                // IntelHEX] and [Srec]. A short last group is passed as it stands; the tests
                // expect arguments that fit no parameter set to leave the exporter's values unset.
                var group = args.Skip(i).Take(3).ToArray();
                exporters.Add(group.Length == 3 ? generator.Generate(group[0], group[1].Split(',').ToList(), group[2]) : generator.Generate(group));
            }

            data.GetDataAccessor<IList<IObjectBase>>("torneTec_EIF_Exporter").SetValue(exporterEntities, exporters);

            var name = data.GetDataAccessor<string>("Name");
            var info = data.GetDataAccessor<string>("GeneratorExporterInfo");
            var processorsOf = data.GetDataAccessor<IList<string>>("Processors");
            var isDeleted = data.GetDataAccessor<bool>("IsDeleted");
            foreach (var exporter in exporters)
            {
                // Processors can be unset, for example after a short group, so an empty list
                // stands in to keep string.Join working.
                var processors = processorsOf.GetValue(exporter) ?? new List<string>();
                Console.WriteLine($"Exporter '{name.GetValue(exporter)}': Processors [{string.Join(", ", processors)}], GeneratorExporterInfo '{info.GetValue(exporter)}'");
            }

            foreach (var relation in new[] { "torneTec_EIF_Exporter", "torneTec_EIF_Exporter_Config", "torneTec_EIF_Exporter_Application" })
            {
                var related = data.GetRelationAccessor(relation, root).GetRelated(root).Select(obj => $"'{name.GetValue(obj)}'");
                Console.WriteLine($"{relation} of the root: {string.Join(", ", related)}");
            }

            Console.WriteLine($"Config '{name.GetValue(config)}': Enabled {data.GetDataAccessor<bool>("Enabled").GetValue(config)}, SWModule '{data.GetDataAccessor<string>("SWModule").GetValue(config)}'");

            try
            {
                // The tests expect GeneratorExporterInfo in the management layer to be a read-only
                // view of the kernel value, so this write is expected to throw.
                info.SetValue(exporters[0], "changed");
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine($"Setting GeneratorExporterInfo of '{name.GetValue(exporters[0])}' is refused: {e.Message}");
            }

            // The tests expect deleting a config to also delete its segments and IF_DATA objects
            // but no exporter, so the loop should print True three times and then False.
            isDeleted.SetValue(config, true);
            foreach (var obj in new[] { config, segment, ifData, exporters[0] })
            {
                Console.WriteLine($"IsDeleted of '{name.GetValue(obj)}': {isDeleted.GetValue(obj)}");
            }
        }
    }
}
