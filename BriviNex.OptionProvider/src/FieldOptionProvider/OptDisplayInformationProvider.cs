/*
 * Fills the display part of a configuration object in two stages. First it sets display limits,
 * default selections and the collections keyed by page separator. Then it records which display
 * options the meter's display section supports. DLMSMeterType picks the path: types 1 to 3 load
 * the 4-byte display section and read its longer sub-section 1 option set. Type 4 and any other
 * type load the standard display section and read the shorter set. None of the helpers catch
 * exceptions themselves, so any failure is logged in AssignSectionOptions, and the steps done
 * before it stay in place.
 */
using System;
using System.Collections.Generic;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using BriviNex.Interface;
using PririNo;
using ZalviLin;
namespace BriviNex.OptionProvider.FieldOptionProvider
{
	public class OptDisplayInformationProvider:IOptionProvider
	{
		/// <summary>
		/// Number of the first sub-section; its position in FlistSubSecSupp indexes
		/// FObjListStructSubSectionMaster, so both lists must share one order.
		/// </summary>
		private readonly int SS1 = 1;
		void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				// Runs before the options object is replaced; if it throws, the switch is skipped
				// and FObjOptions keeps its previous value.
				AssignLimits(AObjCfgData);
				AObjCfgData.FObjDisplayData.FObjOptions = new ConfigurationData.DisplayOptions();
				// Types 1, 2 and 3 share the 4-byte display section; type 4 and the default branch
				// do identical work on the standard section.
				switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
				{
					case 1:
					case 2:
					case 3:
						// Each branch loads the section first, because the supported sub-section
						// list is derived from FObjSectionInfo.
						AObjCfgData.FObjDisplayData.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.DISPLAY, (int)ConstantDeclaration.SectionNames.DISPLAY4Byte);
						AObjCfgData.FObjDisplayData.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjDisplayData.FObjSectionInfo);
						if (AObjCfgData.FObjDisplayData.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
						{
							AssignFirstSubSectionOf4ByteDisplay(AObjCfgData);
						}
						break;
					case 4:
						AObjCfgData.FObjDisplayData.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.DISPLAY, (int)ConstantDeclaration.SectionNames.DISPLAY);
						AObjCfgData.FObjDisplayData.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjDisplayData.FObjSectionInfo);
						if (AObjCfgData.FObjDisplayData.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
						{
							AssignFirstSubSection(AObjCfgData);
						}

						break;
					default:
						AObjCfgData.FObjDisplayData.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.DISPLAY, (int)ConstantDeclaration.SectionNames.DISPLAY);
						AObjCfgData.FObjDisplayData.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjDisplayData.FObjSectionInfo);
						if (AObjCfgData.FObjDisplayData.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
						{
							AssignFirstSubSection(AObjCfgData);
						}
						break;
				}
			}
			catch (Exception ex)
			{
				Spark.Extensions.Logger.Log("OptDisplayInformationProvider", "AssignSectionOptions - On Exe: " + ex.Message);
			}
		}

		/// <summary>
		/// Reads the seven option flags common to the standard display section. It is reached only
		/// for type 4 or types outside 1 to 3.
		/// </summary>
		private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
		{
			int l_iSS1Index = AObjCfgData.FObjDisplayData.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
			var ObjOptnMaster = AObjCfgData.FObjDisplayData.FObjSectionInfo.FObjListStructSubSectionMaster[l_iSS1Index].FObjListOptionMaster;

			AObjCfgData.FObjDisplayData.FObjOptions.FNormalTmOtOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.NormalTimeOut_Display_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FAutoScrlTmOtOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.AutoTimeOut_Display_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FDisplayOffTmOtOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.DisplayOffTimeOut_Display_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FStartAutoScrollOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.StartAutoScolling_Display_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FIndexFirstParamOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.FirstManParamIndex_Display_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FDisplayOBISCodeOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.DisplayOBISCode_Display_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FDisplayImportExportSignOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.DisplayImportExportSign_Display_SS1);
			// Type 4 also reads the configuration-page password and language flags but skips
			// ExpandDisplays. Types that reach this method through the default branch skip those
			// two flags and call ExpandDisplays instead.
			if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
			{
				AObjCfgData.FObjDisplayData.FObjOptions.FDisplayConfigPagePasswordOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.ConfigurationPagePassword_Display_SS1);
				AObjCfgData.FObjDisplayData.FObjOptions.FDisplayLanguageOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.DisplayLanguage_Display_SS1);
			}
			else
			{
				ConfigurationUtility.ExpandDisplays(AObjCfgData);
			}
		}
		/// <summary>
		/// Reads eleven flags using the 4-byte option identifiers, including rising-demand time and
		/// date format, which the standard path never reads. It always ends with ExpandDisplays.
		/// </summary>
		private void AssignFirstSubSectionOf4ByteDisplay(Cfg_ConfigurationData AObjCfgData)
		{
			int l_iSS1Index = AObjCfgData.FObjDisplayData.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
			var ObjOptnMaster = AObjCfgData.FObjDisplayData.FObjSectionInfo.FObjListStructSubSectionMaster[l_iSS1Index].FObjListOptionMaster;

			AObjCfgData.FObjDisplayData.FObjOptions.FNormalTmOtOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.NormalTimeOut_Display4Byte_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FAutoScrlTmOtOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.AutoTimeOut_Display4Byte_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FDisplayOffTmOtOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.DisplayOffTimeOut_Display4Byte_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FStartAutoScrollOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.StartAutoScolling_Display4Byte_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FIndexFirstParamOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.FirstManParamIndex_Display4Byte_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FDisplayOBISCodeOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.DisplayOBISCode_Display4Byte_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FDisplayImportExportSignOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.DisplayImportExportSign_Display4Byte_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FDisplayRisingDemandTimeOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.DisplayRisingDemandTime_Display4Byte_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FDisplayDateFormatOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.DisplayDateFormat_Display4Byte_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FDisplayConfigPagePasswordOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.ConfigurationPagePassword_Display4Byte_SS1);
			AObjCfgData.FObjDisplayData.FObjOptions.FDisplayLanguageOptnSup = ConfigurationUtility.GetOptionSupported(ObjOptnMaster, (int)ConstantDeclaration.DisplayDataOptions.DisplayLanguage_Display4Byte_SS1);
			ConfigurationUtility.ExpandDisplays(AObjCfgData);
		}

		/// <summary>
		/// Loads display limits and sets initial selections, then builds three collections keyed by
		/// page separator. The count of page separators, N, comes from the DisplayPageSeparator
		/// limit's FMax.
		/// </summary>
		private void AssignLimits(Cfg_ConfigurationData AObjCfgData)
		{
			AObjCfgData.FObjDisplayData.FNormalTimeOutLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DisplayNormalTimeOutMax);
			// Normal and auto-scroll timeouts start at their limit's FMin, while the display-off
			// timeout starts at its FDefault.
			AObjCfgData.FObjDisplayData.FSelNormalTimeOut = AObjCfgData.FObjDisplayData.FNormalTimeOutLimit.FMin;

			AObjCfgData.FObjDisplayData.FNormalTimeOutIntervalLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DisplayNormalTimeInterval);

			AObjCfgData.FObjDisplayData.FAutoScrollingTimeOutLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DisplayAutoScrollTimeOutMax);
			AObjCfgData.FObjDisplayData.FSelAutoScrollTimeOut = AObjCfgData.FObjDisplayData.FAutoScrollingTimeOutLimit.FMin;

			AObjCfgData.FObjDisplayData.FAutoScrollingTimeOutIntervalLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DisplayAutoScrollTimeOutIn);

			AObjCfgData.FObjDisplayData.FDisplayOffTimeOutLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DisplayOffTimeOutMax);
			AObjCfgData.FObjDisplayData.FSelDisplayOffTimeOut = AObjCfgData.FObjDisplayData.FDisplayOffTimeOutLimit.FDefault;

			// FDisplayFeaturesSS1 starts at 0 for type 4 and at 1 for every other type.
			if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
			{
				AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 = 0;
			}
			else
			{
				AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 = 1;
			}			
			// The initial password selection is a fixed string, and the initial language is the
			// description at index 0.
			AObjCfgData.FObjDisplayData.FSelDisplayConfigPagePassword = "000000";
			AObjCfgData.FObjDisplayData.FSelDisplayLanguage = 	ConfigurationUtility.GetLanguageDescription(AObjCfgData, 0);  

			AObjCfgData.FObjDisplayData.FDisplayPageSeparatorNameLenLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.PageSeparatorLength);
			AObjCfgData.FObjDisplayData.FDisplayOffTimeOutIntervalLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DisplayOffTimeOutInterval);

			// For family type 2, FNoOfDisplayPageSep is not set here; it keeps its existing value,
			// which all the loops below then use.
			if (AObjCfgData.FObjHeaderData.FFamilyTypeID != 2)
			{
				AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DisplayPageSeparator).FMax;
			}

			// New dictionaries on every call, so the Add calls below never meet a duplicate key.
			AObjCfgData.FObjDisplayData.FDicOfDisplayList = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<ConfigurationData.Display>>();
			AObjCfgData.FObjDisplayData.FDisplayLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DisplaysMaxAutoPlusManual);
			AObjCfgData.FObjDisplayData.FdicPageSeparatorNoAndName = new Dictionary<int, string>();

			// Keys run from 0 to N inclusive, giving N+1 empty display lists; with N = 3, the keys
			// are 0, 1, 2 and 3.
			for (var i = 0; i <= AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep; i++)
			{
				AObjCfgData.FObjDisplayData.FDicOfDisplayList.Add(i, new System.Collections.Generic.List<ConfigurationData.Display>());
			}

			// Names the separators. For types 1 to 4, keys 1..N-1 become display sequences and key
			// N the sealed button display, so N = 3 gives Display Sequence 1, Display Sequence 2
			// and Sealed Button Display. Other types name keys 1..N as page separators. Key 0
			// stays unnamed, except that types 1 to 4 with N = 0 put the sealed-button name on key
			// 0.
			switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
			{
				case 1:
				case 2:
				case 3:
				case 4:
					for (var j = 1; j <= (AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep - 1); j++)
					{
						AObjCfgData.FObjDisplayData.FdicPageSeparatorNoAndName.Add(j, "Display Sequence " + j.ToString());
					}
					// Added after the loop, so key N is always named for types 1 to 4, even when N
					// is 0 or 1 and the loop does nothing.
					AObjCfgData.FObjDisplayData.FdicPageSeparatorNoAndName.Add(AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep, "Sealed Button Display");
					break;
				default:
					for (var j = 1; j <= AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep; j++)
					{
						AObjCfgData.FObjDisplayData.FdicPageSeparatorNoAndName.Add(j, "Page Separator " + j.ToString());
					}
					break;
			}
			// One flag per key 0..N, matching FDicOfDisplayList; all start false.
			AObjCfgData.FObjDisplayData.FDicConfig = new System.Collections.Generic.Dictionary<int, bool>();
			for (var i = 0; i <= AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep; i++)
			{
				AObjCfgData.FObjDisplayData.FDicConfig.Add(i, false);
			}
		}
	}
}
