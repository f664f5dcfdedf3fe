/*
 * Backs the first logger's tabs of the load-survey configuration frame. It keeps two list views,
 * one for instantaneous parameters and one for individual harmonics, in step with the shared
 * logger 1 record lists held under the panel's controller. Combo boxes build a candidate record.
 * ValidateRecord checks it against the load-survey section number, and a result of 0 lets the
 * controller add, delete or replace the entry. After each change,
 * RefreshInstParameterGlobalLogger1List rebuilds the view and updates the maximum-days and
 * selected-count labels. Other handlers react to the sampling-interval combo, the logger tabs, the
 * external-register check boxes and the disable-logger check box by enabling, clearing or
 * recounting dependent controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evnevio.Components.Common;
using PririNo;
using ZalviLin;
using JalnoDor;
using Spark.Extensions;

namespace IxraRen.Frames.Config
{
	/// <summary>
	/// Description of LoadSurveyFrame.
	/// </summary>
	public partial class LoadSurveyFrame : BaseConfigFrame
	{
		/// <summary>
		/// Returns the distinct harmonic numbers for every record whose name matches
		/// AInstParamName, compared through ToUpper so case is ignored, in ascending order. It
		/// feeds the harmonic-number combo's DataSource. If the query throws, for example on a null
		/// name, the error is logged and null is returned.
		/// </summary>
		List<int> GetHarmonisOrderforSelectedInstParameter(List<ConfigurationData.InstParamGlobalRecord> AInstParamList , string AInstParamName)
		{
			List<int> lstharmonisorder = null;
			try {
				lstharmonisorder = AInstParamList.Where(obj => obj.FParameterName.ToUpper().Equals(AInstParamName.ToUpper())).OrderBy(obj => obj.FHarmonicNo).Select(obj => obj.FHarmonicNo).Distinct().AsEnumerable().ToList();
			}catch(Exception ex)
			{
				Logger.Log("LoadSurveyFrame" , "PopulatePhaseTypeforSelectedInstParameter_Logger :" + ex.Message);
			}
			return lstharmonisorder;
		}
		
		//GetInstantTypeforSelectedInstParameter
		List<string> GetInstantTypeforSelectedInstParameter(List<ConfigurationData.InstParamGlobalRecord> AInstParamList , string AInstParamName)
		{
			List<string> lstInstantType = null;
			try {
				lstInstantType = AInstParamList.Where(obj => obj.FParameterName.ToUpper().Equals(AInstParamName.ToUpper())).OrderBy(obj => obj.FInstantTypeMstRefNo).Select(obj => obj.FInstantType).Distinct().AsEnumerable().ToList();
			}catch(Exception ex)
			{
				Logger.Log("LoadSurveyFrame" , "PopulateInstantTypeforSelectedInstParameter_Logger :" + ex.Message);
			}
			return lstInstantType;
		}
		
		/// <summary>
		/// Description		: Method to refresh the Global Logger -Parameter value list.
		/// </summary>
		void RefreshInstParameterGlobalLogger1List(ListView AlvInstParamGlobal,List<ConfigurationData.InstParamGlobalRecord> AInstParamList,int ALoggerNo,string parametername = null,int ? harmonicno = null,string phasetype = null,string instanttype = null)
 		{
 			// The view is emptied first because every row is rebuilt from the record list on each
 			// call.
 			AlvInstParamGlobal.Items.Clear();
 			List<ConfigurationData.InstParamGlobalRecord> lstSelectedInstPara = GetSelectedInstantaneousParametersList(AInstParamList);
 			ListViewItem lvItem;
 			for(int i=0;i<lstSelectedInstPara.Count;i++)
 			{
 				lvItem = AlvInstParamGlobal.Items.Add(lstSelectedInstPara[i].FParameterName);
 				// A harmonic column is written only for non-zero harmonic numbers.
 				// Individual-harmonic rows therefore read name, harmonic, phase, instant, while
 				// plain parameter rows read name, phase, instant. The ItemSelectionChanged
 				// handlers rely on these column positions.
 				if(lstSelectedInstPara[i].FHarmonicNo!= 0)
 				{
 					lvItem.SubItems.Add(lstSelectedInstPara[i].FHarmonicNo.ToString());
 				}
 				lvItem.SubItems.Add(lstSelectedInstPara[i].FPhaseType);
 				lvItem.SubItems.Add(lstSelectedInstPara[i].FInstantType);
 				
 				// The optional arguments name the row to highlight, usually the record just added
 				// or updated. All four values must match for the row to be selected, focused and
 				// scrolled into view.
 				if(lstSelectedInstPara[i].FHarmonicNo == harmonicno && lstSelectedInstPara[i].FParameterName == parametername && lstSelectedInstPara[i].FPhaseType == phasetype && lstSelectedInstPara[i].FInstantType == instanttype )
 				{
 					 lvItem.BackColor = System.Drawing.SystemColors.Info;
 					 lvItem.Selected = true;
 					 lvItem.Focused = true;
 					 lvItem.EnsureVisible();
 				}
 				
 			}
 			// Only logger numbers 1 and 2 have their own labels. Any other number leaves the days
 			// and count labels unchanged.
 			switch(ALoggerNo)
			 {
			 	case 1:	ShowMaxLSDays(GrpbxLSDays,lblLSDays,ALoggerNo);
		 				UpdateSelectedParameterCount(lblNoSelParameters,ALoggerNo);
		 				break;
		 		case 2: ShowMaxLSDays(GrpbxLSDaysLogger2,lblLSDaysLogger2,ALoggerNo);
		 				UpdateSelectedParameterCount(lblNoSelParametersLogger2,ALoggerNo);
		 				break;
			 }
 		}
 		
 		/// <summary>
 		/// Builds a collection-1 record, meaning an instantaneous parameter without a harmonic,
 		/// from the chosen logger's combos. A parameter must be selected; otherwise SelectedItem is
 		/// null and ToString throws, which the click handlers catch and log. A logger number other
 		/// than 1 or 2 yields a record carrying only the collection number.
 		/// </summary>
 		internal CommonClass.ValidateLoggerParameter CreateRecord(int ALoggerNo)
		{
			CommonClass.ValidateLoggerParameter ObjValidateLoggerParam = new CommonClass.ValidateLoggerParameter();
			ObjValidateLoggerParam.FCollectionNo = 1;
			switch(ALoggerNo)
		 	{
		 		case 1:ObjValidateLoggerParam.FParameterName = CmbxInstParameterLogger1.SelectedItem.ToString();
		 				ObjValidateLoggerParam.FPhaseType = CmbxPhaseLogger1.Text;
		 				ObjValidateLoggerParam.FInstantType = CmbxInstantTypeLogger1.Text;
		 				break;
		 		case 2:ObjValidateLoggerParam.FParameterName = CmbxInstParameterLogger2.SelectedItem.ToString();
		 				ObjValidateLoggerParam.FPhaseType = CmbxPhaseLogger2.Text;
		 				ObjValidateLoggerParam.FInstantType = CmbxInstantTypeLogger2.Text;
		 				break;
		 	}
			return ObjValidateLoggerParam;
		}
 		
 		/// <summary>
 		/// Builds a collection-2 record, meaning an individual harmonic, from the harmonic combos
 		/// of the chosen logger. The harmonic text goes through Convert.ToInt32, so empty or
 		/// non-numeric text throws a FormatException, which the calling handlers catch.
 		/// </summary>
 		internal CommonClass.ValidateLoggerParameter CreateRecordIndvHarmonics(int ALoggerNo)
		{
			CommonClass.ValidateLoggerParameter ObjValidateLoggerParam = new CommonClass.ValidateLoggerParameter();
			ObjValidateLoggerParam.FCollectionNo = 2;
			switch(ALoggerNo)
		 	{
		 		case 1:ObjValidateLoggerParam.FParameterName = CmbxParmNameIndvHarmncLogger1.SelectedItem.ToString();
		 				ObjValidateLoggerParam.FPhaseType = CmbxPhTypeIndvHarmncLogger1.Text;
		 				ObjValidateLoggerParam.FInstantType = CmbxInsTypeIndvHarmncLogger1.Text;
		 				ObjValidateLoggerParam.FHarmonicNo = Convert.ToInt32(CmbxHrmcNoIndvHarmncLogger1.Text);
		 				break;
		 		case 2:ObjValidateLoggerParam.FParameterName = CmbxInstParamIndvHarmncLogger2.SelectedItem.ToString();
		 				ObjValidateLoggerParam.FPhaseType = CmbxPhTypIndvHarmncLogger2.Text;
		 				ObjValidateLoggerParam.FInstantType = CmbxInsTypeIndvHarmncLogger2.Text;
		 				ObjValidateLoggerParam.FHarmonicNo = Convert.ToInt32(CmbxHrmcNoIndvHarmncLogger2.Text);
		 				break;
		 	}
			return ObjValidateLoggerParam;
		}
 		
 		/// <summary>
 		/// Turns a stored record into the validation shape used for delete and update. The harmonic
 		/// number is copied only for collection 2, so collection-1 records keep the default value.
 		/// </summary>
 		internal CommonClass.ValidateLoggerParameter AssignValidateLoggerParameter(ConfigurationData.InstParamGlobalRecord aInstParamRecord,int ACollectionNo)
		{
			CommonClass.ValidateLoggerParameter ObjValidateLoggerParam = new CommonClass.ValidateLoggerParameter();
		 	ObjValidateLoggerParam.FCollectionNo = ACollectionNo;
		 	ObjValidateLoggerParam.FParameterName = aInstParamRecord.FParameterName;
		 	ObjValidateLoggerParam.FPhaseType = aInstParamRecord.FPhaseType;
		 	ObjValidateLoggerParam.FInstantType = aInstParamRecord.FInstantType;
		 	if(ACollectionNo == 2)
		 	{
		 		ObjValidateLoggerParam.FHarmonicNo = aInstParamRecord.FHarmonicNo;
		 	}
		 	return ObjValidateLoggerParam;
		}
 		
 		/// <summary>
 		/// Scans every item and keeps the last selected index, or -1 when none is selected. Callers
 		/// first make sure exactly one item is selected, so in practice this is that item's index.
 		/// </summary>
 		int GetSelectedIndexofListView(ListView AlvInstParam)
		{
			int retIndex = -1;
			for(int i=0;i<AlvInstParam.Items.Count;i++)
			{
				if(AlvInstParam.Items[i].Selected)
				{
					retIndex = i;
				}
			}
			return retIndex;
		}
 		
 		
		void CmbxInstParameterLogger1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Re-binds the instant-type and phase combos to the values that logger 1's parameter
			// list allows for the newly chosen parameter. Any earlier selection in those combos is
			// replaced.
			CmbxInstantTypeLogger1.DataSource = GetInstantTypeforSelectedInstParameter(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger,CmbxInstParameterLogger1.SelectedItem.ToString());
			CmbxPhaseLogger1.DataSource = GetPhaseTypeforSelectedInstParameter(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger,CmbxInstParameterLogger1.SelectedItem.ToString());
		}
		void lvInstParamGlobalLogger1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			try {
				// Multi-selection and deselection events are ignored. Only a single selected row
				// is copied back into the combos.
				if(lvInstParamGlobalLogger1.SelectedItems.Count != 1)
				{
					return;
				}
				if(e.ItemIndex != -1)
				{
					// The parameter is set first because that fires
					// CmbxInstParameterLogger1_SelectedIndexChanged, which re-binds the phase and
					// instant-type lists. The next two lookups must run against the new lists.
					// Items.IndexOf returns -1 for text not in a list, which clears that combo.
					CmbxInstParameterLogger1.SelectedIndex = CmbxInstParameterLogger1.Items.IndexOf(lvInstParamGlobalLogger1.Items[e.ItemIndex].SubItems[0].Text);
					CmbxPhaseLogger1.SelectedIndex = CmbxPhaseLogger1.Items.IndexOf(lvInstParamGlobalLogger1.Items[e.ItemIndex].SubItems[1].Text);
					CmbxInstantTypeLogger1.SelectedIndex = CmbxInstantTypeLogger1.Items.IndexOf(lvInstParamGlobalLogger1.Items[e.ItemIndex].SubItems[2].Text);
				}
			} catch(Exception ex)
			{
				Logger.Log("LoadSurveyFrame" , "lvInstParamGlobalLogger1_ItemSelectionChanged :" + ex.Message);
			}
		}
		void btnAddLogger1_Click(object sender, EventArgs e)
		{
			try {
				CommonClass.ValidateLoggerParameter ObjValidateLoggerParam = CreateRecord(1);
				// A result of 0 means the record passed validation for this section. Any other
				// value is a result code shown through ResultCodeDesc.
				int ret = _panelMeter.FObjController.ValidateRecord(ObjValidateLoggerParam,this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
				if(ret == 0)
				{
					SetStatusMessage(false);
					this._panelMeter.FObjController.AddInstParamLoggerRecord(ObjValidateLoggerParam,1);
					// The new record is added to logger 1 and the view is rebuilt with that
					// record's values, so the added row comes back highlighted.
					RefreshInstParameterGlobalLogger1List(lvInstParamGlobalLogger1,this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger,1,ObjValidateLoggerParam.FParameterName,ObjValidateLoggerParam.FHarmonicNo,ObjValidateLoggerParam.FPhaseType,ObjValidateLoggerParam.FInstantType);
				}
				else
				{
					SetStatusMessage(true);
					FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ret);
				}
			} catch(Exception ex)
			{
				Logger.Log("LoadSurveyFrame", "btnAddLogger1_Click :" + ex.Message);
			}
		}
		void btnAddIndvHarmncLogger1_Click(object sender, EventArgs e)
		{
			try {
				// Same flow as the plain add, but the record is collection 2 and the
				// individual-harmonics list view and list are refreshed instead.
				CommonClass.ValidateLoggerParameter ObjValidateLoggerParam = CreateRecordIndvHarmonics(1);
				int ret = _panelMeter.FObjController.ValidateRecord(ObjValidateLoggerParam,this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
				if(ret == 0)
				{
					SetStatusMessage(false);
					this._panelMeter.FObjController.AddInstParamLoggerRecord(ObjValidateLoggerParam,1);
					RefreshInstParameterGlobalLogger1List(lvIndvHarmonicLogger1,this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger,1,ObjValidateLoggerParam.FParameterName,ObjValidateLoggerParam.FHarmonicNo,ObjValidateLoggerParam.FPhaseType,ObjValidateLoggerParam.FInstantType);
					
				}
				else
				{
					SetStatusMessage(true);
					FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ret);
				}
			} catch(Exception ex)
			{
				Logger.Log("LoadSurveyFrame", "btnAddIndvHarmncLogger1_Click :" + ex.Message);
			}
		}
		void btnDeleteLogger1_Click(object sender, EventArgs e)
		{
			try {
				int iSelectedIndex=-1;
				// With nothing selected there is nothing to delete, and the status message is left
				// untouched.
				if(lvInstParamGlobalLogger1.SelectedItems.Count == 0)
				{
					return;
				}
				SetStatusMessage(false);
				foreach(ListViewItem lvItem in lvInstParamGlobalLogger1.SelectedItems)
				{
					iSelectedIndex = lvItem.Index;
					// Each selected row index is resolved back to its stored record through
					// GetSelectedInstParameterCode before the controller deletes it from logger 1.
					CommonClass.ValidateLoggerParameter ObjValidateLoggerParam = AssignValidateLoggerParameter(GetSelectedInstParameterCode(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger,lvInstParamGlobalLogger1,iSelectedIndex,1),1);
					this._panelMeter.FObjController.DeleteInstParamLoggerRecord(ObjValidateLoggerParam,1);
				}
				// The view is rebuilt once, after the loop. Refresh clears Items, which would also
				// empty the SelectedItems collection still being enumerated.
				RefreshInstParameterGlobalLogger1List(lvInstParamGlobalLogger1,this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger,1);
			} catch(Exception ex)
			{
				Logger.Log("LoadSurveyFrame", "btnDeleteLogger1_Click : " + ex.Message);
			}
		}
		void btnDeleteIndvHarmncLogger1_Click(object sender, EventArgs e)
		{
			try {
				int iSelectedIndex=-1;
				if(lvIndvHarmonicLogger1.SelectedItems.Count == 0)
				{
					return;
				}
				SetStatusMessage(false);
				foreach(ListViewItem lvItem in lvIndvHarmonicLogger1.SelectedItems)
				{
					iSelectedIndex = lvItem.Index;
					// Same delete path for the harmonics view, using collection 2 so the harmonic
					// number takes part in matching the stored record.
					CommonClass.ValidateLoggerParameter ObjValidateLoggerParam = AssignValidateLoggerParameter(GetSelectedInstParameterCode(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger,lvIndvHarmonicLogger1,iSelectedIndex,2),2);
					this._panelMeter.FObjController.DeleteInstParamLoggerRecord(ObjValidateLoggerParam,1);
				}
				RefreshInstParameterGlobalLogger1List(lvIndvHarmonicLogger1,this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger,1);
			} catch(Exception ex)
			{
				Logger.Log("LoadSurveyFrame", "btnDeleteIndvHarmncLogger1_Click : " + ex.Message);
			}
		}
		void btnUpdateLogger1_Click(object sender, EventArgs e)
		{
			try {
				// An update replaces exactly one row, so zero or several selected rows make it do
				// nothing.
				if(lvInstParamGlobalLogger1.SelectedItems.Count != 1)
				{
					return;
				}
				int iSelectedIndex = GetSelectedIndexofListView(lvInstParamGlobalLogger1);
				// Two records are needed: the new values read from the combos, and the current
				// stored values of the selected row, which identify the entry to remove.
				CommonClass.ValidateLoggerParameter ObjValidateLoggerParam = CreateRecord(1);
				
				CommonClass.ValidateLoggerParameter ObjValidateLoggerDelParam = AssignValidateLoggerParameter(GetSelectedInstParameterCode(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger,lvInstParamGlobalLogger1,iSelectedIndex,1),1);
				// FIsUpdated is raised before ValidateRecord and is cleared only after the delete
				// and add both succeed.
				_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = true;

				int ret = _panelMeter.FObjController.ValidateRecord(ObjValidateLoggerParam,this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
				if(ret == 0)
				{
					SetStatusMessage(false);
					// The old entry is deleted before the new one is added, so the replacement
					// takes its place rather than sitting beside it.
					this._panelMeter.FObjController.DeleteInstParamLoggerRecord(ObjValidateLoggerDelParam,1);
					this._panelMeter.FObjController.AddInstParamLoggerRecord(ObjValidateLoggerParam,1);
					_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = false;
					RefreshInstParameterGlobalLogger1List(lvInstParamGlobalLogger1,this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger,1);
				}
				else
				{
					SetStatusMessage(true);
					FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ret);
				}
			} catch(Exception ex)
			{
				Logger.Log("LoadSurveyFrame" , "btnUpdateLogger1_Click : " + ex.Message);
			}
		}
		void btnUpdateIndvHarmncLogger1_Click(object sender, EventArgs e)
		{
			try {
				if(lvIndvHarmonicLogger1.SelectedItems.Count != 1)
				{
					return;
				}
				int iSelectedIndex = GetSelectedIndexofListView(lvIndvHarmonicLogger1);
				
				// The new harmonic record is read from logger 1's harmonic combos. The record to
				// remove comes from the selected row of the harmonics view.
				CommonClass.ValidateLoggerParameter ObjValidateLoggerParam = CreateRecordIndvHarmonics(1);
				
				CommonClass.ValidateLoggerParameter ObjValidateLoggerDelParam = AssignValidateLoggerParameter(GetSelectedInstParameterCode(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger,lvIndvHarmonicLogger1,iSelectedIndex,2),2);
				_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = true;

				int ret = _panelMeter.FObjController.ValidateRecord(ObjValidateLoggerParam,this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
				if(ret == 0)
				{
					SetStatusMessage(false);
					this._panelMeter.FObjController.DeleteInstParamLoggerRecord(ObjValidateLoggerDelParam,1);
					this._panelMeter.FObjController.AddInstParamLoggerRecord(ObjValidateLoggerParam,1);
					_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = false;
					// Unlike the plain update, this refresh passes the new values, so the replaced
					// row is highlighted again.
					RefreshInstParameterGlobalLogger1List(lvIndvHarmonicLogger1,this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger,1,ObjValidateLoggerParam.FParameterName,ObjValidateLoggerParam.FHarmonicNo,ObjValidateLoggerParam.FPhaseType,ObjValidateLoggerParam.FInstantType);
				}
				else
				{
					SetStatusMessage(true);
					FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ret);
				}
			} catch(Exception ex)
			{
				Logger.Log("LoadSurveyFrame" , "btnUpdateIndvHarmncLogger1_Click : " + ex.Message);
			}
		}
		
		void UpdateSelectedParameterCount(Label AlblNoSelParameters,int ALoggerNo)
		{
			// Meter types 1 to 4 count selected parameters for the given logger only. Every other
			// type shows one total across the whole configuration.
			int metertype = this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
			switch(metertype)
			{
				case 1:
				case 2:
				case 3:
				case 4:
						AlblNoSelParameters.Text = ConfigurationUtility.GetSelNoOfParametersLoggerWise(this._panelMeter.FObjController.FObjConfigurationData,ALoggerNo).ToString();
						break;
				default: AlblNoSelParameters.Text = ConfigurationUtility.GetSelNoOfParameters(this._panelMeter.FObjController.FObjConfigurationData).ToString();
						break;
			}
		}

		void cmbSIPSupported_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when the combo is cleared or rebound, and then there is no
			// interval to check.
			if(cmbSIPSupported.SelectedIndex == -1)
			{
				return;
			}
			switch(this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
			{

				case 1:
				case 2:
				// For meter types 1 to 3, an interval below 5 with no support for sub-5 sampling
				// turns off survey channels. For example, choosing 1 with the option off unchecks
				// and disables the status flag, disables the channel group, clears logger 1's
				// channels and recounts. Choosing 15 re-enables both controls.
				case 3: if(Convert.ToInt32(cmbSIPSupported.SelectedItem) < 5 && !this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsSIPBelow5MinSupported)
						{
							chkBxSelectStatusFlag.Checked = false;
							chkBxSelectStatusFlag.Enabled = false;
							grpBxSurveyChnls.Enabled = false;
							ClearSurveyChannelList(lvSurveyChn,1);
							UpdateSelectedParameterCount(lblNoSelParameters,1);
						}
						else{
							grpBxSurveyChnls.Enabled = true;
							chkBxSelectStatusFlag.Enabled = true;
						}
						break;
			}
			// Energy channels are disabled for every meter type except 3. This runs whatever the
			// interval check decided.
			if(this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType!= 3)
			{
				DisableEnergy(lvSurveyChn,1);
			}
			ShowMaxLSDays(GrpbxLSDays,lblLSDays,1);
		}

		void tbLogger_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			try {
				// Any tab other than the logger 2 page, including the data-compression page, makes
				// logger 1 the current logger.
				this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FLoggerNo = (tbLogger.SelectedTab == tbPgLogger2)?2:1;
				// The compression method can be chosen only when compression is supported and its
				// tab is open.
				if(this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsDataCompressionSupported && tbLogger.SelectedTab == tbPgDataCompression)
				{
					cmbxCmprsnMethod.Enabled = true;
					// For the standard variant, compression is forced to the first method and
					// locked only when both loggers are disabled. For other variants, logger 1
					// alone decides.
					if(this._panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode.STANDARD)
					{
						if(this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FIsDisableLogger && this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FIsDisableLogger)
						{
							cmbxCmprsnMethod.SelectedIndex = 0;
							cmbxCmprsnMethod.Enabled = false;
						}
					}
					else{
						if(this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FIsDisableLogger)
						{
							cmbxCmprsnMethod.SelectedIndex = 0;
							cmbxCmprsnMethod.Enabled = false;
						}
					}
				}
			} catch(Exception ex)
			{
				Logger.Log("LoadSurveyFrame" , "tbLogger_SelectedIndexChanged_1 : " + ex.Message);
			}
		}
		void lvExternalRegister_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// Check events are handled only while ListViewItemCheck is set. The days and count
			// labels below are refreshed either way.
			if(ListViewItemCheck)
			{
				// Assigning CurrentValue to NewValue cancels the check change for an entry that is
				// not enabled.
				if(!this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger[e.Index].FIsEnabled)
				{
					e.NewValue = e.CurrentValue;
					return;
				}
				ConfigurationData.Cfg_Parameters ObjCfgParameter = new ConfigurationData.Cfg_Parameters();
				ObjCfgParameter.FIsSelected = (e.NewValue == CheckState.Checked);
				ObjCfgParameter.FParameterName= this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger[e.Index].FParameterName;
				ObjCfgParameter.FSubSectionNo = 1;
				// The selection is written into the shared list before validation. On rejection
				// the else branch clears it again and forces the box unchecked.
				this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger[e.Index].FIsSelected = (e.NewValue == CheckState.Checked);
				// The external registers validate as a Cfg_Parameters record with sub-section 1,
				// against the same section number as the logger records.
				int ret = _panelMeter.FObjController.ValidateRecord(ObjCfgParameter,this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
				if(ret == 0)
				{
					SetStatusMessage(false);
					if(this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger[e.Index].FIsEnabled)
					{
						this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger[e.Index].FIsSelected = (e.NewValue == CheckState.Checked);
					}
					else
					{
						if(this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger[e.Index].FIsSelected)
						{
							e.NewValue = CheckState.Checked;
						}
						else
						{
							e.NewValue = CheckState.Unchecked;
						}
					}
				}
				else
				{
					e.NewValue = CheckState.Unchecked;
					this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger[e.Index].FIsSelected = false;
					SetStatusMessage(true);
					FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ret);
				}
			}
			ShowMaxLSDays(GrpbxLSDays,lblLSDays,1);
			UpdateSelectedParameterCount(lblNoSelParameters,1);
		}
		void lvIndvHarmonicLogger1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			try {
				// Only a single selected row is copied into the combos.
				if(lvIndvHarmonicLogger1.SelectedItems.Count != 1)
				{
					return;
				}
				if(e.ItemIndex != -1)
				{
					CmbxParmNameIndvHarmncLogger1.SelectedIndex = CmbxParmNameIndvHarmncLogger1.Items.IndexOf(lvIndvHarmonicLogger1.Items[e.ItemIndex].SubItems[0].Text);
					// Harmonic rows hold name, harmonic, phase and instant in columns 0 to 3, so
					// phase and instant are read from columns 2 and 3.
					CmbxPhTypeIndvHarmncLogger1.SelectedIndex = CmbxPhTypeIndvHarmncLogger1.Items.IndexOf(lvIndvHarmonicLogger1.Items[e.ItemIndex].SubItems[2].Text);
					CmbxInsTypeIndvHarmncLogger1.SelectedIndex = CmbxInsTypeIndvHarmncLogger1.Items.IndexOf(lvIndvHarmonicLogger1.Items[e.ItemIndex].SubItems[3].Text);
					// The harmonic combo is bound to a List<int>, so the column text must be
					// converted to int before IndexOf can find it.
					CmbxHrmcNoIndvHarmncLogger1.SelectedIndex =  CmbxHrmcNoIndvHarmncLogger1.Items.IndexOf(Convert.ToInt32(lvIndvHarmonicLogger1.Items[e.ItemIndex].SubItems[1].Text));
				}
			} catch(Exception ex)
			{
				Logger.Log("LoadSurveyFrame","lvIndvHarmonicLogger1_ItemSelectionChanged :" + ex.Message);
			}
		}
		void CmbxParmNameIndvHarmncLogger1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Re-binds the instant-type, phase and harmonic-number combos to the values that
			// logger 1's harmonics list allows for the chosen parameter.
			CmbxInsTypeIndvHarmncLogger1.DataSource = GetInstantTypeforSelectedInstParameter(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger,CmbxParmNameIndvHarmncLogger1.SelectedItem.ToString());
			CmbxPhTypeIndvHarmncLogger1.DataSource = GetPhaseTypeforSelectedInstParameter(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger,CmbxParmNameIndvHarmncLogger1.SelectedItem.ToString());
			CmbxHrmcNoIndvHarmncLogger1.DataSource = GetHarmonisOrderforSelectedInstParameter(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger,CmbxParmNameIndvHarmncLogger1.SelectedItem.ToString());
		}

		void chkBxDisableLogger1_CheckedChanged(object sender, EventArgs e)
		{
			this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FIsDisableLogger = chkBxDisableLogger1.Checked;
			// Disabling logger 1 clears every selection it owns: instantaneous, non-electrical and
			// harmonic lists, survey channels, the status flag and cumulative energy. Re-enabling
			// changes no selections.
			if(chkBxDisableLogger1.Checked)
			{
				DeSelectAllValuesinList(this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger);
				DeSelectAllValuesinList(this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger);
				DeSelectAllValuesinList(this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger);
				ClearSurveyChannelList(lvSurveyChn,1);
				chkBxSelectStatusFlag.Checked = false;
				chkbxCumltvEnergyLogger1.Checked = false;
			}
			 // SetUpValues runs after both checking and unchecking, so the frame is redrawn from
			 // the updated shared data.
			 SetUpValues();
		}
		
	}
}
