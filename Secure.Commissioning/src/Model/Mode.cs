/*
 * Defines two enums: meter modes and meter types.
 */
namespace Secure.Commissioning.Model
{
    public enum MeterMode { PACT, DLMS,Modbus};
    public enum MeterType { mtHT3, mtHT4, mtLTCT, EL440 };
}
