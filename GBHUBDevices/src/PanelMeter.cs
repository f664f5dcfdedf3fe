/*
 * PanelMeter holds a DataFilter for database access and a dictionary, keyed by configuration name,
 * that records which configurations have changed. The constructor creates the filter and calls
 * NewConfiguration, and it swallows any exception, in which case the filter can stay null.
 */
using System;
using System.Collections.Generic;
using GBHUBDevices.Common;
using GBHUBDevices.DataOperation;
using GBHUBDevices.ConfigurationData;
using Spark.Extensions;

namespace GBHUBDevices
{
    public class PanelMeter
    {
        /// <summary>
        /// Object of Data operation class to intract with DataBase
        /// </summary>
        DataFilter ObjDataFilter;
        /// <summary>
        /// Dictionary to store which configuration has been changed.
        /// </summary>
        Dictionary<string, bool> _configurationHasChanged = new Dictionary<string, bool>();

        public PanelMeter()
        {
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

        /// <summary>
        /// Returns the dictionary itself, so changes made by callers affect this instance; the
        /// setter replaces it completely.
        /// </summary>
        internal Dictionary<string, bool> ConfigurationHasChanged
        {
            get { return _configurationHasChanged; }
            set { _configurationHasChanged = value; }
        }
    }
}
