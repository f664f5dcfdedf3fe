/*
 * Holds the switch, activation time, intended state and duration that PerformTask packs for an
 * auxiliary supply task.
 */
using System;

namespace NorriLia.Interpretation.ZSep
{
	public class ChangeAuxSupplyControlOperationInfo
	{	
		public ZbAuxiliarySwitchID AuxiliarySwitchID { get; set; }
		
		public DateTime ActivationTime {get; set;}
		
		public ZbAuxiliarySwitchIntendedState AuxiliarySwitchIntendedState {get; set;}
		
		public UInt32 Duration {get; set;}
	}
}
