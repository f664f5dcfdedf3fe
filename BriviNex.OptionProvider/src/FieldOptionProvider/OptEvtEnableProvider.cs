/*
 * Builds the event enable options on the shared configuration data. AssignSectionOptions replaces
 * the options object, resolves the section info and the supported sub-section list, and loads the
 * event name, record time and power quality size limits. It then calls a reader for each of
 * sub-sections 1 and 2 that appears in the list. Each reader reads one header flag from its
 * sub-section's option list and logs its own exception, so one sub-section failing leaves the
 * other's flag unaffected.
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
	/// Fills the event enable options. Each sub-section supplies only its own header support flag.
	/// </summary>
	public class OptEvtEnableProvider:IOptionProvider
	{
		/// <summary>
		/// These are sub-section numbers searched for in the supported list; their position there
		/// is the index into the sub-section master list.
		/// </summary>
		private readonly int SS1 = 1;
		private readonly int SS2 = 2;

		private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				// This is called only when IndexOf(SS1) >= 0, so this position is valid for the
				// supported list.
				int l_iIndex = AObjCfgData.FObjEventEnable.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
				var ObjOptnMaster = AObjCfgData.FObjEventEnable.FObjSectionInfo.FObjListStructSubSectionMaster[l_iIndex].FObjListOptionMaster;
				AObjCfgData.FObjEventEnable.FObjOptions.FSubSection1HeaderSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.EVTENABLEOPTIONS.SUBSEC1HEADER);
			}
			catch (Exception ex)
			{
				Spark.Extensions.Logger.Log("OptEvtEnableProvider", "AssignFirstSubSection - On Exe: " + ex.Message);
			}
		}

		private void AssignSecondSubSection(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				int l_iIndex = AObjCfgData.FObjEventEnable.FObjOptions.FlistSubSecSupp.IndexOf(SS2);
				var ObjOptnMaster = AObjCfgData.FObjEventEnable.FObjSectionInfo.FObjListStructSubSectionMaster[l_iIndex].FObjListOptionMaster;
				AObjCfgData.FObjEventEnable.FObjOptions.FSubSection2HeaderSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.EVTENABLEOPTIONS.SUBSEC2HEADER);
			}
			catch (Exception ex)
			{
				Spark.Extensions.Logger.Log("OptEvtEnableProvider", "AssignSecondSubSection - On Exe: " + ex.Message);
			}
		}
		void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				// The options object is created first because the sub-section list and both header
				// flags are stored on it.
				AObjCfgData.FObjEventEnable.FObjOptions = new ConfigurationData.EventEnableOptions();
				AObjCfgData.FObjEventEnable.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.EVENTS, (int)ConstantDeclaration.SectionNames.EVENTENABLE);
				//Get Sub Section Support List
				AObjCfgData.FObjEventEnable.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjEventEnable.FObjSectionInfo);		
				AObjCfgData.FObjEventEnable.ObjEventEnableEventNameLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.EventEnableEventName);
				// Occurrence and restoration times share limit 44, so both get identical limits.
				AObjCfgData.FObjEventEnable.FLimRecOccurrenceTime = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.PTIMELIMIT);
				AObjCfgData.FObjEventEnable.FLimRecRestorationTime = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.PTIMELIMIT);
				// The limits are loaded before the sub-section checks, so they are set even when
				// neither sub-section is supported.
				AObjCfgData.FObjEventEnable.FPowerQualitySectionSize = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.PowerQualtiySectionSize);

				//Check First Sub Section Available
				if (AObjCfgData.FObjEventEnable.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
				{
					AssignFirstSubSection(AObjCfgData);
				}
				//Check Second Sub Section Available
				if (AObjCfgData.FObjEventEnable.FObjOptions.FlistSubSecSupp.IndexOf(SS2) >= 0)
				{
					// This runs even if the first reader failed, since that reader catches its own
					// exception instead of passing it up.
					AssignSecondSubSection(AObjCfgData);
				}                
			}
			catch (Exception ex)
			{
				// A failure before the sub-section checks, for example in a limit lookup, skips
				// everything after it and leaves the later limits and both header flags unset by
				// this call.
				Spark.Extensions.Logger.Log("OptEvtEnableProvider", "AssignSectionOptions - On Exe: " + ex.Message);
			}
		}
	}
}
