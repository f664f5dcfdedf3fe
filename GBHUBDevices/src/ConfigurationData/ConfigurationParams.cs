/*
 * Builds and parses binary Thrift messages for the GatewaySvc configuration calls. The constructor
 * registers the GatewayClientSvc methods first, because the Pack methods need the SetCfg and
 * LockConf handles. Pack methods serialize from offset 4 of a fresh buffer, write the length
 * big-endian at offset 0, and return those 4 + length bytes. Unpack methods start reading at
 * offset 4, so they expect the same framing. Each instance reuses one send message and one receive
 * message for every call.
 */
using Spark.Protocols.Thrift;

using GBHUBDevices.Common;

namespace GBHUBDevices.ConfigurationData
{
    using GBHUBDevices.GatewayContracts;

    using Spark.Extensions;

    public class ConfigurationParams
    {
        Thrift mThrift;
        ThriftMessage mTxMsg;
        ThriftMessage mRxMsg;

        /// <summary>
        /// 5 × 1024 × 1024 bytes, the largest frame a Pack call can build, including the 4-byte
        /// length prefix.
        /// </summary>
        private const int MAX_THRIFT_BUFFER_SIZE = 5242880;

        public GatewayConfiguration aGatewayConfiguration { get; set; }
        public bool LockConfig { get; set; }

        public ConfigurationParams()
        {    
            GBHUBDevices.GatewayContracts.GatewayClientSvc.Register();

            mThrift = new Thrift(EncodingProtocol.Binary);
            mTxMsg = new ThriftMessage();
            mRxMsg = new ThriftMessage();

        }

        public byte[] PackGatewayConfig(GBHUBDevices.GatewayContracts.GatewayConfiguration payload)
        {
            byte[] messageBuffer = new byte[MAX_THRIFT_BUFFER_SIZE];
            mTxMsg.Make(GBHUBDevices.GatewayContracts.GatewayClientSvc.SetCfg,
                        0,
                        new GBHUBDevices.GatewayContracts.Args<GatewayConfiguration>(payload));

            var messageLength = mThrift.SerializeCommand("GatewaySvc", mTxMsg, messageBuffer, 4);
            // For a 300-byte message, bytes 0 to 3 become 00 00 01 2C and 304 bytes are returned.
            BufferUtils.WriteInt32_BE(messageBuffer, 0, messageLength);

            return messageBuffer.ReadArray(0, messageLength + 4);
        }

        public byte[] PackLockConfig()
        {
            byte[] messageBuffer = new byte[MAX_THRIFT_BUFFER_SIZE];

            // LockConf is sent with no argument payload.
            mTxMsg.Make(GBHUBDevices.GatewayContracts.GatewayClientSvc.LockConf, 0, null);

            var messageLength = mThrift.SerializeCommand("GatewaySvc", mTxMsg, messageBuffer, 4);
            BufferUtils.WriteInt32_BE(messageBuffer, 0, messageLength);

            return messageBuffer.ReadArray(0, messageLength + 4);
        }

        public GBHUBDevices.GatewayContracts.GatewayConfiguration UnpackGatewayConfig(byte[] payload)
        {
            mThrift.DeserializeCommand("GatewaySvc", mRxMsg, payload, 4);
            return ((GBHUBDevices.GatewayContracts.Args<GatewayConfiguration>)mRxMsg.Payload).Arg;
        }

        public bool UnpackLockConfig(byte[] payload)
        {
            mThrift.DeserializeCommand("GatewaySvc", mRxMsg, payload, 4);
            return ((GBHUBDevices.GatewayContracts.Args<bool>)mRxMsg.Payload).Arg;
        }



    }
}
