/*
 * Keeps a DataFilter and a string-to-bool map for one panel meter object. The constructor creates
 * the filter and then calls NewConfiguration, which runs CreatePanelMeterConfigurationStructure.
 * Any exception raised in that sequence is caught and dropped, so ObjDataFilter stays null if the
 * DataFilter constructor throws. Both objects are exposed through settable properties, so callers
 * can replace either one after construction.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using NorriLiaMeters.Common.DataOperation;
namespace GBHeatMeters
{
    public class PanelMeter
    {
        
        #region "Field"
        
        DataFilter ObjDataFilter;
        
        /// <summary>
        /// Each instance starts with its own empty map.
        /// </summary>
        Dictionary<string, bool> _configurationHasChanged = new Dictionary<string, bool>();

        #endregion

        #region "Construvtor"
            public PanelMeter()
            {   
                try
                {
                    this.ObjDataFilter = new DataFilter();                                        
                    NewConfiguration();
                }

                catch { ; }
            }
        #endregion
        
            #region "Methods"
            
                /// <summary>
                /// The constructor calls this once. Callers may call it again later to rerun
                /// CreatePanelMeterConfigurationStructure.
                /// </summary>
                public void NewConfiguration()
                {
                    CreatePanelMeterConfigurationStructure();
                }
            #endregion
        #region "Property"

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
        #region"Function"

        #region "CreatePanelMeterConfigurationStructure"

        private void CreatePanelMeterConfigurationStructure()
        {
        }
        #endregion
        #endregion
  
        /// <summary>
        /// Being internal, only code in this assembly can read the map or swap in a different
        /// dictionary instance.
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
    }
}
