/*
 * Holds panel meter state: a configuration controller taken from a shared singleton, a version ID
 * and per-key change flags. The constructor fetches the controller before running
 * NewConfiguration, so the controller is set before the structure step runs.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using VelriNex;
using CyvoVex;
using Evnevio.Components;

namespace IxraRen
{
    /// <summary>
    /// Holds the panel meter configuration state.
    /// </summary>
    public class PanelMeter
    {
        #region Attributes

        ConfigurationController ObjController;
        /// <summary>
        /// Initialized inline, so the dictionary exists even if the constructor's try block throws.
        /// </summary>
        Dictionary<string, bool> _configurationHasChanged = new Dictionary<string, bool>();

        #endregion

        #region Constructor

        public PanelMeter()
        {
            // Any exception from the singleton lookup or NewConfiguration is swallowed, so
            // construction succeeds and ObjController may stay null.
            try
            {
                ObjController = GenricClass.Singleton<ConfigurationController>.Instance;
                NewConfiguration();
            }
            catch
            {
            }
        }

        #endregion

        #region Fields

        string _versionID;
        internal string VersionID
        {
            get
            {
                // A null value becomes "0" on first read and is stored; assigning null again
                // brings back the "0" default.
                return _versionID ?? (_versionID = "0");
            }
            set
            {
                _versionID = value;
            }
        }
      

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new configuration for the panel meter.
        /// </summary>
        public void NewConfiguration()
        {
            CreatePanelMeterConfigurationStructure();
        }

        /// <summary>
        /// Configuration controller used by the panel meter.
        /// </summary>
        public ConfigurationController FObjController
        {
            get
            {
                return ObjController;
            }
            set
            {
                ObjController = value;
            }
        }

        /// <summary>
        /// Creates the configuration structure for the panel meter.
        /// </summary>

        private void CreatePanelMeterConfigurationStructure()
        {
        }
        #endregion
        internal Dictionary<string, bool> ConfigurationHasChanged
        {
            get
            {
                return _configurationHasChanged;
            }
            set
            {
                _configurationHasChanged = value;
            }
        }
    }
}
