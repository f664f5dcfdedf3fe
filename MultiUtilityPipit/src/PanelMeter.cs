/*
 * Holds a DataFilter and a string-to-bool map exposed as ConfigurationHasChanged, and both can be
 * replaced through their properties. The constructor creates the filter and calls
 * NewConfiguration, which runs CreatePanelMeterConfigurationStructure. Any exception there is
 * caught and dropped, so construction still completes, and the filter stays null if its creation
 * threw.
 */
using System.Collections.Generic;

using MultiUtilityPipit.DataOperation;
using MultiUtilityPipit.Common;

namespace MultiUtilityPipit
{
    public class PanelMeter
    {
        DataFilter ObjDataFilter = null;
        private Dictionary<string, bool> _configurationHasChanged = new Dictionary<string, bool>();

        public PanelMeter()
        {
            try
            {
                ObjDataFilter = new DataFilter();
                NewConfiguration();
            }
            catch { }
        }
       
        public void NewConfiguration()
        {
            CreatePanelMeterConfigurationStructure();
        }

        public MultiUtilityPipit.DataOperation.DataFilter FObjDataFilter
        {
            get { return ObjDataFilter; }
            set { ObjDataFilter = value; }
        }

        #region CreateConfigurationData

        private void CreatePanelMeterConfigurationStructure()
        {
        }

        #endregion

        internal Dictionary<string, bool> ConfigurationHasChanged
        {
            get { return _configurationHasChanged; }
            set { _configurationHasChanged = value; }
        }
    }
}
