// Stand-in for the TorneTec.Hbc.Data data kernel that loads this plug-in: the kernel keeps objects and
// their values in memory, and the management layer over it serves what a loaded assembly registers.
namespace TorneTec.Hbc.Data.Management
{
    public interface IInitializationInfo
    {
        Access BaseAccess { get; }

        Access Access { get; }
    }
}

namespace TorneTec.Hbc.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using TorneTec.Hbc.Data.Management;

    /// <summary>The kernel (<c>new Access()</c>) or the management layer over a kernel.</summary>
    public class Access : IInitializationInfo
    {
        public Access()
        {
            this.DataAspect = new DataAspect(null);
        }

        public Access(Access kernel)
        {
            this.BaseAccess = kernel;
            this.DataAspect = new DataAspect(kernel.DataAspect);
        }

        public Access BaseAccess { get; }

        Access IInitializationInfo.Access => this;

        public DataAspect DataAspect { get; }

        /// <summary>Registers the generators, property sets and relations that the assembly marks.</summary>
        public void Load(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes())
            {
                var generator = type.GetCustomAttribute<GeneratorAttribute>();
                if (generator != null)
                {
                    this.DataAspect.Generators[generator.Name] = Activator.CreateInstance(type, this);
                }

                var propertySet = type.GetCustomAttribute<PropertySetAttribute>();
                if (propertySet != null)
                {
                    var providers = type.GetMethods()
                        .Where(m => m.IsDefined(typeof(DataAccessorProviderAttribute)))
                        .ToDictionary(m => m.GetCustomAttribute<DataAccessorProviderAttribute>().Name ?? m.Name);
                    this.DataAspect.PropertySets.Add(new PropertySet(propertySet.Name, Activator.CreateInstance(type, this), providers));
                }

                if (type.IsDefined(typeof(RelationAccessorAttribute)))
                {
                    foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    {
                        var provider = method.GetCustomAttribute<RelationAccessorProviderAttribute>();
                        if (provider != null)
                        {
                            this.DataAspect.Relations[provider.Name] = args => (IRelationAccessor)method.Invoke(null, new object[] { this, args });
                        }
                    }
                }
            }
        }
    }

    internal record PropertySet(string Name, object Instance, Dictionary<string, MethodInfo> Providers);

    public class DataAspect
    {
        private readonly DataAspect kernel;

        internal readonly Dictionary<string, object> Generators = new();

        internal readonly List<PropertySet> PropertySets = new();

        internal readonly Dictionary<string, Func<IList, IRelationAccessor>> Relations = new();

        internal DataAspect(DataAspect kernel)
        {
            this.kernel = kernel;
        }

        public IDataAccessor<T> GetDataAccessor<T>(string name)
        {
            if (this.kernel == null)
            {
                return new DataAccessor<T>(
                    obj => ((KernelObject)obj).Values.TryGetValue(name, out var value) ? (T)value : default(T),
                    (obj, value) => ((KernelObject)obj).Values[name] = value);
            }

            return new DataAccessor<T>(obj => this.Resolve<T>(obj, name).GetValue(obj), (obj, value) => this.Resolve<T>(obj, name).SetValue(obj, value));
        }

        public IGenerator<T> GetGenerator<T>(string name)
        {
            if (this.kernel == null)
            {
                return new KernelGenerator<T>(name);
            }

            return this.Generators.TryGetValue(name, out var generator) ? (IGenerator<T>)generator : this.kernel.GetGenerator<T>(name);
        }

        public IRelationAccessor GetRelationAccessor(string name, params object[] args)
        {
            if (this.kernel == null)
            {
                return new KernelRelationAccessor(this.GetDataAccessor<IList<IObjectBase>>(name));
            }

            return this.Relations.TryGetValue(name, out var provider) ? provider(args) : this.kernel.GetRelationAccessor(name, args);
        }

        /// <summary>
        /// The set named like the object's kind serves a name first, then a set that no generator is named after, then the kernel.
        /// </summary>
        private IDataAccessor<T> Resolve<T>(IObjectBase obj, string name)
        {
            var kind = ((KernelObject)obj).Kind;
            var set = this.PropertySets
                .Where(s => s.Providers.ContainsKey(name) && (s.Name == kind || !this.Generators.ContainsKey(s.Name)))
                .OrderBy(s => s.Name != kind)
                .FirstOrDefault();
            return set == null
                ? this.kernel.GetDataAccessor<T>(name)
                : (IDataAccessor<T>)set.Providers[name].Invoke(set.Instance, new object[] { new object[0] });
        }
    }

    internal class KernelObject(string kind) : IObjectBase
    {
        public string Kind => kind;

        public Dictionary<string, object> Values { get; } = new();
    }

    internal class DataAccessor<T>(Func<IObjectBase, T> get, Action<IObjectBase, T> set) : IDataAccessor<T>
    {
        public T GetValue(IObjectBase obj) => get(obj);

        public void SetValue(IObjectBase obj, T value) => set(obj, value);
    }

    internal class KernelGenerator<T>(string kind) : Helpers.Generator.GeneratorBase<T>
    {
        public override IEnumerable<T> GenerateMultiple1(int n, IList args) =>
            Enumerable.Range(0, n).Select(i => (T)(object)new KernelObject(kind)).ToList();
    }

    internal class KernelRelationAccessor(IDataAccessor<IList<IObjectBase>> stored) : IRelationAccessor
    {
        public IEnumerable<IObjectBase> GetRelated(IObjectBase obj) => stored.GetValue(obj) ?? new List<IObjectBase>();
    }
}
