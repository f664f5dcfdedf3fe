/*
 * Keeps a DataFilter instance and a string-keyed map of boolean change flags for a panel meter,
 * and exposes both through settable properties. The constructor creates the filter first and then
 * runs NewConfiguration, which delegates to CreatePanelMeterConfigurationStructure.
 */
using System.Collections.Generic;
using NorriLiaMeters.Common.DataOperation;

namespace GBLiberty112
{
    public class PanelMeter
    {
        #region Variables

        private DataFilter ObjDataFilter;
        /// <summary>
        /// Starts empty. Entries come only from code that uses the internal ConfigurationHasChanged
        /// property, which can also replace the whole map.
        /// </summary>
        private Dictionary<string, bool> _configurationHasChanged = new Dictionary<string, bool>();

        #endregion

        #region Contructors

        public PanelMeter()
        {
            // Any exception from creating the filter or from NewConfiguration is caught and
            // discarded, so construction does not throw. If the DataFilter constructor throws,
            // ObjDataFilter stays null.
            try
            {
                ObjDataFilter = new DataFilter();
                NewConfiguration();
            }
            catch { }
        }

        #endregion

        #region Public Methods

        public void NewConfiguration()
        {
            CreatePanelMeterConfigurationStructure();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The setter accepts any value, including null, and performs no check.
        /// </summary>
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

        #endregion

        #region Private Methods

        private void CreatePanelMeterConfigurationStructure()
        {

        }

        #endregion

        #region Private properties

        /// <summary>
        /// The setter swaps the map reference as a whole rather than merging entries.
        /// </summary>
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
        #endregion
    }
}
