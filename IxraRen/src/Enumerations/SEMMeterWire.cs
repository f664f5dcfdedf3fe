namespace IxraRen.Enumerations
{
    /// <summary>
    /// Meter wire types as the scaling section holds them (CommissioningParameter.MeterWireType): the two three-wire
    /// connections.
    /// </summary>
    public static class SEMMeterWire
    {
        public const string HV3P3W = "HV (3P3W)";
        public const string Simulator3P3W = "3P3W";
    }
}
