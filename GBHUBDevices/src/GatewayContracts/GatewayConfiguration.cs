/*
 * Thrift contract for the gateway settings that SetCfg carries inside Args. Every member is marked
 * IsRequired = false and is either a reference type or a Nullable<T>, so any subset can be left
 * unset. The field ids 1 to 25 identify members on the wire. Changing a number, or reusing one for
 * another member, breaks agreement with the other side. The two enum-typed fields take their
 * numeric values from declaration order in Enums.cs.
 */
using System.Collections.Generic;

using Spark.Protocols.Thrift;

using GBHUBDevices.Common;

namespace GBHUBDevices.GatewayContracts
{
    [ThriftContract]
    public class GatewayConfiguration
    {
        [ThriftMember(1, IsRequired = false)]
        public string NetworkApn { get; set; }

        [ThriftMember(2, IsRequired = false)]
        public string NetworkUserName { get; set; }

        [ThriftMember(3, IsRequired = false)]
        public string NetworkPassword { get; set; }

        /// <summary>
        /// Typed as RegistrationMode (Auto, Manual), not the NetworkRegMode enum whose name matches
        /// this property.
        /// </summary>
        [ThriftMember(4, IsRequired = false)]
        public RegistrationMode? NetworkRegMode { get; set; }

        [ThriftMember(5, IsRequired = false)]
        public List<string> NetworkOperatorList { get; set; }

        /// <summary>
        /// A signed byte, so only -128 to 127 can be carried.
        /// </summary>
        [ThriftMember(6, IsRequired = false)]
        public sbyte? NetworkMinRssi { get; set; }

        [ThriftMember(7, IsRequired = false)]
        public byte[] BlackOutPeriodBitMask { get; set; }

        [ThriftMember(8, IsRequired = false)]
        public ServerInfo PrimaryTcpServer { get; set; }

        [ThriftMember(9, IsRequired = false)]
        public ServerInfo PrimaryUdpServer { get; set; }

        [ThriftMember(10, IsRequired = false)]
        public ServerInfo SecondaryTcpServer { get; set; }

        [ThriftMember(11, IsRequired = false)]
        public ServerInfo SecondaryUdpServer { get; set; }

        [ThriftMember(12, IsRequired = false)]
        public string EventNotifyDataNo { get; set; }

        /// <summary>
        /// A signed 16-bit value, up to 32767.
        /// </summary>
        [ThriftMember(13, IsRequired = false)]
        public short? MaxUdpPacketSize { get; set; }

        [ThriftMember(14, IsRequired = false)]
        public int? TimeZoneOffset { get; set; }

        [ThriftMember(15, IsRequired = false)]
        public List<DstInfo> DstConfiguration { get; set; }

        [ThriftMember(16, IsRequired = false)]
        public List<sbyte> HanChannels { get; set; }

        /// <summary>
        /// Raw signed byte with no enum. HanTxPowerLevel and HanTxPowerLevelValues give different
        /// numbers for the same level, for example 21 versus -17 for -17 dBm.
        /// </summary>
        [ThriftMember(17, IsRequired = false)]
        public sbyte? HanTxPowerLevel { get; set; }

        [ThriftMember(18, IsRequired = false)]
        public int? HanNetworkKeyChangePeriod { get; set; }

        [ThriftMember(19, IsRequired = false)]
        public int? HanDeviceKeyChangePeriod { get; set; }

        [ThriftMember(20, IsRequired = false)]
        public bool? IsHeartBeatEnabled { get; set; }

        [ThriftMember(21, IsRequired = false)]
        public ScheduleRecurrence HeartBeatRecurrence { get; set; }

        [ThriftMember(22, IsRequired = false)]
        public LedConfig LedConfig { get; set; }

        [ThriftMember(23, IsRequired = false)]
        public bool? IsLastGaspEnabled { get; set; }

        [ThriftMember(24, IsRequired = false)]
        public short? LastGaspPersistenceTime { get; set; }

        [ThriftMember(25, IsRequired = false)]
        public RfMode? RfMode { get; set; }
   }
}
