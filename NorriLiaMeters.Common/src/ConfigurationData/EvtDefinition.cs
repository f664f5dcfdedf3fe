using NorriLia.Interpretation.ZSep;

namespace NorriLiaMeters.Common.ConfigurationData    
{
    /// <summary>
    /// Event User Defined Template in normal priority
    /// </summary>
   
    public class EvtDefinition
    {
        #region Properties
        /// <summary>
        /// Event Name
        /// </summary>
        public ZbEventCode EventCode { get; set; }

        /// <summary>
        /// Log event
        /// </summary>
        public bool LogEvent { get; set; }
        /// <summary>
        /// Notify HAN
        /// </summary>
        public bool NotifyHan { get; set; }
        /// <summary>
        /// Notify WAN
        /// </summary>
        public bool NotifyWan { get; set; }
        /// <summary>
        /// Disconnect Supply
        /// </summary>
        public bool DisconnectSupply { get; set; }

        /// <summary>
        /// Warning action flag, packed into the fifth bitmap section.
        /// </summary>
        public bool Warning { get; set; }

        #endregion
    }
}
