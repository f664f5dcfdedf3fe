namespace NorriLia.Interpretation.ZSep
{
    public enum ZbTariffSubsectionType : byte
    {
        /// <summary>
        /// Subsection id byte of the tariff section. The values are a guess: numbered from 0 in the
        /// order TariffSection packs its subsections.
        /// </summary>
        TariffInformation = 0,
        ImportTariffScheme = 1,
        ExportTariffScheme = 2,
        ImportBlockThresholdsTierBlockOnly = 3,
        ExportBlockThresholdsTierBlockOnly = 4,
        ImportBlockThresholdHybrid = 5,
        ExportBlockThresholdHybrid = 6,
        ImportTierLabels = 7,
        ExportTierLabels = 8,
        TouCalendar = 9,
        TouDays = 10,
        ImportBlockPeriod = 11,
        ExportBlockPeriod = 12,
        ImportTariffSchemeMultiElement2 = 13,
        ImportTariffSchemeMultiElement3 = 14,
        ImportTierLabelsMultiElement2 = 15,
        ImportTierLabelsMultiElement3 = 16,
        TouDaysMultiElement = 17,
        AuxSwitch1Diversity = 18,
        AuxSwitch2Diversity = 19,
    }
}
