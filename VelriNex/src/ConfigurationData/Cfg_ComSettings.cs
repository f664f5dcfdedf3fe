namespace VelriNex.ConfigurationData
{
    public class Cfg_ComSettings
    {
        public int FBaudRate { get; set; }

        public string FComPort { get; set; }

        public int FTimeOut { get; set; }

        /// <summary>
        /// This defaults to Serial in the constructor below.
        /// </summary>
        public eConnectionType FConnectionType { get; set; }

        public string FIPAddress { get; set; }

        public ushort FPort { get; set; }

        public bool FIsIEC1107Port { get; set; }

        public int FPasswordLevel { get; set; }

        public string FCustomDLMSPassword { get; set; }

        public Cfg_ComSettings()
        {
            this.FBaudRate = 9600;
            this.FComPort = "COM1";
            this.FTimeOut = 2000;
            this.FConnectionType = eConnectionType.Serial;
            this.FPort = 4059;
            this.FIPAddress = "127.0.0.1";
            this.FIsIEC1107Port = false;
            this.FPasswordLevel = -1;
            // The password starts as an empty string rather than null.
            this.FCustomDLMSPassword = string.Empty;
        }
    }
}
