/*
 * Holds a panel meter's data filter and a string-keyed map of change flags, both exposed as
 * read-write properties. The constructor creates the filter and then runs the configuration step.
 * NewConfiguration can be called again later to repeat that step.
 */
using System.Collections.Generic;
using NorriLiaMeters.Common;
using NorriLiaMeters.Common.DataOperation;


namespace iCredit450
{
    public class PanelMeter
    {
        private DataFilter ObjDataFilter;
        /// <summary>
        /// Starts empty, and the property setter swaps in a whole new dictionary instead of merging
        /// into this one.
        /// </summary>
        private Dictionary<string, bool> _configurationHasChanged = new Dictionary<string, bool>();

        public PanelMeter()
        {
            // Any exception here is caught and discarded, so construction always succeeds, though
            // ObjDataFilter may then be left null.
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

        

        public DataFilter FObjDataFilter 
        {
            get { return ObjDataFilter; }
            set { ObjDataFilter = value; }
        }

       
        private void CreatePanelMeterConfigurationStructure()
        {
          } 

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
