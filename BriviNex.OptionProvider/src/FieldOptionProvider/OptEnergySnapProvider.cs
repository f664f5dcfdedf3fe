/*
 * Builds the energy snapshot options on the shared configuration data. AssignSectionOptions
 * replaces the options object, resolves the section info and its supported sub-section list, and
 * loads the energy parameter limits. It then calls a reader for each of sub-sections 1 and 2 that
 * appears in that list. The first reader sets the header flags. The second sets snap time support
 * and, only when that is true, loads the midnight snapshot limits. Each reader logs its own
 * exception, so a failure in sub-section 1 does not stop sub-section 2.
 */
using System;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using BriviNex.Interface;
using PririNo;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
	/// <summary>
	/// Fills the energy snapshot options. The midnight snapshot limits are loaded only when
	/// sub-section 2 reports snap time support.
	/// </summary>
	public class OptEnergySnapProvider:IOptionProvider
	{
		/// <summary>
		/// These are sub-section numbers searched for in the supported list; the position found
		/// there, not the number itself, indexes the sub-section master list.
		/// </summary>
		private readonly int SS1 = 1;
		private readonly int SS2 = 2;
				
		private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				// This runs only after the caller's IndexOf(SS1) >= 0 check, so the position is
				// never -1 here, and the master list is read at the same position as the supported
				// list.
				int l_iIndex = AObjCfgData.FObjEnergySnapData.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
				var ObjOptnMaster = AObjCfgData.FObjEnergySnapData.FObjSectionInfo.FObjListStructSubSectionMaster[l_iIndex].FObjListOptionMaster;
				AObjCfgData.FObjEnergySnapData.FObjOptions.FIsHeaderSupported = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.MIDNIGHTSNAPOPTIONS.SNAPHEADER);
				AObjCfgData.FObjEnergySnapData.FObjOptions.FIsHeaderExtendedSupported = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.MIDNIGHTSNAPOPTIONS.SNAPHEADEREXTENDEDBITMASK);
				// The header support flags are read separately, each from its own option number.
				AObjCfgData.FObjEnergySnapData.FObjOptions.FIsHeaderExtendedSupported_Apex150 = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.MIDNIGHTSNAPOPTIONS.SNAPHEADEREXTENDEDBITMASK_APEX150);
			}
			catch (Exception ex)
			{
				Spark.Extensions.Logger.Log("OptEnergySnapProvider", "AssignFirstSubSection - On Exe: " + ex.Message);
			}
		}

		private void AssignSecondSubSection(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				int l_iIndex = AObjCfgData.FObjEnergySnapData.FObjOptions.FlistSubSecSupp.IndexOf(SS2);
				var ObjOptnMaster = AObjCfgData.FObjEnergySnapData.FObjSectionInfo.FObjListStructSubSectionMaster[l_iIndex].FObjListOptionMaster;
				AObjCfgData.FObjEnergySnapData.FObjOptions.FIsSnapTimeSupported = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.MIDNIGHTSNAPOPTIONS.SNAPTIME);
				if (AObjCfgData.FObjEnergySnapData.FObjOptions.FIsSnapTimeSupported)
				{
					// When snap time is not supported, the midnight limit and the selected
					// snapshot are left as they were before this call.
					AssignLimits(AObjCfgData);
				}
			}
			catch (Exception ex)
			{
				Spark.Extensions.Logger.Log("OptEnergySnapProvider", "AssignSecondSubSection - On Exe: " + ex.Message);
			}
		}		
		void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				// A new options object on each call means flags from an earlier call cannot
				// survive into this one.
				AObjCfgData.FObjEnergySnapData.FObjOptions = new ConfigurationData.EnergySnapOptions();
				AObjCfgData.FObjEnergySnapData.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.MIDNIGHTSNAP, (int)ConstantDeclaration.SectionNames.MIDNIGHTSNAP);			
				AObjCfgData.FObjEnergySnapData.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjEnergySnapData.FObjSectionInfo);
				// The snapshot limits are read for every meter, unlike the midnight limits, which
				// depend on sub-section 2.
				AObjCfgData.FObjEnergySnapData.FSelEnergySnapLimits = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MidnightSnapEnergyParam);

				//Check First Sub Section Available
				if (AObjCfgData.FObjEnergySnapData.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
				{
					AssignFirstSubSection(AObjCfgData);
				}
				//Check Second Sub Section Available
				if (AObjCfgData.FObjEnergySnapData.FObjOptions.FlistSubSecSupp.IndexOf(SS2) >= 0)
				{
					AssignSecondSubSection(AObjCfgData);
				}
			}
			catch (Exception ex)
			{
				// An exception in the setup steps, such as resolving the section info, skips both
				// sub-section readers.
				Spark.Extensions.Logger.Log("OptEnergySnapProvider", "AssignSectionOptions - On Exe: " + ex.Message);
			}
		}
		
		private void AssignLimits(Cfg_ConfigurationData AObjCfgData)
		{
			// This must run before the next line, which reads this limit's FMin.
			AObjCfgData.FObjEnergySnapData.FMidnightSnapshotLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MAXMIDNIGHTSNAPSHOTTIME);
			// The selected midnight snapshot starts at the limit's minimum.
			AObjCfgData.FObjEnergySnapData.FSelMidnightSnapshot = AObjCfgData.FObjEnergySnapData.FMidnightSnapshotLimit.FMin;
			AObjCfgData.FObjEnergySnapData.FMidnightSnapshotIntervalLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MIDNIGHTSNAPSHOTTIMEINTERVAL);
		}
	}
}
