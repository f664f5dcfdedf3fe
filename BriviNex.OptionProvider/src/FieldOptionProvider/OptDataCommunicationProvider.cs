/*
 * Fills the data-communication part of a configuration object with the options its meter section
 * supports. When the lockout-period option is supported, it also loads the lockout limits and
 * builds a list of selectable lockout periods. The interface entry point resets the options object
 * and loads the section description and its supported sub-section list. It reads sub-section 1
 * only when the number 1 appears in that list. Exceptions are logged and swallowed, so the object
 * can be left partly filled.
 */
using System;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using BriviNex.Interface;
using PririNo;
using ZalviLin;
namespace BriviNex.OptionProvider.FieldOptionProvider
{
	public class OptDataCommunicationProvider:IOptionProvider
	{
		/// <summary>
		/// Sub-section number, looked up by value in FlistSubSecSupp; its position there, not the
		/// number itself, indexes the sub-section master list.
		/// </summary>
		private readonly int SS1 = 1;
		/// <summary>
		/// Assumes FlistSubSecSupp and FObjListStructSubSectionMaster share one order, so the
		/// position of 1 in the first picks the matching master entry in the second.
		/// </summary>
		private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
		{
			int l_iIndex = AObjCfgData.FObjDataCOmmunication.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
			try
			{
				var ObjOptnMaster = AObjCfgData.FObjDataCOmmunication.FObjSectionInfo.FObjListStructSubSectionMaster[l_iIndex].FObjListOptionMaster;
				AObjCfgData.FObjDataCOmmunication.FObjOptions.FIsFlagsSupported = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DATACOMMOPTIONS.FLAGS);				
				AObjCfgData.FObjDataCOmmunication.FObjOptions.FIsBillingSetSupported = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DATACOMMOPTIONS.MAXNOBILSET);
				AObjCfgData.FObjDataCOmmunication.FObjOptions.FIsLockoutPeriodSupp = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DATACOMMOPTIONS.LOCKOUTPERIOD);
				// Limits and the period list are built only when lockout is supported; otherwise
				// the lockout fields keep whatever they held before.
				if (AObjCfgData.FObjDataCOmmunication.FObjOptions.FIsLockoutPeriodSupp)
				{
					// AssignLimits must run first, because PrepareLockoutPeriodList loops over the
					// hour and day limits it sets.
					AssignLimits(AObjCfgData);
					PrepareLockoutPeriodList(AObjCfgData);
				}
			}
			catch (Exception ex)
			{
				Spark.Extensions.Logger.Log("OptDataCommunicationProvider", "AssignFirstSubSection - On Exe: " + ex.Message);
			}
		}
		void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				// A fresh options object on every call keeps flags from an earlier run from
				// carrying over.
				AObjCfgData.FObjDataCOmmunication.FObjOptions = new ConfigurationData.DataCommunicationOptions();
				AObjCfgData.FObjDataCOmmunication.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.DATACOMMUNICATION, (int)ConstantDeclaration.SectionNames.DATACOMMUNICATION);
				//Get Sub Section Support List
				AObjCfgData.FObjDataCOmmunication.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjDataCOmmunication.FObjSectionInfo);
				//Check First Sub Section Available
				if (AObjCfgData.FObjDataCOmmunication.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
				{
					AssignFirstSubSection(AObjCfgData);
				}
			}
			catch (Exception ex)
			{
				Spark.Extensions.Logger.Log("OptDataCommunicationProvider", "AAssignSectionOptions - On Exe: " + ex.Message);
			}
		}
		private void AssignLimits(Cfg_ConfigurationData AObjCfgData)
		{
			AObjCfgData.FObjDataCOmmunication.FLockoutHoursLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DATACOMMSLOCKOUTHOURSLIMIT);
			AObjCfgData.FObjDataCOmmunication.FLockoutDaysLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DATACOMMSLOCKOUTDAYSLIMIT);
			// The initial selection comes from the hours limit's default, not the days limit's.
			AObjCfgData.FObjDataCOmmunication.FSelLockoutTime = AObjCfgData.FObjDataCOmmunication.FLockoutHoursLimit.FDefault;
		}
		/// <summary>
		/// Builds the list in order: a "Not used" entry of 0 minutes, then one entry per hour from
		/// FMin to FMax, then one per day. For example, hours 1..2 and days 1..2 give 0, 60, 120,
		/// 1440 and 2880 minutes. A limit whose FMin exceeds FMax adds nothing.
		/// </summary>
		private void PrepareLockoutPeriodList(Cfg_ConfigurationData AObjCfgData)
		{
			AObjCfgData.FObjDataCOmmunication.FObjListLockoutPeriod = new System.Collections.Generic.List<ConfigurationData.LockoutPeriod>();
			var ObjNotUsed = new ConfigurationData.LockoutPeriod();
			ObjNotUsed.FLockoutTime = "Not used";
			ObjNotUsed.FTimeinMinutes = 0;
			AObjCfgData.FObjDataCOmmunication.FObjListLockoutPeriod.Add(ObjNotUsed);
			//Prepare Hours
			for (int i = AObjCfgData.FObjDataCOmmunication.FLockoutHoursLimit.FMin; i <= AObjCfgData.FObjDataCOmmunication.FLockoutHoursLimit.FMax; i++)
			{
				var ObjLockoutPeriod = new ConfigurationData.LockoutPeriod();
				ObjLockoutPeriod.FTimeinMinutes = i * 60;
				if (i == 1)
				{
					ObjLockoutPeriod.FLockoutTime = i.ToString() + " hour";
				}
				else
				{
					ObjLockoutPeriod.FLockoutTime = i.ToString() + " hours";
				}

				AObjCfgData.FObjDataCOmmunication.FObjListLockoutPeriod.Add(ObjLockoutPeriod);
			}
			//Prepare Days
			for (int i = AObjCfgData.FObjDataCOmmunication.FLockoutDaysLimit.FMin; i <= AObjCfgData.FObjDataCOmmunication.FLockoutDaysLimit.FMax; i++)
			{
				var ObjLockoutPeriod = new ConfigurationData.LockoutPeriod();
				ObjLockoutPeriod.FTimeinMinutes = i * 24 * 60;
				if (i == 1)
				{
					ObjLockoutPeriod.FLockoutTime = i.ToString() + " day";
				}
				else
				{
					ObjLockoutPeriod.FLockoutTime = i.ToString() + " days";
				}
				AObjCfgData.FObjDataCOmmunication.FObjListLockoutPeriod.Add(ObjLockoutPeriod);
			}
		}
	}
}
