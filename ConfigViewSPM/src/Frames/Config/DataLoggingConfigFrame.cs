/*
 * Lets the user choose which energy registers, instantaneous parameters and counters a meter logs
 * in its load profile, along with the survey integration and sampling periods, and reads or writes
 * that setup over the meter connection. The Load handler builds the catalogues of selectable items
 * and the not-supported section list from the product's configuration options. Showing the frame
 * turns the stored configuration, or a freshly read Modbus configuration, into checked rows;
 * hiding it writes the checked rows back as lists and bit masks, but only when CheckForChanges has
 * recorded a change. Each selectable item carries a ModbusBitMask bit position, and that position
 * links list rows, the PanelMeter configuration and the 32-bit parameter mask sent to the meter.
 * Read and Apply both confirm the connected product first and report their outcome in the fading
 * label at the top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ESL.EliteConfigLibrary;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using Evnevio.Components.Common;
using JalnoDor;
using ConfigViewSPM.ConfigOptionProvider;

namespace ConfigViewSPM.Frames.Config
{
    public partial class DataLoggingConfigFrame : BaseConfigFrame
    {
        
        #region Class Variables

        /// <summary>
        /// Entries of the product's NotSupportedSection, split on commas with no trimming. Every
        /// check below matches whole elements through Enumerable.Contains, so "3" never matches
        /// "33". The field stays null until the Load handler finds the product, so the visibility,
        /// change and apply code all need Load to have run first.
        /// </summary>
        private string[] words;
        /// <summary>
        /// Set by CheckForChanges and read when the frame is hidden; the on-screen choices are
        /// copied back into the meter configuration only while it is true. Once true, it is cleared
        /// only in the branch of CheckForChanges for products listing "2" that have nothing
        /// checked.
        /// </summary>
        private bool _hasChanges = false;
        /// <summary>
        /// The meter this frame edits. It holds both the editable PanelMeterConfiguration and the
        /// Modbus form, EnergyDefModbusConfiguration, that Read and Apply exchange with the meter.
        /// </summary>
        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Owning frame; gives access to the main frame's configuration options and its Save
        /// Configuration menu item.
        /// </summary>
        private PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// Result of the last meter information query. Read and Apply compare its product code with
        /// the meter's ProductId before they read or write anything.
        /// </summary>
        MBS_o_MeterGeneralInformation objMeterInformation = null;
        /// <summary>
        /// Width of the energy range at the bottom of the 32-bit load survey parameter mask, copied
        /// from the survey definition section in Load. UpdateData splits the mask at these widths.
        /// All three widths stay at Int32.MinValue until Load assigns them.
        /// </summary>
        private int MaximumEnergyParametersSupported = Int32.MinValue;
        /// <summary>
        /// Width of the instantaneous range, which begins right after the energy range.
        /// </summary>
        private int MaximumInstParametersSupported = Int32.MinValue;
        /// <summary>
        /// Width of the counter range, which begins after the energy and instantaneous ranges.
        /// </summary>
        private int MaximumNonElecParametersSupported = Int32.MinValue;
        /// <summary>
        /// Catalogue of every energy register the product offers, built in Load. UpdateData looks
        /// positions up here, not in the list view, because the list view may be empty when it
        /// runs.
        /// </summary>
        List<EnergyRegisterHelper> energySelections = new List<EnergyRegisterHelper>();
        /// <summary>
        /// Queried by Read and Apply for the connected meter's identity; its exceptionMsg carries
        /// any error text from that query.
        /// </summary>
        private MeterGeneralInformationForm meterGeneralInfoForm = null;
        /// <summary>
        /// Holds the last energy-dependent configuration read by Read. The two methods that take a
        /// parameter of the same name work on the parameter, not on this field.
        /// </summary>
        private MBS_o_EnergyDependentConfigData _energyConfigInfo = new MBS_o_EnergyDependentConfigData();
        /// <summary>
        /// Catalogue of loggable instantaneous parameters from the survey definition section; the
        /// list box is refilled from it each time the frame is shown.
        /// </summary>
        List<InstantParameterHelper> InstParametersList = new List<InstantParameterHelper>();
        /// <summary>
        /// Catalogue of loggable counters, used the same way for the counters list box.
        /// </summary>
        List<NonElecHelper> NonElecParamList = new List<NonElecHelper>();

        /// <summary>
        /// Raw comma-separated not-supported section text from which words is split.
        /// </summary>
        private string _NotSupportedSection = null;
                
        #endregion

        #region Constructors
        /// <summary>
        /// Stores the meter and owning frame and creates the information form before the controls
        /// exist. The option catalogues are not filled here; the Load handler fills them.
        /// </summary>
        public DataLoggingConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;   
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();
            
            // Reset sets properties on controls created by InitializeComponent, so it must come
            // after it.
            Reset();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Shared by both SIP type radio buttons. The sampling period picker and its label are
        /// usable only for the sliding type; for the fixed type the save and apply paths use the
        /// SIP itself as the sampling period.
        /// </summary>
        private void typeWindowRbn_CheckedChanged(object sender, EventArgs e)
        {
            slidingIntervalLbl.Enabled = slidingTypeWindowRbn.Checked;
            surveySamplingPeriodCbo.Enabled = slidingTypeWindowRbn.Checked;
            CheckForChanges(sender, e);
        }
        #endregion

        #region Public Methods
        ///<summary>
        ///Initializes the controls in Data Logging frame
        ///</summary>
        public void Reset()
        {
            // Restores the fixed SIP type. If the value actually changes,
            // typeWindowRbn_CheckedChanged also disables the sampling period picker.
            fixedTypeWindowRbn.Checked = true;

            // Only the selection highlight is cleared; check marks on the rows stay as they are.
            energySelectionLvw.SelectedItems.Clear();
        }
        #endregion

        #region Member Methods

        /// <summary>
        /// Rebuilds the sampling period choices so they grow with the SIP's position in its list:
        /// index 0 gives "5"; index 1 gives "5", "10" and "15"; index 2 or higher gives all five
        /// values. The choices depend on the index, not the SIP value, so the order of SIPs in the
        /// survey definition section decides them.
        /// </summary>
        private void surveyIntegrationPeriodCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            surveySamplingPeriodCbo.Items.Clear();
            if (surveyIntegrationPeriodCbo.SelectedIndex >= 0)
            {
                surveySamplingPeriodCbo.Items.Add("5");
            }
            if (surveyIntegrationPeriodCbo.SelectedIndex >= 1)
            {
                surveySamplingPeriodCbo.Items.Add("10");
                surveySamplingPeriodCbo.Items.Add("15");
            }
            if (surveyIntegrationPeriodCbo.SelectedIndex >= 2)
            {
                surveySamplingPeriodCbo.Items.Add("20");
                surveySamplingPeriodCbo.Items.Add("30");
            }
            // The first choice, "5", is selected after every rebuild, so a stored SSP must be set
            // again afterwards, as the visible branch does after it sets the SIP text.
            surveySamplingPeriodCbo.SelectedIndex = 0;
            CheckForChanges(sender, e);
        }

        //Fills the GUI when shown and stores the changes when hidden
        private void DataLoggingConfigFrame_VisibleChanged(object sender, EventArgs e)
        {

            // Showing the frame rebuilds every list from the catalogues and the meter
            // configuration; hiding it saves the choices back. Setting check states, the SIP text
            // and the radio buttons below raises the change handlers, so CheckForChanges runs
            // repeatedly while the frame fills. Before anything else, UpdateDataOnReadConfig may
            // replace the stored choices with the Modbus form last read.
            if (this.Visible)
            {
                /////////////////////////Read energy configuration////////////////
                UpdateDataOnReadConfig(_panelMeter.EnergyDefModbusConfiguration);

                // Apply and Read are placed from the current width, 120 and 237 pixels in from the
                // right edge. At the designed width of 683 that puts Apply at X 563 and Read at X
                // 446. Read becomes usable only once the frame has been shown.
                Point p = new Point();

                p = applyBtn.Location;
                p.X = this.Size.Width - 120;
                applyBtn.Location = p;

                p = readBtn.Location;
                p.X = this.Size.Width - 237;
                readBtn.Location = p;
                readBtn.Enabled = true;
                //Clear the energy selection list
                energySelectionLvw.Items.Clear();
                // All three lists are emptied before they are refilled, so showing the frame again
                // does not duplicate rows; check states come only from the configuration below.
                instantParametersLbx.Items.Clear();
                nonSpecifiedInputsLbx.Items.Clear();

                foreach (InstantParameterHelper ip in InstParametersList)
                {
                    instantParametersLbx.Items.Add(ip);
                }

                //Fill in the non elec data
                foreach (NonElecHelper ip in NonElecParamList)
                {
                    nonSpecifiedInputsLbx.Items.Add(ip);
                }
                // Products listing "2" get no energy register choice: the energy list stays empty,
                // the energy and SIP type boxes are disabled, and only the instantaneous and
                // counter lists are checked from the configuration.
                if ((words.Contains("2")))
                {
                    readingErrorMessageLbl.Visible = false;
                    intstantParametersGbx.Enabled = true;
                    nonSpecifiedInputsLbx.Enabled = true;
                    surveyIntegrationSamplingGbx.Enabled = true;
                    supportedEnergiesGbx.Enabled = false;
                    windowTypeGbx.Enabled = false;
                    
                    // Listing "38" disables the counters group; the other branch makes the same
                    // check.
                    if (words.Contains("38"))
                    {
                        grpBxCounterParams.Enabled = false;
                    }
                    
                    // A row is checked when a stored parameter has the same Code as a catalogue
                    // entry whose Description equals the row text. The helper built for the stored
                    // item receives the catalogue Description and ModbusBitMask before the text
                    // comparison, and the inner loop stops at the first Code match.
                    for (int i = 0; i < instantParametersLbx.Items.Count; i++)
                    {
                        foreach (ELT_Cfg_o_InstParameters inst in _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList)
                        {
                            InstantParameterHelper instpam = new InstantParameterHelper(inst);
                            foreach (InstantParameterHelper InsPam in InstParametersList)
                            {
                                if ((instpam.InstantaneousParam.Code) == InsPam.InstantaneousParam.Code)
                                {
                                    instpam.InstantaneousParam.Description = InsPam.InstantaneousParam.Description;
                                    instpam.InstantaneousParam.ModbusBitMask = InsPam.InstantaneousParam.ModbusBitMask;
                                    if ((instpam.InstantaneousParam.Description) == instantParametersLbx.Items[i].ToString())
                                    {
                                        instantParametersLbx.SetItemChecked(i, true);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // Counters are matched the same way, by Code first and then by Description
                    // against the row text.
                    for (int i = 0; i < nonSpecifiedInputsLbx.Items.Count; i++)
                    {
                        foreach (ELT_Cfg_o_NonElecInputsSurvey non in _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList)
                        {
                            NonElecHelper nope = new NonElecHelper(non);
                            foreach (NonElecHelper NonEl in NonElecParamList)
                            {
                                if ((nope.NonElecParams.Code) == NonEl.NonElecParams.Code)
                                {
                                    nope.NonElecParams.Description = NonEl.NonElecParams.Description;
                                    nope.NonElecParams.ModbusBitMask = NonEl.NonElecParams.ModbusBitMask;
                                    if ((nope.NonElecParams.Description) == nonSpecifiedInputsLbx.Items[i].ToString())
                                    {
                                        nonSpecifiedInputsLbx.SetItemChecked(i, true);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    
                    // With no stored instantaneous or counter parameters, the configuration falls
                    // back to SIP 15, fixed type and SSP 5 before those values are shown.
                    if (_panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Count == 0 & _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Count == 0)
                    {
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.Sip = 15;
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.FixedType = true;
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.SlidingType = false;
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.Ssp = 5;
                    }
                    // Setting Text on a drop-down list selects the entry with that text. That
                    // raises the SIP handler, which rebuilds the sampling choices.
                    surveyIntegrationPeriodCbo.Text = _panelMeter.PanelMeterConfiguration.LoadSurvey.Sip.ToString();
                    fixedTypeWindowRbn.Checked = _panelMeter.PanelMeterConfiguration.LoadSurvey.FixedType;
                    slidingTypeWindowRbn.Checked = _panelMeter.PanelMeterConfiguration.LoadSurvey.SlidingType;
                    // The stored sampling period is shown only for the sliding type; the fixed
                    // type keeps the first choice.
                    if (slidingTypeWindowRbn.Checked)
                    {
                        surveySamplingPeriodCbo.Text = _panelMeter.PanelMeterConfiguration.LoadSurvey.Ssp.ToString();
                    }
                    // Here Apply is enabled only when both lists have a checked row; this line
                    // never disables it.
                    if (instantParametersLbx.CheckedItems.Count != 0 && nonSpecifiedInputsLbx.CheckedItems.Count != 0)
                    {
                        applyBtn.Enabled = true;
                    }
                }
                else
                {
                    // For other products everything depends on whether the energy definition holds
                    // any selected energies. With none, the lists and the SIP box stay disabled
                    // and the EnergySelectionMessage text is shown in red.
                    intstantParametersGbx.Enabled = _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count > 0 ? true : false ;
                    nonSpecifiedInputsLbx.Enabled = _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count > 0 ? true : false;
                    surveyIntegrationSamplingGbx.Enabled = _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count > 0 ? true : false;
                    supportedEnergiesGbx.Enabled = _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count > 0;
                    // The SIP type box follows the energy box.
                    windowTypeGbx.Enabled = supportedEnergiesGbx.Enabled;
                    
                    if (words.Contains("38"))
                    {
                        grpBxCounterParams.Enabled = false;
                    }
                    
                    if (_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count > 0)
                    {
                        readingErrorMessageLbl.Visible = false;
                        // One row per selected energy, numbered from 1 in the order of
                        // SelectedEnergies.
                        foreach (ELT_Cfg_o_EnergyRegisterChannels se in _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies)
                        {
                            EnergyRegisterHelper erh = new EnergyRegisterHelper(se);
                            erh.Channel = energySelectionLvw.Items.Count + 1;
                            energySelectionLvw.Items.Add(erh);
                        }
                        // Bits 0 to 15 of LSEnergyBitMask name the logged energies, and each set
                        // bit checks the row whose energy has that ModbusBitMask. For example, a
                        // mask whose first byte is 0x05 checks the rows with positions 0 and 2.
                        // Bits that match no row are ignored.
                        List<int> LoadSurveyBitmask = new List<int>();
                        BitArray EnergyToLoadSurveyBitarray = new BitArray(_panelMeter.PanelMeterConfiguration.LoadSurvey.LSEnergyBitMask);
                        for (int i = 0; i < 0x10; i++)
                        {
                            if (EnergyToLoadSurveyBitarray[i])
                            {
                                LoadSurveyBitmask.Add(i);
                            }
                        }
                        foreach (int bitPos in LoadSurveyBitmask)
                        {
                            foreach (ListViewItem enrow in energySelectionLvw.Items)
                            {
                             EnergyRegisterHelper erh = enrow.Tag as EnergyRegisterHelper;
                             if (bitPos == erh.EnergyType.ModbusBitMask)
                             {
                                 // Checking a row raises ItemChecked, which runs CheckForChanges.
                                 enrow.Checked = true;
                                 break;
                             }
                            }
                        }
                        // Instantaneous and counter rows are checked the same way as in the branch
                        // above.
                        for (int i = 0; i < instantParametersLbx.Items.Count; i++)
                        {
                            foreach (ELT_Cfg_o_InstParameters inst in _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList)
                            {
                                InstantParameterHelper instpam = new InstantParameterHelper(inst);
                                foreach (InstantParameterHelper InsPam in InstParametersList)
                                {
                                    if ((instpam.InstantaneousParam.Code) == InsPam.InstantaneousParam.Code)
                                    {
                                        instpam.InstantaneousParam.Description = InsPam.InstantaneousParam.Description;
                                        instpam.InstantaneousParam.ModbusBitMask = InsPam.InstantaneousParam.ModbusBitMask;
                                        if ((instpam.InstantaneousParam.Description) == instantParametersLbx.Items[i].ToString())
                                        {
                                            instantParametersLbx.SetItemChecked(i, true);
                                        }
                                        break;
                                    }
                                }
                            }
                        }

                        for (int i = 0; i < nonSpecifiedInputsLbx.Items.Count; i++)
                        {
                            foreach (ELT_Cfg_o_NonElecInputsSurvey non in _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList)
                            {
                                NonElecHelper nope = new NonElecHelper(non);
                                foreach (NonElecHelper NonEl in NonElecParamList)
                                {
                                    if ((nope.NonElecParams.Code) == NonEl.NonElecParams.Code)
                                    {
                                        nope.NonElecParams.Description = NonEl.NonElecParams.Description;
                                        nope.NonElecParams.ModbusBitMask = NonEl.NonElecParams.ModbusBitMask;
                                        if ((nope.NonElecParams.Description) == nonSpecifiedInputsLbx.Items[i].ToString())
                                        {
                                            nonSpecifiedInputsLbx.SetItemChecked(i, true);
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        readingErrorMessageLbl.Visible = true;
                        readingErrorMessageLbl.Text = Properties.Resources.EnergySelectionMessage;
                        readingErrorMessageLbl.ForeColor = Color.Red;
                    }
                }
                // Fallback shared by both branches: with no checked energy row and no stored
                // parameters, SIP 15, fixed type and SSP 5 are written into the configuration. The
                // "2" branch never fills energy rows, so there this repeats the earlier fallback.
                if (energySelectionLvw.CheckedItems.Count == 0 && _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Count == 0 && _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Count == 0)
                {
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.Sip = 15;
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.FixedType = true;
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.SlidingType = false;
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.Ssp = 5;
                }
                surveyIntegrationPeriodCbo.Text = _panelMeter.PanelMeterConfiguration.LoadSurvey.Sip.ToString();
                // Fixed is set as the opposite of sliding, so exactly one radio button ends up
                // checked whatever the stored FixedType holds.
                slidingTypeWindowRbn.Checked = _panelMeter.PanelMeterConfiguration.LoadSurvey.SlidingType;
                fixedTypeWindowRbn.Checked = !slidingTypeWindowRbn.Checked;
                if (slidingTypeWindowRbn.Checked)
                {
                    surveySamplingPeriodCbo.Text = _panelMeter.PanelMeterConfiguration.LoadSurvey.Ssp.ToString();
                }

                // The select and unselect buttons and the day estimate are refreshed once all
                // check states are final.
                EnableDisableSelectUnselect();
                UpdateLoadSurveyDaysInformation();
                // Product "400" never gets a usable counters list, whatever the branches above
                // set.
                if (string.Equals(_panelMeter.ProductId, "400"))
                {
                    nonSpecifiedInputsLbx.Enabled = false;
                }
            }
            else
            {
                //To get back changes from Data Logging frame
                if (_hasChanges)
                {
                    // Hiding the frame copies the on-screen choices into both the editable
                    // configuration and its Modbus form, but only when a change was recorded. SIP
                    // text that fails to parse is stored as 0.
                    int sip = 0;
                    int.TryParse(surveyIntegrationPeriodCbo.Text, out sip);
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.Sip = sip;
                    _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.SIP = sip;
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.FixedType = fixedTypeWindowRbn.Checked;
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.SlidingType = slidingTypeWindowRbn.Checked;
                    
                    // The fixed type stores SSP equal to SIP, so SIP 30 gives SSP 30; UpdateData
                    // later reads that equality back as the fixed type.
                    if (slidingTypeWindowRbn.Checked)
                    {
                        int ssp = int.Parse(surveySamplingPeriodCbo.Text);
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.Ssp = ssp;
                        _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.SSP = ssp;
                    }
                    else
                    {
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.Ssp = _panelMeter.PanelMeterConfiguration.LoadSurvey.Sip;
                        _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.SSP = _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.SIP;
                    }
                    
                    // Builds the 16-bit load survey energy mask from the checked rows'
                    // ModbusBitMask positions; positions outside 0 to 15 set nothing. Positions 1
                    // and 4 give 0x0012.
                    UInt16 LoadSurveyEnergybitmask = 0;
                    foreach (ListViewItem item in energySelectionLvw.CheckedItems)
                    {
                        EnergyRegisterHelper tempval = item.Tag as EnergyRegisterHelper;
                        for (int i = 0; i < 0x10; i++)
                        {
                            if (tempval.EnergyType.ModbusBitMask == i)
                            {
                                LoadSurveyEnergybitmask = (UInt16)
                                    (LoadSurveyEnergybitmask | (0x1 << i));
                                break;
                            }
                        }
                    }
                    // The two mask bytes, in BitConverter's machine order (low byte first on
                    // little-endian machines), are padded with two zero bytes. This is the
                    // four-byte form that the visible branch reads back through a BitArray.
                    Byte[] LoadSurveyEnergybitmask1 = BitConverter.GetBytes(LoadSurveyEnergybitmask);

                    Byte[] LoadSurveyEnergybitmask2 = new Byte[4];
                    LoadSurveyEnergybitmask2[0] = LoadSurveyEnergybitmask1[0];
                    LoadSurveyEnergybitmask2[1] = LoadSurveyEnergybitmask1[1];
                    LoadSurveyEnergybitmask2[2] = 0x00;
                    LoadSurveyEnergybitmask2[3] = 0x00;

                    _panelMeter.PanelMeterConfiguration.LoadSurvey.LSEnergyBitMask = LoadSurveyEnergybitmask2;
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.EnergyCount = 0;

                    // Both stored lists are replaced by the checked catalogue items, so unchecking
                    // a row removes it from the configuration.
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Clear();
                    foreach (object item in instantParametersLbx.CheckedItems)
                    {
                        InstantParameterHelper tempval = item as InstantParameterHelper;
                        if (tempval != null)
                        {
                            _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Add(tempval.InstantaneousParam);
                        }
                    }
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Clear();
                    foreach (object item in nonSpecifiedInputsLbx.CheckedItems)
                    {
                        NonElecHelper tempval = item as NonElecHelper;
                        if (tempval != null)
                        {
                            _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Add(tempval.NonElecParams);
                        }
                    }

                    // The 32-bit parameter mask puts energy, instantaneous and counter positions
                    // side by side in one int, and each item's ModbusBitMask is its bit. Positions
                    // 0, 3 and 31 give 0x80000009, a negative int because bit 31 is the sign bit.
                    // Repeated positions set the same bit once, and positions outside 0 to 31 are
                    // skipped.
                    int Parameterbitmask = 0;
                    List<int> bitpositions = new List<int>();

                    foreach (ListViewItem item in energySelectionLvw.CheckedItems)
                    {
                        EnergyRegisterHelper tempval = item.Tag as EnergyRegisterHelper;
                        if (tempval != null)
                        {
                            bitpositions.Add(tempval.EnergyType.ModbusBitMask);
                        }
                    }
                    foreach (object item in instantParametersLbx.CheckedItems)
                    {
                        InstantParameterHelper tempval = item as InstantParameterHelper;
                        if (tempval != null)
                        {
                            bitpositions.Add(tempval.InstantaneousParam.ModbusBitMask);
                        }
                    }
                    foreach (object item in nonSpecifiedInputsLbx.CheckedItems)
                    {
                        NonElecHelper tempval = item as NonElecHelper;
                        if (tempval != null)
                        {
                            bitpositions.Add(tempval.NonElecParams.ModbusBitMask);
                        }
                    }

                    foreach (int bits in bitpositions)
                    {
                        for (int i = 0; i < 0x20; i++)
                        {
                            if (bits == i)
                            {
                                Parameterbitmask |= (0x1 << i);
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask = Parameterbitmask;
                    // Records this frame's change flag under its control Name for the meter.
                    _panelMeter.ConfigurationHasChanged[this.Name] = _hasChanges;
                }
            }
        }

        ///<summary>
        ///Calculates number of days for which load survey can be logged
        ///</summary>
        private void UpdateLoadSurveyDaysInformation()
        {
            // Estimates the days shown in lblLoadProfileDays by dividing 11520 by samples per day
            // times the number of checked rows in all three lists, using integer division. SIP 15
            // with 4 rows gives 1440/15 = 96 and 11520/(96*4) = 30; SIP 30 with 7 rows gives 48
            // and 11520/336 = 34.
            int selectedParameterCount = 0;
            int minutesInDay = 0;
            int surveyDuration = 0;
            // SIP text that fails to parse leaves 0, and the first division throws; a SIP over
            // 1440 makes samples per day 0, and the second division throws. Both cases reach the
            // catch and show 0, as does having no row checked.
            int.TryParse(surveyIntegrationPeriodCbo.Text, out surveyDuration);
            //Get total number of parameters(energy + instantineous + counters)
            selectedParameterCount = instantParametersLbx.CheckedItems.Count +
                nonSpecifiedInputsLbx.CheckedItems.Count + energySelectionLvw.CheckedItems.Count;
            try
            {
                minutesInDay = 1440 / surveyDuration; //1 day = 60 minutes * 24 hours = 1440 minutes
                lblLoadProfileDays.Text = (11520 / (minutesInDay * selectedParameterCount)).ToString();
            }
            catch (Exception)
            {
                //in case of selectedParameterCount = 0  Divide by zero exception is expected
                lblLoadProfileDays.Text = "0";
            }
        }

        /// <summary>
        /// Runs on list selection changes and as the shared refresh after any edit. It refreshes
        /// the select buttons and the day estimate, decides from the checked rows whether Apply is
        /// enabled, and sets _hasChanges, which the hidden branch of the visibility handler needs
        /// before it saves anything.
        /// </summary>
        private void CheckForChanges(object sender, EventArgs e)
        {
            EnableDisableSelectUnselect();
            UpdateLoadSurveyDaysInformation();
            // For products listing "2", only instantaneous and counter rows count. With neither
            // checked, Apply is disabled and the change flag is cleared.
            if (words.Contains("2"))
            {
                if (instantParametersLbx.CheckedItems.Count > 0 ||
               nonSpecifiedInputsLbx.CheckedItems.Count > 0)
                {
                    applyBtn.Enabled = true;
                }
                else
                {
                    applyBtn.Enabled = false;
                    _hasChanges = applyBtn.Enabled;
                    return;
                }
            }
            else
            {
                // For other products, any checked row in the three lists enables Apply. With none,
                // Apply is disabled but _hasChanges keeps its value.
                if (instantParametersLbx.CheckedItems.Count > 0 ||
                nonSpecifiedInputsLbx.CheckedItems.Count > 0 ||
                energySelectionLvw.CheckedItems.Count > 0)
                {
                    applyBtn.Enabled = true;
                }
                else
                {
                    applyBtn.Enabled = false;
                    return;
                }
            }
            

            // A change already recorded is kept; the comparisons below run only while no change is
            // recorded.
            if (_hasChanges)
            {

            }
            else
            {
                // The first difference found wins: the SIP text against the stored SIP, then the
                // radio buttons against the stored type flags, then, for the sliding type, the
                // chosen SSP against the stored one.
                int sip = 0;
                int.TryParse(surveyIntegrationPeriodCbo.Text, out sip);
                if (_panelMeter.PanelMeterConfiguration.LoadSurvey.Sip != sip)
                {
                    applyBtn.Enabled = true;
                    _hasChanges = applyBtn.Enabled;
                }
                else if ((fixedTypeWindowRbn.Checked != _panelMeter.PanelMeterConfiguration.LoadSurvey.FixedType)
                   || (slidingTypeWindowRbn.Checked != _panelMeter.PanelMeterConfiguration.LoadSurvey.SlidingType))
                {
                    applyBtn.Enabled = true;
                    _hasChanges = applyBtn.Enabled;
                }
                else
                {
                    if (slidingTypeWindowRbn.Checked)
                    {
                        int ssp = int.Parse(surveySamplingPeriodCbo.Text);
                        if (ssp != _panelMeter.PanelMeterConfiguration.LoadSurvey.Ssp)
                        {
                            applyBtn.Enabled = true;
                            _hasChanges = applyBtn.Enabled;
                            return;
                        }
                    }

                    // For products without "2" in the list, the energy rows alone decide the
                    // result here: none checked clears the change flag and disables Apply, and any
                    // checked sets both.
                    if (words.Contains("2"))
                    {
                    }
                    else
                    {
                        if (energySelectionLvw.CheckedItems.Count == 0)
                        {
                            applyBtn.Enabled = false;
                            _hasChanges = applyBtn.Enabled;
                            return;
                        }
                        else
                        {
                            applyBtn.Enabled = true;
                            _hasChanges = true;
                            return;
                        }
                    }

                    // For "2" products, each checked instantaneous item is looked for in the
                    // stored list with List.Contains, which compares with the items' Equals. The
                    // first item not found marks a change.
                    List<ELT_Cfg_o_InstParameters> InstanParamList = new List<ELT_Cfg_o_InstParameters>();

                    foreach (object item in instantParametersLbx.CheckedItems)
                    {
                        InstantParameterHelper tempval = item as InstantParameterHelper;
                        if (tempval != null)
                        {
                            InstanParamList.Add(tempval.InstantaneousParam);
                        }
                    }

                    foreach (ELT_Cfg_o_InstParameters val in InstanParamList)
                    {
                        if (!_panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Contains(val))
                        {
                            applyBtn.Enabled = true;
                            _hasChanges = applyBtn.Enabled;
                            return;
                        }
                    }

                    // Checked counters are looked up in the stored counter list the same way.
                    List<ELT_Cfg_o_NonElecInputsSurvey> NonElecParams = new List<ELT_Cfg_o_NonElecInputsSurvey>();

                    foreach (object item in nonSpecifiedInputsLbx.CheckedItems)
                    {
                        NonElecHelper tempval = item as NonElecHelper;
                        if (tempval != null)
                        {
                            NonElecParams.Add(tempval.NonElecParams);
                        }
                    }

                    foreach (ELT_Cfg_o_NonElecInputsSurvey val in NonElecParams)
                    {
                        if (!_panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Contains(val))
                        {
                            applyBtn.Enabled = true;
                            _hasChanges = applyBtn.Enabled;
                            return;
                        }
                    }

                    // applyBtn.Enabled was set to true earlier in this call, so _hasChanges also
                    // ends true here.
                    _hasChanges = applyBtn.Enabled;
                }
            }
        }

        private void listBox_MouseUp(object sender, MouseEventArgs e)
        {
            CheckForChanges(sender, e);
        }

        private void listBox_KeyUp(object sender, KeyEventArgs e)
        {
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Data from Config load survey frame for selected items in instant parameters and non elclical inputs
        /// </summary>
        /// <param name="_energyConfigInfo"></param>
        private void UpdateDataOnReadConfig(MBS_o_EnergyDependentConfigData _energyConfigInfo)
        {
            // Decides whether the Modbus configuration read from the meter is complete enough to
            // replace the stored choices; if it is not, the stored configuration is left
            // untouched. Products listing "2" need only a nonzero parameter mask; products listing
            // "3" also need nonzero energy and snapshot masks; all others also need the MD mask.
            if ((words.Contains("2")))
            {
                if (_energyConfigInfo.MbsLoadSurveyConfig.ParameterBitmask != 0)
                {
                    UpdateData(_energyConfigInfo);
                }
            }
            else if (words.Contains("3"))
            {
                // The non-short-circuit & evaluates all three tests, but on these booleans it
                // gives the same result as &&.
                if (_energyConfigInfo.MbsLoadSurveyConfig.ParameterBitmask != 0
                    & _energyConfigInfo.MbsEDConfig.EnergyBitMask != 0
                    & _energyConfigInfo.MbsSnapshotConfig.SnapshotBitmask != 0)
                {
                    UpdateData(_energyConfigInfo);
                }
            }
            else if (_energyConfigInfo.MbsLoadSurveyConfig.ParameterBitmask != 0
                && _energyConfigInfo.MbsEDConfig.EnergyBitMask != 0
                && _energyConfigInfo.MbsMDConfig.MDBitMask != 0
                && _energyConfigInfo.MbsSnapshotConfig.SnapshotBitmask != 0)
            {
                UpdateData(_energyConfigInfo);
            }
        }
        /// <summary>
        /// Data from Config load survey frame for selected items in instant parameters and non elclical inputs
        /// </summary>
        /// <param name="_energyConfigInfo"></param>
        private void UpdateData(MBS_o_EnergyDependentConfigData _energyConfigInfo)
        {
            // Replaces the selected energies, the load survey energy mask and both parameter lists
            // with what the Modbus configuration describes, then derives SIP, SSP and the window
            // type. Everything is cleared first, so bits that match no catalogue entry simply drop
            // out.
            Byte[] clearedEnergybitmask = new Byte[4];
            _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Clear();
            _panelMeter.PanelMeterConfiguration.LoadSurvey.EnergyCount = 0;
            _panelMeter.PanelMeterConfiguration.LoadSurvey.LSEnergyBitMask = clearedEnergybitmask;
            _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Clear();
            _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Clear();
            List<int> InstParameterBitmask = new List<int>();
            List<int> NonElecParameterBitmask = new List<int>();
            List<int> EnergyParameterBitmask = new List<int>();
            int ParamCount = 0;
            // ParameterBitmask is split into three consecutive ranges using the widths from Load.
            // With widths 10, 12 and 2, bits 0 to 9 are energies, 10 to 21 instantaneous and 22 to
            // 23 counters. The BitArray holds eight bits per byte returned by BitConverter, so the
            // three widths must not add up past that.
            if (_energyConfigInfo.MbsLoadSurveyConfig.ParameterBitmask != 0)
            {
                Byte[] tempbytearray = BitConverter.GetBytes(_energyConfigInfo.MbsLoadSurveyConfig.ParameterBitmask);
                BitArray tempbitarray = new BitArray(tempbytearray);
                //for energy parameters
                for (int i = 0; i < MaximumEnergyParametersSupported; i++)
                {
                    if (tempbitarray[i])
                    {
                        ParamCount++;
                        EnergyParameterBitmask.Add(i);
                    }
                }
                //for ionsatntaneous parameters
                int MaximumParametersSupported = MaximumEnergyParametersSupported + MaximumInstParametersSupported;
                for (int i = MaximumEnergyParametersSupported; i < MaximumParametersSupported; i++)
                {
                    if (tempbitarray[i])
                    {
                        InstParameterBitmask.Add(i);
                    }
                }
                //for non elec parameters
                int MaximumNonElecParametersSupported1 = MaximumEnergyParametersSupported + MaximumInstParametersSupported + MaximumNonElecParametersSupported;
                for (int i = MaximumParametersSupported; i < MaximumNonElecParametersSupported1; i++)
                {
                    if (tempbitarray[i])
                    {
                        NonElecParameterBitmask.Add(i);
                    }
                }
            }
            List<int> temp = new List<int>();
            // Each set bit of the energy definition mask adds the catalogue energy with that
            // ModbusBitMask to SelectedEnergies, in bit order. Channel gets the zero-based rank of
            // the bit among the set bits, so bits 1, 4 and 6 give channels 0, 1 and 2.
            if (_energyConfigInfo.MbsEDConfig.EnergyBitMask != 0)
            {
                Byte[] tempbytearray = BitConverter.GetBytes(_energyConfigInfo.MbsEDConfig.EnergyBitMask);
                BitArray tempbitarray = new BitArray(tempbytearray);
                for (int i = 0; i < tempbitarray.Count; i++)
                {
                    if (tempbitarray[i])
                    {
                        temp.Add(i);
                    }
                }
            }

            foreach (int pos in temp)
            {
                foreach (EnergyRegisterHelper eRH in energySelections)
                {
                    if (pos == eRH.EnergyType.ModbusBitMask)
                    {
                        eRH.Channel = temp.IndexOf(pos);
                        _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Add(eRH.EnergyType);
                        break;
                    }
                }
            }

            // Energy bits from the parameter mask are kept only if a catalogue energy has that
            // position and the position is below 16. A parameter mask of 0x00000005, with
            // catalogue positions 0 and 2, gives 0x0005.
            UInt16 LoadSurveyEnergybitmask1 = 0;
            foreach (int pos in EnergyParameterBitmask)
            {
                foreach (EnergyRegisterHelper eRH in energySelections)
                {
                    for (int i = 0; i < 0x10; i++)
                    {
                        if ((eRH.EnergyType.ModbusBitMask == i) && (eRH.EnergyType.ModbusBitMask == pos))
                        {
                            LoadSurveyEnergybitmask1 = (UInt16)
                                (LoadSurveyEnergybitmask1 | (0x1 << i));
                            break;
                        }
                    }
                }
            }
            // Instantaneous and counter bits are turned back into catalogue items by matching
            // ModbusBitMask, first match only; unmatched bits are dropped.
            foreach (int pos in InstParameterBitmask)
            {
                foreach (InstantParameterHelper insPH in InstParametersList)
                {
                    if (pos == insPH.InstantaneousParam.ModbusBitMask)
                    {
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Add(insPH.InstantaneousParam);
                        break;
                    }
                }
            }
            foreach (int pos in NonElecParameterBitmask)
            {
                foreach (NonElecHelper NonElecH in NonElecParamList)
                {
                    if (pos == NonElecH.NonElecParams.ModbusBitMask)
                    {
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Add(NonElecH.NonElecParams);
                        break;
                    }
                }
            }
            // Stored in the same four-byte form, with two zero bytes of padding, that the save
            // path uses.
            Byte[] LoadSurveyEnergybitmask = BitConverter.GetBytes(LoadSurveyEnergybitmask1);

            Byte[] LoadSurveyEnergybitmask2 = new Byte[4];
            LoadSurveyEnergybitmask2[0] = LoadSurveyEnergybitmask[0];
            LoadSurveyEnergybitmask2[1] = LoadSurveyEnergybitmask[1];
            LoadSurveyEnergybitmask2[2] = 0x00;
            LoadSurveyEnergybitmask2[3] = 0x00;

            _panelMeter.PanelMeterConfiguration.LoadSurvey.LSEnergyBitMask = LoadSurveyEnergybitmask2;

            _panelMeter.PanelMeterConfiguration.LoadSurvey.Sip = _energyConfigInfo.MbsLoadSurveyConfig.SIP;
            _panelMeter.PanelMeterConfiguration.LoadSurvey.Ssp = _energyConfigInfo.MbsLoadSurveyConfig.SSP;
            // Equal SIP and SSP means the fixed type; anything else means sliding. SIP 15 with SSP
            // 15 gives fixed, and SIP 15 with SSP 5 gives sliding.
            if (_energyConfigInfo.MbsLoadSurveyConfig.SIP == _energyConfigInfo.MbsLoadSurveyConfig.SSP)
            {
                _panelMeter.PanelMeterConfiguration.LoadSurvey.FixedType = true;
                _panelMeter.PanelMeterConfiguration.LoadSurvey.SlidingType = false;
            }
            else
            {
                _panelMeter.PanelMeterConfiguration.LoadSurvey.SlidingType = true;
                _panelMeter.PanelMeterConfiguration.LoadSurvey.FixedType = false;
            }
        
                
        }

        #endregion


        protected override void readBtn_Click(object sender, EventArgs e)
        {
            // Reads the energy-dependent and LED configuration from the meter and redraws the
            // frame from it. The meter information query runs first; a failure is reported in red,
            // and the rest runs only if objMeterInformation is not null.
            MBS_o_ConfigMetroLED MetroLedData = new MBS_o_ConfigMetroLED();
            readingErrorMessageLbl.Visible = false;
            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    // A query error text is shown only when the frame itself is visible.
                    readingErrorMessageLbl.Visible = this.Visible;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }
            }
            catch (Exception Ex)
            {
                // A thrown query error refreshes the day estimate before it is shown.
                UpdateLoadSurveyDaysInformation();
                readingErrorMessageLbl.Text = Ex.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = Color.Red;
            }
            if (null != objMeterInformation)
            {
                // The connected product matches when the three characters after the first '-' in
                // its product code equal ProductId; with no '-', the first three characters are
                // compared.
                if ((objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3)) == _panelMeter.ProductId)
                {
                    // The stored selections for energies, MD, snapshots and load survey are
                    // cleared before reading, so they stay empty if the read fails.
                    _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Clear();
                    _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Clear();
                    _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Clear();
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.EnergyCount = 0;
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Clear();
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Clear();
                    try
                    {
                        _energyConfigInfo = _panelMeter.ApplicationController.GetEnergyDependentConfigInfo();
                        // Waits 500 ms between the energy and LED requests.
                        Thread.Sleep(500);
                        MetroLedData = _panelMeter.ApplicationController.GetLedConfigInfo();

                        // The read configuration becomes the meter's Modbus form, which the
                        // visibility handler passes to UpdateDataOnReadConfig.
                        _panelMeter.EnergyDefModbusConfiguration = _energyConfigInfo;

                        if (null != MetroLedData)
                        {
                            _panelMeter.PanelMeterConfiguration.MetroLED.Code = MetroLedData.MetroLEDCode;
                            _panelMeter.PanelMeterConfiguration.MetroLED.LEDMaskCode = MetroLedData.MetroLedMaskCode;
                        }
                        // Calling the visibility handler directly reruns its visible branch and
                        // rebuilds the lists from the new data; if the frame is hidden, it runs
                        // the save branch instead.
                        DataLoggingConfigFrame_VisibleChanged(sender, e);
                        // The success text is followed by the local time of the read.
                        readingErrorMessageLbl.Text = Properties.Resources.EnergyConfigReadSuccessful +
                            DateTime.Now.ToString();
                        readingErrorMessageLbl.Visible = true;
                        readingErrorMessageLbl.ForeColor = Color.Green;
                        UpdateLoadSurveyDaysInformation();
                    }
                    catch (Exception Ex)
                    {
                        readingErrorMessageLbl.Text = Ex.Message;
                        readingErrorMessageLbl.Visible = true;
                        readingErrorMessageLbl.ForeColor = Color.Red;
                    }
                }
                else
                {
                    // On a mismatch, the connected product code is reported and nothing is read.
                    readingErrorMessageLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }
            }
        }


        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            // Writes the load profile together with the energy, MD, snapshot and LED
            // configuration, using one energy-config call plus one LED call. Before writing, it
            // checks that the connected product matches and that each supported section has
            // something configured.
            readingErrorMessageLbl.Visible = false;
            try
            {

                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorMessageLbl.Visible = this.Visible;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }
            }
            catch (Exception Ex)
            {
                readingErrorMessageLbl.Text = Ex.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = Color.Red;
            }
            if (null != objMeterInformation)
            {
                if ((objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3)) == _panelMeter.ProductId)
                {
                    DialogResult _diaResult;

                    List<int> bitpositions = new List<int>();
                    bool TimeEnergyIdentificationFlag = false;
                    bool writeAttempted = false;
                    int Parameterbitmask = 0;
                    UInt16 EnergyDefbitmask = 0;
                    UInt16 SnapshotBitmask = 0;
                    UInt16 MdbitMask = 0;
                    int selectionCount = energySelectionLvw.CheckedItems.Count;

                    foreach (ListViewItem item in energySelectionLvw.CheckedItems)
                    {
                        EnergyRegisterHelper tempval = item.Tag as EnergyRegisterHelper;
                        bitpositions.Add(tempval.EnergyType.ModbusBitMask);
                    }
                    foreach (object item in instantParametersLbx.CheckedItems)
                    {
                        InstantParameterHelper tempval = item as InstantParameterHelper;
                        if (tempval != null)
                        {
                            bitpositions.Add(tempval.InstantaneousParam.ModbusBitMask);
                        }
                    }
                    foreach (object item in nonSpecifiedInputsLbx.CheckedItems)
                    {
                        NonElecHelper tempval = item as NonElecHelper;
                        if (tempval != null)
                        {
                            bitpositions.Add(tempval.NonElecParams.ModbusBitMask);
                        }
                    }


                    // The same 32-bit parameter mask as the save path: each checked item's
                    // ModbusBitMask is one bit, and positions outside 0 to 31 are ignored.
                    foreach (int bits in bitpositions)
                    {
                        for (int i = 0; i < 32; i++)
                        {
                            if (bits == i)
                            {
                                Parameterbitmask |= (0x1 << i);
                                break;
                            }
                        }
                    }
                    // This mask and the ones below are stored in the Modbus configuration before
                    // the section checks, so they keep their new values even when a check returns
                    // early.
                    _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask = Parameterbitmask;


                    // SIP text that fails to parse is written as 0; for the fixed type, SSP copies
                    // SIP.
                    int sip = 0;
                    int.TryParse(surveyIntegrationPeriodCbo.Text, out sip);
                    _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.SIP = sip;

                    if (slidingTypeWindowRbn.Checked)
                    {
                        int ssp = int.Parse(surveySamplingPeriodCbo.Text);
                        _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.SSP = ssp;
                    }
                    else
                    {
                        _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.SSP = _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.SIP;
                    }

                    // The energy definition mask comes from SelectedEnergies, not from the checked
                    // rows; positions 2 and 5 give 0x0024.
                    foreach (ELT_Cfg_o_EnergyRegisterChannels para in _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies)
                    {
                        for (int i = 0; i < 0x10; i++)
                        {
                            if (para.ModbusBitMask == i)
                            {
                                EnergyDefbitmask = (UInt16)(EnergyDefbitmask | (0x1 << i));
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = EnergyDefbitmask;

                    // The MD and snapshot masks are built from the stored IndexValue lists in the
                    // same way, one bit per index from 0 to 15.
                    foreach (int para in _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue)
                    {
                        for (int i = 0; i < 0x10; i++)
                        {
                            if (para == i)
                            {
                                MdbitMask = (UInt16)(MdbitMask | (0x1 << i));
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask = MdbitMask;

                    foreach (int para in _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue)
                    {
                        for (int i = 0; i < 0x10; i++)
                        {
                            if (para == i)
                            {
                                SnapshotBitmask = (UInt16)(SnapshotBitmask | (0x1 << i));
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask = SnapshotBitmask;

                    // Each section absent from words must have a nonzero mask, and for the LED
                    // section the code must differ from "FF". The first check that fails shows its
                    // message and returns before any write.
                    if (!(words.Contains("2")))
                    {

                        if (_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Energy Definition section to be able to configure Load Profile";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }
                    }

                    if (!(words.Contains("3")))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Maximum Demand section to be able to configure Load Profile";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }

                    }

                    if (!(words.Contains("33")))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Energy Snapshot section to be able to configure Load Profile";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }
                    }

                    if (!(words.Contains("10")))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Load Profile section to be able to configure Load Profile";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }
                    }                    
                    if (!(words.Contains("17")))
                    {
                        if (_panelMeter.LedModbusConfiguration.MetroLEDCode == "FF")
                        {
                            readingErrorMessageLbl.Text = "Configure Metrological LED section to be able to configure Load Profile";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }
                    }

                    try
                    {
                        // The combined condition repeats the section tests; when "3" is listed,
                        // the MD mask is left out of it.
                        if (!(words.Contains("3")))
                        {
                            if ((words.Contains("2") || _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0)
                                && _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask != 0
                                && (words.Contains("33") || _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask != 0)
                                && _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask != 0
                                && _panelMeter.LedModbusConfiguration.MetroLEDCode != "FF")
                            {
                                // Products "000", "447" and "448" need a second Yes, to the energy
                                // configuration warning, after the section warning; all other
                                // products need one Yes.
                                if (_panelMeter.ProductId != "000" &&
                                    _panelMeter.ProductId != "447" &&
                                    _panelMeter.ProductId != "448")
                                {
                                    _diaResult = MessageBox.Show(Properties.Resources.WarningAllSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    _diaResult = MessageBox.Show(Properties.Resources.WarningAllSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    if (_diaResult == DialogResult.Yes)
                                    {                                        
                                        _diaResult = MessageBox.Show(Properties.Resources.WarningEnergyConfiguration, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    }
                                }
                                // Only a Yes leads to the writes, and writeAttempted records that
                                // the meter was actually written to.
                                if (_diaResult == DialogResult.Yes)
                                {
                                    writeAttempted = true;
                                    TimeEnergyIdentificationFlag =  _panelMeter.ApplicationController.PerformEnergyConfig(_panelMeter.EnergyDefModbusConfiguration);
                                Thread.Sleep(500);
                                    // The LED write result is combined with the energy write
                                    // result, so the success message needs both writes to
                                    // succeed.
                                    TimeEnergyIdentificationFlag &= _panelMeter.ApplicationController.PerformLEDConfig(_panelMeter.LedModbusConfiguration);
                                }
                            }
                        }
                        else
                        {
                            if ((words.Contains("2") || _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0)
                                 && (words.Contains("33") || _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask != 0)
                                 && _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask != 0
                                 && _panelMeter.LedModbusConfiguration.MetroLEDCode != "FF")
                            {
                                if (_panelMeter.ProductId != "000" &&
                                    _panelMeter.ProductId != "447" &&
                                    _panelMeter.ProductId != "448")
                                {
                                    _diaResult = MessageBox.Show(Properties.Resources.WarningSupportedSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    _diaResult = MessageBox.Show(Properties.Resources.WarningSupportedSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    if (_diaResult == DialogResult.Yes)
                                    {                                      
                                        _diaResult = MessageBox.Show(Properties.Resources.WarningEnergyConfiguration, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    }
                                }
                                
                                if (_diaResult == DialogResult.Yes)
                                {
                                    writeAttempted = true;
                                    TimeEnergyIdentificationFlag = _panelMeter.ApplicationController.PerformEnergyConfig(_panelMeter.EnergyDefModbusConfiguration);
                                    Thread.Sleep(500);
                                    TimeEnergyIdentificationFlag &= _panelMeter.ApplicationController.PerformLEDConfig(_panelMeter.LedModbusConfiguration);
                                }
                            }
                        }
                        // The flag also stays false when the combined condition failed or the user
                        // answered No. The failure text then appears too, but the energy mask is
                        // not cleared because no write was attempted.
                        if (TimeEnergyIdentificationFlag)
                        {
                            readingErrorMessageLbl.ForeColor = Color.Green;
                            readingErrorMessageLbl.Text = Properties.Resources.EnergyConfigSuccessful +
                                DateTime.Now.ToString();
                            readingErrorMessageLbl.Visible = true;
                        }
                        else
                        {
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            readingErrorMessageLbl.Text = Properties.Resources.EnergyConfigFailed +
                                DateTime.Now.ToString();
                            readingErrorMessageLbl.Visible = true;
                            // After a failed write the energy mask is cleared, which blocks the
                            // next Apply until energy definition is set again.
                            if (writeAttempted)
                                _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        readingErrorMessageLbl.ForeColor = Color.Red;
                        readingErrorMessageLbl.Text = "Energy dependent configuration failed. " + ex.Message;
                        readingErrorMessageLbl.Visible = true;
                        // Any exception in this block clears the energy mask, whether it came from
                        // a write or from earlier in the block.
                        _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = 0;
                    }
                }
                else
                {
                    readingErrorMessageLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }
            }
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // On the last node of treeNode's level, Next runs the plug-in tagged on the Save
            // Configuration menu item; otherwise it clicks the plug-in stored in the next node's
            // Tag.
            if (treeNode.NextNode == null)
            {
                CeweMCPlugIn saveConfigToolStripMenuItem = (CeweMCPlugIn)_panelMeterFrame.MainFrame.SaveConfigurationTsmi.Tag;
                saveConfigToolStripMenuItem.DoClick(e);
            }
            else
              {
              CeweMCPlugIn nextTabToolStripMenuItem = treeNode.NextNode.Tag as CeweMCPlugIn;
              nextTabToolStripMenuItem.DoClick(e);
              }           
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
                // The Load handler hides this button when PrevNode is null, so this runs only when
                // Load found a previous node.
                CeweMCPlugIn previousTabToolStripMenuItem = treeNode.PrevNode.Tag as CeweMCPlugIn;
                previousTabToolStripMenuItem.DoClick(e); 
        }

        private void energySelectionLvw_ItemCheck(object sender, ItemCheckEventArgs e)
        {
        }

        private void DataLoggingConfigFrame_Load(object sender, EventArgs e)
        {
            // Builds the catalogues this frame draws from, for the configuration options product
            // whose Id equals ProductId. Energy channels come from the energy register section;
            // SIP choices, range widths and loggable parameters come from the survey definition
            // section; words comes from NotSupportedSection.
            previousBtn.Visible = true;
            if ((treeNode.PrevNode == null))
            {
                previousBtn.Visible = false;
            }
            nextBtn.Visible = true;
            for (int i = 0; i < _panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
            {
                if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Id == _panelMeter.ProductId)
                {
                    for (int j = 0; j < _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections.Count; j++)
                    {
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(SectionNumber.EnergyRegister))
                        {
                            //to get the details of the energy register section for survey definition
                            EnergyRegisterSection ersect = (EnergyRegisterSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                            for (int k = 0; k < ersect.Channel.Count; k++)
                            {
                                // Each channel takes the first energy class type's code; all its
                                // other fields come from the section's channel entry.
                                ELT_Cfg_o_EnergyRegisterChannels Channel = new ELT_Cfg_o_EnergyRegisterChannels();
                                Channel.ClassType = ersect.EnergyClassType[0].Code;
                                Channel.Code = ersect.Channel[k].Code.ToString();
                                Channel.Description = ersect.Channel[k].Description.ToString();
                                Channel.Annunciator = ersect.Channel[k].Annunciator;
                                Channel.Index = ersect.Channel[k].Index;
                                Channel.ModbusBitMask = ersect.Channel[k].ModbusBitMask;
                                Channel.TypeCategory = ersect.Channel[k].TypeCategory;
                                energySelections.Add(new EnergyRegisterHelper(Channel));
                            }
                        }
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(SectionNumber.SurveyDefinition))
                        {
                            //Survey definition GUI options if any
                            SurveyDefinitionSection survdefsect = (SurveyDefinitionSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                            // SIP entries both display and return their Period value.
                            surveyIntegrationPeriodCbo.DataSource = survdefsect.SIPs;
                            surveyIntegrationPeriodCbo.DisplayMember = "Period";
                            surveyIntegrationPeriodCbo.ValueMember = "Period";

                            MaximumEnergyParametersSupported = survdefsect.MaximumEnergyParametersSupported;
                            MaximumInstParametersSupported = survdefsect.MaximumInstantaneousParameters;
                            MaximumNonElecParametersSupported = survdefsect.MaximumNonElecParameters;

                            // Each parameter takes the first logging type's code, with Code,
                            // Description and ModbusBitMask from the section entry; counters below
                            // follow the same rule with their own types.
                            for (int k = 0; k < survdefsect.InstLoggingParamms.Count; k++)
                            {
                                ELT_Cfg_o_InstParameters InstLogParam = new ELT_Cfg_o_InstParameters();
                                InstLogParam.InstLoggingType = survdefsect.InstLogTypes[0].Code;
                                InstLogParam.Code = survdefsect.InstLoggingParamms[k].Code;
                                InstLogParam.Description = survdefsect.InstLoggingParamms[k].Description;
                                InstLogParam.ModbusBitMask = survdefsect.InstLoggingParamms[k].ModbusBitMask;
                                InstParametersList.Add(new InstantParameterHelper(InstLogParam));
                            }
                            for (int k = 0; k < survdefsect.NonElecLoggingParams.Count; k++)
                            {
                                ELT_Cfg_o_NonElecInputsSurvey NonElecParam = new ELT_Cfg_o_NonElecInputsSurvey();
                                NonElecParam.NonElecLoggingType = survdefsect.NonElecLogTypes[0].Code;
                                NonElecParam.Code = survdefsect.NonElecLoggingParams[k].Code;
                                NonElecParam.Description = survdefsect.NonElecLoggingParams[k].Description;
                                NonElecParam.ModbusBitMask = survdefsect.NonElecLoggingParams[k].ModbusBitMask;
                                NonElecParamList.Add(new NonElecHelper(NonElecParam));
                            }
                        }
                        // words is set on every section pass for the matched product, so it stays
                        // null when no product matches or the product has no sections.
                        _NotSupportedSection = _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].NotSupportedSection.ToString();
                        words = _NotSupportedSection.Split(',');
                    }
                }
            }
        }

        /// <summary>
        /// Return checks and Delete unchecks the highlighted row. Only the select buttons are
        /// refreshed here; this handler does not call CheckForChanges.
        /// </summary>
        private void instantParametersLbx_KeyDown(object sender, KeyEventArgs e)
        {
            if (instantParametersLbx.SelectedItem != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    instantParametersLbx.SetItemChecked(instantParametersLbx.Items.IndexOf(instantParametersLbx.SelectedItem), true);
                }
                if (e.KeyCode == Keys.Delete)
                {
                    instantParametersLbx.SetItemChecked(instantParametersLbx.Items.IndexOf(instantParametersLbx.SelectedItem), false);
                }
            }
            EnableDisableSelectUnselect();
        }


        /// <summary>
        /// Same keys for the counters list: Return checks and Delete unchecks the highlighted
        /// counter.
        /// </summary>
        private void nonSpecifiedInputsLbx_KeyDown(object sender, KeyEventArgs e)
        {
            if (nonSpecifiedInputsLbx.SelectedItem != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    nonSpecifiedInputsLbx.SetItemChecked(nonSpecifiedInputsLbx.Items.IndexOf(nonSpecifiedInputsLbx.SelectedItem), true);
                }
                if (e.KeyCode == Keys.Delete)
                {
                    nonSpecifiedInputsLbx.SetItemChecked(nonSpecifiedInputsLbx.Items.IndexOf(nonSpecifiedInputsLbx.SelectedItem), false);
                }
            }
            EnableDisableSelectUnselect();
        }

        /// <summary>
        /// Every check-state change of an energy row, including changes made by code, runs the full
        /// change check.
        /// </summary>
        private void energySelectionLvw_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Checks every energy and instantaneous row, and the counter rows only when their list is
        /// enabled. Each energy row raises its own change check before the final one below.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in energySelectionLvw.Items)
            {
                lvi.Checked = true;
            }

            if (nonSpecifiedInputsLbx.Enabled)
            {
                for (int i = 0; i < nonSpecifiedInputsLbx.Items.Count; i++)
                {
                    nonSpecifiedInputsLbx.SetItemChecked(i, true);
                }
            }

            for (int i = 0; i < instantParametersLbx.Items.Count; i++)
            {
                instantParametersLbx.SetItemChecked(i, true);
            }

            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Clears all three lists, including counters whose list is disabled, then runs the change
        /// check once more.
        /// </summary>
        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in energySelectionLvw.Items)
            {
                lvi.Checked = false;
            }

            for (int i = 0; i < nonSpecifiedInputsLbx.Items.Count; i++)
            {
                nonSpecifiedInputsLbx.SetItemChecked(i, false);
            }

            for (int i = 0; i < instantParametersLbx.Items.Count; i++)
            {
                instantParametersLbx.SetItemChecked(i, false);
            }

            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Select All is enabled while any list has an unchecked row, and Unselect All while any
        /// list has a checked row; with all lists empty, both are disabled.
        /// </summary>
        private void EnableDisableSelectUnselect()
        {
            btnSelectAll.Enabled = ((energySelectionLvw.CheckedItems.Count< energySelectionLvw.Items.Count) || 
                (nonSpecifiedInputsLbx.CheckedItems.Count < nonSpecifiedInputsLbx.Items.Count) || 
                (instantParametersLbx.CheckedItems.Count < instantParametersLbx.Items.Count));
            btnUnselectAll.Enabled = ((energySelectionLvw.CheckedItems.Count > 0)||
                (nonSpecifiedInputsLbx.CheckedItems.Count > 0)||
                (instantParametersLbx.CheckedItems.Count > 0));
        }
    }
}
