namespace NorriLia.Interpretation.ZSep
{
	/// <summary>
	/// This type is not referenced by PerformTask. The CancelOverrideTariffSchedule task sends no
	/// payload, so these flags are never written by that task.
	/// </summary>
	public class CancelOverrideMeterConfigurationInfo
	{
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="CancelOverrideMeterConfigurationInfo"/> active meter configuration.
		/// </summary>
		public bool ActiveMeterConfiguration{get;set;}
		
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="CancelOverrideMeterConfigurationInfo"/> delayed meter configuration.
		/// </summary>
		public bool DelayedMeterConfiguration{get;set;}
	}
}
