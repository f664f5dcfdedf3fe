namespace Spark.Firmware
{
    /// <summary>
    /// Stores Zigbee Signer information.
    /// </summary>
    public class ZigbeeSignerInfo
    {
        /// <summary>
        /// Mac address of the signer.
        /// </summary>
        public byte[] MacAddress { get; set; }

        /// <summary>
        /// Signer's certificate.
        /// </summary>
        public byte[] Cert { get; set; }

        /// <summary>
        /// Signer's private key.
        /// </summary>
        public byte[] PrivateKey { get; set; }
    }
}
