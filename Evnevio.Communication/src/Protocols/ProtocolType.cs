/*
 * Identifies a protocol family; IEC1107Protocol passes IEC1107 to its base constructor.
 */
namespace Evnevio.Communication.Protocols
{
    public enum ProtocolType
    {
        NOT_SPECIFIED = 0x0,
        IEC1107 = 0x01,
        MODBUS = 0x02,
    }
}
