using System;

namespace NorriLia.Interpretation.ZSep
{
	/// <summary>
	/// Time drift info.
	/// </summary>
	public class TimeDriftInfo
	{
		/// <summary>
		/// Gets or sets the drift.
		/// </summary>
		public int Drift { get; set; }
		
		/// <summary>
		/// Gets or sets the time zone.
		/// </summary>
		public int TimeZone { get; set; }
	}
}
