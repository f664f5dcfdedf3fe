namespace NorriLia.Interpretation.ZSep
{
	/// <summary>
	/// Data disclosure info.
	/// </summary>
	public class DataDisclosureInfo
	{
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="DataDisclosureInfo"/> restrict
		/// meter display.
		/// </summary>			
		public bool RestrictMeterDisplay { get; set; }
		
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="DataDisclosureInfo"/>
		/// restrict han interface.
		/// </summary>			
		public bool RestrictHanInterface { get; set; }
	}
}
