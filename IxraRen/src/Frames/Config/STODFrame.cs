/*
 * Edits the season and time-of-day tariff part of a meter's configuration and sends it to the
 * meter or reads it back. On load, the controls are built from the shared STOD data object held by
 * the panel meter's controller. After that, each edit writes straight back into that object,
 * usually after the controller's ValidateRecord accepts it. Apply and Read run the controller's
 * set or get call on a worker thread through a delegate's BeginInvoke, while a modal
 * ConnectionStatusForm shows progress on the UI thread. The completion callbacks marshal back with
 * Invoke to update that dialog, and after a good read they rebuild the controls with SetUpValues.
 */
using IxraRen.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Evnevio.Components.Common;
using System.Globalization;
using VelriNex;
using ObteVan;
using ZalviLin;
using PririNo;
using Spark.Extensions;

namespace IxraRen.Frames.Config
{
    public partial class STODFrame : JalnoDor.BaseConfigFrame
    {
        #region DataMembers

        /// <summary>
        /// Taken from the frame passed to the constructor; every method reads and writes
        /// configuration through its FObjController.FObjConfigurationData.FObjStodData.
        /// </summary>
        private PanelMeter _panelMeter;
        private bool FlagValue;

        /// <summary>
        /// Kept alongside _panelMeter; the frame itself is the source of _panelMeter.
        /// </summary>
        PanelMeterFrame _panelMeterFrame;

        //Multiple Threading Applied for STODFrame

        private delegate int ConfigurationDelegate(int ASectionNo);

        /// <summary>
        /// Lets the read callback run SetUpValues on the UI thread through Invoke.
        /// </summary>
        private delegate void UpdateHandler();
        /// <summary>
        /// Guard flag. SetUpValues clears it while it sets check boxes and combo selections from
        /// stored data, so the ItemCheck handlers skip validation for those changes. It is set back
        /// to true at the end of SetUpValues. btnDayTypeUpdate_Click also does nothing while it is
        /// false.
        /// </summary>
        bool ListViewItemCheck;

        /// <summary>
        /// Shared status dialog. SetUpProgress and CommsBusyState replace it with a new instance.
        /// SetSuccessStatus and SetFailureStatus update whichever instance is current, so they must
        /// run after it has been created.
        /// </summary>
        ConnectionStatusForm frmStatus;
        /// <summary>
        /// Last result code from a meter operation or a pre-check. SetFailureStatus turns it into
        /// the dialog's status text, so callers set it before calling SetFailureStatus.
        /// </summary>
        int FStatusCode = -1;
        /// <summary>
        /// Holds the controller's SetConfigurationData while it runs asynchronously, so
        /// SetConfigurationCallBack can call EndInvoke on the same delegate.
        /// </summary>
        ConfigurationDelegate _SetConfigurationDelegate;
        /// <summary>
        /// Same role as the set delegate, for GetConfigurationData and ReadConfigurationCallBack.
        /// </summary>
        ConfigurationDelegate _GetConfigurationDelegate;
        /// <summary>
        /// Reassigned before each Invoke to point at SetUpProgress, SetSuccessStatus or
        /// SetFailureStatus, with the operation code as its argument.
        /// </summary>
        UpdateProgressForm UpdateProgressFormDelegate;

        private delegate void UpdateProgressForm(int OpnCode);
        HelpForm frmHelp;
        /// <summary>
        /// Created in SetUpGUI. SetStatusMessage and SetUpControls read strings from it, so
        /// SetUpGUI must run before them.
        /// </summary>
        private ResourceManager resources;

        #endregion

        #region Constructor

        /// <summary>
        /// The panel meter is captured before InitializeComponent so that it is already set when
        /// designer-wired events start to fire.
        /// </summary>
        public STODFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            // An alpha of 0 makes the help button's flat border fully transparent.
            btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        #endregion

        #region FormEvents

        /// <summary>
        /// On form load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void STODFrame_Load(object sender, EventArgs e)
        {
            // The order matters. SetUpGUI creates the resource manager that the later steps use.
            // EnableDisableControls sets the group visibility that SetUpValues checks.
            // SetUpControls adds the list rows that SetUpValues then checks by index.
            SetUpGUI();
            EnableDisableControls();
            SetUpControls();
            SetUpValues();
            // Marks the STOD section as visited in the shared section info once the page has been
            // filled.
            _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjSectionInfo.FIsVisited = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the day-type grid from FObjListDayTypeRecord in list order. Row i therefore
        /// matches record i, and btnDayTypeDelete_Click relies on that. Times are stored in minutes
        /// and turned into text, which the selection handler later splits on ':'.
        /// </summary>
        private void RefreshDayTypeRecordList()
        {
            lvSelDayTypes.Items.Clear();
            string STarttime = "";
            string Endtime = "";
            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDayTypeRecord.Count; i++)
            {
                // The first column is a 1-based serial number, not the day type.
                ListViewItem lvItemFriday = lvSelDayTypes.Items.Add((i + 1).ToString());

                STarttime = CommonLibrary.GetStringFormatOfMinutes(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDayTypeRecord[i].FStartTimeMins);
                Endtime = CommonLibrary.GetStringFormatOfMinutes(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDayTypeRecord[i].FEndTimeMins);

                lvItemFriday.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDayTypeRecord[i].FDayType.ToString());
                lvItemFriday.SubItems.Add(STarttime);
                lvItemFriday.SubItems.Add(Endtime);
                lvItemFriday.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDayTypeRecord[i].FRateReg.ToString());
                // The MD register numbers are shown comma-separated. A record saved with no
                // register checked holds the single value 0.
                lvItemFriday.SubItems.Add(LibraryStringManipulation.CSVValuesOfList(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDayTypeRecord[i].FMDReg));
            }
        }

        /// <summary>
        /// To set the values to the controls available in STODFrame
        /// </summary>
        private void SetUpValues()
        {
            // Suppresses the ItemCheck handlers while stored values are pushed into the check
            // boxes below.
            ListViewItemCheck = false;
            _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjSectionInfo.FIsConfigured = true;
            // Sets default editor values. End minutes start at the second entry while start
            // minutes start at the first.
            cmbxDaytype.SelectedIndex = 0;

            CmbxStartTimeHour.SelectedIndex = 0;
            CmbxStartTimeMins.SelectedIndex = 0;
            CmbxEndTimeHour.SelectedIndex = 0;
            CmbxEndTimeMins.SelectedIndex = 1;

            // Refreshes the season day-type choices, the season grid, the day-type grid and the
            // channel check boxes from the current data. ReadConfigurationCallBack calls this
            // method after each successful read.
            FillSeasonDayTypes();
            RefreshSeasonSelectedList();
            RefreshDayTypeRecordList();
            RefreshPrimaryRateChannelList();

            // Sub-section 6 is listed in FlistSubSecSupp only when the MD trigger tab applies; see
            // EnableDisableControls.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(6) != -1)
                FillDataForSubSection6();

            // For these four meter types, the demand type follows the stored sampling period: 0
            // selects the first entry (fixed) and any other value selects the second (sliding).
            // Setting SelectedIndex also runs cmbBxDemandType_SelectedIndexChanged, which shows or
            // hides the DSP panel.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)Utility.MeterType.DTZ:
                case (int)Utility.MeterType.DTS:
                case (int)Utility.MeterType.DTI:
                case (int)Utility.MeterType.WCM:
                    cmbBxDemandType.SelectedIndex = _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDemandSamplingPeriod == 0 ? 0 : 1;
                    break;
                default:
                    // Other meter types always use the second entry and hide the chooser and its
                    // label.
                    cmbBxDemandType.SelectedIndex = 1;
                    cmbBxDemandType.Enabled = false;
                    cmbBxDemandType.Visible = false;
                    lblDemaandType.Visible = false;
                    break;
            }

            // Refilled now that the demand type is selected. The filters in FillDIPControlsValue
            // depend on that selection, and in SetUpControls it had none yet.
            FillDIPControlsValue();
            // A stored DIP value that is empty or missing from the filtered list falls back to the
            // first entry. This also fires CmbxDIPPeriod_SelectedIndexChanged, which writes that
            // entry back as FDIPValue.
            if (string.IsNullOrEmpty(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDIPValue) || CmbxDIPPeriod.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDIPValue) == -1)
                CmbxDIPPeriod.SelectedIndex = 0;
            else
                CmbxDIPPeriod.SelectedIndex = CmbxDIPPeriod.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDIPValue);

            // The DSP items are boxed ints from PopulateDataForDSPControl, so IndexOf matches the
            // stored int. A value not in the list gives -1, which leaves nothing selected.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FIsDSPPeriodSup)
                CmbxDSPPrd.SelectedIndex = CmbxDSPPrd.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDemandSamplingPeriod);

            // The offset group is only visible when the offset option is supported, and only then
            // were its combos bound to data.
            if (GrpBxSTODOffset.Visible)
            {
                CmbxStodOffset.SelectedIndex = CmbxStodOffset.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FStodOffset);

                CmbxStodTime.SelectedIndex = CmbxStodTime.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FStodOffsetTime);
            }
            ListViewItemCheck = true;

        }

        /// <summary>
        /// Sets the check state of each MD and rate row to match the stored selection.
        /// SetUpControls must already have added one row per record, because rows are reached by
        /// the same index.
        /// </summary>
        private void RefreshPrimaryRateChannelList()
        {
            //Priamry MD channel
            for (int count = 0; count < _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnMDReg.Count; count++)
            {
                lvPrimaryChnMD.Items[count].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnMDReg[count].FIsSelected;

                // Only DTS and WCM meters colour the rows. Disabled entries turn grey. Highlighted
                // entries turn blue on SeaShell, and because that test comes second it wins when
                // both flags are set.
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)Utility.MeterType.DTS:
                    case (int)Utility.MeterType.WCM:
                        if (!_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnMDReg[count].FIsEnabled)
                        {
                            lvPrimaryChnMD.Items[count].ForeColor = Color.Gray;
                            lvPrimaryChnMD.Items[count].BackColor = Color.LightGray;
                        }
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnMDReg[count].FIsHighLighted)
                        {
                            lvPrimaryChnMD.Items[count].ForeColor = Color.Blue;
                            lvPrimaryChnMD.Items[count].BackColor = Color.SeaShell;
                        }
                        break;
                    default:
                        break;
                }
            }

            // Primary Rate channel
            for (int count = 0; count < _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnRateReg.Count; count++)
            {
                lvPrimaryChnRate.Items[count].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnRateReg[count].FIsSelected;

                // Same colouring rules as the MD list, applied to the rate channel rows.
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)Utility.MeterType.DTS:
                    case (int)Utility.MeterType.WCM:
                        if (!_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnRateReg[count].FIsEnabled)
                        {
                            lvPrimaryChnRate.Items[count].ForeColor = Color.Gray;
                            lvPrimaryChnRate.Items[count].BackColor = Color.LightGray;
                        }
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnRateReg[count].FIsHighLighted)
                        {
                            lvPrimaryChnRate.Items[count].ForeColor = Color.Blue;
                            lvPrimaryChnRate.Items[count].BackColor = Color.SeaShell;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Shapes the page to the meter's option flags. Tabs that don't apply are removed rather
        /// than hidden, so they never show.
        /// </summary>
        private void EnableDisableControls()
        {
            // Starts with the green information message in place of any error text.
            SetStatusMessage(false);
            // The secondary channel tab stays only if at least one of its two features is
            // supported.
            if (!_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FIsSecChnMDSup && !_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FIsSecChnRateSup)
                tbCtrlChannelStod.Controls.Remove(tbPgSecChannel);

            grpBxDIP.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FIsDIPPeriodSup;
            GrpBxSTODOffset.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FIsSTODOffSetSup;
            pnlDSP.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FIsDSPPeriodSup;

            // Without sub-section 6 in the supported list, the MD trigger tab is removed.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(6) == -1)
                tbStod.TabPages.Remove(tbMDTrigger);
        }

        /// <summary>
        /// Method intializes all the controls..
        /// </summary>
        private void SetUpGUI()
        {
            // Loads string resources keyed by this frame's type. The resource manager is needed
            // before SetStatusMessage and SetUpControls run.
            resources = new ResourceManager(this.GetType());

            // A first status dialog exists so that the failure branches of Apply can fill and show
            // it before any progress dialog has been created.
            frmStatus = new ConnectionStatusForm();
            //Enable-Disable based on readonly mode..
            applyBtn.Enabled = true;
            readBtn.Enabled = true;

            // In offline mode both meter operations are disabled.
            if (_panelMeter.FObjController.IsOfflineMode)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }


            tbPgGeneral.Text = resources.GetString("RS_GeneralInfo");
            tbPgSeasonDefinition.Text = resources.GetString("RS_SeasonDates");
            lblStodOffset.Text = resources.GetString("RS_StodOffset");
            lblTime.Text = resources.GetString("RS_Time");

            tbPgPrimaryChannel.Text = resources.GetString("RS_PrimaryTable");
            tbPgSecChannel.Text = resources.GetString("RS_SecondaryTable");

            // The DSP group box is always hidden; the DSP combo lives in pnlDSP inside the DIP
            // group instead.
            GrpBxDSP.Visible = false;

            cbMon.Text = ResourceFile.Rx_STODDefn.RS_MON;
            cbTue.Text = ResourceFile.Rx_STODDefn.RS_Tue;
            cbWed.Text = ResourceFile.Rx_STODDefn.RS_Wed;
            cbThu.Text = ResourceFile.Rx_STODDefn.RS_Thu;
            cbFri.Text = ResourceFile.Rx_STODDefn.RS_Fri;
            cbSat.Text = ResourceFile.Rx_STODDefn.RS_Sat;
            cbSun.Text = ResourceFile.Rx_STODDefn.RS_Sun;

            lblNote.Text = resources.GetString("NoteCaption");
            // These four meter types show the note group and hide the blue label; all other types
            // show the label instead.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)Utility.MeterType.DTZ:
                case (int)Utility.MeterType.DTS:
                case (int)Utility.MeterType.DTI:
                case (int)Utility.MeterType.WCM:
                    grpbxNote.Visible = true; label1.Visible = false;
                    break;
                default:
                    grpbxNote.Visible = false;
                    label1.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Method fills the season day types...
        /// </summary>
        private void FillSeasonDayTypes()
        {
            // Lists each distinct day type that already has a record, in order of first
            // appearance. Records 1, 1, 2 give the choices "1" and "2", so seasons can only use
            // defined day types.
            CmbxSeasonDayType.Items.Clear();
            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDayTypeRecord.Count; i++)
            {
                if (!CmbxSeasonDayType.Items.Contains(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDayTypeRecord[i].FDayType.ToString()))
                    CmbxSeasonDayType.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDayTypeRecord[i].FDayType.ToString());
            }
            CmbxSeasonDayType.SelectedIndex = 0;
        }

        /// <summary>
        /// Method initializes controls based on database..
        /// </summary>
        private void SetUpControls()
        {

            // Adds one blank-check row per MD and rate parameter. The parameter name goes in the
            // second column, and the first column holds only the check box.
            for (int count = 0; count < _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnMDReg.Count; count++)
            {
                lvPrimaryChnMD.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnMDReg[count].FParameterName);
            }
            for (int count = 0; count < _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnRateReg.Count; count++)
            {
                lvPrimaryChnRate.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnRateReg[count].FParameterName);
            }

            // Index 0 is fixed and index 1 is sliding. cmbBxDemandType_SelectionChangeCommitted
            // maps these to sampling periods 0 and 5.
            cmbBxDemandType.Items.Clear();
            cmbBxDemandType.Items.Add(resources.GetString("RS_FIXEDDIP"));
            cmbBxDemandType.Items.Add(resources.GetString("RS_SLIDINGDIP"));

            // At this point the demand type has no selection, so neither filter in
            // FillDIPControlsValue removes entries. SetUpValues refills the list once a selection
            // exists.
            FillDIPControlsValue();

            if (_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FIsSTODOffSetSup)
            {
                CmbxStodOffset.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSTODOffset);
                CmbxStodTime.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListTime);
            }
            // The season start combo is bound but disabled, so btnUpdate_Click always uses its
            // first or stored item.
            cmbxSeasonStart.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonStart);
            cmbxSeasonStart.Enabled = false;



            FillSeasonDayTypes();

            CmbxRateReg.Items.Clear();
            // Rate registers are numbered from 1 up to FMax inclusive; an FMax of 4 gives "1" to
            // "4".
            for (int i = 1; i <= _panelMeter.FObjController.FObjConfigurationData.FObjStodData.ObjSTODRateRegister.FMax; i++)
            {
                CmbxRateReg.Items.Add(i.ToString());
            }
            CmbxRateReg.SelectedIndex = 0;

            ChklbMDRegister.Items.Clear();
            // Item i of the checked list is register i+1. btnDayTypeUpdate_Click and the selection
            // handler convert between the two with that offset.
            for (int i = 1; i <= _panelMeter.FObjController.FObjConfigurationData.FObjStodData.ObjSTODMDRegister.FMax; i++)
            {
                ChklbMDRegister.Items.Add(resources.GetString("RS_Register") + " " + i.ToString());
            }

            cmbxDaytype.Items.Clear();
            // Day types are offered as "1" up to the season maximum.
            for (int i = 1; i <= _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FSeasonMaxDayType.FMax; i++)
            {
                cmbxDaytype.Items.Add(i.ToString());
            }

            // The trigger combos are filled before the trigger list is shown.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(6) != -1)
            {
                SetUpDataForSubSection6();
                FillDataForSubSection6();
            }
            RefreshSeasonSelectedList();

            // DSP choices depend on the DIP value, so they are built only when the DSP option is
            // supported.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FIsDSPPeriodSup)
                PopulateDataForDSPControl();

        }

        /// <summary>
        /// Lists each MD trigger record as the register number with its parameter name.
        /// btnUpdtTrigger_Click later finds a row as register number minus one.
        /// </summary>
        private void FillDataForSubSection6()
        {
            int iIndex = 0;
            string sParam = "";
            lvSelMDTrigParam.Items.Clear();
            for (int count = 0; count < _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListMDTriggerRecord.Count; count++)
            {
                iIndex = _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListMDTriggerRecord[count].FMDRegisterNumber;
                sParam = _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListMDTriggerRecord[count].FParameterName;
                lvSelMDTrigParam.Items.Add(Convert.ToString(iIndex)).SubItems.Add(sParam);
            }
        }

        /// <summary>
        /// Registers run from 1 to the MD register maximum. The parameter names come from the
        /// controller's trigger parameter list, and the first of each is preselected.
        /// </summary>
        private void SetUpDataForSubSection6()
        {
            CmbxMDTriggerReg.Items.Clear();
            CmbxTriggerParameters.Items.Clear();

            for (int index = 1; index <= _panelMeter.FObjController.FObjConfigurationData.FObjStodData.ObjSTODMDRegister.FMax; index++)
                CmbxMDTriggerReg.Items.Add(index.ToString());

            for (int iCount = 0; iCount < _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListMDTriggerParameters.Count; iCount++)
                CmbxTriggerParameters.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListMDTriggerParameters[iCount].FParameterName);

            CmbxMDTriggerReg.SelectedIndex = 0;
            CmbxTriggerParameters.SelectedIndex = 0;
        }

        /// <summary>
        /// Method occurs when stod offset changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmbxStodOffset_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Picking the first offset entry disables the time choice; any later entry enables it.
            // The offset text is stored directly, without validation.
            CmbxStodTime.Enabled = CmbxStodOffset.SelectedIndex > 0;
            _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FStodOffset = CmbxStodOffset.SelectedItem.ToString();
        }

        /// <summary>
        /// Adding new configuration of season...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Index 0 is Monday through index 6 for Sunday, the same order the controller's
            // UpdateSeasonRecord receives.
            bool[] arrDOWtype = new bool[7];
            arrDOWtype[0] = cbMon.Checked;
            arrDOWtype[1] = cbTue.Checked;
            arrDOWtype[2] = cbWed.Checked;
            arrDOWtype[3] = cbThu.Checked;
            arrDOWtype[4] = cbFri.Checked;
            arrDOWtype[5] = cbSat.Checked;
            arrDOWtype[6] = cbSun.Checked;
            // Only the date part of the picker is kept.
            DateTime seasonDate = dtpSeasondate.Value.Date;
            string DOWType = (string)(cmbxSeasonStart.SelectedItem);
            // Parsed with the invariant culture, since the combo holds plain day-type numbers.
            int daytype = Convert.ToInt32(CmbxSeasonDayType.Text, CultureInfo.InvariantCulture);


            // The record built here is used only for validation. Each checked weekday gets the
            // chosen day type and each unchecked weekday gets -1. With Monday and Friday checked
            // and day type 2, the record holds 2 for Mon and Fri and -1 for the rest.
            ConfigurationData.SeasonRecord objSeasonRecord = new ConfigurationData.SeasonRecord();
            objSeasonRecord.FDOWType = DOWType;
            if (cbMon.Checked)
            {
                objSeasonRecord.FMonDayType = daytype;
            }
            else
            {
                objSeasonRecord.FMonDayType = -1;
            }

            if (cbTue.Checked)
            {
                objSeasonRecord.FTueDayType = daytype;
            }
            else
            {
                objSeasonRecord.FTueDayType = -1;
            }

            if (cbWed.Checked)
            {
                objSeasonRecord.FWedDayType = daytype;
            }
            else
            {
                objSeasonRecord.FWedDayType = -1;
            }

            if (cbThu.Checked)
            {
                objSeasonRecord.FThuDayType = daytype;
            }
            else
            {
                objSeasonRecord.FThuDayType = -1;
            }

            if (cbFri.Checked)
            {
                objSeasonRecord.FFriDayType = daytype;
            }
            else
            {
                objSeasonRecord.FFriDayType = -1;
            }

            if (cbSat.Checked)
            {
                objSeasonRecord.FSatDayType = daytype;
            }
            else
            {
                objSeasonRecord.FSatDayType = -1;
            }

            if (cbSun.Checked)
            {
                objSeasonRecord.FSunDayType = daytype;
            }
            else
            {
                objSeasonRecord.FSunDayType = -1;
            }

            objSeasonRecord.FSeasonDate = seasonDate;
            // Only a success result lets the controller store the season; otherwise the result
            // code's message is shown in red and nothing changes.
            int iResultCode = _panelMeter.FObjController.ValidateRecord(objSeasonRecord, _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjSectionInfo.FStructSectionNumber);

            if (iResultCode == (int)ResultCode.eResultCode.RLT_SUCCESS)
            {
                SetStatusMessage(false);
                _panelMeter.FObjController.UpdateSeasonRecord(seasonDate, DOWType, arrDOWtype, daytype);
                RefreshSeasonSelectedList();
            }
            else
            {
                SetStatusMessage(true);
                FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(iResultCode);
            }
        }

        /// <summary>
        /// Rebuilds the season grid from FObjListSeasonRecord. A new DateTimeFormatInfo is
        /// culture-independent, so 5 March shows as "5-March" whatever the user's locale. Weekday
        /// columns show -1 where no day type was assigned.
        /// </summary>
        private void RefreshSeasonSelectedList()
        {
            lvSelSeasonlist.Items.Clear();
            DateTimeFormatInfo datetimeformat = new DateTimeFormatInfo();
            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord.Count; i++)
            {
                string MonthDate = _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord[i].FSeasonDate.Day.ToString() + "-" + datetimeformat.GetMonthName(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord[i].FSeasonDate.Month);
                ListViewItem lvItemFriday = lvSelSeasonlist.Items.Add((i + 1).ToString());
                lvItemFriday.SubItems.Add(MonthDate);
                lvItemFriday.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord[i].FDOWType);
                lvItemFriday.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord[i].FMonDayType.ToString());
                lvItemFriday.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord[i].FTueDayType.ToString());
                lvItemFriday.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord[i].FWedDayType.ToString());
                lvItemFriday.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord[i].FThuDayType.ToString());
                lvItemFriday.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord[i].FFriDayType.ToString());
                lvItemFriday.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord[i].FSatDayType.ToString());
                lvItemFriday.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord[i].FSunDayType.ToString());
            }
        }

        /// <summary>
        /// Fills the day type and start time from the selected row. Column indexes come from the
        /// header objects, and the start-time text is split on ':' into hour and minutes.
        /// </summary>
        private void lvSelDayTypes_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            cmbxDaytype.SelectedIndex = cmbxDaytype.Items.IndexOf(lvSelDayTypes.Items[e.ItemIndex].SubItems[colDaytype.Index].Text);
            string[] Starttime = lvSelDayTypes.Items[e.ItemIndex].SubItems[colStartTime.Index].Text.Split(':');
            CmbxStartTimeHour.SelectedIndex = CmbxStartTimeHour.Items.IndexOf(Starttime[0]);
            CmbxStartTimeMins.SelectedIndex = CmbxStartTimeMins.Items.IndexOf(Starttime[1]);
        }

        /// <summary>
        /// With false, shows the green STOD information text. With true, only turns the label red;
        /// the caller sets the error text right after. Fading is switched off in both cases.
        /// </summary>
        internal void SetStatusMessage(bool Aflag)
        {
            FdgLblErrorMsg.FadingEnabled = false;
            if (Aflag)
                FdgLblErrorMsg.ForeColor = Color.Red;
            else
            {
                FdgLblErrorMsg.ForeColor = Color.Green;
                FdgLblErrorMsg.Text = resources.GetString("RS_STODInfo");
            }
        }

        /// <summary>
        /// Method to check the MD regsiter are consecutively placed or not                                                                                                                                                                                             
        /// </summary>
        private void CheckMDRegconsecutively(int DayType)
        {
            try
            {
                // The highest register number among records of this day type. If no record of that
                // type remains, as after deleting its last one, LINQ's Max throws; the catch only
                // logs it, and no warning appears.
                int maxIndex = _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDayTypeRecord.Where(DtypeRec => DtypeRec.FDayType == DayType).Max(DtypeRec => (DtypeRec.FMDReg.Max()));

                bool[] MDReg = new bool[maxIndex];


                foreach (ConfigurationData.DayTypeRecord dtRecord in _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDayTypeRecord)
                {
                    if (dtRecord.FDayType == DayType)
                    {
                        foreach (int sMDReg in dtRecord.FMDReg)
                        {
                            // Register 0 marks a record with no MD register, so it is skipped and
                            // never indexes the array.
                            if (sMDReg > 0 && !MDReg[sMDReg - 1])
                            {
                                MDReg[sMDReg - 1] = true;
                            }
                        }
                    }
                }

                //to check whether any register is unchecked..
                if (MDReg.Where(MReg => MReg == false).Count() > 0)
                {
                    MessageBox.Show("You have not checked MD register consecutively", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "CheckMDRegconsecutively :" + ex.Message);
            }
        }

        private void btnDayTypeUpdate_Click(object sender, EventArgs e)
        {
            // Ignored while SetUpValues is still loading values.
            if (ListViewItemCheck)
            {
                List<int> MDReg = new List<int>();

                for (int i = 0; i < ChklbMDRegister.Items.Count; i++)
                {
                    if (ChklbMDRegister.GetItemCheckState(i) == CheckState.Checked)
                    {
                        MDReg.Add(i + 1);
                    }
                }
                // No checked register is stored as the single value 0 rather than an empty list.
                // The display and the gap check both treat 0 as none.
                if (MDReg.Count == 0)
                {
                    MDReg.Add(0);
                }
                int RateReg = Convert.ToInt32(CmbxRateReg.SelectedItem.ToString());
                int DayType = Convert.ToInt32(cmbxDaytype.SelectedItem.ToString());
                // Times become minutes since midnight; hour 6 and minutes 30 give 6*60+30 = 390.
                int Starttime = Convert.ToInt32(CmbxStartTimeHour.SelectedItem) * 60 + Convert.ToInt32(CmbxStartTimeMins.SelectedItem);
                int Endtime = Convert.ToInt32(CmbxEndTimeHour.SelectedItem) * 60 + Convert.ToInt32(CmbxEndTimeMins.SelectedItem);

                ConfigurationData.DayTypeRecord objDayTypeRecord = new ConfigurationData.DayTypeRecord();
                objDayTypeRecord.FEndTimeMins = Endtime;
                objDayTypeRecord.FDayType = DayType;
                objDayTypeRecord.FMDReg = MDReg;
                objDayTypeRecord.FStartTimeMins = Starttime;
                objDayTypeRecord.FRateReg = RateReg;


                int iResultCode = _panelMeter.FObjController.ValidateRecord(objDayTypeRecord, _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjSectionInfo.FStructSectionNumber);
                if (iResultCode == (int)ResultCode.eResultCode.RLT_SUCCESS)
                {
                    SetStatusMessage(false);
                    // On success, the day-type grid and the season day-type choices are refreshed,
                    // since a new day type becomes available to seasons. The register gap check
                    // runs last.
                    _panelMeter.FObjController.UpdateDayTypeRecord(DayType, Starttime, Endtime, RateReg, MDReg);
                    RefreshDayTypeRecordList();
                    FillSeasonDayTypes();
                    CheckMDRegconsecutively(DayType);
                }
                else
                {
                    SetStatusMessage(true);
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(iResultCode);
                }

            }
        }

        private void btnDayTypeDelete_Click(object sender, EventArgs e)
        {
            try
            {

                // MultiSelect is off, so at most one row is selected. The loop keeps the last
                // selected index, and with no selection the method returns.
                int index = -1;
                for (int i = 0; i < lvSelDayTypes.Items.Count; i++)
                {
                    if (lvSelDayTypes.Items[i].Selected)
                    {
                        index = i;
                    }
                }
                if (index == -1)
                {
                    return;
                }
                CommonClass.ValidateSingleParameter _ValidateParam = new CommonClass.ValidateSingleParameter();
                // Column 1 holds the day type. It is validated before the delete and reused
                // afterwards for the gap check.
                _ValidateParam.FUpdateVal = Convert.ToString(lvSelDayTypes.Items[index].SubItems[1].Text); ;

                int iResultCode = _panelMeter.FObjController.ValidateRecord(_ValidateParam, _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjSectionInfo.FStructSectionNumber);
                if (iResultCode == (int)ResultCode.eResultCode.RLT_SUCCESS)
                {
                    SetStatusMessage(false);
                    // Deletes by list position, which matches the record's position because the
                    // grid is rebuilt in record order.
                    _panelMeter.FObjController.DeleteDayTypeRecord(index);
                    RefreshDayTypeRecordList();
                    FillSeasonDayTypes();

                    CheckMDRegconsecutively(Convert.ToInt32(_ValidateParam.FUpdateVal));
                }
                else
                {
                    SetStatusMessage(true);
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(iResultCode);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "btnDayTypeDelete_Click " + ex.Message);
            }
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        private void PnlDayTypeOptions_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panel7_Paint(object sender, PaintEventArgs e)
        {

        }

        private void lvPrimaryChnMD_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Skipped during loading, so stored states are applied without being revalidated.
            if (ListViewItemCheck)
            {
                // A disabled entry cannot change: the new state is reset to the current one, which
                // cancels the click.
                if (!_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnMDReg[e.Index].FIsEnabled)
                {
                    e.NewValue = e.CurrentValue;
                }
                else
                {
                    // The validation record names the parameter from the energy list at the same
                    // index as the clicked row, with sub-section 1 and option 1 for MD.
                    ConfigurationData.Cfg_Parameters record = new ConfigurationData.Cfg_Parameters();
                    record.FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                    record.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyRecord[e.Index].FEnergyName;
                    record.FSubSectionNo = 1;
                    record.FOptionNumber = 1;

                    // The selection is stored before validation, so the validator sees it. If
                    // validation fails, it is reset to false and the row is forced to unchecked.
                    _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnMDReg[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                    int iResultCode = _panelMeter.FObjController.ValidateRecord(record, _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjSectionInfo.FStructSectionNumber);

                    if (iResultCode == (int)ResultCode.eResultCode.RLT_SUCCESS)
                    {
                        SetStatusMessage(false);
                        _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnMDReg[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                    }
                    else
                    {
                        SetStatusMessage(true);
                        FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(iResultCode);
                        _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnMDReg[e.Index].FIsSelected = false;
                        e.NewValue = CheckState.Unchecked;
                    }
                }
            }
        }

        private void lvPrimaryChnRate_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same flow as the MD list, using option 2. There is no disabled-entry check here, so
        /// every row can be toggled.
        /// </summary>
        private void lvPrimaryChnRate_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (ListViewItemCheck)
            {
                ConfigurationData.Cfg_Parameters record = new ConfigurationData.Cfg_Parameters();
                record.FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                record.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyRecord[e.Index].FEnergyName;
                record.FSubSectionNo = 1;
                record.FOptionNumber = 2;

                _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnRateReg[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                int iResultCode = _panelMeter.FObjController.ValidateRecord(record, _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjSectionInfo.FStructSectionNumber);

                if (iResultCode == (int)ResultCode.eResultCode.RLT_SUCCESS)
                {
                    SetStatusMessage(false);
                    _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnRateReg[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                }
                else
                {
                    SetStatusMessage(true);
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(iResultCode);
                    _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListPrimaryChnRateReg[e.Index].FIsSelected = false;
                    e.NewValue = CheckState.Unchecked;
                }
            }
        }

        private void CmbxStodTime_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Stored as text without validation.
            _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FStodOffsetTime = CmbxStodTime.SelectedItem.ToString();
        }

        private void CmbxStodTime_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Walks backwards so that RemoveAt does not shift the indexes of rows still to be
                // checked. Removing rows 1 and 3 going forward would hit the wrong record after
                // the first removal.
                for (int i = lvSelSeasonlist.Items.Count - 1; i >= 0; i--)
                {
                    if (lvSelSeasonlist.Items[i].Selected)
                        _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListSeasonRecord.RemoveAt(i);
                }
                // Season records are removed directly from the list, with no controller validation
                // step.
                RefreshSeasonSelectedList();
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "btnDelete_Click " + ex.Message);
            }
        }

        #endregion

        #region Flow Related Code


        private void STODFrame_VisibleChanged(object sender, System.EventArgs e)
        {
            // On becoming visible, sets the help topic and updates the host's progress and meter
            // status displays. The help button is shown only for the four listed meter types.
            if (this.Visible)
            {
                int HelpID = 112;//STOD configuration
                JalnoDor.BaseListboxFrame.HelpContextID = HelpID.ToString();
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)Utility.MeterType.DTZ:
                    case (int)Utility.MeterType.DTS:
                    case (int)Utility.MeterType.DTI:
                    case (int)Utility.MeterType.WCM:
                        btnHelp.Visible = true;
                        break;
                    default:
                        btnHelp.Visible = false;
                        break;
                }

            }
            // Replaces the thread's culture with a new CultureInfo built from the same name. This
            // runs on every visibility change, shown or hidden.
            CultureInfo currCulInfo = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(currCulInfo.Name);

        }

        /// <summary>
        /// Called when Apply button is being clicked
        /// Apply button will set the configuration
        /// to the selected meters
        /// </summary>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Steps, in order: the port must be free, the access level must allow the change,
                // and the controller's section status check must pass. Then the user confirms that
                // stored energy and MD data will be cleared, and only after that does the send
                // begin.
                this.UpdateProgressStatusPlugIn(-1);
                if (!_panelMeter.FObjController.CheckComport())
                {
                    // A busy port shows a separate dialog with the operation-in-progress status
                    // and sends nothing.
                    CommsBusyState((int)ConnectionStatusForm.Operation.OPN_SetSeasonDefinition);
                    return;
                }

                if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((byte)Utility.AccessLevel.LEVEL6, false))
                {
                    // Status code and dialog use the existing frmStatus. When holiday dates are
                    // present, the operation is labelled as a tariff with date-time rather than a
                    // season definition.
                    FStatusCode = (int)ResultCode.eResultCode.RC_INSUFFICIENT_PRIVILEGES;
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates != null)
                        SetFailureStatus((int)ConnectionStatusForm.Operation.OPN_SetTariffWithDateTime);
                    else
                        SetFailureStatus((int)ConnectionStatusForm.Operation.OPN_SetSeasonDefinition);
                    frmStatus.ShowDialog();
                    return;
                }
                if (!_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)Utility.ConfigSectionNumber.SN_STODSECTION))
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates != null)
                    {
                        FStatusCode = (int)ResultCode.eResultCode.RC_TARIFFREQUIRED;
                        SetFailureStatus((int)ConnectionStatusForm.Operation.OPN_SetTariffWithDateTime);
                    }
                    else
                    {
                        FStatusCode = (int)ResultCode.eResultCode.RC_STODREQUIRED;
                        SetFailureStatus((int)ConnectionStatusForm.Operation.OPN_SetSeasonDefinition);
                    }
                    frmStatus.ShowDialog();
                }
                else
                {
                    // The second button, No, is the default. Any answer except Yes leaves without
                    // sending.
                    switch (MessageBox.Show("Existing Energy and MD data (Main Energy, TOD Energy," + Environment.NewLine + "TOD MD, UMD and CMD) will wash out!" + Environment.NewLine + "Do you want to continue? ", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2))
                    {
                        case DialogResult.Yes:
                            break;
                        default:
                            return;
                    }
                    _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
                    // SetConfigurationData runs on a pool thread. The Invoke below then runs
                    // SetUpProgress on this UI thread, and it blocks in ShowDialog until the
                    // callback closes or finishes the dialog.
                    _SetConfigurationDelegate.BeginInvoke((int)Utility.ConfigSectionNumber.SN_STODSECTION, SetConfigurationCallBack, null);
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates != null)
                        this.Invoke(UpdateProgressFormDelegate, (int)ConnectionStatusForm.Operation.OPN_SetTariffWithDateTime);
                    else
                        this.Invoke(UpdateProgressFormDelegate, (int)ConnectionStatusForm.Operation.OPN_SetSeasonDefinition);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "applyBtn_Click_1 " + ex.Message);
            }
        }

        /// <summary>
        /// Called when Read button is being clicked
        /// Read button will get the configuration
        /// from the selected meters
        /// </summary>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            try
            {
                this.UpdateProgressStatusPlugIn(-1);
                // The read path checks only the port, with no access-level or section checks, then
                // starts the same async pattern as Apply.
                if (!_panelMeter.FObjController.CheckComport())
                {
                    CommsBusyState((int)ConnectionStatusForm.Operation.OPN_GetSeasonDefinition);
                    return;
                }
                _GetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.GetConfigurationData);
                _GetConfigurationDelegate.BeginInvoke((int)Utility.ConfigSectionNumber.SN_STODSECTION, ReadConfigurationCallBack, null);
                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                if (_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates != null)
                    this.Invoke(UpdateProgressFormDelegate, (int)ConnectionStatusForm.Operation.OPN_GetTariffWithDateTime);
                else
                    this.Invoke(UpdateProgressFormDelegate, (int)ConnectionStatusForm.Operation.OPN_GetSeasonDefinition);
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "readBtn_Click_1 " + ex.Message);
            }
        }

        /// <summary>
        /// Callback fucntion is invoked when set configuration
        /// is called by the user
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            // Stays -1 if EndInvoke throws, and that value is what gets reported to the progress
            // display.
            int status = -1;
            try
            {
                // Runs on the worker thread. EndInvoke returns the controller's result, and any
                // exception raised by SetConfigurationData is rethrown here.
                status = _SetConfigurationDelegate.EndInvoke(ar);
                FStatusCode = status;
                if (status == (int)ResultCode.eResultCode.RLT_SUCCESS)
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                }
                else
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);

                }
                // Invoke marshals onto the UI thread, which is still pumping messages inside the
                // modal ShowDialog of SetUpProgress, so the open dialog is updated in place.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates != null)
                    this.Invoke(UpdateProgressFormDelegate, (int)ConnectionStatusForm.Operation.OPN_SetTariffWithDateTime);
                else
                    this.Invoke(UpdateProgressFormDelegate, (int)ConnectionStatusForm.Operation.OPN_SetSeasonDefinition);
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "SetConfigurationCallBack " + ex.Message);
            }
            // These updates run even after a failure or an exception, so the host always receives
            // the final status.
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(status);
        }

        /// <summary>
        /// Callback fucntion is invoked when read configuration
        /// is called by the user
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            try
            {
                int status = 0;
                status = _GetConfigurationDelegate.EndInvoke(ar);
                FStatusCode = status;
                if (status == (int)ResultCode.eResultCode.RLT_SUCCESS)
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates != null)
                        this.Invoke(UpdateProgressFormDelegate, (int)ConnectionStatusForm.Operation.OPN_GetTariffWithDateTime);
                    else
                        this.Invoke(UpdateProgressFormDelegate, (int)ConnectionStatusForm.Operation.OPN_GetSeasonDefinition);
                    // A good read replaced the stored data, so the controls are refilled on the UI
                    // thread. The channel lists keep their rows and only their check states
                    // change.
                    this.Invoke(new UpdateHandler(SetUpValues));
                }
                else
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates != null)
                        this.Invoke(UpdateProgressFormDelegate, (int)ConnectionStatusForm.Operation.OPN_GetTariffWithDateTime);
                    else
                        this.Invoke(UpdateProgressFormDelegate, (int)ConnectionStatusForm.Operation.OPN_GetSeasonDefinition);
                }
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
                this.UpdateProgressStatusPlugIn(status);
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "ReadConfigurationCallBack " + ex.Message);
            }
        }

        /// <summary>
        /// Method to intitate progress form
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            // Always creates a new dialog, so later success or failure updates target this one.
            // ShowDialog blocks until SetSuccessStatus closes it or the user presses OK.
            try
            {
                string sOperation = "";
                string sStatus = "";
                string sResult = "";
                frmStatus = new ConnectionStatusForm();
                OperationTypeDescription.SetUpProgress(OpnCode, ref sOperation, ref sStatus, ref sResult);
                frmStatus.SetOperationMessage(sOperation);
                frmStatus.SetStatusMessage(sStatus);
                frmStatus.SetResultMessage(sResult);
                frmStatus.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "SetUpProgress " + ex.Message);
            }
        }

        public void SetSuccessStatus(int OpnCode)
        {
            try
            {
                string sOperation = "";
                string sStatus = "";
                string sResult = "";

                OperationTypeDescription.SetUpSuccess(OpnCode, ref sOperation, ref sStatus, ref sResult);

                frmStatus.SetOperationMessage(sOperation);
                frmStatus.SetStatusMessage(sStatus);
                frmStatus.SetResultMessage(sResult);
                // Disables the progress picture and enables OK. Setting DialogResult closes the
                // modal dialog at once on success.
                frmStatus.FPict.Enabled = false;
                frmStatus.FButtonOK.Enabled = true;
                frmStatus.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "SetSuccessStatus " + ex.Message);
            }
        }

        public void SetFailureStatus(int Opncode)
        {
            try
            {
                string sOperation = "";
                string sStatus = "";
                string sResult = "";
                // The texts come from the operation code, but the status line is replaced with the
                // message for FStatusCode. The dialog stays open until the user presses OK.
                OperationTypeDescription.SetUpFailure(Opncode, ref sOperation, ref sStatus, ref sResult);
                frmStatus.SetOperationMessage(sOperation);
                sStatus = StatusMessageDescription.GetStatusMessages(FStatusCode);
                frmStatus.SetStatusMessage(sStatus);
                frmStatus.SetResultMessage(sResult);
                frmStatus.FPict.Enabled = false;
                frmStatus.FButtonOK.Enabled = true;
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "SetFailureStatus " + ex.Message);
            }
        }

        public void CommsBusyState(int Opncode)
        {
            try
            {
                string sOperation = "";
                string sStatus = "";
                string sResult = "";
                // Uses a new dialog with the in-progress status and shows it right away, since no
                // worker was started.
                frmStatus = new ConnectionStatusForm();
                OperationTypeDescription.SetUpFailure(Opncode, ref sOperation, ref sStatus, ref sResult);
                frmStatus.SetOperationMessage(sOperation);

                sStatus = StatusMessageDescription.GetStatusMessages((int)ResultCode.eResultCode.RC_OPERATION_INPROGRESS);
                frmStatus.SetStatusMessage(sStatus);
                frmStatus.SetResultMessage(sResult);
                frmStatus.FPict.Enabled = false;
                frmStatus.FButtonOK.Enabled = true;
                frmStatus.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "SetFailureStatus " + ex.Message);
            }
        }
        #endregion

        private void lvSelDayTypes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
        }

        private void pnlStatusMsg_Move(object sender, EventArgs e)
        {

        }

        private void pnlStatusMsg_MouseHover(object sender, EventArgs e)
        {

        }

        private void pnlStatusMsg_MouseClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Loads the selected row back into the editors. Columns 1 to 5 hold day type, start, end,
        /// rate register and MD registers. e.ItemIndex is checked against -1 before the row is
        /// read.
        /// </summary>
        private void lvSelDayTypes_ItemSelectionChanged_1(object sender, ListViewItemSelectionChangedEventArgs e)
        {

            int iMDReg = 0;
            if (e.ItemIndex != -1)
            {
                cmbxDaytype.SelectedIndex = cmbxDaytype.Items.IndexOf(lvSelDayTypes.Items[e.ItemIndex].SubItems[1].Text);

                string[] sStarttime = lvSelDayTypes.Items[e.ItemIndex].SubItems[2].Text.Split(':');
                string[] sEndtime = lvSelDayTypes.Items[e.ItemIndex].SubItems[3].Text.Split(':');

                CmbxStartTimeHour.SelectedIndex = CmbxStartTimeHour.Items.IndexOf(sStarttime[0]);
                CmbxStartTimeMins.SelectedIndex = CmbxStartTimeMins.Items.IndexOf(sStarttime[1]);

                CmbxEndTimeHour.SelectedIndex = CmbxEndTimeHour.Items.IndexOf(sEndtime[0]);
                CmbxEndTimeMins.SelectedIndex = CmbxEndTimeMins.Items.IndexOf(sEndtime[1]);
                // Runs again after the end time is set, so an end hour of 24 forces the minutes
                // back to the first entry.
                set24hoursEndTime();

                CmbxRateReg.SelectedIndex = CmbxRateReg.Items.IndexOf(lvSelDayTypes.Items[e.ItemIndex].SubItems[4].Text);

                // Unchecks every register, then checks each listed one at index n-1. The value 0,
                // meaning none, gives -1 and is skipped.
                string[] MDRegs = lvSelDayTypes.Items[e.ItemIndex].SubItems[5].Text.Split(',');
                for (int index = 0; index < ChklbMDRegister.Items.Count; index++)
                    ChklbMDRegister.SetItemChecked(index, false);
                for (int index = 0; index < MDRegs.Length; index++)
                {
                    iMDReg = Convert.ToInt32(MDRegs[index]) - 1;
                    if (iMDReg >= 0)
                        ChklbMDRegister.SetItemChecked(iMDReg, true);
                }
            }
        }

        private void lvExMDTrigger_Click(object sender, EventArgs e)
        {

        }

        private void lvExMDTrigger_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The register text is parsed for the row index, so register 3 updates row index 2. The
        /// controller call stores the pair, and only the row's parameter cell is changed.
        /// </summary>
        private void btnUpdtTrigger_Click(object sender, EventArgs e)
        {
            try
            {
                int iIndex = Convert.ToInt32(CmbxMDTriggerReg.Text, CultureInfo.InvariantCulture);

                _panelMeter.FObjController.UpdateMDTriggerList(CmbxMDTriggerReg.Text, CmbxTriggerParameters.Text);
                lvSelMDTrigParam.Items[iIndex - 1].SubItems[ColParameter.Index].Text = CmbxTriggerParameters.Text;
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "btnUpdtTrigger_Click :" + ex.Message);
            }
        }

        private void lvSelMDTrigParam_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The row text is the register number, which is then selected in the register combo.
            // The event also fires when a row loses selection.
            CmbxMDTriggerReg.SelectedIndex = CmbxMDTriggerReg.Items.IndexOf(lvSelMDTrigParam.Items[e.ItemIndex].Text);
        }

        private void CmbxEndTimeHour_SelectedIndexChanged(object sender, EventArgs e)
        {
            set24hoursEndTime();
        }

        /// <summary>
        /// The minutes combo is re-enabled first. Only end hour "24" forces minutes to the first
        /// entry and locks them; any other hour leaves the current minutes in place.
        /// </summary>
        private void set24hoursEndTime()
        {
            CmbxEndTimeMins.Enabled = true;
            if (CmbxEndTimeHour.SelectedItem.ToString().Equals("24"))
            {
                CmbxEndTimeMins.SelectedIndex = 0;
                CmbxEndTimeMins.Enabled = false;
            }
        }

        private void CmbxDSPPrd_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Items are boxed ints added by PopulateDataForDSPControl, so they cast straight to
            // int.
            _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDemandSamplingPeriod = (int)CmbxDSPPrd.SelectedItem;
        }

        private void CmbxDIPPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With the fixed demand type, the sampling period is reset to 0 before the DIP value
            // is stored and the DSP choices are rebuilt.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FIsDSPPeriodSup)
            {
                if (cmbBxDemandType.SelectedIndex == 0)
                    _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDemandSamplingPeriod = 0;
            }
            _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDIPValue = CmbxDIPPeriod.SelectedItem.ToString();
            if (_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FIsDSPPeriodSup)
                PopulateDataForDSPControl();
        }

        private void CmbxDIPPeriod_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Only for sliding demand: the DSP choices are rebuilt for the new DIP, and the first
            // one becomes the stored sampling period.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjOptions.FIsDSPPeriodSup && cmbBxDemandType.SelectedIndex == 1)
            {
                PopulateDataForDSPControl();
                _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDemandSamplingPeriod = (int)CmbxDSPPrd.SelectedItem;
            }
        }

        /// <summary>
        /// Builds the sampling-period choices. DTI meters get two fixed enum values. Other types
        /// step by 5 from 0 up to half the DIP value: a DIP of "30" gives half 15, so 5, 10, 15 for
        /// the four listed types (0 is skipped) or 0, 5, 10, 15 for other types. Entries are added
        /// only while sliding is selected.
        /// </summary>
        private void PopulateDataForDSPControl()
        {
            CmbxDSPPrd.Items.Clear();
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)Utility.MeterType.DTI)
            {
                CmbxDSPPrd.Items.Add((int)Utility.DSP_PRD.DSP_PRD_1);
                CmbxDSPPrd.Items.Add((int)Utility.DSP_PRD.DSP_PRD_5);
            }
            else
            {
                int DPVal = Convert.ToInt32(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDIPValue) / 2;
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)Utility.MeterType.DTZ:
                    case (int)Utility.MeterType.DTS:
                    case (int)Utility.MeterType.DTI:
                    case (int)Utility.MeterType.WCM:
                        for (int i = 0; i <= DPVal; i += 5)
                        {
                            if (cmbBxDemandType.SelectedIndex == 1 && i != 0)//to handle zero in sliding dip
                                CmbxDSPPrd.Items.Add(i);
                        }
                        break;
                    default:
                        for (int i = 0; i <= DPVal; i += 5)
                        {
                            if (cmbBxDemandType.SelectedIndex == 1)
                                CmbxDSPPrd.Items.Add(i);
                        }
                        // For other meter types, a DIP of 60 disables the sampling-period choice.
                        CmbxDSPPrd.Enabled = Convert.ToInt32(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDIPValue) == 60 ? false : true;
                        break;
                }
            }
            // The first entry is selected whenever any exist. An empty list leaves nothing
            // selected.
            if (CmbxDSPPrd.Items.Count > 0)
                CmbxDSPPrd.SelectedIndex = 0;
        }

        /// <summary>
        /// Reloads the DIP choices from the stored list, then applies filters. With sliding demand
        /// on a meter type other than DTI or NONE, entries "1" to "5", "10" and "60" are dropped.
        /// With fixed demand on the sub-product checked here, "1" to "4" are dropped. Each removal
        /// first checks that the entry exists.
        /// </summary>
        private void FillDIPControlsValue()
        {
            try
            {
                CmbxDIPPeriod.Items.Clear();
                foreach (var strDIPName in ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjListDIPValue))
                    CmbxDIPPeriod.Items.Add(strDIPName);

                if (cmbBxDemandType.SelectedIndex == 1 && _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != (int)Utility.MeterType.DTI
                    && _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != (int)Utility.MeterType.NONE)
                {
                    if (CmbxDIPPeriod.Items.IndexOf("1") != -1)
                        CmbxDIPPeriod.Items.RemoveAt(CmbxDIPPeriod.Items.IndexOf("1"));
                    if (CmbxDIPPeriod.Items.IndexOf("2") != -1)
                        CmbxDIPPeriod.Items.RemoveAt(CmbxDIPPeriod.Items.IndexOf("2"));
                    if (CmbxDIPPeriod.Items.IndexOf("3") != -1)
                        CmbxDIPPeriod.Items.RemoveAt(CmbxDIPPeriod.Items.IndexOf("3"));
                    if (CmbxDIPPeriod.Items.IndexOf("4") != -1)
                        CmbxDIPPeriod.Items.RemoveAt(CmbxDIPPeriod.Items.IndexOf("4"));
                    if (CmbxDIPPeriod.Items.IndexOf("5") != -1)
                        CmbxDIPPeriod.Items.RemoveAt(CmbxDIPPeriod.Items.IndexOf("5"));
                    if (CmbxDIPPeriod.Items.IndexOf("10") != -1)
                        CmbxDIPPeriod.Items.RemoveAt(CmbxDIPPeriod.Items.IndexOf("10"));
                    if (CmbxDIPPeriod.Items.IndexOf("60") != -1)
                        CmbxDIPPeriod.Items.RemoveAt(CmbxDIPPeriod.Items.IndexOf("60"));
                }

                if (cmbBxDemandType.SelectedIndex == 0 && _panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported
                    && _panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductTypeID == (int)Utility.SubProductType.SECURE250PX)
                {
                    if (CmbxDIPPeriod.Items.IndexOf("1") != -1)
                        CmbxDIPPeriod.Items.RemoveAt(CmbxDIPPeriod.Items.IndexOf("1"));
                    if (CmbxDIPPeriod.Items.IndexOf("2") != -1)
                        CmbxDIPPeriod.Items.RemoveAt(CmbxDIPPeriod.Items.IndexOf("2"));
                    if (CmbxDIPPeriod.Items.IndexOf("3") != -1)
                        CmbxDIPPeriod.Items.RemoveAt(CmbxDIPPeriod.Items.IndexOf("3"));
                    if (CmbxDIPPeriod.Items.IndexOf("4") != -1)
                        CmbxDIPPeriod.Items.RemoveAt(CmbxDIPPeriod.Items.IndexOf("4"));
                }
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "FillDIPControlsValue :" + ex.Message);
            }
        }

        private void cmbBxDemandType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For the four listed meter types, the DSP panel is visible only while sliding demand
            // is selected.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)Utility.MeterType.DTZ:
                case (int)Utility.MeterType.DTS:
                case (int)Utility.MeterType.DTI:
                case (int)Utility.MeterType.WCM:
                    pnlDSP.Visible = cmbBxDemandType.SelectedIndex == 0 ? false : true;
                    break;
                default:
                    break;
            }
        }

        private void cmbBxDemandType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Fixed demand stores a sampling period of 0 and sliding stores 5. The DIP list is
            // then refiltered for the new type, and the list has just been cleared, so selecting
            // its first entry also runs CmbxDIPPeriod_SelectedIndexChanged.
            _panelMeter.FObjController.FObjConfigurationData.FObjStodData.FDemandSamplingPeriod = cmbBxDemandType.SelectedIndex == 0 ? 0 : 5;
            FillDIPControlsValue();
            CmbxDIPPeriod.SelectedIndex = 0;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens help at the context ID set in STODFrame_VisibleChanged.
            this.ShowHelpUsingContextIDPlugIn();
        }

        private void lvSelSeasonlist_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // Acts only when exactly one season row is selected.
                if(lvSelSeasonlist.SelectedItems.Count == 1)
                {
                    if (e.ItemIndex != -1)
                    {
                        ListViewItem.ListViewSubItemCollection column = lvSelSeasonlist.Items[e.ItemIndex].SubItems;

                        if (column != null)
                        {
                            DateTime dt = Convert.ToDateTime(column[1].Text, CultureInfo.InvariantCulture);
                            dtpSeasondate.Value = dt;
                            CmbxSeasonDayType.Text = column[2].Text;

                            // All weekday boxes are cleared, so the user picks the days again
                            // before pressing update.
                            cbMon.Checked = false;
                            cbTue.Checked = false;
                            cbWed.Checked = false;
                            cbThu.Checked = false;
                            cbFri.Checked = false;
                            cbSat.Checked = false;
                            cbSun.Checked = false;
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                Logger.Log("STODFrame", "FillDIPControlsValue :" + ex.Message);
            }
        }
    }
}
