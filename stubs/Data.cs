// Stand-in for the TorneTec.Hbc.Data data kernel that loads this plug-in: its interfaces and
// registration attributes, and Bool3 of torneTec.Common.Foundation.
namespace torneTec.Common.Foundation.FundamentalTypes
{
    public enum Bool3 { NotSet, False, True }
}

namespace TorneTec.Hbc.Data
{
    using System;
    using System.Collections.Generic;

    public interface IObjectBase
    {
    }

    public interface IDataAccessor<T>
    {
        T GetValue(IObjectBase obj);

        void SetValue(IObjectBase obj, T value);
    }

    public interface IRelationAccessor
    {
        IEnumerable<IObjectBase> GetRelated(IObjectBase obj);
    }

    public interface IGenerator<T>
    {
        T Generate(params object[] args);

        IEnumerable<T> GenerateMultiple(int n, params object[] args);
    }

    public abstract class NamedAttribute : Attribute
    {
        protected NamedAttribute(string name) { this.Name = name; }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class GeneratorAttribute : NamedAttribute { public GeneratorAttribute(string name) : base(name) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class PropertySetAttribute : NamedAttribute { public PropertySetAttribute(string name) : base(name) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RelationAccessorAttribute : NamedAttribute { public RelationAccessorAttribute(string name) : base(name) { } }

    [AttributeUsage(AttributeTargets.Method)]
    public class RelationAccessorProviderAttribute : NamedAttribute { public RelationAccessorProviderAttribute(string name) : base(name) { } }

    [AttributeUsage(AttributeTargets.Method)]
    public class DataAccessorProviderAttribute : NamedAttribute
    {
        public DataAccessorProviderAttribute() : base(null) { }

        public DataAccessorProviderAttribute(string name) : base(name) { }
    }
}
