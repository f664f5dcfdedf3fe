/*
 * Defines the Thrift-serialized contracts for talking to the gateway. Two exception types carry a
 * status enum and optional text. Plain records hold LED switches, a server endpoint, a
 * daylight-saving window and a schedule recurrence. Each ThriftMember number is the field id on
 * the wire, so renumbering or reusing one breaks compatibility with peers built against the
 * current ids.
 */
using System;
using Spark.Protocols.Thrift;
using GBHUBDevices.Common;


namespace GBHUBDevices.GatewayContracts
{
    [ThriftContract]
    public class GatewayException : Exception
    {
        /// <summary>
        /// Status is field 1; Description in field 2 may be missing from a message because
        /// IsRequired is false.
        /// </summary>
        [ThriftMember(1)]
        public GatewayStatus Status { get; set; }

        [ThriftMember(2, IsRequired = false)]
        public string Description { get; set; }

        /// <summary>
        /// Joins both fields, so the default constructor gives "UnknownError - Unknown"; a missing
        /// Description leaves nothing after the dash.
        /// </summary>
        public override string Message
        {
            get { return String.Format("{0} - {1}", Status, Description); }
        }

        /// <summary>
        /// Falls back to UnknownError with the text "Unknown" when no status is given.
        /// </summary>
        public GatewayException() : this(GatewayStatus.UnknownError, "Unknown") { }

        public GatewayException(GatewayStatus status, string desc)
        {
            this.Status = status;
            this.Description = desc;
        }
    }

    [ThriftContract]
    public class WseException : Exception
    {
        [ThriftMember(1)]
        public WseStatus Status { get; set; }

        [ThriftMember(2, IsRequired = false)]
        public string Description { get; set; }

        /// <summary>
        /// Same format as GatewayException.Message, using the WseStatus name.
        /// </summary>
        public override string Message
        {
            get { return String.Format("{0} - {1}", Status, Description); }
        }

        public WseException() : this(WseStatus.UnknownError, "Unknown") { }

        public WseException(WseStatus status, string desc)
        {
            this.Status = status;
            this.Description = desc;
        }
    }

    [ThriftContract]
    public class LedConfig
    {
       /// <summary>
       /// All three LED flags are marked required on the wire.
       /// </summary>
       [ThriftMember(1, IsRequired=true)]
       public bool PowerLed { get; set; }

        [ThriftMember(2, IsRequired = true)]
        public bool WanLed { get; set; }

         [ThriftMember(3, IsRequired = true)]
        public bool HanLed { get; set; }
    }

    [ThriftContract]
    public class ServerInfo
    {
        [ThriftMember(1, IsRequired = true)]
        public IpLinkType IpLinkType { get; set; }

        /// <summary>
        /// DomainName and IpAddress are both optional; only IpLinkType and PortNo are required.
        /// </summary>
        [ThriftMember(2, IsRequired = false)]
        public string DomainName { get; set; }

        [ThriftMember(3, IsRequired = false)]
        public byte[] IpAddress { get; set; }

        [ThriftMember(4, IsRequired = true)]
        public int PortNo { get; set; }

    }

    [ThriftContract]
    public class DstInfo
    {
        [ThriftMember(1, IsRequired = true)]
        public int StartTime { get; set; }

        [ThriftMember(2, IsRequired = true)]
        public int EndTime { get; set; }

        [ThriftMember(3, IsRequired = true)]
        public short Offset { get; set; }
    }

    [ThriftContract]
    public class ScheduleRecurrence
    {
        [ThriftMember(1, IsRequired = true)]
        public ScheduleRecurType RecurType { get; set; }

        [ThriftMember(2, IsRequired = true)]
        public short Interval { get; set; }

        [ThriftMember(3, IsRequired = true)]
        public int StartTime { get; set; }
    }

}
