/*
 * Lists the link kinds a connection may use, with zero meaning unspecified.
 */
namespace Evnevio.Communication.Connections
{
    public enum ConnectionType
    {
        NOT_SPECIFIED = 0x0000,

        // External connections
        USB = 0x0001,
        SERIALSTREAM = 0x0002,
        SERIAL = 0x0003,
        TCP = 0x0004,
        UDP = 0x0005,

        /// <summary>
        /// Serial stream variants tagged with their electrical standard.
        /// </summary>
        RS232_SERIALSTREAM = 0x0006,
        RS422_SERIALSTREAM = 0x0007,
        RS485_SERIALSTREAM = 0x0008
    }

}
