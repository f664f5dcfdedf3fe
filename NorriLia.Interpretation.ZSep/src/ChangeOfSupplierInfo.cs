/*
 * Holds the time, ID, short-string name and action list that PerformTask packs for a
 * change-of-supplier task.
 */
using System;
using System.Collections.Generic;

namespace NorriLia.Interpretation.ZSep
{
	public class ChangeOfSupplierInfo
	{
		public DateTime SupplierChangeTime {get; set;} 
		
		public UInt32 SupplierID {get; set;} 
		
		public String SupplierName {get; set;}
		
		public List<ZbProposedActionControl> ProAcControlList { get; set; }
	}
}
