/*
 * Keeps a data filter, built at construction and replaceable through a property, plus a
 * string-keyed map of configuration-changed flags visible within the assembly.
 */
using System.Collections.Generic;

namespace LibertyMeters
{
	public class PanelMeter
	{
		#region Data Field
		
		LibertyMeters.DataOperation.DataFilter ObjDataFilter;
		/// <summary>
		/// Starts empty and is never filled here, so other code owns its entries.
		/// </summary>
		Dictionary<string, bool> _configurationHasChanged = new Dictionary<string, bool>();
		#endregion
			
		public PanelMeter()
		{
			
			try
			{
				ObjDataFilter = new LibertyMeters.DataOperation.DataFilter();
				NewConfiguration();
			}
			catch
			{}
		}
		
		#region  NewConfiguration
		
		public void NewConfiguration()
		{
			CreatePanelMeterConfigurationStructure();
		}
		#endregion
		
		
		#region  FObjDataFilter
		public LibertyMeters.DataOperation.DataFilter FObjDataFilter {
			get {
				return ObjDataFilter;
			} set {
				ObjDataFilter = value;
		}
		}
		#endregion
		
		#region CreatePanelMeterStructure
		private void CreatePanelMeterConfigurationStructure()
		{
		}
		#endregion
		
		/// <summary>
		/// The setter replaces the whole dictionary, so references taken earlier still point at the
		/// old map.
		/// </summary>
		internal Dictionary<string, bool> ConfigurationHasChanged { get { return _configurationHasChanged; } set { _configurationHasChanged = value; } }
	}
	
}
