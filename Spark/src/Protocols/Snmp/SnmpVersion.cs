/*
 * SNMP versions in order: Ver1 0, Ver2c 1, Ver3 2.
 */
namespace Spark.Protocols.Snmp
{
    public enum SnmpVersion
    {
        Ver1 = 0x0,
        Ver2c,
        Ver3
    }
}
