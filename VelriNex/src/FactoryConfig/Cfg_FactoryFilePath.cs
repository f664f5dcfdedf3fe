namespace VelriNex.FactoryConfig
{
    /// <summary>
    /// This class is used to specify the file path of the
    /// respective files that are required for the Factory
    /// Configuration process
    /// </summary>
    public class Cfg_FactoryFilePath
    {
        /// <summary>
        /// CLEM Variable file is used to fill unit of the parameter
        /// and some predefined values
        /// </summary>
        public string FClemVariableFilePath { get; set; }

        /// <summary>
        /// CLEM Object file is used to Display the Meter Version
        /// which supports the parameter by reading the file
        /// </summary>
        public string FClemObjectFilePath { get; set; }

        /// <summary>
        /// Output file is used to write the configured object into the file
        /// </summary>
        public string FOutPutFilePath { get; set; }
    }
}
