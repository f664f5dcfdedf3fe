/*
 * Captures what is needed to read and write one contract member: its name, field id and required
 * flag, its CLR type, and getter and setter delegates built from the underlying field or property.
 * It also holds the Thrift type group and Thrift type classifications, which are both derived from
 * the CLR type once the member kind is resolved.
 */
namespace Spark.Protocols.Thrift
{
    using System;
    using System.Reflection;
    using Spark.Extensions.Reflection;

    internal class ThriftMemberSchema
    {
        public String MemberName
        {
            get;
            private set;
        }

        public short MemberId
        {
            get;
            private set;
        }

        public bool IsRequired
        {
            get;
            private set;
        }

        public Type MemberType
        {
            get;
            private set;
        }

        public GetHandler GetValue
        {
            get;
            private set;
        }

        public SetHandler SetValue
        {
            get;
            private set;
        }

        public TypeGroup TypeGroup
        {
            get;
            private set;
        }

        public ThriftType ThriftType
        {
            get;
            private set;
        }

        public ThriftMemberSchema(ThriftMemberAttribute attribute, MemberInfo member)
        {
            // A name given on the attribute wins; when it is null, the CLR member name is used.
            this.MemberName = attribute.Name ?? member.Name;
            this.MemberId = attribute.Id;
            this.IsRequired = attribute.IsRequired;
                       
            // Only fields and properties are handled; any other member kind leaves MemberType,
            // GetValue and SetValue unset.
            switch (member.MemberType)
            {
                case MemberTypes.Field:
                {
                    this.MemberType = ((FieldInfo)member).FieldType;
                    this.GetValue = ReflectionHelper.CreateGetHandler(this.MemberType, (FieldInfo)member);
                    this.SetValue = ReflectionHelper.CreateSetHandler(this.MemberType, (FieldInfo)member);
                    break;
                }
                case MemberTypes.Property:
                {
                    this.MemberType = ((PropertyInfo)member).PropertyType;
                    this.GetValue = ReflectionHelper.CreateGetHandler(this.MemberType, (PropertyInfo)member);
                    this.SetValue = ReflectionHelper.CreateSetHandler(this.MemberType, (PropertyInfo)member);
                    break;
                }                
            }

            // Both classifications depend solely on MemberType, so they must run after the switch
            // has set it.
            this.TypeGroup = ThriftTypeExtensions.GetTypeGroup(this.MemberType);
            this.ThriftType = ThriftTypeExtensions.GetThriftType(this.MemberType);
        }
    }
}
