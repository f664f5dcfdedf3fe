/*
 * Builds a reusable description of a type marked with ThriftContract: a creation delegate, plus a
 * table of its ThriftMember-annotated members keyed by field id, with counts of all members and of
 * required ones. The constructor first rejects types without the attribute. ParseMembers then
 * collects the public members carrying ThriftMember, orders them by Id and wraps each in a
 * ThriftMemberSchema. Duplicate ids throw a ProtocolError. The counts are computed only after
 * Members is filled.
 */
namespace Spark.Protocols.Thrift
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Reflection;
    using Spark.Extensions.Reflection;
    
    internal class ThriftContractSchema
    {
        public int MemberCount
        {
            get;
            private set;
        }

        public int RequiredCount
        {
            get;
            private set;
        }

        public CreateHandler CreateInstance
        {
            get;
            private set;
        }

        public Dictionary<int, ThriftMemberSchema> Members
        {
            get;
            private set;
        }

        public ThriftContractSchema(Type contractType)
        {
            // Passing false means only an attribute declared on this exact type counts; one on a
            // base class does not make a derived type a contract.
            Object[] attribRef = contractType.GetCustomAttributes(typeof(ThriftContractAttribute), false);
            if (attribRef == null || attribRef.Length == 0)
            {                
                throw new ThriftException(ThriftError.ProtocolError, String.Format("'ThriftContract' attribute is not applied on type {0}.", contractType));
            }

            this.CreateInstance = ReflectionHelper.CreateHandler(contractType);
            this.Members = ParseMembers(contractType);

            // MemberCount ends equal to the number of entries in Members, and RequiredCount counts
            // those with IsRequired; three members with one required give 3 and 1.
            this.MemberCount = 0;
            this.RequiredCount = 0;
            foreach (ThriftMemberSchema thriftType in this.Members.Values)
            {
                this.MemberCount += 1;
                if (thriftType.IsRequired)
                {
                    this.RequiredCount += 1;
                }
            }
        }

        private Dictionary<int, ThriftMemberSchema> ParseMembers(Type contractType)
        {
            Dictionary<int, ThriftMemberSchema> members = new Dictionary<int, ThriftMemberSchema>();

            // GetMembers with no binding flags returns only public members, so a non-public field
            // or property marked ThriftMember is silently ignored.
            MemberInfo[] memberInfo = contractType.GetMembers();

            IEnumerable<MemberInfo> filteredMemberList = memberInfo.Where(o => o.GetCustomAttributes(typeof(ThriftMemberAttribute), false).Length > 0);
            // Members are processed in ascending attribute Id, so attribute ids 3, 1, 2 are built
            // in the order 1, 2, 3.
            MemberInfo[] filteredMemberInfo = filteredMemberList.OrderBy(o => ((ThriftMemberAttribute)o.GetCustomAttributes(typeof(ThriftMemberAttribute), false)[0]).Id).ToArray();
            if (filteredMemberInfo == null || filteredMemberInfo.Length == 0)
            {
                // A contract with no marked members yields an empty dictionary, leaving both
                // counts at zero.
                return members;
            }
            
            foreach (MemberInfo member in filteredMemberInfo)
            {
                ThriftMemberAttribute attributeRef = (ThriftMemberAttribute)member.GetCustomAttributes(typeof(ThriftMemberAttribute), false)[0];
                ThriftMemberSchema thriftType = new ThriftMemberSchema(attributeRef, member);

                // The key is the member's field id, so two members sharing an id throw instead of
                // one overwriting the other.
                if (members.ContainsKey(thriftType.MemberId))
                {
                    throw new ThriftException(ThriftError.ProtocolError, String.Format("A thrift member with field id '{0}' is already defined.", thriftType.MemberId));
                }

                members.Add(thriftType.MemberId, thriftType);
            }

            return members;
        }
    }
}
