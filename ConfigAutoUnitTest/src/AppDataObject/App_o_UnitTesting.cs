namespace ConfigAutoUnitTest.AppDataObject
{
    /// <summary>
    /// State of one batch run, shared through Singleton: the data-bank folder and its archives,
    /// the output folder, and for each archive (same index) the archive saved again and whether
    /// the two matched.
    /// </summary>
    public class App_o_UnitTesting
    {
        public string FTariffDataBankPath { get; set; }
        public string FAppOutPutPath { get; set; }
        public string[] FDataBankTariffs { get; set; }
        public bool[] FResult { get; set; }
        public string[] FDevelopedTariffs { get; set; }
    }
}
