/*
 * Defines two exceptions. ThriftException carries a ThriftError code and is raised locally by
 * schema and method setup. ThriftProtocolException is itself a ThriftContract whose Why and What
 * are members 1 and 2, so it can be described and serialized like any other contract.
 */
namespace Spark.Protocols.Thrift
{
    using System;

    public class ThriftException : Exception
    {
        public ThriftError Error
        {
            get;
            private set;
        }

        public ThriftException(ThriftError error)
            : this(error, null)
        { }

        public ThriftException(ThriftError error, String message)
            : this(error, message, null)
        { }

        public ThriftException(ThriftError error, String message, Exception inner)
            : base(message, inner)
        {
            this.Error = error;
        }
    }

    [ThriftContract]
    public class ThriftProtocolException : Exception
    {
        [ThriftMember(1)]
        public String Why
        {
            get;
            set;
        }

        [ThriftMember(2)]
        public ThriftError What
        {
            get;
            set;
        }

        public ThriftProtocolException()
            : this(ThriftError.Unknown, null) 
        { }

        public ThriftProtocolException(ThriftError what, String why)
            : base(why)
        {
            this.What = what;
            this.Why = why;
        }

        public override String ToString()
        {
            // With What Unknown and Why null, this yields "ThriftProtocolException : Unknown - ".
            return String.Format("ThriftProtocolException : {0} - {1}", this.What, this.Why);
        }
    }
}
