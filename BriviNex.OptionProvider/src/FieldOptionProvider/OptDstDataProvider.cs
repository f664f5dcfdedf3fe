/*
 * Fills the DST-dates part of a configuration object. It resets the options, then loads the DST
 * section description, its supported sub-section list and the limit on the number of DST dates,
 * and preselects DST as disabled. Sub-sections 1 and 2 are each read only when their number is in
 * the supported list. Sub-section 1 supplies the date, base-time, offset, every-year and disable
 * flags, and sub-section 2 the logger-event flag. Each reader has its own try, so a failure in the
 * first still lets the second run; all exceptions are logged and swallowed.
 */
using System;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using BriviNex.Interface;
using PririNo;
using ZalviLin;
namespace BriviNex.OptionProvider.FieldOptionProvider
{
	public class OptDstDataProvider:IOptionProvider
	{
		private readonly int SS1 = 1;
		private readonly int SS2 =2; 
		/// <summary>
		/// The position of 1 in FlistSubSecSupp selects the matching FObjListStructSubSectionMaster
		/// entry, so both lists must share one order.
		/// </summary>
		private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				int l_iIndex = AObjCfgData.FObjDSTDates.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
				var ObjOptnMaster = AObjCfgData.FObjDSTDates.FObjSectionInfo.FObjListStructSubSectionMaster[l_iIndex].FObjListOptionMaster;
				AObjCfgData.FObjDSTDates.FObjOptions.FDSTDateOption = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DSTDATEOPTIONS.DSTDATE);
				AObjCfgData.FObjDSTDates.FObjOptions.FDSTBaseTimeOption = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DSTDATEOPTIONS.BASETIME);
				AObjCfgData.FObjDSTDates.FObjOptions.FDSTOffsetOption = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DSTDATEOPTIONS.OFFSETTIME);
				AObjCfgData.FObjDSTDates.FObjOptions.FIsEveryYearSupp = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DSTDATEOPTIONS.DSTEVERYYEAR);
				AObjCfgData.FObjDSTDates.FObjOptions.FIsDisableDSTSupp = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DSTDATEOPTIONS.DSTDISABLE);
	
			}
			catch (Exception ex)
			{
				Spark.Extensions.Logger.Log("OptDstDataProvider", "AssignFirstSubSection - On Exe: " + ex.Message);
			}
		}

		void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				AObjCfgData.FObjDSTDates.FObjOptions = new ConfigurationData.DSTDateOptions();
				AObjCfgData.FObjDSTDates.FObjSectionInfo =  ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.DSTDATE, (int)ConstantDeclaration.SectionNames.DSTDATES);			
				AObjCfgData.FObjDSTDates.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjDSTDates.FObjSectionInfo);
				AObjCfgData.FObjDSTDates.FObjDSTDatesNoodDatesLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DSTDatesNoOfDates);
				// Set before the sub-sections are read, so DST starts disabled whatever
				// FIsDisableDSTSupp turns out to be.
				AObjCfgData.FObjDSTDates.FSelDisableDST = true;

				//Check First Sub Section Available
				if (AObjCfgData.FObjDSTDates.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
				{
					AssignFirstSubSection(AObjCfgData);
				}
				//Check Second Sub Section Available
				if (AObjCfgData.FObjDSTDates.FObjOptions.FlistSubSecSupp.IndexOf(SS2) >= 0)
				{
					AssignSecondSubSection(AObjCfgData);
				}                
			}
			catch (Exception ex)
			{
				Spark.Extensions.Logger.Log("OptDstDataProvider", "AssignSectionOptions - On Exe: " + ex.Message);
			}
		}


		/// <summary>
		/// Reads only the logger-event DST flag, from the master entry at the position of 2 in the
		/// supported list.
		/// </summary>
		private void AssignSecondSubSection(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				int l_iIndex = AObjCfgData.FObjDSTDates.FObjOptions.FlistSubSecSupp.IndexOf(SS2);
				var ObjOptnMaster = AObjCfgData.FObjDSTDates.FObjSectionInfo.FObjListStructSubSectionMaster[l_iIndex].FObjListOptionMaster;
				AObjCfgData.FObjDSTDates.FObjOptions.FIsDSTForLoggerEventSupported = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DSTDATEOPTIONS.DSTLOGGEREVENT);
			}
			catch (Exception ex)
			{
				Spark.Extensions.Logger.Log("OptDstDataProvider", "AssignSecondSubSection - On Exe: " + ex.Message);
			}
		}
	}
}
