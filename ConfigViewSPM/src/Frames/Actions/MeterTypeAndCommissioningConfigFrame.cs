/*
 * Drives a WinForms page that reads, checks and writes a meter's commissioning settings
 * (connection type, primary and secondary voltage, primary, secondary, basic and maximum current)
 * together with its display and reading energy/power units. Control events cascade: a new meter
 * type refills the voltage lists, voltage and current edits re-run range checks that color
 * controls and enable or disable Commission, and secondary current drives basic current, which
 * drives maximum current. ValidateCommParams copies the controls into _commissioningInfo, which
 * Commission sends through _panelMeter and Read fills back from the meter. Unit checks need
 * GetFactorForEnergyAndPowerUnit to set refPower and FD before GetEnergyRollOverDays reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Linq;
using JalnoDor;
using Evnevio.Components;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using Evnevio.Common;
using ObteVan;
using System.Text.RegularExpressions;
using Secure.Commissioning.Controller;
using System.Linq;
using ConfigViewSPM.Properties;
using System.Reflection;
using System.Configuration;
using System.Drawing;
using Secure.Commissioning.Model;
using Secure.Configuration.Commissioning;

namespace ConfigViewSPM.Frames.Actions
{
    /// <summary>
    /// One instance holds the page state: the parsed commissioning values, the chosen units and the
    /// last meter information fetched from the connected meter. The Read, Commission and Save File
    /// handlers and the validators below all share this state.
    /// </summary>
    public class MeterTypeAndCommissioningConfigFrame : BaseReadingFrame
    {
        #region Member Variables
        #region Private Members
        // DI/FAC Model
        private FacDI FD = default(FacDI);

        //Enumeration for watt,kilo and mega
        enum EngPwrUnit
        { 
            /// <summary>
            /// Values 0 to 4 match the item order that the constructor gives cmbEnergyUnits and
            /// cmbPowerUnits, so a SelectedIndex is cast straight to this enum. The second list
            /// item ("no unit") lands on Watt.
            /// </summary>
            DefaultUnt,
            Watt,
            Kilo,
            Mega,
            Giga
        }
        /// <summary>
        /// Values 0 to 3 match the item order of the reading unit combos, which have no default
        /// entry.
        /// </summary>
        enum ReadingEngPwrUnit
        {
            Watt ,
            Kilo,
            Mega,
            Giga
        }
        // Button for next page
        private Button nextBtn;

        // Button for Previous page
        private Button previousBtn;

        // FadeLabel for showing error information
        private global::Evnevio.Components.Common.FadingLabel readingErrorFLl;

        // Group Box to put all commissioning controls
        private GroupBox commissioningGbx;

        /// <summary>
        /// A disabled TextBox. Its text always follows the secondary current and is parsed with
        /// int.Parse, so it must hold a whole number.
        /// </summary>
        private TextBox basicCurrentNud;
        /// <summary>
        /// Designer range is 1 to 5 with an increment of 4, so the arrows jump straight between 1
        /// and 5.
        /// </summary>
        private NumericUpDown secondaryCurrentNud;
        private Label label5;
        /// <summary>
        /// A disabled TextBox that basicCurrentNud_TextChanged keeps at twice the basic current.
        /// </summary>
        private TextBox maximumCurrentEdt;
        /// <summary>
        /// Designer range is 1 to 15000. Its value is multiplied by the primary voltage in
        /// IsValueInRange.
        /// </summary>
        private NumericUpDown primaryCurrentNud;
        private Label label4;
        private Label maximumCurrentLlb;
        /// <summary>
        /// An editable list that ActivateAndFillVoltageCombo refills whenever the meter type
        /// changes. Typed text is parsed as an integer by InterpretValue.
        /// </summary>
        private ComboBox secondaryVoltageCbo;
        private Label basicCurrentLbl;
        private Label secondaryVoltageLbl;
        /// <summary>
        /// The designer fills this with volt and kilovolt entries such as "110V" and "11.0kV". For
        /// LT an "NA" entry is put at index 0 and the box is disabled.
        /// </summary>
        private ComboBox primaryVoltageCbo;
        private Label label2;
        private GroupBox meterTypeGbx;
        /// <summary>
        /// Wherever the code switches on SelectedIndex, it treats index 0, 1 and 2 as HT4, HT3 and
        /// LT. ValidateCommParams stores index + 1 as MeterType.
        /// </summary>
        private ComboBox meterTypeCbo;
        private Label meterTypeLbl;
        private ToolTip toolTip1;
        private PictureBox connectionDiagramPicBx;
        private GroupBox groupBox1;
        private Button btnRead;
        private Button btnCommission;
        private Button btnCreateFile;
        private SaveFileDialog saveFileDialog;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label3;
        private Label lblSecondaryVoltageUnit;
        private PanelMeter _panelMeter = null;
        private PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// Filled by the Read and Commission handlers and null until one of them succeeds. While it
        /// is null, both unit-support checks return false.
        /// </summary>
        private MBS_o_MeterGeneralInformation objMeterInformation = null;
        /// <summary>
        /// Set to true at the end of Load. From then on, every hide of the page runs validation and
        /// copies the values into CommissioningParameter.
        /// </summary>
        private bool _hasChanges = false;
        /// <summary>
        /// Replaced in Load by the primary voltage combo's actual back color. Valid controls are
        /// restored to this color.
        /// </summary>
        private Color _normalColor = Color.White;
        private Color _errorColor = Color.Red;
        /// <summary>
        /// Filled field by field by ValidateCommParams and passed whole to PerformCommissiong.
        /// Seeded with defaults in Load.
        /// </summary>
        public MBS_o_CommissioningInfo _commissioningInfo = new MBS_o_CommissioningInfo();
        /// <summary>
        /// The text that btnInfo shows on hover: the LT secondary voltage converted to line-to-line
        /// by multiplying by the square root of 3.
        /// </summary>
        private string toolText = string.Empty;
        /// <summary>
        /// The prefix put in front of the computed line-to-line voltage in toolText.
        /// </summary>
        private string _secondaryVoltageInfo = "Secondary Voltage Line to Line: ";
        private Button btnInfo;
        private ErrorProvider errorProviderComm;
        private GroupBox gbxUnitSetting;
        /// <summary>
        /// Created once here and reused by both Read and Commission to fetch meter general
        /// information and any exception message.
        /// </summary>
        private MeterGeneralInformationForm meterGeneralInfoForm = null;
        private ComboBox cmbEnergyUnits;
        private Label lblEnergyUnits;
        private ComboBox cmbPowerUnits;
        private Label lblPowerUnits;
        private Label lblRollOverDaysCount;
        private Label lblNoRollOverDays;
        private Label lblCLEMSupErrorMsg;
        /// <summary>
        /// Holds the display and reading unit choices. ValidateEnergyUnit, ValidatePowerUnit and
        /// the reading combo handlers write it, and the unit commands sent to the meter read it.
        /// </summary>
        public MBS_o_CommEnergyPowerUnitInfo _commEnergyPowerUnitValues = new MBS_o_CommEnergyPowerUnitInfo();
        /// <summary>
        /// The reference power worked out by GetFactorForEnergyAndPowerUnit. It is kept in a field
        /// so that GetEnergyRollOverDays can reuse it without recalculating.
        /// </summary>
        private double refPower = 0;
        private GroupBox gbxReadingUnitSetting;
        private ComboBox cmbReadingPowerUnit;
        private Label lblReadPowerUnit;
        private ComboBox cmbReadingEnergyUnit;
        private Label lblReadEnergyUnit;
        private Label lblReadingUnitErrMsg;       
        #endregion
        #endregion

        #region Constructors

        // Constructor
        public MeterTypeAndCommissioningConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            // The panel meter is taken from the frame passed in. Every device call on this page
            // (read, commission, file generation) goes through it.
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            // The designer controls must exist before the combos below can be filled.
            InitializeComponent();
            // This order (default, no unit, kilo, mega, giga) fixes indexes 0 to 4, which line up
            // with EngPwrUnit.
            List<string> energyUnitLst = new List<string>();
            energyUnitLst.Add(Resources.PreferredUnitDefault);
            energyUnitLst.Add(Resources.PreferredUnitNoUnit);
            energyUnitLst.Add(Resources.PreferredUnitKilo);
            energyUnitLst.Add(Resources.PreferredUnitMega);
            energyUnitLst.Add(Resources.PreferredUnitGiga);
            // Display energy and power share the same list, so the same index means the same unit
            // in both combos.
            this.cmbEnergyUnits.Items.AddRange(energyUnitLst.ToArray());
            this.cmbPowerUnits.Items.AddRange(energyUnitLst.ToArray());
            lblNoRollOverDays.Text = "Minimum period for energy roll over:\n(@ Rated current)";
            // The reading list leaves out the default entry. Index 0 is therefore "no unit" and
            // index 1 is kilo, matching ReadingEngPwrUnit.
            energyUnitLst = new List<string>();
            energyUnitLst.Add(Resources.PreferredUnitNoUnit);
            energyUnitLst.Add(Resources.PreferredUnitKilo);
            energyUnitLst.Add(Resources.PreferredUnitMega);
            energyUnitLst.Add(Resources.PreferredUnitGiga);
            this.cmbReadingEnergyUnit.Items.AddRange(energyUnitLst.ToArray());
            this.cmbReadingPowerUnit.Items.AddRange(energyUnitLst.ToArray());
            
        }

        #endregion

        #region Events
        // Event on visibility change
        private void MeterTypeAndCommissioningConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Cleared on every show and every hide. A hide sets it again only after the inputs
            // pass validation.
            _panelMeter.CommissioningHasChanged = false;
            if (Visible)
            {
                // On show, any message left from an earlier visit is cleared.
                readingErrorFLl.Text = string.Empty;
                readingErrorFLl.Visible = false;
            }
            else
            {
                if (_hasChanges)
                {
                    readingErrorFLl.Visible = false;
                    string meterType = string.Empty;
                    // ValidateInputs also writes the control values into _commissioningInfo, so
                    // the fields read below are the ones just validated.
                    if (ValidateInputs() == true)
                    {
                        // MeterType 1, 2 and 3 map to "HT4", "HT3" and "LTCT". Any other value
                        // leaves meterType empty.
                        if (_commissioningInfo.MeterType == 1)
                        {
                            meterType = "HT4";
                        }
                        else if (_commissioningInfo.MeterType == 2)
                        {
                            meterType = "HT3";
                        }
                        else if (_commissioningInfo.MeterType == 3)
                        {
                            meterType = "LTCT";
                        }
                        // CommissioningParameter is used through static members, so these values
                        // stay there after the page is hidden, for whatever reads them next.
                        CommissioningParameter.FamilyType = _panelMeterFrame.MainFrame.Caption;
                        CommissioningParameter.MeterWireType = meterType;
                        CommissioningParameter.VoltagePrimary = _commissioningInfo.PrimaryVoltage;
                        CommissioningParameter.CurrentPrimary = _commissioningInfo.PrimaryCurrent;
                        CommissioningParameter.VoltageSecondary = (float)_commissioningInfo.SecondaryVoltage;
                        CommissioningParameter.CurrentSecondary = (float)_commissioningInfo.SecondaryCurrent;
                        CommissioningParameter.CurrentMax = (float)_commissioningInfo.MaximumCurrent;
                        CommissioningParameter.Currentbasic = (float)_commissioningInfo.BasicCurrent;
                        // The nominal current is a fixed constant and does not depend on any input
                        // on this page.
                        CommissioningParameter.CurrentNominal = decimal.ToSingle(8.33M);
                        // The reading unit indexes are passed on as ints, unlike the Save File
                        // path, which does not copy units at all.
                        CommissioningParameter.UnitEnergy = (int)_commEnergyPowerUnitValues.ReadingEnergyUnit;
                        CommissioningParameter.UnitPower = (int)_commEnergyPowerUnitValues.ReadingPowerUnit;
                        _commEnergyPowerUnitValues.IsReadingUnitSupported = true;
                        // After succesful execution of commissioning command
                        _panelMeter.CommissioningHasChanged = _hasChanges;
                    } // to determine the validation of commissioning value before save the commistting file.
                    else
                    {
                        // When validation fails on hide, the message stays on the label for the
                        // next time the page is shown. The show branch above clears it again at
                        // that point.
                        readingErrorFLl.Text = "Invalid input parameters";
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.ForeColor = Color.Red;
                    }
                }
            }
        }

        // Event For Loading of the Commissioning Categories
        private void MeterTypeAndCommissioningConfigFrame_Load(object sender, EventArgs e)
        {
            // Previous and Next appear only when the tree node has a neighbor on that side.
            this.previousBtn.Visible = (this.treeNode.PrevNode != null);
            this.nextBtn.Visible = (this.treeNode.NextNode != null);
            // Rebinds meterTypeCbo to the commissioning types of the product whose Id matches the
            // connected panel meter. If no product matches, the designer items HT4/HT3/LT stay in
            // place.
            for (int i = 0; i < _panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
            {
                if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Id == _panelMeter.ProductId)
                {
                    ConfigOptionProvider.CommissioningOptionProvider optionProvider =  _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].CommissioningOptionProvider;
                    this.meterTypeCbo.DataSource = optionProvider.CommissioningType;
                    this.meterTypeCbo.DisplayMember = "Description";
                    this.meterTypeCbo.ValueMember = "Code";
                }
            }
            // Starts on LT. The index change fires meterTypeCbo_SelectedIndexChanged, which loads
            // the LT diagram, inserts "NA" into the primary voltage list and fills the secondary
            // voltage list with 210 to 250.
            this.meterTypeCbo.SelectedIndex =  2;
            // The handler is detached around this assignment so that ValidateCommParams and
            // ValidateEnergyUnit do not run while the page is still loading.
            cmbEnergyUnits.SelectedIndexChanged -= new System.EventHandler(this.cmbEnergyUnits_SelectedIndexChanged);
            cmbEnergyUnits.SelectedIndex = 0;
            cmbEnergyUnits.SelectedIndexChanged += new System.EventHandler(this.cmbEnergyUnits_SelectedIndexChanged);
            cmbPowerUnits.SelectedIndex = 0;
            lblCLEMSupErrorMsg.Visible = false;
            gbxUnitSetting.Visible = true;

            // Index 1 of the reading combos is kilo. Setting it also stores 1 through the reading
            // unit handlers.
            cmbReadingEnergyUnit.SelectedIndex = 1;
            cmbReadingPowerUnit.SelectedIndex = 1;
            lblReadingUnitErrMsg.Visible = false;
            
            // The configured variant list is matched with string.Contains, so this is a substring
            // test. For example, a list "4001,4002" would also match product "400".
            string productList = ConfigurationManager.AppSettings["EngPwrUnitFeatureNotSuppVariants"]; // variants not supported reading and commissioning
            if (string.IsNullOrEmpty(productList))
                productList = "";
            if (productList.Contains(_panelMeter.ProductId))
            {
                this.gbxUnitSetting.Visible = false;
                this.gbxReadingUnitSetting.Visible = false;
            }

            // For 910 E2R Variant(441)- Power Unit is not visible on ConfigView
            try
            {
                // A single product id on which the power unit combos are hidden. ValidateInputs
                // also skips ValidatePowerUnit for it.
                if (_panelMeter.ProductId == "441")
                {
                    this.lblPowerUnits.Visible = this.cmbPowerUnits.Visible = false;
                    this.lblReadPowerUnit.Visible = this.cmbReadingPowerUnit.Visible = false;
                }

                // Tries to select the list entry "230". If the list has no such entry, the combo's
                // free text is set to 230 instead.
                this.secondaryVoltageCbo.SelectedItem = string.Format("{0}", 230);
                if (this.secondaryVoltageCbo.SelectedItem == null)
                {
                    this.secondaryVoltageCbo.Text = string.Format("{0}", 230);
                }
                    
            }
            catch
            {
                this.secondaryVoltageCbo.Text = string.Format("{0}", 230);
            }

            // This test uses whatever _commissioningInfo holds at this point, before the
            // assignments below replace its fields.
            if (this._commissioningInfo.MeterType == 3)
            {
                this.btnInfo.Visible = true;
                toolText = string.Empty;
                toolText = string.Format("{0:.###}",this._commissioningInfo.SecondaryVoltage * Math.Sqrt(3));
                toolText = _secondaryVoltageInfo + toolText;
             }

            

            // These assignments fire the current handlers. Setting secondary current to 5 writes
            // "5" into basic current, which sets maximum current to "10".
            primaryCurrentNud.Value = 5;
            secondaryCurrentNud.Value = 5;
            basicCurrentNud.Text = "5";

            // Seeds _commissioningInfo with defaults. ValidateCommParams overwrites them from the
            // controls before any send or save.
            _commissioningInfo.BasicCurrent = 1;
            _commissioningInfo.MeterType = 1;
            _commissioningInfo.PrimaryVoltage = 100;
            _commissioningInfo.PrimaryCurrent = 100;
            _commissioningInfo.SecondaryVoltage = 100;
            _commissioningInfo.SecondaryCurrent = 1; 
            _commissioningInfo.MaximumCurrent = 2 * this._commissioningInfo.BasicCurrent; 
            // Reading units start at index 1, which matches the reading combos selected above.
            _commEnergyPowerUnitValues.ReadingEnergyUnit = 1;
            _commEnergyPowerUnitValues.ReadingPowerUnit = 1;
            _commEnergyPowerUnitValues.IsReadingUnitSupported = false;
            _commEnergyPowerUnitValues.DisplayEnergyUnit = 0;
            _commEnergyPowerUnitValues.DisplayPowerUnit = 0;

            // Captured after the designer has styled the combo, so "normal" means that control's
            // real default color.
            _normalColor = this.primaryVoltageCbo.BackColor;
            // From here on, hiding the page triggers validation in VisibleChanged.
            _hasChanges = true;
            // Attached only now, so the primary current assignments above do not run this handler
            // during load.
            this.primaryCurrentNud.TextChanged += new EventHandler(primaryCurrentNud_TextChanged);
        }

        // Ckick Event for Previous Button
        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is handed to the plug-in stored in the previous tree node's Tag by
            // calling its DoClick.
            CeweMCPlugIn ellplugin = this.treeNode.PrevNode.Tag as CeweMCPlugIn;
            ellplugin.DoClick(e);
        }

        // Click Event for Next Button
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Same as Previous, but uses the next tree node's plug-in.
            CeweMCPlugIn ellplugin = this.treeNode.NextNode.Tag as CeweMCPlugIn;
            ellplugin.DoClick(e);
        }

        // Method to activate and fill the combo depending on the paramater
        private void ActivateAndFillVoltageCombo()
        {
            // Clears the secondary list first, so a meter type outside 0 to 2 leaves it empty and
            // the selection below is skipped.
            this.secondaryVoltageCbo.Items.Clear();
            switch (meterTypeCbo.SelectedIndex)
            {
                // HT4 and HT3 use the line-to-line secondary range of 100 to 130 V, the same
                // bounds CheckRange applies.
                case 0:
                case 1:
                    // Removes the "NA" entry that an earlier LT selection added. When it is
                    // absent, nothing changes.
                    primaryVoltageCbo.Items.Remove("NA");
                    // Selecting an item changes the combo text, which fires
                    // primaryVoltageCbo_TextChanged and its range and color checks.
                    primaryVoltageCbo.SelectedIndex = 0;
                    primaryVoltageCbo.Enabled = true;
                    this.secondaryVoltageCbo.Items.Add("100");
                    this.secondaryVoltageCbo.Items.Add("110");
                    this.secondaryVoltageCbo.Items.Add("115");
                    this.secondaryVoltageCbo.Items.Add("120");
                    this.secondaryVoltageCbo.Items.Add("130");
                    this.secondaryVoltageLbl.Text = "Secondary voltage (Line to Line)";
                    break;
                // For LT the primary voltage is not used. "NA" is selected and the box is locked;
                // InterpretValue reads "NA" as 0, and CheckRange accepts only 0 here.
                case 2:
                    primaryVoltageCbo.Items.Insert(0, "NA");
                    primaryVoltageCbo.SelectedIndex = 0;
                    primaryVoltageCbo.Enabled = false;
                    this.secondaryVoltageCbo.Items.Add("210");
                    this.secondaryVoltageCbo.Items.Add("220");
                    this.secondaryVoltageCbo.Items.Add("230");
                    this.secondaryVoltageCbo.Items.Add("240");
                    this.secondaryVoltageCbo.Items.Add("250");
                    this.secondaryVoltageLbl.Text = "Secondary voltage (Line to Neutral)";
                    break;
            }
            // After a refill, the first secondary entry is selected by default.
            if (this.secondaryVoltageCbo.Items.Count > 0)
            {
                this.secondaryVoltageCbo.SelectedIndex = 0;
                if (this.meterTypeCbo.SelectedIndex == 2)
                {
                    // LT starts on "230", the third entry. Example: the hint is 230 × √3 ≈
                    // 398.372, shown as "398.372".
                    this.secondaryVoltageCbo.SelectedIndex = 2;
                    this.btnInfo.Visible = true;
                    toolText = string.Empty;
                    toolText = string.Format("{0:.###}", InterpretValue(this.secondaryVoltageCbo) * Math.Sqrt(3));
                    toolText = _secondaryVoltageInfo + toolText;
                }
            }
        }

        // Method to activate Connection Diagram 
        private void ActivateConnectionDiagram()
        {
            // Picks the diagram image by the same 0/1/2 index used for the voltage lists. Any
            // other index keeps the current image.
            switch (this.meterTypeCbo.SelectedIndex)
            {
                case 0:
                    
                    // The image path is the plug-in directory joined with a file name held in
                    // resources.
                    this.connectionDiagramPicBx.Image = Image.FromFile(Path.Combine(MainFrame.GetPlugInDirectory(),Resources.HT4ConectionDiagram));
                    break;
                case 1:
                    this.connectionDiagramPicBx.Image = Image.FromFile(Path.Combine(MainFrame.GetPlugInDirectory(), Resources.HT3ConectionDiagram));
                    break;
                case 2:
                    this.connectionDiagramPicBx.Image = Image.FromFile(Path.Combine(MainFrame.GetPlugInDirectory(), Resources.LT4ConnectionDiagram));
                    break;
            }
        }

        // Event for Meter Type combo box
        private void meterTypeCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            readingErrorFLl.Visible = false;
            // Change connection diagram
            this.btnInfo.Visible = false;
            // The diagram is loaded before the voltage lists are refilled. btnInfo is hidden just
            // before, and the refill shows it again only for LT.
            ActivateConnectionDiagram();
            ActivateAndFillVoltageCombo();
        }

        // Event for Text Change in Basic Current
        private void basicCurrentNud_TextChanged(object sender, EventArgs e)
        {
            readingErrorFLl.Visible = false;
            // Maximum current is always twice the basic current. Example: basic "5" gives "10".
            // The text must parse as an integer.
            Decimal maximumCurrent = Convert.ToInt32(basicCurrentNud.Text) * 2;
            this.maximumCurrentEdt.Text = maximumCurrent.ToString();
        }

        // Method to parse the entered value in Primary Voltage Combo to extract
        // the value and Unit. Default unit taken is 'V'.

        private double ParseForValueAndUnit(string valueText, string defaultUnit, out string unit)
        {
            // The unit starts at the default and gains a "k" prefix when the text has a "k" or
            // when a plain value is 1000 or more.
            unit = defaultUnit;
            // double.MinValue is returned when the remaining text is empty or does not parse.
            double enteredVoltage = double.MinValue;

            StringBuilder voltageNumber = new StringBuilder();
            StringBuilder voltageUnit = new StringBuilder();
            string text = valueText.Trim();
            
            // Only the last character is stripped, so this assumes the V or A unit is written at
            // the end of the text.
            if(text.Contains('V') || text.Contains('A'))
            {
                // Strip unit
                text = text.Substring(0, text.Length - 1);
            }

            // The unit is built in a StringBuilder so that a "k" can be placed in front of the
            // default unit.
            voltageUnit.Append(defaultUnit);
            // Add the unit to identify power during entry
            if (text.Contains('k'))
            {
                // After the unit letter is removed, "k" is expected to be the last character.
                // Example: "11kV" becomes "11k" and then "11", with unit "kV".
                text = text.Substring(0, text.Length - 1);
                voltageUnit.Insert(0, 'k');
            }

            // Convert the entry to usable format
            if (text.Length > 0 && double.TryParse(text, out enteredVoltage))
            {
                // Convert volts to kilo volts if it is of 1000 range and there is
                // no 'k' in the entered text
                if (enteredVoltage >= 1000 && !voltageUnit.ToString().Contains('k'))
                {
                    // Convert to kilo range
                    enteredVoltage /= 1000;
                    // Example: "1500" parses as 1500 with no k, so it becomes 1.5 with unit "kV".
                    voltageUnit.Insert(0, 'k');
                }
            }

            // The unit is always at least the default text, so the output unit is replaced unless
            // the default itself is empty.
            if (voltageUnit.Length > 0)
            {
                unit = voltageUnit.ToString();
            }

            // The value is in the unit returned: volts, or kilovolts when "k" was added.
            return enteredVoltage;
        }

        // Recalculate Primary voltage combo Text to correct useful entry into 
        // the box
        private void RecalculatePrimaryValue(string enteredText)
        {
            // The text is turned into value plus unit, and the combo text is then rewritten in one
            // consistent format.
            string voltageUnit;
            // Get text formatted properly to provide correct tems to the user.
            double enteredVoltage = ParseForValueAndUnit(enteredText, "V", out voltageUnit);
            
            // Erase Extra information like 'NA'
            if ((enteredVoltage >= 1 && voltageUnit.Contains('k')))
            {
                // set the text with properly formatted text.
                string formattedVoltage = string.Format("{0:0.0#}", enteredVoltage);
                // Example: 11 kV is formatted as "11.0kV" and 1.5 kV as "1.5kV". This matches the
                // style of the designer list entries.
                primaryVoltageCbo.Text = formattedVoltage + voltageUnit;
            }
            else
            {
                // Values below 1000 V keep the plain volt unit with no decimals. Example: "230"
                // becomes "230V".
                primaryVoltageCbo.Text = string.Format("{0:N0}{1}", enteredVoltage, voltageUnit);
            }
        }

        // Interpret the value present
        private Int32 InterpretValue(ComboBox comboBox)
        {
            // Int32.MinValue marks "no usable value". CheckRange rejects it, and IsValueInRange
            // rejects it because it is negative.
            Int32 enteredValue = Int32.MinValue;

            // Claculation for primary voltage combo
            if (comboBox == primaryVoltageCbo)
            {
                // Set when a "k" was found, so the parsed number is scaled from kilovolts to
                // volts.
                bool isKv = false;
                // Validate the Primary Voltage Combo
                // Reject anything greater than 100.0 and lesser than 0.1 kV
                string text = comboBox.Text.Trim();
                // Falls back to MinValue when parsing fails, so the rejection path stays the same
                // for bad text.
                double doubleValue = double.MinValue;

                // Reject NA by setting it to minimum value perceivable
                if (text == "NA")
                {
                    // Set it to 0 for NA
                    return enteredValue = 0;
                }

                // Strips a trailing "V". Example: "11.0kV" becomes "11.0k".
                if (text.Contains('V'))
                {
                    // Strip unit
                    text = text.Substring(0, text.Length - 1);
                }

                // Add the unit to kv based on entry
                if (text.Contains('k'))
                {
                    // Strip unit
                    text = text.Substring(0, text.Length - 1);
                    // Example: "11.0k" becomes "11.0" with isKv set, and the result below is
                    // 11000.
                    isKv = true;
                }

                // Convert the entry to usable format
                if (!double.TryParse(text, out doubleValue))
                {
                    // When parsing fails, enteredValue keeps its Int32.MinValue starting value.
                    doubleValue = double.MinValue;
                }
                else // Change the full entry
                {
                    // The result is always in whole volts. The cast to int drops any fraction, so
                    // "0.1005kV" becomes 100.
                    if (isKv)
                    {
                        // Convert to appropriate kilo value
                        doubleValue *= 1000;
                    }
                    
                    // Change the text 
                    enteredValue = (int)doubleValue;
                }
            }
            // Calulaation for secondary voltage combo
            else if (comboBox == secondaryVoltageCbo)
            {
                // Secondary voltage must be a plain integer. Example: "230" gives 230, while
                // "230.5" or "230V" fails and gives Int32.MinValue.
                if (!Int32.TryParse(comboBox.Text, out enteredValue))
                {
                    enteredValue = Int32.MinValue;
                }
            }

            // For a combo other than the two voltage combos, the result stays Int32.MinValue.
            return enteredValue;
        }

        // Check the Range of the entered Value
        private bool CheckRange(ComboBox comboBox)
        {
            // Starts false, so an unusable value returns failure.
            bool rangeStatus = false;
            Int32 lowerLimit = 0;
            Int32 upperLimit = 0;
            // The value is interpreted in volts. Example: "11.0kV" is checked as 11000.
            Int32 enteredValue = InterpretValue(comboBox);

            // Validate null entry
            if (enteredValue == Int32.MinValue)
            {
                // return it as a failure
                return rangeStatus;
            }

            // Generate the range for primary voltage combo
            if (comboBox == primaryVoltageCbo)
            {
                // HT4 and HT3 accept 100 V to 1,000,000 V. For LT both limits are 0, so only "NA",
                // which reads as 0, passes.
                switch (meterTypeCbo.SelectedIndex)
                {
                    case 0:
                    case 1:
                        lowerLimit = 100;
                        upperLimit = 1000000;
                        break;
                    case 2:
                        lowerLimit = 0;
                        upperLimit = 0;
                        break;
                } 
            }
            // Generate the range for secondary voltage combo
            else if (comboBox == secondaryVoltageCbo)
            {
                // Secondary limits follow the lists filled in ActivateAndFillVoltageCombo: 100 to
                // 130 for HT4/HT3 and 210 to 250 for LT. With no meter type selected, both limits
                // stay 0.
                switch (meterTypeCbo.SelectedIndex)
                {
                    case 0:
                    case 1:
                        lowerLimit = 100;
                        upperLimit = 130;
                        break;
                    case 2:
                        lowerLimit = 210;
                        upperLimit = 250;
                        break;
                }
            }

            // Check whether the value fits in the given range
            if ((enteredValue >= lowerLimit) && (enteredValue <= upperLimit))
            {
                // Both limits are inclusive. Example: secondary 250 passes on LT, while 251 fails.
                rangeStatus = true;
            }

            return rangeStatus;
        }

        // Method to check the input and color value
        private void CheckAndColorComboBox(ComboBox comboBox)
        {
            // Check and highlight errors
            if (CheckRange(comboBox))
            {
                // A value in range restores the normal color, enables Commission and clears every
                // error icon on errorProviderComm, including the one set for primary current.
                comboBox.BackColor = _normalColor;
                // Enable the commission button
                btnCommission.Enabled = true;
                errorProviderComm.Clear();
            }
            else // not in the range
            {
                // Specific to primary voltage, we need to put our error to the
                // voltage
                if (comboBox == this.primaryVoltageCbo)
                {
                    // The caret goes to the end of the text, or before the first "k" or "V", so
                    // the user can retype the number without removing the unit.
                    int posToFocus = primaryVoltageCbo.Text.Length;
                    comboBox.Focus();

                    // Pos to focus should be such that it should come before 
                    // the unit postion
                    if (primaryVoltageCbo.Text.Contains('k') || primaryVoltageCbo.Text.Contains('V'))
                    {
                        char[] unitsChars = { 'k', 'V' };
                        // Example: for "5kV" IndexOfAny returns 1, which puts the caret just after
                        // the "5".
                        posToFocus = primaryVoltageCbo.Text.IndexOfAny(unitsChars);
                    }

                    comboBox.SelectionStart = posToFocus;
                    comboBox.SelectionLength = 0;
                    comboBox.BackColor = _errorColor;
                    // Disable the commission button
                    btnCommission.Enabled = false;
                    // The error text covers the HT range only. The LT check (value must be 0)
                    // reports through the same message.
                    errorProviderComm.SetError(comboBox, "Valid range for primary voltage (L-L) is 100 to 1000 kV");
                }
                else if (comboBox == this.secondaryVoltageCbo)
                {
                    // The secondary combo gets the same caret and color treatment but no
                    // error-provider message.
                    int posToFocus = secondaryVoltageCbo.Text.Length;
                    comboBox.Focus();
                    comboBox.SelectionStart = posToFocus;
                    comboBox.SelectionLength = 0;
                    comboBox.BackColor = _errorColor;
                    // Disable the commission button
                    btnCommission.Enabled = false;
                }
            }
        }

        // Handler to validate Primary Voltage Combo and automatically recalculate the text in it
        private void primaryVoltageCbo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepted keys are digits, "V", "." and Backspace. "k" is not accepted, so kilovolt
            // values come from list items or from a plain number of 1000 or more, which is
            // rewritten on Enter or Leave, for example 1500 as "1.5kV".
            char enteredKey = e.KeyChar;

            // Only allow numbers, V and '.'
            if (char.IsDigit(e.KeyChar) ||
                e.KeyChar == 'V' ||
                e.KeyChar == '.' ||
                e.KeyChar == (char)Keys.Back)
            {
                // Reject V if it is already entered
                if (this.primaryVoltageCbo.Text.Contains('V') && e.KeyChar == 'V')
                {
                    // Only one "V" is allowed in the text.
                    e.Handled = true;
                }
                else
                {
                    // Continue because of other characters
                }
            }
            else if (e.KeyChar == (char)Keys.Enter)
            {
                // Call it to ensure the validity of Enter through other 
                // validation ways
                if (this.CheckRange(this.primaryVoltageCbo))
                {
                    // User entry was proper
                    RecalculatePrimaryValue(this.primaryVoltageCbo.Text);

                    // Enable the commission button only if it is immediate key press case
                    this.btnCommission.Enabled = true;
                }
                else
                {
                     // On Enter with an out-of-range value, the box keeps focus and turns red.
                     // Unlike CheckAndColorComboBox, it sets no error-provider message here.
                     this.primaryVoltageCbo.Focus();
                     this.primaryVoltageCbo.SelectionLength = 0;
                     this.primaryVoltageCbo.BackColor = _errorColor;
                     // Disable the commission button
                     btnCommission.Enabled = false;
                }
            }
            else
            {
                // Reject and ignore further entries and just show/allow the correct information shown
                e.Handled = true;
            }
        }


        // Event for losing focus on Primary voltage combo box
        private void primaryVoltageCbo_Leave(object sender, EventArgs e)
        {
            // SelectedIndex -1 together with a null SelectedItem means the user typed free text
            // rather than picking a list entry.
            int primItemIndex = this.primaryVoltageCbo.SelectedIndex;
            object selItem = this.primaryVoltageCbo.SelectedItem;

            // Only free text is range-checked and reformatted on leave. List entries are already
            // well formed.
            if ((primItemIndex == -1) && (selItem == null))
            {
                // Call it to ensure the validity of Enter through other validation ways
                if (this.CheckRange(this.primaryVoltageCbo))
                {
                    RecalculatePrimaryValue(primaryVoltageCbo.Text); // User entry was proper
                    this.btnCommission.Enabled = true; // Enable the commission button
                }
                else
                {
                    this.primaryVoltageCbo.SelectionLength = 0;
                    this.primaryVoltageCbo.BackColor = _errorColor;
                    this.btnCommission.Enabled = false; // Disable the commission button
                }
            }

            // The voltage and current product is then checked on every leave, including leaves
            // after a list pick.
            int primaryVolValues = InterpretValue(this.primaryVoltageCbo);
            int primaryCurrntValues = Convert.ToInt32(this.primaryCurrentNud.Value);
            // This result overrides the colors and the Commission state set just above. An
            // in-range product re-enables Commission even if the range check failed.
            ActivateDeactivateControls(IsValueInRange(primaryVolValues, primaryCurrntValues));
            }


        //Method to check primary volatage and current multiply result validation
        private bool IsValueInRange(int primaryVolt ,int primaryCurr)
        {
               // Rejects voltages above 1,000,000 V and negative values, which include the
               // Int32.MinValue "unusable" marker.
               if(primaryVolt > 1000000 || primaryVolt < 0)
                   {
                        return false;
                   }     
                else
                   {
                     // Both factors are widened to long first. For example, 1,000,000 × 15,000 =
                     // 15,000,000,000 does not fit in an int.
                     long multiplyResult = (long)primaryVolt * (long)primaryCurr;
                     // The product must stay strictly below a fixed limit written as a hexadecimal
                     // literal and parsed on each call.
                     if (multiplyResult < long.Parse("12A05F1FF", System.Globalization.NumberStyles.HexNumber))
                      {
                          return true;
                      }
                      else
                      {
                          return false;
                      }
                 }          
        }

        //method for activating or deactivating controls.
        private void ActivateDeactivateControls(bool valueInRange)
        {
            // When the product is out of range, both inputs turn red and Commission is disabled.
            if (valueInRange == false)
            {
                primaryVoltageCbo.SelectionLength = 0;
                primaryVoltageCbo.BackColor = _errorColor;
                primaryCurrentNud.BackColor = _errorColor;
                // Disable the commission button
                btnCommission.Enabled = false;
            }
            else
            {
                // When the product is in range, both inputs return to normal and Commission is
                // enabled, whatever earlier per-control checks decided.
                primaryCurrentNud.BackColor = _normalColor;
                primaryVoltageCbo.BackColor = _normalColor;
                // Enable the commission button
                btnCommission.Enabled = true;
            }
        }
  
        // Event handler for key press on Secondary voltage combo
        private void secondaryVoltageCbo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, ".", Backspace and Enter are let through. "." can be typed, but the
            // integer parse in InterpretValue rejects decimals.
            if (!char.IsDigit(e.KeyChar) &&
                e.KeyChar != '.' &&
                e.KeyChar != (char)Keys.Back &&
                e.KeyChar != (char)Keys.Enter) // Except plus removal special characters for delete
            {
                e.Handled = true;
            }
        }


        // Event after losing focus on secondary voltage combo
        private void secondaryVoltageCbo_Leave(object sender, EventArgs e)
        {
            // Leaving the box runs the same check and coloring as each text change.
            CheckAndColorComboBox(this.secondaryVoltageCbo);
        }

        // Event for text change in Primary Voltage 
        private void primaryVoltageCbo_TextChanged(object sender, EventArgs e)
        {
            // Order matters: the range check runs first, then the current cascade, and the product
            // check runs last so its color and button state are the ones that remain.
            readingErrorFLl.Visible = false;
            // Reset the state of control to be valid
            CheckAndColorComboBox(this.primaryVoltageCbo);
            // Refreshes the secondary current state and pushes its value into basic and maximum
            // current.
            secondaryCurrentNud_ValueChanged(sender, e);
            int primaryVolValues = InterpretValue(this.primaryVoltageCbo);
            int primaryCurrntValues = Convert.ToInt32(this.primaryCurrentNud.Value);
            // Any voltage change also re-validates the voltage × current product against the
            // primary current value.
            ActivateDeactivateControls(IsValueInRange(primaryVolValues, primaryCurrntValues));
        }

        // Event for text change in Secondary Voltage Combo Editor
        private void secondaryVoltageCbo_TextChanged(object sender, EventArgs e)
        {
            readingErrorFLl.Visible = false;
            // Reset the state of control to be valid
            CheckAndColorComboBox(this.secondaryVoltageCbo);
            // For LT the hint is recomputed from the new text. Non-integer text gives
            // Int32.MinValue times √3, which is a large negative number.
            if (this.meterTypeCbo.SelectedIndex == 2)
            {
                this.btnInfo.Visible = true;
                toolText = string.Empty;
                toolText = string.Format("{0:.###}", InterpretValue(this.secondaryVoltageCbo) * Math.Sqrt(3));
                toolText = _secondaryVoltageInfo + toolText;    
            }
            // The secondary current cascade re-runs after each voltage change.
            secondaryCurrentNud_ValueChanged(sender, e);
        }

        // Event for Value Change of Primary Current
        private void primaryCurrentNud_ValueChanged(object sender, EventArgs e)
        {
            readingErrorFLl.Visible = false;
            // Both inputs are read before the cascade, then the product check decides the final
            // colors and button state.
            int primaryVolValues = InterpretValue(this.primaryVoltageCbo);
            int primaryCurrntValues = Convert.ToInt32(this.primaryCurrentNud.Value);
            secondaryCurrentNud_ValueChanged(sender, e);
            ActivateDeactivateControls(IsValueInRange(primaryVolValues, primaryCurrntValues));
        }

        //Event for Lost focus of primary Current
        private void primaryCurrentNud_Leave(object sender, EventArgs e)
        {
            int primaryVolValues = InterpretValue(this.primaryVoltageCbo);
            int primaryCurrntValues = Convert.ToInt32(this.primaryCurrentNud.Value);
            // Writes the integer value as text into the control's second child control, so the
            // displayed text matches Value after focus leaves.
            this.primaryCurrentNud.Controls[1].Text = primaryCurrntValues.ToString();
            ActivateDeactivateControls(IsValueInRange(primaryVolValues, primaryCurrntValues));
        }

        // Event for value change in Secondary Current
        private void secondaryCurrentNud_ValueChanged(object sender, EventArgs e)
        {
            readingErrorFLl.Visible = false;
            // Acts only when the value prints as one character. With the 1 to 5 range, whole
            // values such as "1" or "5" pass.
            if ((secondaryCurrentNud.Value.ToString()).Length == 1)
            {
                Decimal nudValue = secondaryCurrentNud.Value;
                secondaryCurrentNud.BackColor = _normalColor;
                btnCommission.Enabled = true;
                // Setting the basic current text fires basicCurrentNud_TextChanged, so maximum
                // current follows. Example: 5 gives basic "5" and maximum "10".
                basicCurrentNud.Text = nudValue.ToString();
            }
        }

        //Method for key press event for nudSecondaryCurrent, nudPrimaryCurrent.
        private void nud_KeyPress(object sender, KeyPressEventArgs e)
        {
            // validate such that nothing other than numbers can be handled
            if ((!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back&& e.KeyChar != (char )Keys.Enter) // Except plus removal special characters for delete
                 || e.KeyChar == '.')
            {
                // "." is rejected here as well, so only whole numbers can be typed into the
                // current boxes.
                e.Handled = true;
            }
        }
        #endregion

        #region Methods
        // Method for click on commission button
        private void btnCommission_Click(object sender, EventArgs e)
        {
            readingErrorFLl.Visible = false;
            try
            {
                // If this call throws, objMeterInformation keeps whatever an earlier Read or
                // Commission stored.
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    this.readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    // The message is shown only while the page is visible.
                    this.readingErrorFLl.Visible = this.Visible;
                    this.readingErrorFLl.ForeColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                readingErrorFLl.Text = ex.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
            }
            // Without meter information nothing is sent, and only the message set above is shown.
            if (objMeterInformation != null)
            {
                // Takes three characters after the first "-" of the product code and compares them
                // with the panel meter's ProductId. Example: "AB-123-9" gives "123". With no "-",
                // IndexOf returns -1 and the first three characters are used.
                if (objMeterInformation.ProductCode.Substring((objMeterInformation.ProductCode.IndexOf('-') + 1), 3) == (_panelMeter.ProductId))
                {
                    // The inputs are validated only after the variant check, so the unit-support
                    // checks below can rely on objMeterInformation.
                    if (ValidateInputs() == true)
                    {
                        try
                    {
                            // Re-runs the primary current cascade so that control colors and basic
                            // and maximum current are refreshed before sending.
                            primaryCurrentNud_ValueChanged(sender, e);
                            // The returned status string is compared with the OperationSuccess
                            // resource text below.
                            string status = _panelMeter.PerformCommissiong(_commissioningInfo);
                            string commUnitStatus = Resources.OperationSuccess;
                            if (status.Equals(Resources.OperationSuccess))
                            {
                                // The display unit command is sent only after commissioning itself
                                // succeeds.
                                commUnitStatus = _panelMeter.PerformCommForEnergyPowerUnit(_commEnergyPowerUnitValues);
                            }
                            // The reading unit command is sent whenever the meter's software
                            // supports it, and its result replaces commUnitStatus.
                            if( IsReadingUnitSupport())
                            {
                                // Because the reading unit result replaces the display unit
                                // result, a failed display unit command followed by a successful
                                // reading unit command still reports full success.
                                commUnitStatus = _panelMeter.PerformReadingEnergyPowerUnit(_commEnergyPowerUnitValues);
                            }
                            if (status.Equals(Resources.OperationSuccess))
                            {
                                if (commUnitStatus.Equals(Resources.OperationSuccess))
                                {
                                    readingErrorFLl.ForeColor = Color.Green;
                                    readingErrorFLl.Text = Resources.CommissioningSuccess + " " + DateTime.Now.ToString();
                                    readingErrorFLl.Visible = true;
                                    // Shows an extra warning for product id "400" only.
                                    if (string.Equals(_panelMeter.ProductId, "400"))
                                    {
                                        MessageBox.Show("You need to reconfigure Max Demand Controller parameter after Commissioning change.", "Warning-Reconfigure MDC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                                else // Comm success without unit setting
                                {
                                    // Commissioning went through but a unit command did not. Red
                                    // text and a timestamp show this.
                                    readingErrorFLl.ForeColor = Color.Red;
                                    readingErrorFLl.Text = Resources.CommSuccessWithoutUnitSetting + " " + DateTime.Now.ToString();
                                    readingErrorFLl.Visible = true;
                                }
                            }
                            else
                            {
                                // When commissioning fails, no unit result is looked at.
                                readingErrorFLl.ForeColor = Color.Red;
                                readingErrorFLl.Text = Resources.CommissioningFail;
                                readingErrorFLl.Visible = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            readingErrorFLl.Text = ex.Message;
                            readingErrorFLl.Visible = true;
                            readingErrorFLl.ForeColor = Color.Red;
                        }
                    }
                    else
                    {
                        // The message text is whatever the failed validator left on the label.
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.ForeColor = Color.Red;
                    }
                }
                else
                {
                    // Shows the full product code read from the meter, so the mismatch can be
                    // seen.
                    readingErrorFLl.Text = Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
        }

        // Method to validate inputs
        private bool ValidateInputs()
        {
            // Parameter checks come first because the unit checks work from the values they store
            // in _commissioningInfo.
            bool isValid = false;
            isValid = ValidateCommParams();
            if (!isValid)
                return isValid;

            // Unit checks run only when the unit panel is visible and the meter's software is new
            // enough.
            if (IsEnergyPowerUnitSupport())
            {
                isValid = ValidateEnergyUnit();
                // Energy is checked first. Power is checked only when energy passes and the
                // product is not "441".
                if (isValid && _panelMeter.ProductId != "441")
                    isValid = ValidatePowerUnit();
            }
            return isValid;
        }

        // Method to validate common params for calculatind/reading factor and unit
        private bool ValidateCommParams()
        {
            bool isValid = false;
            int basicCurrentValue = Int32.MinValue;
            int maximumCurrentValue = Int32.MinValue;

            // Stores the index as a 1-based meter type: HT4 = 1, HT3 = 2, LT = 3.
            _commissioningInfo.MeterType = meterTypeCbo.SelectedIndex + 1;
            // Fields are written as checks pass, so a failed call leaves _commissioningInfo partly
            // updated.
            _commissioningInfo.SecondaryVoltage = InterpretValue(secondaryVoltageCbo);
            // A disabled primary voltage box means LT, which stores 0 and skips the primary versus
            // secondary comparison.
            if (!primaryVoltageCbo.Enabled)
            {
                _commissioningInfo.PrimaryVoltage = 0;
            }
            else
            {
                _commissioningInfo.PrimaryVoltage = InterpretValue(primaryVoltageCbo);
                // Both values are in volts. Example: "11.0kV" gives 11000, which is not below a
                // secondary voltage of 110, so the check passes.
                if (_commissioningInfo.PrimaryVoltage < _commissioningInfo.SecondaryVoltage)
                {
                    readingErrorFLl.Text = "Primary voltage cannot be lower than secondary voltage";
                    readingErrorFLl.ForeColor = Color.Red;
                    readingErrorFLl.Visible = true;
                    return isValid;
                }
            }
            // The NumericUpDown values are already limited to their ranges, so the conversions to
            // int fit.
            _commissioningInfo.PrimaryCurrent = Convert.ToInt32(primaryCurrentNud.Value);
            _commissioningInfo.SecondaryCurrent = Convert.ToInt32(secondaryCurrentNud.Value);

            // Example: primary 100 A with secondary 5 A passes, while primary 1 A with secondary 5
            // A fails.
            if (_commissioningInfo.PrimaryCurrent < _commissioningInfo.SecondaryCurrent)
            {
                readingErrorFLl.Text = "Primary current cannot be lower than secondary current";
                readingErrorFLl.ForeColor = Color.Red;
                readingErrorFLl.Visible = true;
                return isValid;
            }
            
            // Basic current must equal the secondary current. Example: secondary 5 requires basic
            // "5".
            basicCurrentValue = int.Parse(this.basicCurrentNud.Text);
            if (basicCurrentValue != _commissioningInfo.SecondaryCurrent)
            {
                readingErrorFLl.Text = "Incorrect value for basic current";
                readingErrorFLl.ForeColor = Color.Red;
                readingErrorFLl.Visible = true;
                return isValid;
            }
            _commissioningInfo.BasicCurrent = basicCurrentValue;

            // Maximum current must be exactly twice the secondary current. Example: secondary 5
            // requires "10".
            maximumCurrentValue = int.Parse(this.maximumCurrentEdt.Text);
            if (maximumCurrentValue != _commissioningInfo.SecondaryCurrent * 2)
            {
                readingErrorFLl.Text = "Incorrect value for basic current";
                readingErrorFLl.ForeColor = Color.Red;
                readingErrorFLl.Visible = true;
                return isValid;
            }
            // The method returns true only after every field has been stored.
            _commissioningInfo.MaximumCurrent = maximumCurrentValue;

            isValid = true;

             return isValid;
        }

        //Check energy and power unit settings supported for energyand power unit  
        bool IsEnergyPowerUnitSupport()
        {
            bool isEnerPwrUnitSupp = false;
            // Support is only checked when the unit panel is visible and meter information has
            // been read. Otherwise the result is false with no message.
            if (gbxUnitSetting.Visible && objMeterInformation != null)
            {
                string sSWVersion = objMeterInformation.MeterSoftwareName.Trim().ToUpper();
                // The configured version strings are trimmed and uppercased so that the comparison
                // below uses the same case on both sides.
                string supportedVersion = ConfigurationManager.AppSettings["EngPwrUnitFeatureForClem"].Trim().ToUpper();
                //check fifth character in sw version and compare
                string p = sSWVersion.Substring(4, 1).Trim().ToUpper();
                // The fifth character of the software name (index 4) decides which configured
                // minimum version applies. The name must be at least five characters long.
                if (p.Equals("G") || p.Equals("B") || p.Equals("A") || p.Equals("Z") || p.Equals("X")) //134XGP
                {
                    supportedVersion = ConfigurationManager.AppSettings["EngPwrUnitFeatureForClem"].Trim().ToUpper();
                }
                else // 134XTP
                {
                    supportedVersion = ConfigurationManager.AppSettings["ReadingEngPwrUnitSupportedClemPatch"].Trim().ToUpper();

                }

                // The comparison is ordinal, character by character, not numeric. Example:
                // "ABCDG10" sorts before "ABCDG9" because '1' is lower than '9'.
                int cmpRes = String.CompareOrdinal(sSWVersion, supportedVersion);
                if (cmpRes >= 0)
                {
                    isEnerPwrUnitSupp = true;
                    this.lblCLEMSupErrorMsg.Visible = false;
                }
                else
                {
                    this.lblCLEMSupErrorMsg.Text = "Unit setting/reading supported by meter software versions " + supportedVersion + " and higher version. \nConnected meter software version is " + sSWVersion + "!";
                    this.lblCLEMSupErrorMsg.Visible = true;
                    // When support is missing, both unit combos go back to the default entry. The
                    // energy index change fires cmbEnergyUnits_SelectedIndexChanged.
                    cmbEnergyUnits.SelectedIndex = 0;
                    cmbPowerUnits.SelectedIndex = 0;

                }
            }
            return isEnerPwrUnitSupp;
        }

        /// <summary>
        /// Uses the same version test as IsEnergyPowerUnitSupport but for reading units, and also
        /// records the result in IsReadingUnitSupported.
        /// </summary>
        bool IsReadingUnitSupport()
        {
            bool isReadUnitSupp = false;
            // The result is false when the reading panel is hidden or no meter information has
            // been read.
            if (gbxReadingUnitSetting.Visible && objMeterInformation != null)
            {
                string sSWVersion = objMeterInformation.MeterSoftwareName.Trim().ToUpper();
                string supportedVersion = ConfigurationManager.AppSettings["ReadingEngPwrUnitSupportedClem"].Trim().ToUpper();
                string p = sSWVersion.Substring(4, 1).Trim().ToUpper();
                if (p.Equals("G") || p.Equals("B") || p.Equals("A") || p.Equals("Z") || p.Equals("X")) //134XGP
                {
                    supportedVersion = ConfigurationManager.AppSettings["ReadingEngPwrUnitSupportedClem"].Trim().ToUpper();
                }
                else // 134XTP
                {
                    supportedVersion = ConfigurationManager.AppSettings["ReadingEngPwrUnitSupportedClemPatch"].Trim().ToUpper();

                }

                // The comparison is ordinal, as in IsEnergyPowerUnitSupport.
                int cmpRes = String.CompareOrdinal(sSWVersion, supportedVersion);
                if (cmpRes >= 0)
                {
                    isReadUnitSupp = true;
                    // The flag is stored so that the unit info object sent to the meter carries
                    // the support decision.
                    this._commEnergyPowerUnitValues.IsReadingUnitSupported = true;
                    this.lblReadingUnitErrMsg.Visible = false;
                }
                else
                {
                    this.lblReadingUnitErrMsg.Text = "Unit setting/reading supported by meter software versions " + supportedVersion + " and higher version. \nConnected meter software version is " + sSWVersion + "!";
                    this.lblReadingUnitErrMsg.Visible = true;
                    isReadUnitSupp = false;
                    this._commEnergyPowerUnitValues.IsReadingUnitSupported = false;
                }
            }
            return isReadUnitSupp;
        }
        // Method for click on Read button
        private void btnRead_Click(object sender, EventArgs e)
        {
            // The info button is hidden at the start and shown again only if the meter reports LT.
            btnInfo.Visible = false;
            readingErrorFLl.Visible = false;

            bool isSupport = false;
            try
            {
                // Uses the same fetch and variant check as Commission. A throw leaves any earlier
                // objMeterInformation in place.
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    this.readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    this.readingErrorFLl.Visible = this.Visible;
                    this.readingErrorFLl.ForeColor = Color.Red;
                }
            }
            catch(Exception ex)
            {
               readingErrorFLl.Text = ex.Message;
               readingErrorFLl.Visible = true;
               readingErrorFLl.ForeColor = Color.Red;
            }

            if (objMeterInformation != null)
            {
                // The three characters after the first "-" of the product code must match
                // ProductId, as in btnCommission_Click.
                if (objMeterInformation.ProductCode.Substring((objMeterInformation.ProductCode.IndexOf('-') + 1), 3) == (_panelMeter.ProductId))
                {
                    try
                    {
                        // The label is shown at once so that any message set below becomes
                        // visible.
                        readingErrorFLl.Visible = true;
                        // Returns null when nothing was read, and then no control is changed.
                        MBS_o_CommissioningInfo commissioningInfo = _panelMeter.GetCommissioning();

                        if (commissioningInfo != null)
                        {
                            // The meter type must be set first. Its change handler refills both
                            // voltage lists, which the voltage assignments below depend on.
                            this.meterTypeCbo.SelectedIndex = commissioningInfo.MeterType - 1;
                            // Read Energy, Power Unit                            
                            MBS_o_CommEnergyPowerUnitInfo commEnerPwrInfo;
                            try
                            {
                                // A primary voltage of 0 selects index 0, which is "NA" when the
                                // LT list is loaded.
                                if (commissioningInfo.PrimaryVoltage == 0)
                                {
                                    this.primaryVoltageCbo.SelectedIndex = 0;
                                }
                                else
                                {
                                    // Clearing the selection first makes the following assignment
                                    // register as a change.
                                    primaryVoltageCbo.SelectedItem = null; // Setting the pointer of items in the combo box to null
                                    // Example: 110 selects the list entry "110V". The value 11000
                                    // has no "11000V" entry, so the next branch rewrites it as
                                    // "11.0kV".
                                    this.primaryVoltageCbo.SelectedItem = string.Format("{0}V", commissioningInfo.PrimaryVoltage);
                                    if (this.primaryVoltageCbo.SelectedItem == null)
                                    {
                                        // Entry some where in combo box, needs some conversion, just reject it and set it as it is
                                        string readVoltage = string.Format("{0}V", commissioningInfo.PrimaryVoltage);
                                        this.RecalculatePrimaryValue(readVoltage);
                                    }
                                }
                            }
                            catch
                            {
                                // If selecting throws, the raw volt value is written as text
                                // instead.
                                this.primaryVoltageCbo.Text = string.Format("{0}V", commissioningInfo.PrimaryVoltage);
                            }

                            try
                            {
                                secondaryVoltageCbo.SelectedItem = null; // Setting the pointer of items in the combo box to null
                                // Tries to select the matching list entry. Otherwise the value is
                                // written as free text, which the TextChanged check then colors.
                                this.secondaryVoltageCbo.SelectedItem = string.Format("{0}", commissioningInfo.SecondaryVoltage);
                                if (this.secondaryVoltageCbo.SelectedItem == null)
                                {
                                    this.secondaryVoltageCbo.Text = string.Format("{0}", commissioningInfo.SecondaryVoltage);
                                }

                            }
                            catch
                            {
                                this.secondaryVoltageCbo.Text = string.Format("{0}", commissioningInfo.SecondaryVoltage);
                            }
                            // For LT the info button hint is built from the value read from the
                            // meter, not from the combo text.
                            if (commissioningInfo.MeterType == 3)
                            {
                                this.btnInfo.Visible = true;
                                toolText = string.Empty;
                                toolText = string.Format("{0:.###}", commissioningInfo.SecondaryVoltage * Math.Sqrt(3));
                                toolText = _secondaryVoltageInfo + toolText;
                            }
                            // Use sCurrent values of nud field to do comparison as they are restricted
                            decimal nudValue = Convert.ToDecimal(commissioningInfo.PrimaryCurrent);
                            // Assigning a value outside the control's Minimum and Maximum would
                            // throw, so out-of-range readings stop here with a message.
                            if (nudValue < primaryCurrentNud.Minimum || nudValue > primaryCurrentNud.Maximum)
                            {
                                readingErrorFLl.Text = "Value of Primary current is not in the range";
                                readingErrorFLl.Visible = true;
                                readingErrorFLl.ForeColor = Color.Red;
                                return;
                            }
                            // This assignment fires primaryCurrentNud_ValueChanged and its
                            // validation cascade.
                            primaryCurrentNud.Value = Convert.ToDecimal(commissioningInfo.PrimaryCurrent);

                            // The secondary current gets the same range guard. Example: a read
                            // value of 10 is above the maximum of 5 and stops the read.
                            decimal nudScurrent = Convert.ToDecimal(commissioningInfo.SecondaryCurrent);
                            if (nudScurrent < secondaryCurrentNud.Minimum || nudScurrent > secondaryCurrentNud.Maximum)
                            {
                                readingErrorFLl.Text = "Value of Secondary current is not in the range";
                                readingErrorFLl.Visible = true;
                                readingErrorFLl.ForeColor = Color.Red;
                                return;
                            }
                            secondaryCurrentNud.Value = Convert.ToDecimal(commissioningInfo.SecondaryCurrent);

                            // The meter's basic current must equal its secondary current. The two
                            // are compared as strings.
                            string valBasicCurr = commissioningInfo.BasicCurrent.ToString();
                            if (valBasicCurr != (nudScurrent.ToString()))
                            {
                                readingErrorFLl.Text = "Value of basic current is not in the acceptable range";
                                readingErrorFLl.Visible = true;
                                readingErrorFLl.ForeColor = Color.Red;
                                return;
                            }
                            basicCurrentNud.Text = commissioningInfo.BasicCurrent.ToString();


                            // The maximum current read back must equal twice the basic current
                            // read back.
                            string valMaxCurr = commissioningInfo.MaximumCurrent.ToString();
                            if (valMaxCurr != ((2 * commissioningInfo.BasicCurrent).ToString()))
                            {
                                readingErrorFLl.Text = "Value of maximum current is not in the acceptable range";
                                readingErrorFLl.Visible = true;
                                readingErrorFLl.ForeColor = Color.Red;
                                return;
                            }
                            maximumCurrentEdt.Text = commissioningInfo.MaximumCurrent.ToString();

                            // Check support of commanding energy and power units
                            commEnerPwrInfo = new MBS_o_CommEnergyPowerUnitInfo();
                            // Display units are read only when the software version supports them.
                            // If not, the read still counts as supported.
                            if (IsEnergyPowerUnitSupport())
                            {
                                commEnerPwrInfo = _panelMeter.GetCommEnergyPowerUnitInfo();
                                if (commEnerPwrInfo != null)
                                {
                                    this.cmbEnergyUnits.SelectedIndex = (int)commEnerPwrInfo.DisplayEnergyUnit;
                                    // The handler is called directly so that the roll-over label
                                    // and unit validation update after the new index is set.
                                    cmbEnergyUnits_SelectedIndexChanged(sender, e);
                                    this.cmbPowerUnits.SelectedIndex = (int)commEnerPwrInfo.DisplayPowerUnit;
                                    isSupport = true;
                                }
                            }
                            else
                            {
                                // No display unit support also sets isSupport to true, so the read
                                // is reported as a success without units.
                                isSupport = true;
                            }
                            // Reading units are read separately. A null result leaves the reading
                            // combos unchanged and does not affect isSupport.
                            if (IsReadingUnitSupport())
                            {
                                commEnerPwrInfo = _panelMeter.GetReadingEnergyPowerUnitInfo();
                                if (commEnerPwrInfo != null)
                                {
                                    // The read-back bytes are used directly as combo indexes, 0 to
                                    // 3.
                                    this.cmbReadingEnergyUnit.SelectedIndex = (int)commEnerPwrInfo.ReadingEnergyUnit;
                                    this.cmbReadingPowerUnit.SelectedIndex = (int)commEnerPwrInfo.ReadingPowerUnit;
                                }
                            }
                                // isSupport is false only when display units are supported but
                                // GetCommEnergyPowerUnitInfo returned null.
                                if (!isSupport)
                                {
                                    readingErrorFLl.Text = Resources.CommReadWithoutUnit + " " + DateTime.Now.ToString();
                                    readingErrorFLl.Visible = true;
                                    readingErrorFLl.ForeColor = Color.Red;
                                }
                                else
                                {
                                    secondaryCurrentNud.Focus();
                                    readingErrorFLl.Text = Resources.CommissioningReadSuccess + " " + DateTime.Now.ToString();
                                    readingErrorFLl.Visible = true;
                                    readingErrorFLl.ForeColor = Color.Green;
                                }
                            }                
                    }
                    catch (Exception ex)
                    {
                        readingErrorFLl.Text = ex.Message;
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.ForeColor = Color.Red;
                    }
                }
                else
                {
                    readingErrorFLl.Text = Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
        }

        // Event for click on create file button
        private void btnCreateFile_Click(object sender, EventArgs e)
        {
            // Starts false, so cancelling the dialog also leads to the failure message below.
            bool isFileGenerated = false;
            readingErrorFLl.Visible = false;
            string meterType = string.Empty;
            // The designer creates this button disabled and hidden. The same validation and copy
            // into CommissioningParameter as the hide path runs here.
            if (ValidateInputs() == true)
            {
                if (_commissioningInfo.MeterType == 1)
                {
                    meterType = "HT4";
                }
                else if (_commissioningInfo.MeterType == 2)
                {
                    meterType = "HT3";
                }
                else if (_commissioningInfo.MeterType == 3)
                {
                    meterType = "LTCT";
                }
                CommissioningParameter.FamilyType = _panelMeterFrame.MainFrame.Caption;
                CommissioningParameter.MeterWireType = meterType;
                CommissioningParameter.VoltagePrimary = _commissioningInfo.PrimaryVoltage;
                CommissioningParameter.CurrentPrimary = _commissioningInfo.PrimaryCurrent;
                CommissioningParameter.VoltageSecondary = (float)_commissioningInfo.SecondaryVoltage;
                CommissioningParameter.CurrentSecondary = (float)_commissioningInfo.SecondaryCurrent;
                CommissioningParameter.CurrentMax = (float)_commissioningInfo.MaximumCurrent;
                CommissioningParameter.Currentbasic = (float)_commissioningInfo.BasicCurrent;
                CommissioningParameter.CurrentNominal = decimal.ToSingle(8.33M);
                // Unlike the hide path, saving a file does not copy unit values and marks reading
                // units as unsupported.
                _commEnergyPowerUnitValues.IsReadingUnitSupported = false;

                // The filter text comes from resources. The initial file name "*.HDE" shows only
                // files with that extension.
                saveFileDialog.Filter = Resources.OutputFileFilter;
                saveFileDialog.DefaultExt = "HDE";
                saveFileDialog.FileName = string.Format("*.{0}", saveFileDialog.DefaultExt);

                //Open a dialog to create a file
                try
                {
                    // The file is generated only when the user confirms a file name.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        isFileGenerated = _panelMeter.ApplicationController.GenerateCommissioningFile(saveFileDialog.FileName);
                    }
                }
                catch (Exception ex)
                {
                    readingErrorFLl.Text = ex.Message;
                    readingErrorFLl.ForeColor = Color.Red;
                    readingErrorFLl.Visible = true;
                }

                // Any result other than true, including a cancelled dialog or an exception, shows
                // the error message.
                if (isFileGenerated)
                {
                    readingErrorFLl.Text = "Commissioning file created successfully";
                    readingErrorFLl.ForeColor = Color.Green;
                    readingErrorFLl.Visible = true;
                }
                else
                {
                    readingErrorFLl.Text = "Error creating Commissioning file";
                    readingErrorFLl.ForeColor = Color.Red;
                    readingErrorFLl.Visible = true;
                }
            }
            else
            {
                readingErrorFLl.Text = "Invalid input parameters";
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
            }
        }

        // Method to handle tool tip text
        private void btnInfo_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is refreshed on every hover, so it always shows the latest toolText.
            toolTip1.SetToolTip(this.btnInfo, toolText);
        }

        // Event for text change in primary current
        private void primaryCurrentNud_TextChanged(object sender, EventArgs e)
        {
            readingErrorFLl.Visible = false;
            int primaryVolValues =InterpretValue(this.primaryVoltageCbo);
            int primaryCurrntValues = Convert.ToInt32(this.primaryCurrentNud.Value);
            // Values above 15000 get an error icon. Otherwise all error icons are cleared,
            // including any primary voltage message.
            if (primaryCurrntValues > 15000)
            {
                errorProviderComm.SetError(this.primaryCurrentNud, "Valid range for primary current is 1 to 15000 A");
            }
            else
            {
                errorProviderComm.Clear();
            }
            // The secondary current cascade and the product check run as in
            // primaryCurrentNud_ValueChanged.
            secondaryCurrentNud_ValueChanged(sender, e);
            ActivateDeactivateControls(IsValueInRange(primaryVolValues, primaryCurrntValues));
        }
        // Energy unit validate
        bool ValidateEnergyUnit()
        {
            bool isEnergyValid = true;
            string errorMsg = Resources.ErrorEnergyUnit;
            // The combo index is cast to EngPwrUnit and checked against the factor taken from the
            // current ratings.
            if (!ValidateFactorAndUnitIndex((EngPwrUnit)cmbEnergyUnits.SelectedIndex, errorMsg))
            {
                isEnergyValid = false;
            }
            else // write roll over days field
            {
                // The roll-over period is shown only when the chosen unit is valid for the factor.
                GetEnergyRollOverDays();
            }
            // The chosen index is stored even when it is invalid.
            this._commEnergyPowerUnitValues.DisplayEnergyUnit = (byte)cmbEnergyUnits.SelectedIndex;
            return isEnergyValid;
        }

        //Power unit validate
        bool ValidatePowerUnit()
        {
            bool isPowerValid = true;
            string errorMsg = Resources.ErrorPowerUnit;
            // Power units follow the same factor rule as energy but do not update the roll-over
            // label.
            if (!ValidateFactorAndUnitIndex((EngPwrUnit)cmbPowerUnits.SelectedIndex, errorMsg))
            {
                isPowerValid = false;
            }
            // Stored as a byte even when validation fails.
            this._commEnergyPowerUnitValues.DisplayPowerUnit = (byte)cmbPowerUnits.SelectedIndex;
            return isPowerValid;
        }
        //Validate Unit factor and the unit index
        private bool ValidateFactorAndUnitIndex(EngPwrUnit unitIndex, string errorMsg)
        {
            // Starts true; only the final branch, where no allowed combination matches, sets it to
            // false.
            bool retValue = true;
            int facPowerUnit = Int32.MinValue;
            //CDC# 444447- Unit Setting issue is resolved to set the factor -2, -1, 0,1,2,3,-8,-6,-7
            //Energy and Power Unit cannot be higher than rating
            facPowerUnit = GetFactorForEnergyAndPowerUnit(); // FAC value from rating
            // Factor 0, -1 or -2 allows default, watt, kilo or mega. Example: factor -1 with Giga
            // falls through to the error.
            if ((facPowerUnit == 0 || facPowerUnit == -1 || facPowerUnit == -2) && (unitIndex == EngPwrUnit.Watt || unitIndex == EngPwrUnit.Kilo || unitIndex == EngPwrUnit.Mega || unitIndex == EngPwrUnit.DefaultUnt))
            {
                //OK
            }
            else if ((facPowerUnit == 3 || facPowerUnit == 2 || facPowerUnit == 1) && (unitIndex == EngPwrUnit.Kilo || unitIndex == EngPwrUnit.Mega || unitIndex == EngPwrUnit.Giga || unitIndex == EngPwrUnit.DefaultUnt))
            {
                //OK
            }
            else if (facPowerUnit > 3 && (unitIndex == EngPwrUnit.Mega || unitIndex == EngPwrUnit.Giga || unitIndex == EngPwrUnit.DefaultUnt))
            {
                // OK
            }
            else if (facPowerUnit < -2 && facPowerUnit != Int32.MinValue && (unitIndex == EngPwrUnit.Watt || unitIndex == EngPwrUnit.Kilo || unitIndex == EngPwrUnit.DefaultUnt))
            {
                // OK
            }
            else // Error case
            {
                // Only the message text is set here. Callers decide when the label is shown.
                readingErrorFLl.Text = errorMsg;
                retValue = false;
            }
            return retValue;
        }

        //Method to get factor (FAC) for Energy and Power Unit - based on rating
        private int GetFactorForEnergyAndPowerUnit()
        {
            // Int32.MinValue is returned when the reference power is above the configured maximum.
            // No unit passes with it.
            int facValue;
            //Rating = Ref volt (volt) *Ref current (amp) * Meter type constant/1000 (kW)
            Formulation formula = new Formulation();
            // HT4 and HT3 use the HT formula with primary voltage. LT uses the LT formula with
            // secondary voltage. For any other meter type, the previous refPower is kept.
            switch (_commissioningInfo.MeterType)
            {
                case 2:  // HT3
                    refPower = formula.CalculateRefPowerHT(_commissioningInfo.MaximumCurrent, _commissioningInfo.PrimaryCurrent, _commissioningInfo.SecondaryCurrent, _commissioningInfo.PrimaryVoltage);
                    break;
                case 1: //HT4
                    refPower = formula.CalculateRefPowerHT(_commissioningInfo.MaximumCurrent, _commissioningInfo.PrimaryCurrent, _commissioningInfo.SecondaryCurrent, _commissioningInfo.PrimaryVoltage);
                    break;
                case 3: //LT
                    refPower = formula.CalculateRefPowerLT(_commissioningInfo.MaximumCurrent, _commissioningInfo.PrimaryCurrent, _commissioningInfo.SecondaryCurrent, _commissioningInfo.SecondaryVoltage);
                    break;
            }
            // The MaxRefPower setting caps the rating. Above it, no factor lookup is done.
            if (refPower > Properties.Settings.Default.MaxRefPower)
            {
                facValue = Int32.MinValue;
                return facValue;
            }

            //Get the FACDI structure from the FacDITable DOM
            string currrentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The scaling table file is found next to the running assembly and is read again on
            // every call.
            XMLOperations UTObject = new XMLOperations(Path.Combine(currrentPath, Properties.Settings.Default.ScalingParameter_File));
            // FD is stored in the field because GetEnergyRollOverDays switches on FD.FAC. It must
            // therefore run after this method.
            FD = UTObject.GetFACDI(refPower);
            facValue = FD.FAC;
            return facValue;

        }//end of GetFactorEnergyPowerUnit

        //Method to get Energy rolling days count
        private void GetEnergyRollOverDays()
        {

            // Energy over 24 hours at the reference power. It uses the refPower that
            // GetFactorForEnergyAndPowerUnit last stored.
            double calc = refPower * 24;
            EngPwrUnit rateUnit = EngPwrUnit.Watt; //rating defaultvalue is watt
            int minMultiples = 0;
            long digitCnt = 0;
            // Each factor gives the largest counter value, a divisor that scales energy to the
            // rating's unit, and that unit. Factors outside -3 to 5 leave digitCnt and
            // minMultiples at 0.
            switch (FD.FAC)
            {
                case -3:
                    digitCnt = 9999999;   //7digits integer and 1 digit decimal
                    minMultiples = 1;
                    rateUnit = EngPwrUnit.Watt;
                    break;
                case -2:
                    digitCnt = 99999;   //5digits integer and 1 digit decimal
                    minMultiples = 1000;
                    rateUnit = EngPwrUnit.Kilo;
                    break;
                case -1:
                    digitCnt = 999999;   //6digits integer and 1 digit decimal
                    minMultiples = 1000;
                    rateUnit = EngPwrUnit.Kilo;
                    break;
                case 0:
                    digitCnt = 9999999;   //7digits integer and 1 digit decimal
                    minMultiples = 1000;
                    rateUnit = EngPwrUnit.Kilo;
                    break;
                case 1:
                    digitCnt = 99999;   //5digits integer and 1 digit decimal
                    minMultiples = 1000000;
                    rateUnit = EngPwrUnit.Mega;
                    break;
                case 2:                  //6digits integer and 1 digit decimal
                    digitCnt = 999999;
                    minMultiples = 1000000;
                    rateUnit = EngPwrUnit.Mega;
                    break;
                case 3:
                    digitCnt = 9999999;   //7digits integer and 1 digit decimal
                    minMultiples = 1000000;
                    rateUnit = EngPwrUnit.Mega;
                    break;
                case 4:
                    digitCnt = 99999;   //5digits integer and 4 digit decimal
                    minMultiples = 1000000000;
                    rateUnit = EngPwrUnit.Giga;
                    break;
                case 5:
                    digitCnt = 999999;   //6digits integer and 4 digit decimal
                    minMultiples = 1000000000;
                    rateUnit = EngPwrUnit.Giga;
                    break;
            }
            // Daily energy is scaled to the rating unit. Example: factor 0 with refPower 10000
            // gives 240000 / 1000 = 240.
            calc = calc / minMultiples;
            // The enum value is compared with the rating unit to shift the scale by one step of
            // 1000.
            EngPwrUnit enUnit = (EngPwrUnit)cmbEnergyUnits.SelectedIndex;
            if (enUnit != EngPwrUnit.DefaultUnt)
            {
                // One step smaller or larger scales daily energy up or down by 1000 and changes
                // the counter size. A larger gap leaves the values as they are.
                switch ((int)enUnit - (int)rateUnit)
                {
                    case -1: // Energy unit is smaller than rating unit
                        digitCnt = 9999999;   //7digits integer and 4 digit decimal
                        calc = calc * 1000;
                        break;
                    case 0: break;
                    case 1: //Energy unit is bigger than rating unit, apply divide by 1000 calc * (10eo-3)
                        digitCnt = 99999;   //5digits integer and 4 digit decimal
                        calc = calc / 1000;
                        break;
                }// end of switch rating unit
            }// end of energy unit roll over day

            // Days until the counter fills. Example: 9,999,999 / 240 gives 41666.
            long val = (long)(digitCnt / calc);
            // Example: 41666 days is 114 years (41610 days), then 56 days left: 1 month of 30 and
            // 26 days.
            if (val >= 365)
            {
                int year = (int)val / 365;
                int month = (int)(val % 365) / 30;
                int days = (int)val - ((year * 365) + (month * 30));
                lblRollOverDaysCount.Text = year.ToString() + " Years, " + month.ToString() + " Months and " + days.ToString() + " Days (approximate)";
            }
            else if (val >= 30)
            {
                // Between 30 and 364 days, whole 30-day months are shown with the remaining days.
                int month = (int)val / 30;
                int days = (int)val % 30;
                lblRollOverDaysCount.Text = month.ToString() + " Months and " + days.ToString() + " Days (approximate)";
            }
            else
            {
                // Fewer than 30 days are shown as a plain day count.
                lblRollOverDaysCount.Text = val.ToString() + " Days (approximate)";
            }
        }//end of GetEnergyRollOverDays

        // Method to handle change index for energy units combo
        private void cmbEnergyUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            readingErrorFLl.Visible = false;
            // Each display energy change re-runs the parameter checks first, so the factor uses
            // the current commissioning inputs.
            if (ValidateCommParams() && ValidateEnergyUnit())
            {
                // Successful case. do nothing
            }
            else
            {
                // On failure the roll-over text is cleared and the validator's message is shown in
                // red.
                lblRollOverDaysCount.Text = "";
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
            }
        }

        // For reading unit energy and power unit
        private void cmbReadingEnergyUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is stored directly as the reading energy unit: 0 = no unit, 1 = kilo, 2 =
            // mega, 3 = giga.
            _commEnergyPowerUnitValues.ReadingEnergyUnit = (byte)cmbReadingEnergyUnit.SelectedIndex;
        }

        private void cmbReadingPowerUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same mapping as the reading energy unit.
            _commEnergyPowerUnitValues.ReadingPowerUnit = (byte)cmbReadingPowerUnit.SelectedIndex;
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, which covers the tooltip, fading label
            // and error provider created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.readingErrorFLl = new global::Evnevio.Components.Common.FadingLabel(this.components);
            this.commissioningGbx = new System.Windows.Forms.GroupBox();
            this.btnInfo = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSecondaryVoltageUnit = new System.Windows.Forms.Label();
            this.basicCurrentNud = new System.Windows.Forms.TextBox();
            this.secondaryCurrentNud = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.maximumCurrentEdt = new System.Windows.Forms.TextBox();
            this.primaryCurrentNud = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.maximumCurrentLlb = new System.Windows.Forms.Label();
            this.secondaryVoltageCbo = new System.Windows.Forms.ComboBox();
            this.basicCurrentLbl = new System.Windows.Forms.Label();
            this.secondaryVoltageLbl = new System.Windows.Forms.Label();
            this.primaryVoltageCbo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.meterTypeGbx = new System.Windows.Forms.GroupBox();
            this.meterTypeCbo = new System.Windows.Forms.ComboBox();
            this.meterTypeLbl = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnRead = new System.Windows.Forms.Button();
            this.btnCommission = new System.Windows.Forms.Button();
            this.btnCreateFile = new System.Windows.Forms.Button();
            this.cmbEnergyUnits = new System.Windows.Forms.ComboBox();
            this.cmbPowerUnits = new System.Windows.Forms.ComboBox();
            this.cmbReadingPowerUnit = new System.Windows.Forms.ComboBox();
            this.cmbReadingEnergyUnit = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.connectionDiagramPicBx = new System.Windows.Forms.PictureBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.errorProviderComm = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbxUnitSetting = new System.Windows.Forms.GroupBox();
            this.lblCLEMSupErrorMsg = new System.Windows.Forms.Label();
            this.lblRollOverDaysCount = new System.Windows.Forms.Label();
            this.lblNoRollOverDays = new System.Windows.Forms.Label();
            this.lblPowerUnits = new System.Windows.Forms.Label();
            this.lblEnergyUnits = new System.Windows.Forms.Label();
            this.gbxReadingUnitSetting = new System.Windows.Forms.GroupBox();
            this.lblReadPowerUnit = new System.Windows.Forms.Label();
            this.lblReadEnergyUnit = new System.Windows.Forms.Label();
            this.lblReadingUnitErrMsg = new System.Windows.Forms.Label();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.commissioningGbx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryCurrentNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryCurrentNud)).BeginInit();
            this.meterTypeGbx.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionDiagramPicBx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderComm)).BeginInit();
            this.gbxUnitSetting.SuspendLayout();
            this.gbxReadingUnitSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.gbxReadingUnitSetting);
            this.contentPanel.Controls.Add(this.gbxUnitSetting);
            this.contentPanel.Controls.Add(this.connectionDiagramPicBx);
            this.contentPanel.Controls.Add(this.groupBox1);
            this.contentPanel.Controls.Add(this.commissioningGbx);
            this.contentPanel.Controls.Add(this.meterTypeGbx);
            this.contentPanel.Controls.Add(this.readingErrorFLl);
            this.contentPanel.Size = new System.Drawing.Size(1053, 646);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(92, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 12;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(11, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 11;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.readingErrorFLl.ChangeRate = 2;
            this.readingErrorFLl.Cursor = System.Windows.Forms.Cursors.Default;
            this.readingErrorFLl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(0, 0);
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(1053, 16);
            this.readingErrorFLl.TabIndex = 10;
            this.readingErrorFLl.Text = "Unable to Read Commissioning Information!";
            this.readingErrorFLl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // commissioningGbx
            // 
            this.commissioningGbx.Controls.Add(this.btnInfo);
            this.commissioningGbx.Controls.Add(this.label8);
            this.commissioningGbx.Controls.Add(this.label7);
            this.commissioningGbx.Controls.Add(this.label6);
            this.commissioningGbx.Controls.Add(this.label3);
            this.commissioningGbx.Controls.Add(this.lblSecondaryVoltageUnit);
            this.commissioningGbx.Controls.Add(this.basicCurrentNud);
            this.commissioningGbx.Controls.Add(this.secondaryCurrentNud);
            this.commissioningGbx.Controls.Add(this.label5);
            this.commissioningGbx.Controls.Add(this.maximumCurrentEdt);
            this.commissioningGbx.Controls.Add(this.primaryCurrentNud);
            this.commissioningGbx.Controls.Add(this.label4);
            this.commissioningGbx.Controls.Add(this.maximumCurrentLlb);
            this.commissioningGbx.Controls.Add(this.secondaryVoltageCbo);
            this.commissioningGbx.Controls.Add(this.basicCurrentLbl);
            this.commissioningGbx.Controls.Add(this.secondaryVoltageLbl);
            this.commissioningGbx.Controls.Add(this.primaryVoltageCbo);
            this.commissioningGbx.Controls.Add(this.label2);
            this.commissioningGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.commissioningGbx.Location = new System.Drawing.Point(0, 76);
            this.commissioningGbx.Name = "commissioningGbx";
            this.commissioningGbx.Size = new System.Drawing.Size(1053, 138);
            this.commissioningGbx.TabIndex = 12;
            this.commissioningGbx.TabStop = false;
            this.commissioningGbx.Text = "Commissioning";
            // 
            // btnInfo
            // 
            this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfo.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonFace;
            this.btnInfo.FlatAppearance.BorderSize = 0;
            this.btnInfo.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnInfo.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfo.Image = global::ConfigViewSPM.Properties.Resources.info32px;
            this.btnInfo.Location = new System.Drawing.Point(1021, 30);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(24, 19);
            this.btnInfo.TabIndex = 23;
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.MouseHover += new System.EventHandler(this.btnInfo_MouseHover);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(283, 110);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 13);
            this.label8.TabIndex = 22;
            this.label8.Text = "(A)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(283, 73);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(20, 13);
            this.label7.TabIndex = 21;
            this.label7.Text = "(A)";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(1002, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "(A)";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1002, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "(A)";
            // 
            // lblSecondaryVoltageUnit
            // 
            this.lblSecondaryVoltageUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSecondaryVoltageUnit.AutoSize = true;
            this.lblSecondaryVoltageUnit.Location = new System.Drawing.Point(1002, 33);
            this.lblSecondaryVoltageUnit.Name = "lblSecondaryVoltageUnit";
            this.lblSecondaryVoltageUnit.Size = new System.Drawing.Size(20, 13);
            this.lblSecondaryVoltageUnit.TabIndex = 18;
            this.lblSecondaryVoltageUnit.Text = "(V)";
            // 
            // basicCurrentNud
            // 
            this.basicCurrentNud.Enabled = false;
            this.basicCurrentNud.Location = new System.Drawing.Point(179, 107);
            this.basicCurrentNud.Name = "basicCurrentNud";
            this.basicCurrentNud.Size = new System.Drawing.Size(98, 20);
            this.basicCurrentNud.TabIndex = 4;
            this.basicCurrentNud.TextChanged += new System.EventHandler(this.basicCurrentNud_TextChanged);
            // 
            // secondaryCurrentNud
            // 
            this.secondaryCurrentNud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.secondaryCurrentNud.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.secondaryCurrentNud.Location = new System.Drawing.Point(898, 71);
            this.secondaryCurrentNud.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.secondaryCurrentNud.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.secondaryCurrentNud.Name = "secondaryCurrentNud";
            this.secondaryCurrentNud.Size = new System.Drawing.Size(98, 20);
            this.secondaryCurrentNud.TabIndex = 3;
            this.secondaryCurrentNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.secondaryCurrentNud.ValueChanged += new System.EventHandler(this.secondaryCurrentNud_ValueChanged);
            this.secondaryCurrentNud.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nud_KeyPress);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(723, 73);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Secondary current";
            // 
            // maximumCurrentEdt
            // 
            this.maximumCurrentEdt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maximumCurrentEdt.Enabled = false;
            this.maximumCurrentEdt.Location = new System.Drawing.Point(898, 107);
            this.maximumCurrentEdt.Name = "maximumCurrentEdt";
            this.maximumCurrentEdt.Size = new System.Drawing.Size(98, 20);
            this.maximumCurrentEdt.TabIndex = 5;
            // 
            // primaryCurrentNud
            // 
            this.primaryCurrentNud.Location = new System.Drawing.Point(179, 71);
            this.primaryCurrentNud.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.primaryCurrentNud.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.primaryCurrentNud.Name = "primaryCurrentNud";
            this.primaryCurrentNud.Size = new System.Drawing.Size(98, 20);
            this.primaryCurrentNud.TabIndex = 2;
            this.primaryCurrentNud.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.primaryCurrentNud.ValueChanged += new System.EventHandler(this.primaryCurrentNud_ValueChanged);
            this.primaryCurrentNud.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nud_KeyPress);
            this.primaryCurrentNud.Leave += new System.EventHandler(this.primaryCurrentNud_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Primary current";
            // 
            // maximumCurrentLlb
            // 
            this.maximumCurrentLlb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maximumCurrentLlb.AutoSize = true;
            this.maximumCurrentLlb.Location = new System.Drawing.Point(723, 110);
            this.maximumCurrentLlb.Name = "maximumCurrentLlb";
            this.maximumCurrentLlb.Size = new System.Drawing.Size(63, 13);
            this.maximumCurrentLlb.TabIndex = 11;
            this.maximumCurrentLlb.Text = "Max current";
            // 
            // secondaryVoltageCbo
            // 
            this.secondaryVoltageCbo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.secondaryVoltageCbo.FormattingEnabled = true;
            this.secondaryVoltageCbo.Location = new System.Drawing.Point(898, 30);
            this.secondaryVoltageCbo.Name = "secondaryVoltageCbo";
            this.secondaryVoltageCbo.Size = new System.Drawing.Size(98, 21);
            this.secondaryVoltageCbo.TabIndex = 1;
            this.secondaryVoltageCbo.TextChanged += new System.EventHandler(this.secondaryVoltageCbo_TextChanged);
            this.secondaryVoltageCbo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.secondaryVoltageCbo_KeyPress);
            this.secondaryVoltageCbo.Leave += new System.EventHandler(this.secondaryVoltageCbo_Leave);
            // 
            // basicCurrentLbl
            // 
            this.basicCurrentLbl.AutoSize = true;
            this.basicCurrentLbl.Location = new System.Drawing.Point(19, 110);
            this.basicCurrentLbl.Name = "basicCurrentLbl";
            this.basicCurrentLbl.Size = new System.Drawing.Size(69, 13);
            this.basicCurrentLbl.TabIndex = 3;
            this.basicCurrentLbl.Text = "Basic current";
            // 
            // secondaryVoltageLbl
            // 
            this.secondaryVoltageLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.secondaryVoltageLbl.AutoSize = true;
            this.secondaryVoltageLbl.Location = new System.Drawing.Point(723, 33);
            this.secondaryVoltageLbl.Name = "secondaryVoltageLbl";
            this.secondaryVoltageLbl.Size = new System.Drawing.Size(160, 13);
            this.secondaryVoltageLbl.TabIndex = 13;
            this.secondaryVoltageLbl.Text = "Secondary voltage (Line to Line)";
            // 
            // primaryVoltageCbo
            // 
            this.primaryVoltageCbo.FormattingEnabled = true;
            this.primaryVoltageCbo.Items.AddRange(new object[] {
            "100V",
            "110V",
            "115V",
            "120V",
            "130V",
            "1.1kV",
            "3.3kV",
            "6.6kV",
            "10.75kV",
            "11.0kV",
            "15.75kV",
            "22.0kV",
            "33.0kV",
            "66.0kV",
            "110.0kV",
            "220.0kV",
            "400.0kV",
            "765.0kV"});
            this.primaryVoltageCbo.Location = new System.Drawing.Point(179, 30);
            this.primaryVoltageCbo.Name = "primaryVoltageCbo";
            this.primaryVoltageCbo.Size = new System.Drawing.Size(98, 21);
            this.primaryVoltageCbo.TabIndex = 0;
            this.primaryVoltageCbo.TextChanged += new System.EventHandler(this.primaryVoltageCbo_TextChanged);
            this.primaryVoltageCbo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.primaryVoltageCbo_KeyPress);
            this.primaryVoltageCbo.Leave += new System.EventHandler(this.primaryVoltageCbo_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Primary voltage (Line to Line)";
            // 
            // meterTypeGbx
            // 
            this.meterTypeGbx.Controls.Add(this.meterTypeCbo);
            this.meterTypeGbx.Controls.Add(this.meterTypeLbl);
            this.meterTypeGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.meterTypeGbx.Location = new System.Drawing.Point(0, 16);
            this.meterTypeGbx.Name = "meterTypeGbx";
            this.meterTypeGbx.Size = new System.Drawing.Size(1053, 60);
            this.meterTypeGbx.TabIndex = 11;
            this.meterTypeGbx.TabStop = false;
            this.meterTypeGbx.Text = "Meter Type";
            // 
            // meterTypeCbo
            // 
            this.meterTypeCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.meterTypeCbo.FormattingEnabled = true;
            this.meterTypeCbo.Items.AddRange(new object[] {
            "HT4",
            "HT3",
            "LT"});
            this.meterTypeCbo.Location = new System.Drawing.Point(93, 26);
            this.meterTypeCbo.Name = "meterTypeCbo";
            this.meterTypeCbo.Size = new System.Drawing.Size(170, 21);
            this.meterTypeCbo.TabIndex = 1;
            this.toolTip1.SetToolTip(this.meterTypeCbo, "Meter connection type");
            this.meterTypeCbo.SelectedIndexChanged += new System.EventHandler(this.meterTypeCbo_SelectedIndexChanged);
            // 
            // meterTypeLbl
            // 
            this.meterTypeLbl.AutoSize = true;
            this.meterTypeLbl.Location = new System.Drawing.Point(13, 29);
            this.meterTypeLbl.Name = "meterTypeLbl";
            this.meterTypeLbl.Size = new System.Drawing.Size(64, 13);
            this.meterTypeLbl.TabIndex = 0;
            this.meterTypeLbl.Text = "Meter Type:";
            // 
            // btnRead
            // 
            this.btnRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRead.Location = new System.Drawing.Point(867, 14);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(88, 23);
            this.btnRead.TabIndex = 0;
            this.btnRead.Text = "&Read";
            this.toolTip1.SetToolTip(this.btnRead, "Read the existing commissioning from the meter");
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnCommission
            // 
            this.btnCommission.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCommission.Location = new System.Drawing.Point(961, 14);
            this.btnCommission.Name = "btnCommission";
            this.btnCommission.Size = new System.Drawing.Size(88, 23);
            this.btnCommission.TabIndex = 1;
            this.btnCommission.Text = "&Commission";
            this.toolTip1.SetToolTip(this.btnCommission, "Set the selected commissioning to the meter");
            this.btnCommission.UseVisualStyleBackColor = true;
            this.btnCommission.Click += new System.EventHandler(this.btnCommission_Click);
            // 
            // btnCreateFile
            // 
            this.btnCreateFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateFile.Enabled = false;
            this.btnCreateFile.Location = new System.Drawing.Point(773, 14);
            this.btnCreateFile.Name = "btnCreateFile";
            this.btnCreateFile.Size = new System.Drawing.Size(88, 23);
            this.btnCreateFile.TabIndex = 2;
            this.btnCreateFile.Text = "&Save File";
            this.toolTip1.SetToolTip(this.btnCreateFile, "Creates an object file for the commissioning information");
            this.btnCreateFile.UseVisualStyleBackColor = true;
            this.btnCreateFile.Visible = false;
            this.btnCreateFile.Click += new System.EventHandler(this.btnCreateFile_Click);
            // 
            // cmbEnergyUnits
            // 
            this.cmbEnergyUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEnergyUnits.FormattingEnabled = true;
            this.cmbEnergyUnits.Location = new System.Drawing.Point(107, 34);
            this.cmbEnergyUnits.Name = "cmbEnergyUnits";
            this.cmbEnergyUnits.Size = new System.Drawing.Size(170, 21);
            this.cmbEnergyUnits.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cmbEnergyUnits, "Energy Unit type");
            this.cmbEnergyUnits.SelectedIndexChanged += new System.EventHandler(this.cmbEnergyUnits_SelectedIndexChanged);
            // 
            // cmbPowerUnits
            // 
            this.cmbPowerUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPowerUnits.FormattingEnabled = true;
            this.cmbPowerUnits.Location = new System.Drawing.Point(107, 73);
            this.cmbPowerUnits.Name = "cmbPowerUnits";
            this.cmbPowerUnits.Size = new System.Drawing.Size(170, 21);
            this.cmbPowerUnits.TabIndex = 3;
            this.toolTip1.SetToolTip(this.cmbPowerUnits, "Power Unit type");
            // 
            // cmbReadingPowerUnit
            // 
            this.cmbReadingPowerUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReadingPowerUnit.FormattingEnabled = true;
            this.cmbReadingPowerUnit.Location = new System.Drawing.Point(107, 74);
            this.cmbReadingPowerUnit.Name = "cmbReadingPowerUnit";
            this.cmbReadingPowerUnit.Size = new System.Drawing.Size(170, 21);
            this.cmbReadingPowerUnit.TabIndex = 3;
            this.toolTip1.SetToolTip(this.cmbReadingPowerUnit, "Power Unit type");
            this.cmbReadingPowerUnit.SelectedIndexChanged += new System.EventHandler(this.cmbReadingPowerUnit_SelectedIndexChanged);
            // 
            // cmbReadingEnergyUnit
            // 
            this.cmbReadingEnergyUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReadingEnergyUnit.FormattingEnabled = true;
            this.cmbReadingEnergyUnit.Location = new System.Drawing.Point(107, 35);
            this.cmbReadingEnergyUnit.Name = "cmbReadingEnergyUnit";
            this.cmbReadingEnergyUnit.Size = new System.Drawing.Size(170, 21);
            this.cmbReadingEnergyUnit.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cmbReadingEnergyUnit, "Energy Unit type");
            this.cmbReadingEnergyUnit.SelectedIndexChanged += new System.EventHandler(this.cmbReadingEnergyUnit_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCreateFile);
            this.groupBox1.Controls.Add(this.btnRead);
            this.groupBox1.Controls.Add(this.btnCommission);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 601);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1053, 45);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            // 
            // connectionDiagramPicBx
            // 
            this.connectionDiagramPicBx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.connectionDiagramPicBx.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.connectionDiagramPicBx.Location = new System.Drawing.Point(84, 314);
            this.connectionDiagramPicBx.Name = "connectionDiagramPicBx";
            this.connectionDiagramPicBx.Size = new System.Drawing.Size(882, 284);
            this.connectionDiagramPicBx.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.connectionDiagramPicBx.TabIndex = 16;
            this.connectionDiagramPicBx.TabStop = false;
            // 
            // errorProviderComm
            // 
            this.errorProviderComm.ContainerControl = this;
            // 
            // gbxUnitSetting
            // 
            this.gbxUnitSetting.Controls.Add(this.lblCLEMSupErrorMsg);
            this.gbxUnitSetting.Controls.Add(this.lblRollOverDaysCount);
            this.gbxUnitSetting.Controls.Add(this.lblNoRollOverDays);
            this.gbxUnitSetting.Controls.Add(this.cmbPowerUnits);
            this.gbxUnitSetting.Controls.Add(this.lblPowerUnits);
            this.gbxUnitSetting.Controls.Add(this.cmbEnergyUnits);
            this.gbxUnitSetting.Controls.Add(this.lblEnergyUnits);
            this.gbxUnitSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxUnitSetting.Location = new System.Drawing.Point(0, 214);
            this.gbxUnitSetting.Name = "gbxUnitSetting";
            this.gbxUnitSetting.Size = new System.Drawing.Size(1053, 115);
            this.gbxUnitSetting.TabIndex = 17;
            this.gbxUnitSetting.TabStop = false;
            this.gbxUnitSetting.Text = "Meter Display Unit Setting";
            // 
            // lblCLEMSupErrorMsg
            // 
            this.lblCLEMSupErrorMsg.AutoSize = true;
            this.lblCLEMSupErrorMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCLEMSupErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.lblCLEMSupErrorMsg.Location = new System.Drawing.Point(245, 11);
            this.lblCLEMSupErrorMsg.Name = "lblCLEMSupErrorMsg";
            this.lblCLEMSupErrorMsg.Size = new System.Drawing.Size(0, 13);
            this.lblCLEMSupErrorMsg.TabIndex = 6;
            this.lblCLEMSupErrorMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRollOverDaysCount
            // 
            this.lblRollOverDaysCount.AutoSize = true;
            this.lblRollOverDaysCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRollOverDaysCount.Location = new System.Drawing.Point(487, 37);
            this.lblRollOverDaysCount.Name = "lblRollOverDaysCount";
            this.lblRollOverDaysCount.Size = new System.Drawing.Size(0, 13);
            this.lblRollOverDaysCount.TabIndex = 5;
            // 
            // lblNoRollOverDays
            // 
            this.lblNoRollOverDays.AutoSize = true;
            this.lblNoRollOverDays.Location = new System.Drawing.Point(296, 37);
            this.lblNoRollOverDays.Name = "lblNoRollOverDays";
            this.lblNoRollOverDays.Size = new System.Drawing.Size(0, 13);
            this.lblNoRollOverDays.TabIndex = 4;
            // 
            // lblPowerUnits
            // 
            this.lblPowerUnits.AutoSize = true;
            this.lblPowerUnits.Location = new System.Drawing.Point(19, 76);
            this.lblPowerUnits.Name = "lblPowerUnits";
            this.lblPowerUnits.Size = new System.Drawing.Size(37, 13);
            this.lblPowerUnits.TabIndex = 2;
            this.lblPowerUnits.Text = "Power";
            // 
            // lblEnergyUnits
            // 
            this.lblEnergyUnits.AutoSize = true;
            this.lblEnergyUnits.Location = new System.Drawing.Point(19, 37);
            this.lblEnergyUnits.Name = "lblEnergyUnits";
            this.lblEnergyUnits.Size = new System.Drawing.Size(40, 13);
            this.lblEnergyUnits.TabIndex = 0;
            this.lblEnergyUnits.Text = "Energy";
            // 
            // gbxReadingUnitSetting
            // 
            this.gbxReadingUnitSetting.Controls.Add(this.lblReadingUnitErrMsg);
            this.gbxReadingUnitSetting.Controls.Add(this.cmbReadingPowerUnit);
            this.gbxReadingUnitSetting.Controls.Add(this.lblReadPowerUnit);
            this.gbxReadingUnitSetting.Controls.Add(this.cmbReadingEnergyUnit);
            this.gbxReadingUnitSetting.Controls.Add(this.lblReadEnergyUnit);
            this.gbxReadingUnitSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxReadingUnitSetting.Location = new System.Drawing.Point(0, 329);
            this.gbxReadingUnitSetting.Name = "gbxReadingUnitSetting";
            this.gbxReadingUnitSetting.Size = new System.Drawing.Size(1053, 115);
            this.gbxReadingUnitSetting.TabIndex = 18;
            this.gbxReadingUnitSetting.TabStop = false;
            this.gbxReadingUnitSetting.Text = "Meter Reading Unit Setting";
            // 
            // lblReadPowerUnit
            // 
            this.lblReadPowerUnit.AutoSize = true;
            this.lblReadPowerUnit.Location = new System.Drawing.Point(19, 77);
            this.lblReadPowerUnit.Name = "lblReadPowerUnit";
            this.lblReadPowerUnit.Size = new System.Drawing.Size(37, 13);
            this.lblReadPowerUnit.TabIndex = 2;
            this.lblReadPowerUnit.Text = "Power";
            // 
            // lblReadEnergyUnit
            // 
            this.lblReadEnergyUnit.AutoSize = true;
            this.lblReadEnergyUnit.Location = new System.Drawing.Point(19, 38);
            this.lblReadEnergyUnit.Name = "lblReadEnergyUnit";
            this.lblReadEnergyUnit.Size = new System.Drawing.Size(40, 13);
            this.lblReadEnergyUnit.TabIndex = 0;
            this.lblReadEnergyUnit.Text = "Energy";
            // 
            // lblReadingUnitErrMsg
            // 
            this.lblReadingUnitErrMsg.AutoSize = true;
            this.lblReadingUnitErrMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReadingUnitErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblReadingUnitErrMsg.Location = new System.Drawing.Point(245, 11);
            this.lblReadingUnitErrMsg.Name = "lblReadingUnitErrMsg";
            this.lblReadingUnitErrMsg.Size = new System.Drawing.Size(0, 13);
            this.lblReadingUnitErrMsg.TabIndex = 7;
            this.lblReadingUnitErrMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MeterTypeAndCommissioningConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Caption = "Commissioning";
            this.Name = "MeterTypeAndCommissioningConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Actions_Child;
            this.Size = new System.Drawing.Size(1053, 670);
            this.Load += new System.EventHandler(this.MeterTypeAndCommissioningConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.MeterTypeAndCommissioningConfigFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.commissioningGbx.ResumeLayout(false);
            this.commissioningGbx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryCurrentNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryCurrentNud)).EndInit();
            this.meterTypeGbx.ResumeLayout(false);
            this.meterTypeGbx.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.connectionDiagramPicBx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderComm)).EndInit();
            this.gbxUnitSetting.ResumeLayout(false);
            this.gbxUnitSetting.PerformLayout();
            this.gbxReadingUnitSetting.ResumeLayout(false);
            this.gbxReadingUnitSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
