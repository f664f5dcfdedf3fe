using System;
using System.Collections.Generic;

namespace NorriLia.Interpretation.ZSep
{
	/// <summary>
	/// Change of tenancy.
	/// </summary>
		public class ChangeOfTenancyInfo
		{	
		/// <summary>
		/// Gets or sets the tenancy change time.
		/// </summary>
        public DateTime TenancyChangeTime { get; set; }
        /// <summary>
        /// Gets or sets the pro ac control list.
        /// </summary>
        public List<ZbProposedActionControl> ProAcControlList { get; set; }
	}
}
