/*
 * PanelMeter keeps a DataFilter, reachable through FObjDataFilter, and a string-keyed table of
 * configuration-changed flags. The constructor creates the filter and then calls NewConfiguration,
 * which builds the configuration structure.
 */
using System.Collections.Generic;
using Spark.Extensions;
using NorriLiaMeters.Common.DataOperation;
using System.Windows.Forms;

namespace NorriLiaMeters
{
    public class PanelMeter
    {
        #region private DM Members
        private DataFilter ObjDataFilter;
        #endregion

        public PanelMeter()
        {
            // Any exception thrown here is caught and dropped, so if DataFilter's constructor
            // throws, ObjDataFilter stays null.
            try
            {
                ObjDataFilter = new DataFilter();
                NewConfiguration();
            }
            catch
            {
            }
        }

        public void NewConfiguration()
        {
            //This function is used to create the structure 
            CreatePanelMeterConfigurationStructure();
        }

        public DataFilter FObjDataFilter
        {
            get
            {
                return ObjDataFilter;
            }

            set
            {
                ObjDataFilter = value;
            }
        }

        #region private Members

        /// <summary>
        /// The table starts empty, and the ConfigurationHasChanged setter can replace it as a
        /// whole.
        /// </summary>
        private Dictionary<string, bool> _configurationHasChanged = new Dictionary<string, bool>();

        #endregion

        private void CreatePanelMeterConfigurationStructure()
        {
        }
        /// <summary>
        /// This Properity will return the flag that configuration has been modified or not
        /// </summary>
        internal Dictionary<string, bool> ConfigurationHasChanged
        {
            // Returns the live dictionary, so callers change these flags in place.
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
