namespace ModbusNkeu
{
    /// <summary>
    /// Instantaneous parameter codes of the Modbus meter library; 040's load survey needs only the
    /// THDN code, whose value is a guess (049 matches ProQ parameters by code alone).
    /// </summary>
    public enum InstParam
    {
        THDN = 0x30
    }
}
