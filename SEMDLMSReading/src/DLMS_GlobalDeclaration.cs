namespace SEMDLMSReading
{
    /// <summary>
    /// Declarations shared by the reading interpretation.
    /// </summary>
    public static class DLMS_GlobalDeclaration
    {
        /// <summary>
        /// Reading sessions: the SessionID of the reading OBIS rows, as the reading screens pass
        /// them (1 instantaneous and energy, 2 billing, 3 load survey, 4 events, 5 to 8 the
        /// harmonics sessions; 5 and 7 are voltages, 6 and 8 currents). That 7 and 8 are the
        /// inter-harmonics is a guess from the master data's harmonic types. The report prints a
        /// harmonics session's name with a space before each capital.
        /// </summary>
        public enum Session
        {
            Instantaneous = 1,
            Billing = 2,
            LoadSurvey = 3,
            Events = 4,
            VoltageHarmonics = 5,
            CurrentHarmonics = 6,
            VoltageInterHarmonics = 7,
            CurrentInterHarmonics = 8
        }
    }
}
