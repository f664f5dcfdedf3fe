namespace Spark.Extensions.Reflection
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Builds the create, get and set handlers for a type and its fields and properties once, so
    /// callers keep the handler instead of looking the member up again.
    /// </summary>
    public static class ReflectionHelper
    {
        /// <summary>
        /// The handler calls the type's parameterless constructor, public or not.
        /// </summary>
        public static CreateHandler CreateHandler(Type type)
        {
            return () => Activator.CreateInstance(type, true);
        }

        public static GetHandler CreateGetHandler(Type type, FieldInfo field)
        {
            return source => field.GetValue(source);
        }

        public static GetHandler CreateGetHandler(Type type, PropertyInfo property)
        {
            return source => property.GetValue(source, null);
        }

        public static SetHandler CreateSetHandler(Type type, FieldInfo field)
        {
            return (source, value) => field.SetValue(source, value);
        }

        public static SetHandler CreateSetHandler(Type type, PropertyInfo property)
        {
            return (source, value) => property.SetValue(source, value, null);
        }
    }
}
