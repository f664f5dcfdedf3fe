/*
 * Edits a transducer's input configuration: the measuring method and wiring, the voltage and
 * current transformer ratios for one or three channels, and the maximum demand integration time.
 * The constructor fills the method combo, then UpdateParameters copies Config into the controls
 * and maps the stored method back to combo indexes. Every edit goes through CheckChanged, which
 * validates the boxes, picks a wiring picture and compares the controls with Config to set
 * IsDirty. A change of method index goes through ChangeVoltageRatio, which rescales voltages by
 * sqrt(3) across the single phase boundary and copies channel 1 into channels 2 and 3.
 * applyBtn_Click writes Config, restores the old values if a connected write fails, and otherwise
 * rescales dependent analogue breakpoints and pulse constants by the change in ratio, while
 * DoAddPrintParameters builds positional caption and value lists for a report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Configuration;
using ValneVik.Forms;
using Microsoft.Reporting.WinForms;

namespace ValneVik.Frames.Config
{
    /// <summary>
    /// Frame bound to the transducer's InputConfig through the Config property. Three parallel sets
    /// of edit boxes map onto indexes 0, 1 and 2 of the Config voltage and current arrays, with
    /// sets 1 and 2 visible only for the independent method.
    /// </summary>
    public class InputConfigFrame : BasePTConfigFrame
    {
        /// <summary>
        /// True when CheckChanged last found the ratios of any channel, or the selected method,
        /// different from Config. applyBtn_Click reads it to decide whether dependent analogue and
        /// pulse outputs are rescaled, and clears it at the end.
        /// </summary>
        private bool _systemConfigurationChanged;
        /// <summary>
        /// Designer container, disposed in Dispose together with every component created with it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Localized coupling choices loaded into couplingCbo when the method index is 0 (4-wire).
        /// </summary>
        private Components.stringList coupling4wireSL;
        /// <summary>
        /// Localized coupling choices loaded into couplingCbo when the method index is 1 (3-wire).
        /// </summary>
        private Components.stringList coupling3wireSL;
        private ToolTip inputFrameTtp;
        private ErrorProvider inputFrameEpr;
        /// <summary>
        /// Tooltip format strings. Entries 0 to 4 take a minimum and a maximum for primary voltage,
        /// secondary voltage, primary current, secondary current and integration time, in that
        /// order.
        /// </summary>
        private Components.stringList toolTipSL;
        /// <summary>
        /// Error format strings, indexed the same way as toolTipSL. Entries 0 to 3 are also reused
        /// for the L2 and L3 boxes through i % 4 in CheckChanged.
        /// </summary>
        private Components.stringList errorProviderSL;
        private Panel panel1;
        private GroupBox ratedValuesGB;
        /// <summary>
        /// Channel 1 (L1) boxes. The primary voltage box is in kV, while Config stores volts, so
        /// every transfer multiplies or divides by 1000.
        /// </summary>
        private Evnevio.Components.Common.FloatTextBox currentSecEdt;
        private Evnevio.Components.Common.FloatTextBox currentPriEdt;
        private Evnevio.Components.Common.FloatTextBox voltageSecEdt;
        private Evnevio.Components.Common.FloatTextBox voltagePriEdt;
        private Label secondaryLbl;
        private Label primaryLbl;
        private Label currentSecLbl;
        private Label currentPriLbl;
        private Label line2lineVoltageSecLbl;
        private Label line2lineVoltagePriLbl;
        private Label currentLbl;
        private Label line2lineVoltageLbl;
        private ImageList systemConfigurationImagesIL;
        private Components.stringList pictureNameSL;
        /// <summary>
        /// Holds the method, coupling, picture and maximum demand controls.
        /// systemConfigurationCbo_SelectedIndexChanged moves it depending on whether the L2 and L3
        /// boxes are shown.
        /// </summary>
        private Panel panelMethodAndMD;
        private PictureBox systemConfigurationPbx;
        private Label couplingLbl;
        /// <summary>
        /// Maximum demand group, hidden only while the independent method is selected.
        /// </summary>
        private GroupBox maximumDemandGbx;
        private Evnevio.Components.Common.UIntTextBox integrationTimeUtb;
        private Label integrationTimeUnitLbl;
        private Label integrationTimeLbl;
        private Label measureMethodLbl;
        /// <summary>
        /// Coupling choices for the selected method. Its items are rebuilt on every method change,
        /// so its index only has meaning together with systemConfigurationCbo's index.
        /// </summary>
        private ComboBox couplingCbo;
        /// <summary>
        /// Method combo. Index 0 is 4-wire, 1 is 3-wire, 2 is single phase and 3 is independent,
        /// matching GetSelectedMeasuringMethod and the picture table.
        /// </summary>
        private ComboBox systemConfigurationCbo;
        /// <summary>
        /// Channel L3 set, shown only for the independent method. Its fields are read from and
        /// written to index 2 of the Config arrays.
        /// </summary>
        private GroupBox groupBoxL3;
        private Evnevio.Components.Common.FloatTextBox currentSecEdt3;
        private Evnevio.Components.Common.FloatTextBox currentPriEdt3;
        private Evnevio.Components.Common.FloatTextBox voltageSecEdt3;
        private Evnevio.Components.Common.FloatTextBox voltagePriEdt3;
        private Label secondaryLbl3;
        private Label primaryLbl3;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        /// <summary>
        /// Channel L2 set, shown only for the independent method. Its fields are read from and
        /// written to index 1 of the Config arrays.
        /// </summary>
        private GroupBox groupBoxL2;
        private Evnevio.Components.Common.FloatTextBox currentSecEdt2;
        private Evnevio.Components.Common.FloatTextBox currentPriEdt2;
        private Evnevio.Components.Common.FloatTextBox voltageSecEdt2;
        private Evnevio.Components.Common.FloatTextBox voltagePriEdt2;
        private Label secondaryLbl2;
        private Label primaryLbl2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        /// <summary>
        /// Combo index of the method that the voltage fields currently reflect, or -1 before
        /// UpdateParameters first sets it. ChangeVoltageRatio compares it with the combo to decide
        /// whether to rescale and by which factor, then stores the new index.
        /// </summary>
        private int _selectedMeasuringMethod = -1;
        /// <summary>
        /// Localized method names. The number of items copied from it decides whether the fourth,
        /// independent entry is present in systemConfigurationCbo.
        /// </summary>
        private Components.stringList measurementSL;
        #region Constructor/Initializers
        /// <summary>
        /// Typed view of BaseObject. The setter stores into the base, so Config and BaseObject
        /// always refer to the same object.
        /// </summary>
        internal InputConfig Config
        {
            get { return (InputConfig)BaseObject; }
            set { BaseObject = value; }
        }
        /// <summary>Constructor</summary>
        /// <param name="transducer">Connection information of connected transducer</param>
        public InputConfigFrame(ProTransducer transducer)
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Input config frame.", new StackFrame(true)));
            _transducer = transducer;
            // Config has to be set before UpdateParameters below, which reads every field, the
            // method and the integration time from it.
            Config = _transducer.InputConfig;
            InitializeComponent();

            // Replaces the designer's four method items with the localized list from
            // measurementSL.
            InitialazeSystemConfigurationCbo();
            // Passing false forces a full rebuild that keeps the current index, then removes the
            // independent entry if a connected device does not support it.
            CheckCapabilities(false);
            // Loads Config into the controls and leaves the frame clean.
            UpdateParameters();
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Input config frame.", new StackFrame(true)));
        }

        /// <summary>Checks if all frame combos are initialized properly and if not sets its items.</summary>
        /// <param name="isUpdating">Call resulted from UpdateParameter method if true</param>
        private void CheckCapabilities(bool isUpdating)
        {
            // A full rebuild restores the previous selected index, so rebuilding the list does not
            // lose the user's choice.
            if (!isUpdating)
            {
                int index = systemConfigurationCbo.SelectedIndex;
                systemConfigurationCbo.Items.Clear();
                systemConfigurationCbo.Items.AddRange(measurementSL.Items);
                // The saved index must be below the new item count, or ComboBox rejects it with
                // ArgumentOutOfRangeException. A saved index of -1 leaves nothing selected.
                systemConfigurationCbo.SelectedIndex = index;
            }
            // The fourth entry, independent measuring, is only offered when a connected device
            // reports support for it. When disconnected, the list is left as it is.
            if (!Capabilities.IndependantMeasuring && _transducer.IsConnected && systemConfigurationCbo.Items.Count >= 4)
            {
                // Index 3 is the independent method, the same index GetSelectedMeasuringMethod
                // maps to MeasuringMethod.Independent.
                systemConfigurationCbo.Items.RemoveAt(3);
            }
            if (Capabilities.IndependantMeasuring && _transducer.IsConnected && systemConfigurationCbo.Items.Count < 4)
            {
                // Restores the full list when support is reported after the entry was removed. The
                // list only grows here, so the saved index stays valid.
                int index = systemConfigurationCbo.SelectedIndex;
                systemConfigurationCbo.Items.Clear();
                systemConfigurationCbo.Items.AddRange(measurementSL.Items);
                systemConfigurationCbo.SelectedIndex = index;
            }
        }

        /// <summary>Initializes combobox for configuration measuring method</summary>
        private void InitialazeSystemConfigurationCbo()
        {
            // Suspending layout around the refill avoids a relayout for each added item.
            systemConfigurationCbo.SuspendLayout();
            systemConfigurationCbo.Items.Clear();
            systemConfigurationCbo.Items.AddRange(measurementSL.Items);
            systemConfigurationCbo.ResumeLayout();
        }


        /// <summary>Chooses system configuration picture</summary>
        private void ChooseSystemConfigurationPicture()
        {
            // The primary voltage is shown in kV, hence the factor 1000, which makes the VT ratio
            // volts per volt. A ratio of exactly 1, or 0, counts as "no transformer" when picking
            // the picture.
            float VTRatio = voltagePriEdt.Value * 1000 / voltageSecEdt.Value;
            // Both ratios divide by the secondary value. A secondary of 0 yields infinity or NaN,
            // which the != 0 and != 1 checks below treat like a ratio that differs from 1.
            float CTRatio = currentPriEdt.Value / currentSecEdt.Value;

            // The image table holds four pictures per wiring. The offset is 0 for both CT and VT,
            // +1 for CT only, +2 for VT only and +3 for neither. For example, 3-wire with coupling
            // 2 and CT only gives 8 + 2*4 + 1 = 17.
            int index = 0;
            // With no method selected (-1) no case matches, and index stays 0 before the offset is
            // added.
            switch (systemConfigurationCbo.SelectedIndex)
            {
                case 0:
                    // For example, 4-wire with coupling 1 gives 4, so indexes 4 to 7 are the
                    // second 4-wire group.
                    index = couplingCbo.SelectedIndex * 4;
                    break;
                case 1:
                    index = 8 + couplingCbo.SelectedIndex * 4;
                    break;
                case 2:
                    index = 28;
                    break;
                case 3:
                    index = 32;
                    break;
            }

            // The independent method has a single picture, so no CT/VT offset is added to index
            // 32.
            if (systemConfigurationCbo.SelectedIndex != 3)
            {
                if (CTRatio != 0 && CTRatio != 1 && VTRatio != 0 && VTRatio != 1)
                {
                    index = index;
                }
                else if (CTRatio != 0 && CTRatio != 1)
                {
                    // Only the current ratio differs from 1 or 0, so the picture without a voltage
                    // transformer is chosen.
                    index += 1;
                }
                else if (VTRatio != 0 && VTRatio != 1)
                {
                    // Only the voltage ratio differs from 1 or 0, so the picture without a current
                    // transformer is chosen.
                    index += 2;
                }
                else
                {
                    // Neither ratio differs from 1 or 0, so the direct-connection picture is
                    // chosen.
                    index += 3;
                }
            }
            // Cases 0..31 follow the 4-wire, 3-wire, 3-wire L1L2, L2L3 and L3L1 groups in blocks
            // of four, then single phase, with 32 for the independent method. Any other index
            // falls back to the first 4-wire picture.
            switch (index)
            {
                // 4 wire asymmetric
                case 0:
                    // Within each group of four, offsets 0 and 2 share one resource, so the
                    // CT-and-VT and VT-only cases show the same picture. The same holds for 4 and
                    // 6, 8 and 10, and so on up to 28 and 30.
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_4w_B0988_Model__2_;
                    break;
                case 1:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_4w_B0987_Model__2_;
                    break;
                case 2:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_4w_B0988_Model__2_;
                    break;
                case 3:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_4w_B0986_Model__2_;
                    break;
                case 4:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_4w_B0991_Model__2_;
                    break;
                case 5:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_4w_B0990_Model__2_;
                    break;
                case 6:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_4w_B0991_Model__2_;
                    break;
                case 7:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_4w_B0989_Model__2_;
                    break;
                case 8:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_B0994_Model__2_;
                    break;
                case 9:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_B0993_Model__2_;
                    break;
                case 10:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_B0994_Model__2_;
                    break;
                case 11:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_B0992_Model__2_;
                    break;
                case 12:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_B0998_Model__2_;
                    break;
                case 13:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_B0997_Model__2_;
                    break;
                case 14:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_B0998_Model__2_;
                    break;
                case 15:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_B0996_Model__2_;
                    break;
                case 16:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L1L2_B1001_Model__2_;
                    break;
                case 17:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L1L2_B1000_Model__2_;
                    break;
                case 18:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L1L2_B1001_Model__2_;
                    break;
                case 19:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L1L2_B0999_Model__2_;
                    break;
                case 20:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L2L3_B1004_Model__2_;
                    break;
                case 21:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L2L3_B1003_Model__2_;
                    break;
                case 22:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L2L3_B1004_Model__2_;
                    break;
                case 23:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L2L3_B1002_Model__2_;
                    break;
                case 24:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L3L1_B1007_Model__2_;
                    break;
                case 25:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L3L1_B1006_Model__2_;
                    break;
                case 26:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L3L1_B1007_Model__2_;
                    break;
                case 27:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_3w_L3L1_B1005_Model__2_;
                    break;
                case 28:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_1_fas_B1010_Model__2_;
                    break;
                case 29:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_1_fas_B1009_Model__2_;
                    break;
                case 30:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_1_fas_B1010_Model__2_;
                    break;
                case 31:
                    systemConfigurationPbx.Image = Properties.Resources.Programm_1_fas_B1008_Model__2_;
                    break;
                case 32:
                    // Index 32 is reached only from the independent method, which skips the CT/VT
                    // offset.
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_isolated_current_B1039_Model__2_;
                    break;
                default:
                    // Any index outside 0 to 32 shows the same picture as index 0.
                    systemConfigurationPbx.Image = Properties.Resources.Programm_3_element_4w_B0988_Model__2_;
                    break;
            }
        }

        #endregion Constructor/Initializers

        #region Frame building overrides
        /// <summary>Updates the voltage and current ratio controls of the frame</summary>
        private void UpdateCTVTControls()
        {
            // In star-ground mode, the voltages are line-to-neutral, so the line-to-line limits
            // are divided by sqrt(3). For example, the secondary range 100..693 V becomes about
            // 57.7..400 V.
            float factor = Config.MeasuringMethod == MeasuringMethod.SinglePhase ? (float)Math.Sqrt(3) : 1;

            // The voltage caption follows the stored method. ChangeVoltageRatio switches it again
            // when the user moves into or out of single phase.
            if (Config.MeasuringMethod == MeasuringMethod.SinglePhase)
            {
                line2lineVoltageLbl.Text = Properties.Resources.LineToNeutralVoltage;
            }
            else
            {
                line2lineVoltageLbl.Text = Properties.Resources.LineToLineVoltage;
            }
            // The primary minimum of 10 V is expressed in kV as 0.01, or about 0.00577 in
            // star-ground mode.
            voltagePriEdt.MinValue = 10 / (1000 * factor);
            // The primary upper limit is 10000 kV in either mode, so it is not divided by the
            // factor.
            voltagePriEdt.MaxValue = 10000;
            // Secondary limits are 100 to 693 V line-to-line, divided by the factor in single
            // phase.
            voltageSecEdt.MinValue = 100 / factor;
            voltageSecEdt.MaxValue = 693 / factor;
            // Current limits do not depend on the method: 0.1 A to 1,000,000 A primary and 1 A to
            // 5 A secondary.
            currentPriEdt.MinValue = (float)0.1;
            currentPriEdt.MaxValue = 1000000;
            currentSecEdt.MinValue = 1;
            currentSecEdt.MaxValue = 5;
            // Integration time is limited to 1..60. applyBtn_Click casts it to ushort, and this
            // range keeps that cast lossless.
            integrationTimeUtb.MinValue = 1;
            integrationTimeUtb.MaxValue = 60;

            #region Update for 3 sets of parameters
            // Each array holds the boxes of channels 1, 2 and 3 in that order, so index i of an
            // array matches index i of the Config arrays.
            Evnevio.Components.Common.FloatTextBox[] vp = { voltagePriEdt, voltagePriEdt2, voltagePriEdt3 };
            Evnevio.Components.Common.FloatTextBox[] vs = { voltageSecEdt, voltageSecEdt2, voltageSecEdt3 };
            Evnevio.Components.Common.FloatTextBox[] cp = { currentPriEdt, currentPriEdt2, currentPriEdt3 };
            Evnevio.Components.Common.FloatTextBox[] cs = { currentSecEdt, currentSecEdt2, currentSecEdt3 };
            for (int i = 0; i < 3; i++)
            {
                // Sets 1 and 2 take set 0's limits, as a change of method gives them.
                vp[i].MinValue = vp[0].MinValue;
                vp[i].MaxValue = vp[0].MaxValue;
                vs[i].MinValue = vs[0].MinValue;
                vs[i].MaxValue = vs[0].MaxValue;
                cp[i].MinValue = cp[0].MinValue;
                cp[i].MaxValue = cp[0].MaxValue;
                cs[i].MinValue = cs[0].MinValue;
                cs[i].MaxValue = cs[0].MaxValue;
                // Config holds primary voltage in volts, while the control shows kV.
                float valueV = Config.VoltagePrimary[i] / 1000;
                // For example, 20000 V in Config is shown as 20 in the kV box.
                vp[i].Text = MainFrame.GetDisplayFormat(valueV);
                vs[i].Text = MainFrame.GetDisplayFormat(Config.VoltageSecondary[i]);
                cp[i].Text = MainFrame.GetDisplayFormat(Config.CurrentPrimary[i]);
                cs[i].Text = MainFrame.GetDisplayFormat(Config.CurrentSecondary[i]);
            }
            #endregion
        }
        /// <summary>
        /// Reloads every control from Config in a fixed order: limits and values first, then
        /// tooltips that print those limits, then the method combos, the integration time and the
        /// capability check, ending with a clean frame.
        /// </summary>
        protected override void UpdateParameters()
        {
            SuspendLayout();
            // Limits must be set before DoUpdateFrame, whose tooltips are built from the current
            // Min and Max values.
            UpdateCTVTControls();
            DoUpdateFrame();

            // This mapping must stay the inverse of GetSelectedMeasuringMethod. The combo index is
            // stored in _selectedMeasuringMethod first, so the SelectedIndexChanged handler sees
            // no method change and does not rescale the voltages just loaded. S4Asymmetric and any
            // other value fall to the default case.
            switch (Config.MeasuringMethod)
            {
                case MeasuringMethod.SinglePhase:
                    _selectedMeasuringMethod = 2;
                    // Setting the combo index fires systemConfigurationCbo_SelectedIndexChanged,
                    // which refills couplingCbo and selects its first entry. Single phase keeps
                    // that entry, L1.
                    systemConfigurationCbo.SelectedIndex = 2;
                    break;
                // TwoElementAsymetricalD is coupling 0 of the 3-wire method, the first
                // coupling3wireSL entry.
                case MeasuringMethod.TwoElementAsymetricalD:
                    _selectedMeasuringMethod = 1;
                    systemConfigurationCbo.SelectedIndex = 1;
                    // The coupling is set after the method index because the method handler has
                    // just refilled the coupling list and selected index 0.
                    couplingCbo.SelectedIndex = 0;
                    break;
                case MeasuringMethod.TwoElementBalanced:
                    _selectedMeasuringMethod = 1;
                    systemConfigurationCbo.SelectedIndex = 1;
                    couplingCbo.SelectedIndex = 1;
                    break;
                // ThreeElementBalanced is 4-wire coupling 1. Unlisted values such as
                // ThreeElementAsymetricalY fall to the default case, which is 4-wire coupling 0.
                case MeasuringMethod.ThreeElementBalanced:
                    _selectedMeasuringMethod = 0;
                    systemConfigurationCbo.SelectedIndex = 0;
                    couplingCbo.SelectedIndex = 1;
                    break;
                case MeasuringMethod.TwoElementBalancedSystemLoadU12:
                    _selectedMeasuringMethod = 1;
                    systemConfigurationCbo.SelectedIndex = 1;
                    // U12, U23 and U31 loads are 3-wire couplings 2, 3 and 4, in the same order
                    // GetSelectedMeasuringMethod reads them back.
                    couplingCbo.SelectedIndex = 2;
                    break;
                case MeasuringMethod.TwoElementBalancedSystemLoadU23:
                    _selectedMeasuringMethod = 1;
                    systemConfigurationCbo.SelectedIndex = 1;
                    couplingCbo.SelectedIndex = 3;
                    break;
                case MeasuringMethod.TwoElementBalancedSystemLoadU31:
                    _selectedMeasuringMethod = 1;
                    systemConfigurationCbo.SelectedIndex = 1;
                    couplingCbo.SelectedIndex = 4;
                    break;
                case MeasuringMethod.Independent:
                    _selectedMeasuringMethod = 3;
                    systemConfigurationCbo.SelectedIndex = 3;
                    // For the independent method, coupling 0 is the single placeholder entry that
                    // the method handler adds.
                    couplingCbo.SelectedIndex = 0;
                    break;
                default:
                    _selectedMeasuringMethod = 0;
                    systemConfigurationCbo.SelectedIndex = 0;
                    couplingCbo.SelectedIndex = 0;
                    break;
            }
            // Setting the text fires integrationTimeUtb_TextChanged and marks the frame dirty. The
            // reset to clean below undoes that.
            integrationTimeUtb.Text = Config.IntegrationTimeMD.ToString();
            // The capability check runs after the selection is set, so dropping the fourth item
            // only happens when independent measuring is not supported.
            CheckCapabilities(true);
            // Filling the controls fires CheckChanged, which marks the frame dirty. Freshly loaded
            // values are reset to clean here.
            IsDirty = false;
            // Resumes the layout suspended at the start, after all controls and the dirty flag are
            // settled.
            ResumeLayout();
        }

        /// <summary>
        /// Sets a range tooltip on every edit box from toolTipSL format strings and each box's
        /// current MinValue and MaxValue. It has to run again after any limit change, which is why
        /// UpdateParameters and ChangeVoltageRatio both call it.
        /// </summary>
        private void DoUpdateFrame()
        {
            inputFrameTtp.SetToolTip(voltagePriEdt, string.Format(toolTipSL.Items[0], MainFrame.GetDisplayFormat(voltagePriEdt.MinValue), MainFrame.GetDisplayFormat(voltagePriEdt.MaxValue)));
            inputFrameTtp.SetToolTip(voltageSecEdt, string.Format(toolTipSL.Items[1], MainFrame.GetDisplayFormat(voltageSecEdt.MinValue), MainFrame.GetDisplayFormat(voltageSecEdt.MaxValue)));
            inputFrameTtp.SetToolTip(currentPriEdt, string.Format(toolTipSL.Items[2], MainFrame.GetDisplayFormat(currentPriEdt.MinValue), MainFrame.GetDisplayFormat(currentPriEdt.MaxValue)));
            inputFrameTtp.SetToolTip(currentSecEdt, string.Format(toolTipSL.Items[3], MainFrame.GetDisplayFormat(currentSecEdt.MinValue), MainFrame.GetDisplayFormat(currentSecEdt.MaxValue)));
            inputFrameTtp.SetToolTip(integrationTimeUtb, string.Format(toolTipSL.Items[4], MainFrame.GetDisplayFormat(integrationTimeUtb.MinValue), MainFrame.GetDisplayFormat(integrationTimeUtb.MaxValue)));

            // Channel 2 and 3 boxes reuse format entries 0 to 3 of channel 1, so they show the
            // same kind of range text with their own limits.
            inputFrameTtp.SetToolTip(voltagePriEdt2, string.Format(toolTipSL.Items[0], MainFrame.GetDisplayFormat(voltagePriEdt2.MinValue), MainFrame.GetDisplayFormat(voltagePriEdt2.MaxValue)));
            inputFrameTtp.SetToolTip(voltageSecEdt2, string.Format(toolTipSL.Items[1], MainFrame.GetDisplayFormat(voltageSecEdt2.MinValue), MainFrame.GetDisplayFormat(voltageSecEdt2.MaxValue)));
            inputFrameTtp.SetToolTip(currentPriEdt2, string.Format(toolTipSL.Items[2], MainFrame.GetDisplayFormat(currentPriEdt2.MinValue), MainFrame.GetDisplayFormat(currentPriEdt2.MaxValue)));
            inputFrameTtp.SetToolTip(currentSecEdt2, string.Format(toolTipSL.Items[3], MainFrame.GetDisplayFormat(currentSecEdt2.MinValue), MainFrame.GetDisplayFormat(currentSecEdt2.MaxValue)));
            inputFrameTtp.SetToolTip(integrationTimeUtb, string.Format(toolTipSL.Items[4], MainFrame.GetDisplayFormat(integrationTimeUtb.MinValue), MainFrame.GetDisplayFormat(integrationTimeUtb.MaxValue)));

            inputFrameTtp.SetToolTip(voltagePriEdt3, string.Format(toolTipSL.Items[0], MainFrame.GetDisplayFormat(voltagePriEdt3.MinValue), MainFrame.GetDisplayFormat(voltagePriEdt3.MaxValue)));
            inputFrameTtp.SetToolTip(voltageSecEdt3, string.Format(toolTipSL.Items[1], MainFrame.GetDisplayFormat(voltageSecEdt3.MinValue), MainFrame.GetDisplayFormat(voltageSecEdt3.MaxValue)));
            inputFrameTtp.SetToolTip(currentPriEdt3, string.Format(toolTipSL.Items[2], MainFrame.GetDisplayFormat(currentPriEdt3.MinValue), MainFrame.GetDisplayFormat(currentPriEdt3.MaxValue)));
            inputFrameTtp.SetToolTip(currentSecEdt3, string.Format(toolTipSL.Items[3], MainFrame.GetDisplayFormat(currentSecEdt3.MinValue), MainFrame.GetDisplayFormat(currentSecEdt3.MaxValue)));
            inputFrameTtp.SetToolTip(integrationTimeUtb, string.Format(toolTipSL.Items[4], MainFrame.GetDisplayFormat(integrationTimeUtb.MinValue), MainFrame.GetDisplayFormat(integrationTimeUtb.MaxValue)));


        }
        /// <summary>
        /// Order matters here. The base frame switches culture first, ApplyCulture then
        /// retranslates this frame's controls, and only after that are the coupling list, captions
        /// and values rebuilt from the translated lists.
        /// </summary>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);
            SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(GetType());
            Helpers.ApplyCulture(this, cultureInfo);
            // Language changes rename the labels, so the combo handler and a full refresh are run
            // again to rebuild the coupling items and the voltage label text.
            systemConfigurationCbo_SelectedIndexChanged(this, null);
            // UpdateParameters reloads the values and the method selection, so the rebuilt combos
            // again match Config.
            UpdateParameters();
            ResumeLayout();
        }

        #endregion Frame building overrides
        protected override bool ReadConfiguration()
        {
            // Reads the input configuration from the device into Config. The detailed result stays
            // in _transmitResult.
            _transmitResult = Config.Read();
            // When not connected, an unexpected error from the read is accepted as success, so the
            // frame can still be shown and edited offline.
            if (!_transducer.IsConnected && _transmitResult.Includes(TransmitResults.trNotConnected))
            {
                return true;
            }
            // Connected, or with any result other than not-connected, the outcome is the read's
            // own success.
            return _transmitResult.Success();
        }
        /// <summary>Auto calculates voltage ratios when measuring method changes.</summary>
        private void ChangeVoltageRatio()
        {
            // Runs only when the method index actually changed. Leaving star-ground multiplies the
            // voltages and limits by sqrt(3), and entering it divides them. Any other change uses
            // factor 1, which just re-syncs sets 2 and 3.
            if (_selectedMeasuringMethod != systemConfigurationCbo.SelectedIndex)
            {
                // The factor stays 1 when both indexes are on the same side of single phase, for
                // example 4-wire to 3-wire. In that case the values and limits are only copied
                // into sets 2 and 3.
                float factor = 1;
                if (_selectedMeasuringMethod == 2 && systemConfigurationCbo.SelectedIndex != 2)
                {
                    // When leaving single phase, for example, 57.7 V becomes about 57.7 * 1.732 =
                    // 100 V, and the limits 57.7..400 return to 100..693.
                    factor = (float)Math.Sqrt(3);
                    line2lineVoltageLbl.Text = Properties.Resources.LineToLineVoltage;
                }
                else if (_selectedMeasuringMethod != 2 && systemConfigurationCbo.SelectedIndex == 2)
                {
                    // When entering single phase, for example, 400 V becomes about 400 / 1.732 =
                    // 230.9 V.
                    factor = 1 / (float)Math.Sqrt(3);
                    line2lineVoltageLbl.Text = Properties.Resources.LineToNeutralVoltage;
                }
                // Only the primary maximum is fixed. The primary minimum and both secondary limits
                // are scaled by the factor.
                voltagePriEdt.MaxValue = 10000;
                // The limits go through the display format and back, so they hold the same rounded
                // value the user sees. This keeps a value shown at the limit from failing
                // validation.
                voltagePriEdt.MinValue = float.Parse(MainFrame.GetDisplayFormat(voltagePriEdt.MinValue * factor));
                // float.Parse(string) uses the current culture, so the text from GetDisplayFormat
                // must be written in that culture's number format.
                voltageSecEdt.MaxValue = float.Parse(MainFrame.GetDisplayFormat(voltageSecEdt.MaxValue * factor));
                voltageSecEdt.MinValue = float.Parse(MainFrame.GetDisplayFormat(voltageSecEdt.MinValue * factor));
                // Value is read before Text is replaced. Writing Text fires CheckChanged for each
                // box.
                voltagePriEdt.Text = MainFrame.GetDisplayFormat(voltagePriEdt.Value * factor);
                voltageSecEdt.Text = MainFrame.GetDisplayFormat(voltageSecEdt.Value * factor);

                // Sets 2 and 3 take set 0's limits and values, so switching into the independent
                // method starts every channel from the same ratios.
                voltagePriEdt2.MaxValue = voltagePriEdt.MaxValue;
                voltagePriEdt2.MinValue = voltagePriEdt.MinValue;
                voltageSecEdt2.MaxValue = voltageSecEdt.MaxValue;
                voltageSecEdt2.MinValue = voltageSecEdt.MinValue;
                voltagePriEdt2.Text = voltagePriEdt.Text;
                voltageSecEdt2.Text = voltageSecEdt.Text;

                voltagePriEdt3.MaxValue = voltagePriEdt.MaxValue;
                voltagePriEdt3.MinValue = voltagePriEdt.MinValue;
                voltageSecEdt3.MaxValue = voltageSecEdt.MaxValue;
                voltageSecEdt3.MinValue = voltageSecEdt.MinValue;
                voltagePriEdt3.Text = voltagePriEdt.Text;
                voltageSecEdt3.Text = voltageSecEdt.Text;

                // Current limits do not depend on the method, so channel 1's current limits and
                // text are copied without any factor.
                currentPriEdt2.MaxValue = currentPriEdt.MaxValue;
                currentPriEdt2.MinValue = currentPriEdt.MinValue;
                currentPriEdt2.Text = currentPriEdt.Text;
                currentSecEdt2.MaxValue = currentSecEdt.MaxValue;
                currentSecEdt2.MinValue = currentSecEdt.MinValue;
                currentSecEdt2.Text = currentSecEdt.Text;

                currentPriEdt3.MaxValue = currentPriEdt.MaxValue;
                currentPriEdt3.MinValue = currentPriEdt.MinValue;
                currentPriEdt3.Text = currentPriEdt.Text;
                currentSecEdt3.MaxValue = currentSecEdt.MaxValue;
                currentSecEdt3.MinValue = currentSecEdt.MinValue;
                currentSecEdt3.Text = currentSecEdt.Text;

                // Tooltips are rebuilt because the voltage limits may have changed.
                DoUpdateFrame();
                // Recording the new index keeps a repeated event from applying the sqrt(3) factor
                // twice.
                _selectedMeasuringMethod = systemConfigurationCbo.SelectedIndex;
            }
        }

        /// <summary>Reconstructs MeasuringMethod enum from combobox values</summary>
        /// <param name="selectedSystemConfig">SelectedIndex value from combobox systemConfigurationCbo</param>
        /// <param name="selectedWiring">SelectedIndex value from combobox couplingCbo</param>
        /// <returns>System configuration enum</returns>
        private MeasuringMethod GetSelectedMeasuringMethod(int selectedSystemConfig, int selectedWiring)
        {
            // Reverses the mapping in UpdateParameters. An out-of-range coupling index falls to
            // the method's first coupling, and a method index of -1 or above 3 gives SinglePhase.
            // For example, (1, 3) gives TwoElementBalancedSystemLoadU23.
            switch (selectedSystemConfig)
            {
                case 0:
                    switch (selectedWiring)
                    {
                        case 0:
                            return MeasuringMethod.ThreeElementAsymetricalY;
                        case 1:
                            return MeasuringMethod.ThreeElementBalanced;
                        default:
                            return MeasuringMethod.ThreeElementAsymetricalY;
                    }
                case 1:
                    switch (selectedWiring)
                    {
                        case 0:
                            return MeasuringMethod.TwoElementAsymetricalD;
                        case 1:
                            return MeasuringMethod.TwoElementBalanced;
                        case 2:
                            return MeasuringMethod.TwoElementBalancedSystemLoadU12;
                        case 3:
                            return MeasuringMethod.TwoElementBalancedSystemLoadU23;
                        case 4:
                            return MeasuringMethod.TwoElementBalancedSystemLoadU31;
                        default:
                            return MeasuringMethod.TwoElementAsymetricalD;
                    }
                case 2:
                    // Single phase ignores the coupling index, since its list holds only L1.
                    return MeasuringMethod.SinglePhase;
                case 3:
                    return MeasuringMethod.Independent;
                default:
                    return MeasuringMethod.SinglePhase;
            }
        }

        #region ReportProvider base overrides
        /// <summary>
        /// Fills a report with two string-array parameters: captions built from the localized label
        /// texts and the matching values from the edit boxes, both appended in a fixed order.
        /// </summary>
        public void DoAddPrintParameters(LocalReport lp)
        {

            // The device is read once if nothing has been read yet, so the report prints device
            // values rather than designer defaults.
            if (Config.ReadTimeStamp == DateTime.MinValue)
                if (DoReadConfigurationParameters())
                    UpdateParameters();

            // Collects the two report parameters so they can be set together in one call at the
            // end.
            List<ReportParameter> reportParameters = new List<ReportParameter>();
            List<string> groupValues = new List<string>();

            // Entry 0 of the captions is the frame caption.
            groupValues.Add(Caption);
            // The caption is the label text up to its last colon, so these labels must contain a
            // colon. Without one, LastIndexOf returns -1 and Substring throws.
            string unit = " " + line2lineVoltageLbl.Text.Substring(0, line2lineVoltageLbl.Text.LastIndexOf(":")).ToLower();
            // With the independent method, the L1 suffix marks these rows as channel 1, since the
            // L2 and L3 rows follow later.
            if (_transducer.InputConfig.MeasuringMethod.ToString() == MeasuringMethod.Independent.ToString())
                unit += " L1";
            // Caption entries 1 and 2 are the primary and secondary voltage, and entries 3 and 4
            // are the primary and secondary current.
            groupValues.Add(primaryLbl.Text + unit);
            groupValues.Add(secondaryLbl.Text + unit);
            unit = " " + currentLbl.Text.Substring(0, currentLbl.Text.LastIndexOf(":")).ToLower();
            if (_transducer.InputConfig.MeasuringMethod.ToString() == MeasuringMethod.Independent.ToString())
                unit += " L1";
            groupValues.Add(primaryLbl.Text + unit);
            groupValues.Add(secondaryLbl.Text + unit);
            // Entries 5 and 6 are the method and integration time captions, also cut at the last
            // colon.
            groupValues.Add(measureMethodLbl.Text.Substring(0, measureMethodLbl.Text.LastIndexOf(":")));
            groupValues.Add(integrationTimeLbl.Text.Substring(0, integrationTimeLbl.Text.LastIndexOf(":")));
            // Entries 7 and 8 are the strings True or False, telling whether set 0's stored
            // voltage ratio and current ratio are exactly 1.
            if (Config.VoltageRatio[0] == 1)
                groupValues.Add("True");
            else
                groupValues.Add("False");
            if (Config.CurrentRatio[0] == 1)
                groupValues.Add("True");
            else
                groupValues.Add("False");
            // Entry 9 is the marker Independent or NotIndependent, and entries 10 to 13 are the L2
            // and L3 current captions, or empty strings. This gives 14 caption entries in both
            // cases.
            if (_transducer.InputConfig.MeasuringMethod.ToString() == MeasuringMethod.Independent.ToString())
            {
                groupValues.Add("Independent");
                unit = " " + currentLbl.Text.Substring(0, currentLbl.Text.LastIndexOf(":")).ToLower();
                groupValues.Add(primaryLbl2.Text + unit + " L2");
                groupValues.Add(secondaryLbl2.Text + unit + " L2");
                groupValues.Add(primaryLbl3.Text + unit + " L3");
                groupValues.Add(secondaryLbl3.Text + unit + " L3");
            }
            else
            {
                groupValues.Add("NotIndependent");
                groupValues.Add("");
                groupValues.Add("");
                groupValues.Add("");
                groupValues.Add("");
            }
            // The report reads these captions by position, so the order and count of entries must
            // match the report layout. Empty strings fill the places of the independent-only rows.
            reportParameters.Add(new ReportParameter("MeasurementGroupCaptions", groupValues.ToArray()));

            groupValues = new List<string>();
            // The kV box value is turned back into volts, so PrintFormattedValue picks its own
            // prefix. For example, 20 kV becomes 20000 V and reports prefix k.
            PrintFormattedValue displayVoltagePrimary = new PrintFormattedValue(float.Parse(voltagePriEdt.Text) * 1000, "V");
            groupValues.Add(displayVoltagePrimary.FormattedValue);
            // The secondary voltage is printed with the same unit prefix as the primary. For
            // example, a primary of 20 kV with a secondary of 100 V prints 0.1 kV.
            if (displayVoltagePrimary.Prefix == "k")
            {
                // G3 keeps three significant digits before trailing zeroes are removed. In this
                // branch the secondary value and its unit go into two separate entries.
                string displayVoltageSecondary = PrintFormattedValue.RemoveTrailingZeroes(string.Format("{0:G3}", (double.Parse(voltageSecEdt.Text) / 1000)));
                groupValues.Add(displayVoltageSecondary.ToString());
                groupValues.Add("kV");
            }
            else if (displayVoltagePrimary.Prefix == "M")
            {
                string displayVoltageSecondary = PrintFormattedValue.RemoveTrailingZeroes(string.Format("{0:G3}", (double.Parse(voltageSecEdt.Text) / 1000000)));
                groupValues.Add(displayVoltageSecondary.ToString());
                groupValues.Add("MV");
            }
            else if (displayVoltagePrimary.Prefix == "G")
            {
                string displayVoltageSecondary = PrintFormattedValue.RemoveTrailingZeroes(string.Format("{0:G3}", (double.Parse(voltageSecEdt.Text) / 1000000000)));
                groupValues.Add(displayVoltageSecondary.ToString());
                groupValues.Add("GV");
            }
            else
            {
                // Without a prefix, the secondary voltage is formatted on its own and the unit
                // entry is plain V.
                PrintFormattedValue displayVoltageSecondary = new PrintFormattedValue(float.Parse(voltageSecEdt.Text), "V");
                groupValues.Add(displayVoltageSecondary.FormattedValue);
                groupValues.Add("V");
            }
            PrintFormattedValue displayCurrentPrimary = new PrintFormattedValue(float.Parse(currentPriEdt.Text), "A");
            PrintFormattedValue displayCurrentSecondary = new PrintFormattedValue(float.Parse(currentSecEdt.Text), "A");

            // Current values are printed as typed, without a unit prefix, and the next entry is
            // the text of currentPriLbl.
            groupValues.Add(PrintFormattedValue.RemoveTrailingZeroes(currentPriEdt.Text));
            groupValues.Add(PrintFormattedValue.RemoveTrailingZeroes(currentSecEdt.Text));
            groupValues.Add(currentPriLbl.Text);
            // Both combos need a selected item here, or SelectedItem.ToString throws
            // NullReferenceException.
            groupValues.Add(systemConfigurationCbo.SelectedItem.ToString() + ", " + couplingCbo.SelectedItem.ToString());
            // The integration time is printed with the text of its unit label.
            groupValues.Add(integrationTimeUtb.Text + " " + integrationTimeUnitLbl.Text);

            #region independent measuring
            double ratioV1 = double.Parse(voltagePriEdt.Text);
            groupValues.Add(displayVoltagePrimary.ToString());
            ratioV1 = double.Parse(voltageSecEdt.Text);
            double ratioA1 = double.Parse(currentPriEdt.Text);
            string.Format("{0:N3}", ratioA1);
            // For channel 1, the current values are printed with their label text appended.
            groupValues.Add(PrintFormattedValue.RemoveTrailingZeroes(currentPriEdt.Text) + currentPriLbl.Text);
            ratioA1 = double.Parse(currentSecEdt.Text);
            groupValues.Add(PrintFormattedValue.RemoveTrailingZeroes(currentSecEdt.Text) + currentSecLbl.Text);
            // Four L2 and L3 current values, or four empty strings, keep the value list the same
            // length for both methods.
            if (_transducer.InputConfig.MeasuringMethod.ToString() == MeasuringMethod.Independent.ToString())
            {
                groupValues.Add(PrintFormattedValue.RemoveTrailingZeroes(currentPriEdt2.Text));
                groupValues.Add(PrintFormattedValue.RemoveTrailingZeroes(currentSecEdt2.Text));
                groupValues.Add(PrintFormattedValue.RemoveTrailingZeroes(currentPriEdt3.Text));
                groupValues.Add(PrintFormattedValue.RemoveTrailingZeroes(currentSecEdt3.Text));
            }
            else
            {
                groupValues.Add("");
                groupValues.Add("");
                groupValues.Add("");
                groupValues.Add("");

            }
            #endregion
            // This value list follows the same positional order as the captions above.
            reportParameters.Add(new ReportParameter("MeasurementGroupValues", groupValues.ToArray()));

            try
            {
                // A parameter mismatch with the report definition is shown to the user instead of
                // being thrown.
                lp.SetParameters(reportParameters);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion ReportProvider base overrides


        /// <summary>
        /// Shows errorText beside the control through the frame's ErrorProvider. An empty string
        /// clears the icon, which RemoveErrorMessage relies on.
        /// </summary>
        internal void SetErrorMessage(Control control, string errorText)
        {
            inputFrameEpr.SetError(control, errorText);
        }

        internal void RemoveErrorMessage(Control control)
        {
            SetErrorMessage(control, string.Empty);
        }

        /// <summary>
        /// A coupling change runs validation, picture choice and dirty tracking again.
        /// </summary>
        private void couplingCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckChanged(sender, e);
        }

        /// <summary>
        /// Runs on every method change. The voltage rescale comes first, so it still compares
        /// against the previous _selectedMeasuringMethod, and only then are the coupling list and
        /// layout rebuilt for the new method.
        /// </summary>
        private void systemConfigurationCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeVoltageRatio();

            couplingCbo.SuspendLayout();
            // Clearing the items drops the coupling selection, so index 0 is selected again
            // further down.
            couplingCbo.Items.Clear();

            couplingCbo.Enabled = systemConfigurationCbo.SelectedIndex <= 1;

            couplingLbl.Enabled = systemConfigurationCbo.SelectedIndex <= 1;
            couplingCbo.Enabled = true;
            // The maximum demand box is shown by default and hidden only in the independent case
            // below.
            maximumDemandGbx.Visible = true;

            switch (systemConfigurationCbo.SelectedIndex)
            {
                case 0:
                    // The 4-wire coupling names come from coupling4wireSL, whose order must match
                    // the 4-wire cases in GetSelectedMeasuringMethod.
                    couplingCbo.Items.AddRange(coupling4wireSL.Items);
                    break;
                case 1:
                    couplingCbo.Items.AddRange(coupling3wireSL.Items);
                    break;
                case 2:
                    // Single phase has one fixed coupling, L1.
                    couplingCbo.Items.Add("L1");
                    break;
                case 3:
                    couplingCbo.Enabled = false;

                    // The independent method gets a single NA entry, so index 0 stays valid for
                    // the selection reset below.
                    couplingCbo.Items.Add("NA");
                    maximumDemandGbx.Visible = false;
                    break;
            }

            #region Show/Hide group boxes for multiple meas parameters
            //Show hide groupboxes
            if (systemConfigurationCbo.SelectedIndex == 3)
            {
                groupBoxL2.Show();
                groupBoxL3.Show();

                // In the independent method, the channel 1 voltage boxes are disabled. Their
                // values remain as ChangeVoltageRatio last set them.
                voltagePriEdt.Enabled = false;
                voltageSecEdt.Enabled = false;
                // The extra channel boxes take the same size as the L1 box. The method panel is
                // moved below them.
                groupBoxL2.Size = ratedValuesGB.Size;
                groupBoxL3.Size = ratedValuesGB.Size;
                panelMethodAndMD.Location = new Point(4, 285);
                // The L1 caption and the "VT/CT ratio" caption are fixed strings set in code, not
                // taken from the resources.
                ratedValuesGB.Text = "L1";
            }
            else
            {
                groupBoxL2.Hide();
                groupBoxL3.Hide();

                voltagePriEdt.Enabled = true;
                voltageSecEdt.Enabled = true;
                // The hidden channel boxes are shrunk to zero, and the method panel moves into the
                // place of box L2.
                groupBoxL2.Size = new Size(0, 0);
                groupBoxL3.Size = new Size(0, 0);
                ratedValuesGB.Text = "VT/CT ratio";
                // The panel moves to the L2 box's location. That location is kept even though the
                // box's size is zero.
                panelMethodAndMD.Location = groupBoxL2.Location;
            }
            #endregion

            // Resetting the coupling selection fires its own change handler, which recomputes the
            // picture and the dirty state.
            couplingCbo.SelectedIndex = 0;

            couplingCbo.ResumeLayout();
            // CheckChanged runs once more here, so the picture and validation match the new method
            // even when the coupling index did not change.
            CheckChanged(sender, e);
        }

        /// <summary>Catches visibility changed event and shows connection message if neccessary</summary>
        /// <param name="sender">Object that fires the event</param>
        /// <param name="e">Event arguments</param>
        private void InputConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            // The frame is disabled whenever the device does not allow committing changes.
            Enabled = _transducer.CanCommitChanges;
            // The no-write-access label is shown only while connected to a device that does not
            // allow committing changes.
            ShowHideNoWriteAccessLabel(_transducer.IsConnected && !_transducer.CanCommitChanges);

            // A local optical connection shows only the connection message and skips the
            // background read.
            if (_transducer.IsConnected && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
            {
                // In bootloader mode the edit panel is hidden and the connection panel shows
                // ConnectionMessage2.
                NoConnectionPanelVisible = true;
                panel1.Visible = !NoConnectionPanelVisible;
                blackInfoLbl.Text = Properties.Resources.ConnectionMessage2;
            }
            else
            {
                panel1.Visible = true;
                noConnectionPnl.Visible = !panel1.Visible;
                // A read starts only while the frame is visible and no read is already running.
                if (Visible && !backgroundWorker.IsBusy)
                {
                    // The wait cursor is set for the whole application before the asynchronous
                    // read starts.
                    Application.UseWaitCursor = true;
                    Cursor.Current = Cursors.WaitCursor;
                    // The IsBusy check above avoids the InvalidOperationException that
                    // RunWorkerAsync throws while a run is still in progress.
                    backgroundWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>Checks the values and updates frame when necessary. </summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">The parameters of the event.</param>
        protected override void CheckChanged(object sender, EventArgs e)
        {
            // The frame starts as dirty, and each failed check clears the flag. Only when every
            // field is valid does the final comparison with Config decide.
            IsDirty = true;
            // The picture is chosen before validation, so it follows the boxes' current Value even
            // when a field is invalid.
            ChooseSystemConfigurationPicture();

            string error = string.Empty;
            if (!voltagePriEdt.IsValid)
            {
                // Each error format string receives the field's minimum and maximum as arguments
                // {0} and {1}.
                error = string.Format(errorProviderSL.Items[0], voltagePriEdt.MinValue, voltagePriEdt.MaxValue);
                // Any invalid field clears IsDirty and returns early, so apply is not enabled
                // while an error is shown.
                IsDirty = false;
            }
            // Passing an empty string removes any earlier error icon from the box.
            inputFrameEpr.SetError(voltagePriEdt, error);

            error = string.Empty;
            if (!voltageSecEdt.IsValid)
            {
                error = string.Format(errorProviderSL.Items[1], voltageSecEdt.MinValue, voltageSecEdt.MaxValue);
                IsDirty = false;
            }
            inputFrameEpr.SetError(voltageSecEdt, error);

            error = string.Empty;
            if (!currentPriEdt.IsValid)
            {
                error = string.Format(errorProviderSL.Items[2], currentPriEdt.MinValue, currentPriEdt.MaxValue);
                IsDirty = false;
            }
            inputFrameEpr.SetError(currentPriEdt, error);

            error = string.Empty;
            if (!currentSecEdt.IsValid)
            {
                error = string.Format(errorProviderSL.Items[3], currentSecEdt.MinValue, currentSecEdt.MaxValue);
                IsDirty = false;
            }
            inputFrameEpr.SetError(currentSecEdt, error);

            error = string.Empty;
            if (!integrationTimeUtb.IsValid)
            {
                error = string.Format(errorProviderSL.Items[4], integrationTimeUtb.MinValue, integrationTimeUtb.MaxValue);
                IsDirty = false;
            }
            inputFrameEpr.SetError(integrationTimeUtb, error);

            // In independent measuring the L2 and L3 sets are written as well, so they are checked the same way.
            Evnevio.Components.Common.FloatTextBox[] sets = { voltagePriEdt2, voltageSecEdt2, currentPriEdt2, currentSecEdt2, voltagePriEdt3, voltageSecEdt3, currentPriEdt3, currentSecEdt3 };
            for (int i = 0; i < sets.Length; i++)
            {
                error = string.Empty;
                // The L2 and L3 boxes are validated only for the independent method. In every
                // other method their error icons are cleared.
                if (systemConfigurationCbo.SelectedIndex == 3 && !sets[i].IsValid)
                {
                    // i % 4 maps the eight boxes onto the four channel messages: primary voltage,
                    // secondary voltage, primary current and secondary current.
                    error = string.Format(errorProviderSL.Items[i % 4], sets[i].MinValue, sets[i].MaxValue);
                    IsDirty = false;
                }
                inputFrameEpr.SetError(sets[i], error);
            }

            // With any invalid field, IsDirty stays false and _systemConfigurationChanged keeps
            // its previous value.
            if (!IsDirty)
                return;

            // Primary voltages are compared in volts, so a box showing 20 matches a stored 20000.
            // All three channels take part with exact float equality, even outside the independent
            // method.
            _systemConfigurationChanged = !Config.VoltagePrimary.SequenceEqual(new[] { voltagePriEdt.Value * 1000, voltagePriEdt2.Value * 1000, voltagePriEdt3.Value * 1000 }) ||
                                          !Config.VoltageSecondary.SequenceEqual(new[] { voltageSecEdt.Value, voltageSecEdt2.Value, voltageSecEdt3.Value }) ||
                                          !Config.CurrentPrimary.SequenceEqual(new[] { currentPriEdt.Value, currentPriEdt2.Value, currentPriEdt3.Value }) ||
                                          !Config.CurrentSecondary.SequenceEqual(new[] { currentSecEdt.Value, currentSecEdt2.Value, currentSecEdt3.Value }) ||
                                          !Config.MeasuringMethod.Equals(GetSelectedMeasuringMethod(systemConfigurationCbo.SelectedIndex, couplingCbo.SelectedIndex));
            // Only a change in ratios or method marks the system configuration as changed. A
            // change in integration time alone still makes the frame dirty, but does not trigger
            // rescaling of outputs.
            bool isDirty = _systemConfigurationChanged ||
                           !Config.IntegrationTimeMD.Equals((ushort)integrationTimeUtb.Value);

            // The frame ends dirty only if a ratio, the method or the integration time differs
            // from Config.
            IsDirty = isDirty;
        }

        /// <summary>
        /// Writes the edited method, ratios and integration time to the device and restores Config
        /// if a connected write fails. Otherwise it rescales dependent analogue and pulse outputs
        /// by the change in ratio and leaves the frame clean.
        /// </summary>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            // Pohranjivanje starih vrijednosti ukoliko nije moguće prenijeti podatke
            MeasuringMethod oldMethod = Config.MeasuringMethod;
            // Old values for each channel, used for rollback and for the ratio-change factors
            // below.
            float[] oldVp = new float[3];
            float[] oldVs = new float[3];
            float[] oldCp = new float[3];
            float[] oldCs = new float[3];

            #region Updat to 3 channel parameters
            // Index i of these arrays is written to index i of the Config arrays in the loop
            // below.
            Evnevio.Components.Common.FloatTextBox[] vp = { voltagePriEdt, voltagePriEdt2, voltagePriEdt3 };
            Evnevio.Components.Common.FloatTextBox[] vs = { voltageSecEdt, voltageSecEdt2, voltageSecEdt3 };
            Evnevio.Components.Common.FloatTextBox[] cp = { currentPriEdt, currentPriEdt2, currentPriEdt3 };
            Evnevio.Components.Common.FloatTextBox[] cs = { currentSecEdt, currentSecEdt2, currentSecEdt3 };

            // The copies into sets 1 and 2 below run CheckChanged against the method already
            // taken, so the flag the user's edits left is kept and put back after them.
            bool systemConfigurationChanged = _systemConfigurationChanged;

            // Update measuring method
            Config.MeasuringMethod = GetSelectedMeasuringMethod(systemConfigurationCbo.SelectedIndex, couplingCbo.SelectedIndex);

            // Equalize parameters of all 3 sets if meas. method is not independed
            if (Config.MeasuringMethod != MeasuringMethod.Independent)
            {
                // Outside independent measuring, only set 0 is editable in the UI, so its values
                // are copied into sets 1 and 2. This keeps all three Config arrays equal before
                // they are written.
                for (int i = 1; i < 3; i++)
                {
                    vp[i].Value = vp[0].Value;
                    vs[i].Value = vs[0].Value;
                    cp[i].Value = cp[0].Value;
                    cs[i].Value = cs[0].Value;
                }
            }
            _systemConfigurationChanged = systemConfigurationChanged;


            for (int i = 0; i < 3; i++)
            {
                // Pohranjivanje starih vrijednosti ukoliko nije moguće prenijeti podatke
                oldVp[i] = Config.VoltagePrimary[i];
                oldCp[i] = Config.CurrentPrimary[i];
                oldVs[i] = Config.VoltageSecondary[i];
                oldCs[i] = Config.CurrentSecondary[i];

                // Update measuring parameters
                Config.VoltagePrimary[i] = vp[i].Value * 1000;
                Config.VoltageSecondary[i] = vs[i].Value;
                Config.CurrentPrimary[i] = cp[i].Value;
                Config.CurrentSecondary[i] = cs[i].Value;

                // Update ratios
                Config.CurrentRatio[i] = Config.CurrentPrimary[i] / Config.CurrentSecondary[i];
                Config.VoltageRatio[i] = Config.VoltagePrimary[i] / Config.VoltageSecondary[i];
            }
            #endregion

            // Pohranjivanje starih vrijednosti ukoliko nije moguće prenijeti podatke
            ushort oldVTc = Config.IntegrationTimeMD;
            // The UIntTextBox value is cast to ushort. The 1..60 limit keeps this cast from
            // truncating.
            Config.IntegrationTimeMD = (ushort)integrationTimeUtb.Value;

            #region Check if write completes with errors
            // If the write fails while connected, the previous method, ratios and integration time
            // are put back, so Config matches the device again. When not connected, a failed write
            // is not reported, and the edited values stay in Config.
            if (!Config.Write().Success() && _transducer.IsConnected)
            {
                // The rollback below runs after the user dismisses this message.
                MessageBox.Show(Properties.Resources.ApplyError, Properties.Resources.ApplyErrorCaption, MessageBoxButtons.OK);

                // Vraćanje starih vrijednosti ukoliko nije moguće prenijeti podatke
                for (int i = 0; i < 3; i++)
                {
                    // Voltage arrays are restored element by element, while the current arrays are
                    // replaced by the saved arrays.
                    Config.VoltagePrimary[i] = oldVp[i];
                    Config.VoltageSecondary[i] = oldVs[i];
                }
                Config.CurrentPrimary = oldCp;
                Config.CurrentSecondary = oldCs;
                // The method and integration time go back to their values from before this apply.
                Config.MeasuringMethod = oldMethod;
                Config.IntegrationTimeMD = oldVTc;
                return;
            }
            #endregion

            #region Message about Analog/Digital output dependancy
            // Looks for a digital output configured for energy pulses. One is enough to stop the
            // search.
            bool hasDigitalOutput = false;
            foreach (DigitalOutputControlConfig digitalOutputControlConfig in _transducer.DigitalOutputConfig.DigitalOutput)
            {
                if (digitalOutputControlConfig.Function == DigitalOutputType.EnergyPulse)
                {
                    hasDigitalOutput = true;
                    break;
                }
            }

            // Any analogue output that is active and not set to total active power counts. One is
            // enough to stop the search.
            bool hasAuxAnalog = false;
            foreach (AnalogueOutputControlConfig aConfig in _transducer.AnalogueOutputConfig.AnalogueOutput)
            {
                // The same test selects which outputs are rescaled in the loop further down.
                if (aConfig.Quantity != AnalogueOutputQuantity.Inactive && aConfig.Quantity != AnalogueOutputQuantity.ActivePower)
                {
                    hasAuxAnalog = true;
                    break;
                }
            }

            // The user is told that dependent outputs will be rescaled, but only when pulse
            // outputs or non-active-power analogue outputs exist.
            if ((hasDigitalOutput || hasAuxAnalog)
                && _systemConfigurationChanged)
            {
                // The message is informational, and the apply continues after the dialog closes.
                MessageForm messageForm = new MessageForm(Properties.Resources.SystemConfigurationChangeCaption, Properties.Resources.SystemConfigurationChangeMessage
                                                          , MessagePicture.Info, MessageFormButtons.Ok);
                messageForm.ShowDialog();
            }
            #endregion

            #region AnalogOutput Configuration Check
            //Calculating Ratios for Current and Voltage

            float currentRatio = Config.CurrentPrimary[0] / Config.CurrentSecondary[0] / (oldCp[0] / oldCs[0]);
            // Each factor is the new ratio divided by the old one, both taken from set 0. For
            // example, a CT going from 100/5 (20) to 200/5 (40) gives currentRatio 2, and a VT
            // going from 10000/100 (100) to 20000/100 (200) gives voltageRatio 2. Power-based
            // breakpoints then scale by 4. The old values must be captured before Config is
            // overwritten, or every factor comes out as 1.
            float voltageRatio = Config.VoltagePrimary[0] / Config.VoltageSecondary[0] / (oldVp[0] / oldVs[0]);
            // Power quantities scale with both transformer ratios, so this product is used for
            // every power output.
            float volTimesCurrentRatio = voltageRatio * currentRatio;

            //Checking if Auxillary Analog has been enabled and Config is sent with no errors.
            if (hasAuxAnalog && _systemConfigurationChanged)
            {
                // ratio is assigned in every branch of the quantity switch below before it is
                // used.
                float ratio;
                // Scratch list, reused for each output and cleared after it has been copied.
                List<BreakPoint> tempBreakPointList = new List<BreakPoint>();
                foreach (AnalogueOutputControlConfig aConfig in _transducer.AnalogueOutputConfig.AnalogueOutput)
                {
                    if (aConfig.Quantity != AnalogueOutputQuantity.Inactive && aConfig.Quantity != AnalogueOutputQuantity.ActivePower)
                    {

                        // Ratios needs to be calculated for each setting (if measuring method is Independent) 
                        // A channel's ratio serves its own output only; later outputs and pulse constants keep set 0's.
                        float outputCurrentRatio = currentRatio;
                        // Per-channel current factors apply only when the previous method was
                        // Independent. CurrentL1 then gets the same factor as set 0.
                        if (oldMethod == MeasuringMethod.Independent)
                        {
                            switch (aConfig.Quantity)
                            {
                                // CT - 1
                                case AnalogueOutputQuantity.CurrentL1:
                                    outputCurrentRatio = Config.CurrentPrimary[0] / Config.CurrentSecondary[0] / (oldCp[0] / oldCs[0]);
                                    break;
                                // CT - 2
                                case AnalogueOutputQuantity.CurrentL2:
                                    // For example, if L2 goes from 50/1 to 100/1, this output's
                                    // breakpoints scale by 2 while other outputs keep set 0's
                                    // factor.
                                    outputCurrentRatio = Config.CurrentPrimary[1] / Config.CurrentSecondary[1] / (oldCp[1] / oldCs[1]);
                                    break;
                                // CT - 3
                                case AnalogueOutputQuantity.CurrentL3:
                                    outputCurrentRatio = Config.CurrentPrimary[2] / Config.CurrentSecondary[2] / (oldCp[2] / oldCs[2]);
                                    break;
                            }
                        }
                        // The quantity decides which factor moves the breakpoints: power
                        // quantities use both transformers, current quantities use the CT, voltage
                        // quantities use the VT, and all others use 1.
                        switch (aConfig.Quantity)
                        {
                            //Calculating Breakpoint X Value if output is Power Base Quantity
                            case AnalogueOutputQuantity.ActivePower:
                            case AnalogueOutputQuantity.ActivePowerL1:
                            case AnalogueOutputQuantity.ActivePowerL2:
                            case AnalogueOutputQuantity.ActivePowerL3:
                            case AnalogueOutputQuantity.ReactivePower:
                            case AnalogueOutputQuantity.ReactivePowerL1:
                            case AnalogueOutputQuantity.ReactivePowerL2:
                            case AnalogueOutputQuantity.ReactivePowerL3:
                            case AnalogueOutputQuantity.ApparentPowerL1:
                            case AnalogueOutputQuantity.ApparentPowerL2:
                            case AnalogueOutputQuantity.ApparentPowerL3:
                            case AnalogueOutputQuantity.ApparentPower:
                            case AnalogueOutputQuantity.DemandActivePower:
                            case AnalogueOutputQuantity.DemandActivePowerL1:
                            case AnalogueOutputQuantity.DemandActivePowerL2:
                            case AnalogueOutputQuantity.DemandActivePowerL3:
                            case AnalogueOutputQuantity.DemandReactivePower:
                            case AnalogueOutputQuantity.DemandReactivePowerL1:
                            case AnalogueOutputQuantity.DemandReactivePowerL2:
                            case AnalogueOutputQuantity.DemandReactivePowerL3:
                            case AnalogueOutputQuantity.DemandApparentPower:
                            case AnalogueOutputQuantity.DemandApparentPowerL1:
                            case AnalogueOutputQuantity.DemandApparentPowerL2:
                            case AnalogueOutputQuantity.DemandApparentPowerL3:
                            case AnalogueOutputQuantity.MaximumDemandActivePowerImp:
                            case AnalogueOutputQuantity.MaximumDemandActivePowerImpL1:
                            case AnalogueOutputQuantity.MaximumDemandActivePowerImpL2:
                            case AnalogueOutputQuantity.MaximumDemandActivePowerImpL3:
                            case AnalogueOutputQuantity.MaximumDemandReactivePowerImp:
                            case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL1:
                            case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL2:
                            case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL3:
                            case AnalogueOutputQuantity.MaximumDemandApparentPower:
                            case AnalogueOutputQuantity.MaximumDemandApparentPowerL1:
                            case AnalogueOutputQuantity.MaximumDemandApparentPowerL2:
                            case AnalogueOutputQuantity.MaximumDemandApparentPowerL3:
                            case AnalogueOutputQuantity.MaximumDemandActivePowerExp:
                            case AnalogueOutputQuantity.MaximumDemandActivePowerExpL1:
                            case AnalogueOutputQuantity.MaximumDemandActivePowerExpL2:
                            case AnalogueOutputQuantity.MaximumDemandActivePowerExpL3:
                            case AnalogueOutputQuantity.MaximumDemandReactivePowerExp:
                            case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL1:
                            case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL2:
                            case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL3:
                                ratio = volTimesCurrentRatio;
                                break;
                            //Calculating Breakpoint X Value if output is Current Base Quantity
                            case AnalogueOutputQuantity.CurrentL1:
                            case AnalogueOutputQuantity.CurrentL2:
                            case AnalogueOutputQuantity.CurrentL3:
                            case AnalogueOutputQuantity.Current:
                            case AnalogueOutputQuantity.CurrentSign:
                            case AnalogueOutputQuantity.CurrentSignL1:
                            case AnalogueOutputQuantity.CurrentSignL2:
                            case AnalogueOutputQuantity.CurrentSignL3:
                            case AnalogueOutputQuantity.DemandCurrent:
                            case AnalogueOutputQuantity.DemandCurrentL1:
                            case AnalogueOutputQuantity.DemandCurrentL2:
                            case AnalogueOutputQuantity.DemandCurrentL3:
                            case AnalogueOutputQuantity.MaximumDemandCurrent:
                            case AnalogueOutputQuantity.MaximumDemandCurrentL1:
                            case AnalogueOutputQuantity.MaximumDemandCurrentL2:
                            case AnalogueOutputQuantity.MaximumDemandCurrentL3:
                                // Current-based quantities use outputCurrentRatio, which equals
                                // currentRatio unless a per-channel factor was chosen above.
                                ratio = outputCurrentRatio;
                                break;
                            //Calculating Breakpoint X Value if output is Voltage Base Quantity
                            case AnalogueOutputQuantity.VoltageL1N:
                            case AnalogueOutputQuantity.VoltageL2N:
                            case AnalogueOutputQuantity.VoltageL3N:
                            case AnalogueOutputQuantity.Voltage:
                            case AnalogueOutputQuantity.VoltageL1L2:
                            case AnalogueOutputQuantity.VoltageL2L3:
                            case AnalogueOutputQuantity.VoltageL3L1:
                                // Voltage quantities, line-to-neutral and line-to-line alike, use
                                // the single set 0 voltage factor.
                                ratio = voltageRatio;
                                break;
                            //Calculating Breakpoint X Value if output is Others
                            default:
                                // A factor of 1 leaves the breakpoints of these quantities where
                                // they are.
                                ratio = 1;
                                break;
                        }

                        // Breakpoints are scaled in place and collected into a new list, so the
                        // same BreakPoint objects end up in the rebuilt list.
                        foreach (BreakPoint bp in aConfig.BreakPointList)
                        {
                            // Only X is scaled, and Y stays unchanged. For example, a breakpoint
                            // at X 1000 with ratio 2 moves to X 2000.
                            bp.X *= ratio;
                            tempBreakPointList.Add(bp);
                        }
                        // The virtual end points are scaled by the same factor, so they stay in
                        // line with the rest of the list.
                        aConfig.VirtualBreakpointMax.X *= ratio;
                        aConfig.VirtualBreakpointMin.X *= ratio;

                        aConfig.BreakPointList = new List<BreakPoint>(tempBreakPointList);

                        tempBreakPointList.Clear();

                        // Remove virtual breakpoints from the list
                        try
                        {
                            // The first and last entries of the list are treated as the virtual
                            // end points. They are dropped here and replaced by the scaled
                            // VirtualBreakpointMax and VirtualBreakpointMin below. Each removal is
                            // guarded by a count check, so an empty or one-item list does not
                            // throw.
                            if (aConfig.BreakPointList.Count > 0)
                                aConfig.BreakPointList.RemoveAt(0);
                            if (aConfig.BreakPointList.Count > 0)
                                aConfig.BreakPointList.RemoveAt(aConfig.BreakPointList.Count - 1);
                        }
                        catch (Exception)
                        {
                        }


                        // Max is added before Min, but the sort below puts them in their proper
                        // places.
                        aConfig.BreakPointList.Add(aConfig.VirtualBreakpointMax);
                        aConfig.BreakPointList.Add(aConfig.VirtualBreakpointMin);
                        // The helpers below look for the highest and lowest breakpoints, so the
                        // list has to be sorted by the BreakPoint sorter first.
                        aConfig.BreakPointList.Sort(BreakPoint.Sorter);

                        // The over-range point is derived from the highest breakpoints and added.
                        // After sorting, the entry just below the new top one is removed, so the
                        // list length stays the same as before this step.
                        PointF tempPoint = Helpers.CalculatePointsForRange(aConfig.GetHighestBreakpointsInList(), aConfig.OverRange, Helpers.TypeOfRange.Over);
                        // The new point takes only the X and Y of the point computed from the
                        // highest breakpoints and OverRange.
                        BreakPoint bp1 = new BreakPoint();
                        bp1.X = tempPoint.X;
                        bp1.Y = tempPoint.Y;
                        aConfig.BreakPointList.Add(bp1);
                        aConfig.BreakPointList.Sort(BreakPoint.Sorter);
                        aConfig.BreakPointList.RemoveAt(aConfig.BreakPointList.Count - 2);
                        // The same is done at the bottom: the under-range point is added, and
                        // after sorting, the entry at index 1, right above it, is removed.
                        tempPoint = Helpers.CalculatePointsForRange(aConfig.GetLowestBreakpointsInList(), aConfig.UnderRange, Helpers.TypeOfRange.Under);
                        // The under-range point is built the same way, from the lowest breakpoints
                        // and UnderRange.
                        BreakPoint bp2 = new BreakPoint();
                        bp2.X = tempPoint.X;
                        bp2.Y = tempPoint.Y;
                        aConfig.BreakPointList.Add(bp2);
                        aConfig.BreakPointList.Sort(BreakPoint.Sorter);


                        aConfig.BreakPointList.RemoveAt(1);
                    }
                }
                // The analogue configuration is only written when at least one output other than
                // active power was found and the ratios or method changed.
                _transducer.AnalogueOutputConfig.Write();
            }
            #endregion

            #region DigitalOutput Configuration Check
            // Pulse constants are rescaled only when the method or ratios changed and at least one
            // pulse output exists.
            if (hasDigitalOutput && _systemConfigurationChanged)
            {
                foreach (DigitalOutputControlConfig digitalOutputControlConfig in _transducer.DigitalOutputConfig.DigitalOutput)
                {
                    // For example, factors of 2 and 2 multiply a pulse constant of 1000 by 4,
                    // giving 4000.
                    if (digitalOutputControlConfig.Function == DigitalOutputType.EnergyPulse)
                    {
                        // Pulse constants scale with energy, which is voltage times current. They
                        // use the factors of set 0, as the analogue outputs outside independent
                        // measuring do.
                        digitalOutputControlConfig.PulseConstant *= currentRatio * voltageRatio;
                    }
                }
                // The digital output configuration is written once, after all pulse constants have
                // been updated.
                _transducer.DigitalOutputConfig.Write();
            }
            #endregion

            // Instance parameters are refreshed only when a device is connected.
            if (_transducer.IsConnected)
                SetInstanceParameters();

            // A successful apply leaves the frame clean, with no system change pending, so apply is
            // disabled until the next edit.
            _systemConfigurationChanged = false;
            // Clearing IsDirty together with the flag above leaves apply disabled until the next
            // edit.
            IsDirty = false;
        }

        /// <summary>
        /// Integration time edits mark the frame dirty directly through SetDirty, without the range
        /// check CheckChanged applies.
        /// </summary>
        private void integrationTimeUtb_TextChanged(object sender, EventArgs e)
        {
            SetDirty(true);
        }

        /// <summary>
        /// Disposes the designer container, and with it every component registered there, such as
        /// the tooltip, the error provider, the edit boxes and the string lists, before the base
        /// class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: creates the controls, applies localized resources, wires each channel
        /// box's TextChanged to CheckChanged, the combos to their handlers and VisibleChanged to
        /// InputConfigFrame_VisibleChanged. The designer limits span the full float range and are
        /// narrowed later by UpdateCTVTControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputConfigFrame));
            this.inputFrameTtp = new System.Windows.Forms.ToolTip(this.components);
            this.currentSecEdt = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.currentPriEdt = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.voltageSecEdt = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.voltagePriEdt = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.currentSecEdt2 = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.currentPriEdt2 = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.voltageSecEdt2 = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.voltagePriEdt2 = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.currentSecEdt3 = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.currentPriEdt3 = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.voltageSecEdt3 = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.voltagePriEdt3 = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.ratedValuesGB = new System.Windows.Forms.GroupBox();
            this.secondaryLbl = new System.Windows.Forms.Label();
            this.primaryLbl = new System.Windows.Forms.Label();
            this.currentSecLbl = new System.Windows.Forms.Label();
            this.currentPriLbl = new System.Windows.Forms.Label();
            this.line2lineVoltageSecLbl = new System.Windows.Forms.Label();
            this.line2lineVoltagePriLbl = new System.Windows.Forms.Label();
            this.currentLbl = new System.Windows.Forms.Label();
            this.line2lineVoltageLbl = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxL3 = new System.Windows.Forms.GroupBox();
            this.secondaryLbl3 = new System.Windows.Forms.Label();
            this.primaryLbl3 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBoxL2 = new System.Windows.Forms.GroupBox();
            this.secondaryLbl2 = new System.Windows.Forms.Label();
            this.primaryLbl2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelMethodAndMD = new System.Windows.Forms.Panel();
            this.systemConfigurationPbx = new System.Windows.Forms.PictureBox();
            this.couplingLbl = new System.Windows.Forms.Label();
            this.maximumDemandGbx = new System.Windows.Forms.GroupBox();
            this.integrationTimeUtb = new Evnevio.Components.Common.UIntTextBox(this.components);
            this.integrationTimeUnitLbl = new System.Windows.Forms.Label();
            this.integrationTimeLbl = new System.Windows.Forms.Label();
            this.measureMethodLbl = new System.Windows.Forms.Label();
            this.couplingCbo = new System.Windows.Forms.ComboBox();
            this.systemConfigurationCbo = new System.Windows.Forms.ComboBox();
            this.inputFrameEpr = new System.Windows.Forms.ErrorProvider(this.components);
            this.systemConfigurationImagesIL = new System.Windows.Forms.ImageList(this.components);
            this.coupling4wireSL = new ValneVik.Components.stringList(this.components);
            this.coupling3wireSL = new ValneVik.Components.stringList(this.components);
            this.toolTipSL = new ValneVik.Components.stringList(this.components);
            this.errorProviderSL = new ValneVik.Components.stringList(this.components);
            this.pictureNameSL = new ValneVik.Components.stringList(this.components);
            this.measurementSL = new ValneVik.Components.stringList(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.ratedValuesGB.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxL3.SuspendLayout();
            this.groupBoxL2.SuspendLayout();
            this.panelMethodAndMD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.systemConfigurationPbx)).BeginInit();
            this.maximumDemandGbx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputFrameEpr)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(this.applyBtn, "applyBtn");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            resources.ApplyResources(this.readBtn, "readBtn");
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // redInfoLbl
            // 
            resources.ApplyResources(this.redInfoLbl, "redInfoLbl");
            // 
            // contentPanel
            // 
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // currentSecEdt
            // 
            this.currentSecEdt.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.currentSecEdt.BackColor = System.Drawing.SystemColors.Window;
            this.currentSecEdt.IsRequired = true;
            resources.ApplyResources(this.currentSecEdt, "currentSecEdt");
            this.currentSecEdt.MaxValue = 3.402823E+38F;
            this.currentSecEdt.MinValue = -3.402823E+38F;
            this.currentSecEdt.Name = "currentSecEdt";
            this.inputFrameTtp.SetToolTip(this.currentSecEdt, resources.GetString("currentSecEdt.ToolTip"));
            this.currentSecEdt.Value = 1F;
            this.currentSecEdt.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // currentPriEdt
            // 
            this.currentPriEdt.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.currentPriEdt.BackColor = System.Drawing.SystemColors.Window;
            this.currentPriEdt.IsRequired = true;
            resources.ApplyResources(this.currentPriEdt, "currentPriEdt");
            this.currentPriEdt.MaxValue = 3.402823E+38F;
            this.currentPriEdt.MinValue = -3.402823E+38F;
            this.currentPriEdt.Name = "currentPriEdt";
            this.inputFrameTtp.SetToolTip(this.currentPriEdt, resources.GetString("currentPriEdt.ToolTip"));
            this.currentPriEdt.Value = 1F;
            this.currentPriEdt.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // voltageSecEdt
            // 
            this.voltageSecEdt.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.voltageSecEdt.BackColor = System.Drawing.SystemColors.Window;
            this.voltageSecEdt.IsRequired = true;
            resources.ApplyResources(this.voltageSecEdt, "voltageSecEdt");
            this.voltageSecEdt.MaxValue = 3.402823E+38F;
            this.voltageSecEdt.MinValue = -3.402823E+38F;
            this.voltageSecEdt.Name = "voltageSecEdt";
            this.inputFrameTtp.SetToolTip(this.voltageSecEdt, resources.GetString("voltageSecEdt.ToolTip"));
            this.voltageSecEdt.Value = 1F;
            this.voltageSecEdt.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // voltagePriEdt
            // 
            this.voltagePriEdt.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.voltagePriEdt.BackColor = System.Drawing.SystemColors.Window;
            this.voltagePriEdt.IsRequired = true;
            resources.ApplyResources(this.voltagePriEdt, "voltagePriEdt");
            this.voltagePriEdt.MaxValue = 3.402823E+38F;
            this.voltagePriEdt.MinValue = -3.402823E+38F;
            this.voltagePriEdt.Name = "voltagePriEdt";
            this.inputFrameTtp.SetToolTip(this.voltagePriEdt, resources.GetString("voltagePriEdt.ToolTip"));
            this.voltagePriEdt.Value = 1F;
            this.voltagePriEdt.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // currentSecEdt2
            // 
            this.currentSecEdt2.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.currentSecEdt2.BackColor = System.Drawing.SystemColors.Window;
            this.currentSecEdt2.IsRequired = true;
            resources.ApplyResources(this.currentSecEdt2, "currentSecEdt2");
            this.currentSecEdt2.MaxValue = 3.402823E+38F;
            this.currentSecEdt2.MinValue = -3.402823E+38F;
            this.currentSecEdt2.Name = "currentSecEdt2";
            this.inputFrameTtp.SetToolTip(this.currentSecEdt2, resources.GetString("currentSecEdt2.ToolTip"));
            this.currentSecEdt2.Value = 1F;
            this.currentSecEdt2.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // currentPriEdt2
            // 
            this.currentPriEdt2.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.currentPriEdt2.BackColor = System.Drawing.SystemColors.Window;
            this.currentPriEdt2.IsRequired = true;
            resources.ApplyResources(this.currentPriEdt2, "currentPriEdt2");
            this.currentPriEdt2.MaxValue = 3.402823E+38F;
            this.currentPriEdt2.MinValue = -3.402823E+38F;
            this.currentPriEdt2.Name = "currentPriEdt2";
            this.inputFrameTtp.SetToolTip(this.currentPriEdt2, resources.GetString("currentPriEdt2.ToolTip"));
            this.currentPriEdt2.Value = 1F;
            this.currentPriEdt2.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // voltageSecEdt2
            // 
            this.voltageSecEdt2.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.voltageSecEdt2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.voltageSecEdt2, "voltageSecEdt2");
            this.voltageSecEdt2.IsRequired = true;
            this.voltageSecEdt2.MaxValue = 3.402823E+38F;
            this.voltageSecEdt2.MinValue = -3.402823E+38F;
            this.voltageSecEdt2.Name = "voltageSecEdt2";
            this.inputFrameTtp.SetToolTip(this.voltageSecEdt2, resources.GetString("voltageSecEdt2.ToolTip"));
            this.voltageSecEdt2.Value = 1F;
            this.voltageSecEdt2.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // voltagePriEdt2
            // 
            this.voltagePriEdt2.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.voltagePriEdt2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.voltagePriEdt2, "voltagePriEdt2");
            this.voltagePriEdt2.IsRequired = true;
            this.voltagePriEdt2.MaxValue = 3.402823E+38F;
            this.voltagePriEdt2.MinValue = -3.402823E+38F;
            this.voltagePriEdt2.Name = "voltagePriEdt2";
            this.inputFrameTtp.SetToolTip(this.voltagePriEdt2, resources.GetString("voltagePriEdt2.ToolTip"));
            this.voltagePriEdt2.Value = 1F;
            this.voltagePriEdt2.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // currentSecEdt3
            // 
            this.currentSecEdt3.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.currentSecEdt3.BackColor = System.Drawing.SystemColors.Window;
            this.currentSecEdt3.IsRequired = true;
            resources.ApplyResources(this.currentSecEdt3, "currentSecEdt3");
            this.currentSecEdt3.MaxValue = 3.402823E+38F;
            this.currentSecEdt3.MinValue = -3.402823E+38F;
            this.currentSecEdt3.Name = "currentSecEdt3";
            this.inputFrameTtp.SetToolTip(this.currentSecEdt3, resources.GetString("currentSecEdt3.ToolTip"));
            this.currentSecEdt3.Value = 1F;
            this.currentSecEdt3.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // currentPriEdt3
            // 
            this.currentPriEdt3.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.currentPriEdt3.BackColor = System.Drawing.SystemColors.Window;
            this.currentPriEdt3.IsRequired = true;
            resources.ApplyResources(this.currentPriEdt3, "currentPriEdt3");
            this.currentPriEdt3.MaxValue = 3.402823E+38F;
            this.currentPriEdt3.MinValue = -3.402823E+38F;
            this.currentPriEdt3.Name = "currentPriEdt3";
            this.inputFrameTtp.SetToolTip(this.currentPriEdt3, resources.GetString("currentPriEdt3.ToolTip"));
            this.currentPriEdt3.Value = 1F;
            this.currentPriEdt3.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // voltageSecEdt3
            // 
            this.voltageSecEdt3.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.voltageSecEdt3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.voltageSecEdt3, "voltageSecEdt3");
            this.voltageSecEdt3.IsRequired = true;
            this.voltageSecEdt3.MaxValue = 3.402823E+38F;
            this.voltageSecEdt3.MinValue = -3.402823E+38F;
            this.voltageSecEdt3.Name = "voltageSecEdt3";
            this.inputFrameTtp.SetToolTip(this.voltageSecEdt3, resources.GetString("voltageSecEdt3.ToolTip"));
            this.voltageSecEdt3.Value = 1F;
            this.voltageSecEdt3.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // voltagePriEdt3
            // 
            this.voltagePriEdt3.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.voltagePriEdt3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.voltagePriEdt3, "voltagePriEdt3");
            this.voltagePriEdt3.IsRequired = true;
            this.voltagePriEdt3.MaxValue = 3.402823E+38F;
            this.voltagePriEdt3.MinValue = -3.402823E+38F;
            this.voltagePriEdt3.Name = "voltagePriEdt3";
            this.inputFrameTtp.SetToolTip(this.voltagePriEdt3, resources.GetString("voltagePriEdt3.ToolTip"));
            this.voltagePriEdt3.Value = 1F;
            this.voltagePriEdt3.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // ratedValuesGB
            // 
            resources.ApplyResources(this.ratedValuesGB, "ratedValuesGB");
            this.ratedValuesGB.Controls.Add(this.currentSecEdt);
            this.ratedValuesGB.Controls.Add(this.currentPriEdt);
            this.ratedValuesGB.Controls.Add(this.voltageSecEdt);
            this.ratedValuesGB.Controls.Add(this.voltagePriEdt);
            this.ratedValuesGB.Controls.Add(this.secondaryLbl);
            this.ratedValuesGB.Controls.Add(this.primaryLbl);
            this.ratedValuesGB.Controls.Add(this.currentSecLbl);
            this.ratedValuesGB.Controls.Add(this.currentPriLbl);
            this.ratedValuesGB.Controls.Add(this.line2lineVoltageSecLbl);
            this.ratedValuesGB.Controls.Add(this.line2lineVoltagePriLbl);
            this.ratedValuesGB.Controls.Add(this.currentLbl);
            this.ratedValuesGB.Controls.Add(this.line2lineVoltageLbl);
            this.ratedValuesGB.Name = "ratedValuesGB";
            this.ratedValuesGB.TabStop = false;
            // 
            // secondaryLbl
            // 
            resources.ApplyResources(this.secondaryLbl, "secondaryLbl");
            this.secondaryLbl.Name = "secondaryLbl";
            // 
            // primaryLbl
            // 
            resources.ApplyResources(this.primaryLbl, "primaryLbl");
            this.primaryLbl.Name = "primaryLbl";
            // 
            // currentSecLbl
            // 
            resources.ApplyResources(this.currentSecLbl, "currentSecLbl");
            this.currentSecLbl.Name = "currentSecLbl";
            // 
            // currentPriLbl
            // 
            resources.ApplyResources(this.currentPriLbl, "currentPriLbl");
            this.currentPriLbl.Name = "currentPriLbl";
            // 
            // line2lineVoltageSecLbl
            // 
            resources.ApplyResources(this.line2lineVoltageSecLbl, "line2lineVoltageSecLbl");
            this.line2lineVoltageSecLbl.Name = "line2lineVoltageSecLbl";
            // 
            // line2lineVoltagePriLbl
            // 
            resources.ApplyResources(this.line2lineVoltagePriLbl, "line2lineVoltagePriLbl");
            this.line2lineVoltagePriLbl.Name = "line2lineVoltagePriLbl";
            // 
            // currentLbl
            // 
            resources.ApplyResources(this.currentLbl, "currentLbl");
            this.currentLbl.Name = "currentLbl";
            // 
            // line2lineVoltageLbl
            // 
            resources.ApplyResources(this.line2lineVoltageLbl, "line2lineVoltageLbl");
            this.line2lineVoltageLbl.Name = "line2lineVoltageLbl";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.groupBoxL3);
            this.panel1.Controls.Add(this.groupBoxL2);
            this.panel1.Controls.Add(this.panelMethodAndMD);
            this.panel1.Controls.Add(this.ratedValuesGB);
            this.panel1.Name = "panel1";
            // 
            // groupBoxL3
            // 
            resources.ApplyResources(this.groupBoxL3, "groupBoxL3");
            this.groupBoxL3.Controls.Add(this.currentSecEdt3);
            this.groupBoxL3.Controls.Add(this.currentPriEdt3);
            this.groupBoxL3.Controls.Add(this.voltageSecEdt3);
            this.groupBoxL3.Controls.Add(this.voltagePriEdt3);
            this.groupBoxL3.Controls.Add(this.secondaryLbl3);
            this.groupBoxL3.Controls.Add(this.primaryLbl3);
            this.groupBoxL3.Controls.Add(this.label11);
            this.groupBoxL3.Controls.Add(this.label12);
            this.groupBoxL3.Controls.Add(this.label13);
            this.groupBoxL3.Controls.Add(this.label14);
            this.groupBoxL3.Controls.Add(this.label15);
            this.groupBoxL3.Controls.Add(this.label16);
            this.groupBoxL3.Name = "groupBoxL3";
            this.groupBoxL3.TabStop = false;
            // 
            // secondaryLbl3
            // 
            resources.ApplyResources(this.secondaryLbl3, "secondaryLbl3");
            this.secondaryLbl3.Name = "secondaryLbl3";
            // 
            // primaryLbl3
            // 
            resources.ApplyResources(this.primaryLbl3, "primaryLbl3");
            this.primaryLbl3.Name = "primaryLbl3";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // groupBoxL2
            // 
            resources.ApplyResources(this.groupBoxL2, "groupBoxL2");
            this.groupBoxL2.Controls.Add(this.currentSecEdt2);
            this.groupBoxL2.Controls.Add(this.currentPriEdt2);
            this.groupBoxL2.Controls.Add(this.voltageSecEdt2);
            this.groupBoxL2.Controls.Add(this.voltagePriEdt2);
            this.groupBoxL2.Controls.Add(this.secondaryLbl2);
            this.groupBoxL2.Controls.Add(this.primaryLbl2);
            this.groupBoxL2.Controls.Add(this.label3);
            this.groupBoxL2.Controls.Add(this.label4);
            this.groupBoxL2.Controls.Add(this.label5);
            this.groupBoxL2.Controls.Add(this.label6);
            this.groupBoxL2.Controls.Add(this.label7);
            this.groupBoxL2.Controls.Add(this.label8);
            this.groupBoxL2.Name = "groupBoxL2";
            this.groupBoxL2.TabStop = false;
            // 
            // secondaryLbl2
            // 
            resources.ApplyResources(this.secondaryLbl2, "secondaryLbl2");
            this.secondaryLbl2.Name = "secondaryLbl2";
            // 
            // primaryLbl2
            // 
            resources.ApplyResources(this.primaryLbl2, "primaryLbl2");
            this.primaryLbl2.Name = "primaryLbl2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // panelMethodAndMD
            // 
            resources.ApplyResources(this.panelMethodAndMD, "panelMethodAndMD");
            this.panelMethodAndMD.Controls.Add(this.systemConfigurationPbx);
            this.panelMethodAndMD.Controls.Add(this.couplingLbl);
            this.panelMethodAndMD.Controls.Add(this.maximumDemandGbx);
            this.panelMethodAndMD.Controls.Add(this.measureMethodLbl);
            this.panelMethodAndMD.Controls.Add(this.couplingCbo);
            this.panelMethodAndMD.Controls.Add(this.systemConfigurationCbo);
            this.panelMethodAndMD.Name = "panelMethodAndMD";
            // 
            // systemConfigurationPbx
            // 
            this.systemConfigurationPbx.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.systemConfigurationPbx, "systemConfigurationPbx");
            this.systemConfigurationPbx.InitialImage = null;
            this.systemConfigurationPbx.Name = "systemConfigurationPbx";
            this.systemConfigurationPbx.TabStop = false;
            // 
            // couplingLbl
            // 
            resources.ApplyResources(this.couplingLbl, "couplingLbl");
            this.couplingLbl.Name = "couplingLbl";
            // 
            // maximumDemandGbx
            // 
            resources.ApplyResources(this.maximumDemandGbx, "maximumDemandGbx");
            this.maximumDemandGbx.Controls.Add(this.integrationTimeUtb);
            this.maximumDemandGbx.Controls.Add(this.integrationTimeUnitLbl);
            this.maximumDemandGbx.Controls.Add(this.integrationTimeLbl);
            this.maximumDemandGbx.Name = "maximumDemandGbx";
            this.maximumDemandGbx.TabStop = false;
            // 
            // integrationTimeUtb
            // 
            this.integrationTimeUtb.BackColor = System.Drawing.SystemColors.Window;
            this.integrationTimeUtb.IsRequired = true;
            resources.ApplyResources(this.integrationTimeUtb, "integrationTimeUtb");
            this.integrationTimeUtb.MaxValue = 4294967295U;
            this.integrationTimeUtb.MinValue = 0U;
            this.integrationTimeUtb.Name = "integrationTimeUtb";
            this.integrationTimeUtb.Value = ((uint)(60u));
            this.integrationTimeUtb.TextChanged += new System.EventHandler(this.integrationTimeUtb_TextChanged);
            // 
            // integrationTimeUnitLbl
            // 
            resources.ApplyResources(this.integrationTimeUnitLbl, "integrationTimeUnitLbl");
            this.integrationTimeUnitLbl.Name = "integrationTimeUnitLbl";
            // 
            // integrationTimeLbl
            // 
            resources.ApplyResources(this.integrationTimeLbl, "integrationTimeLbl");
            this.integrationTimeLbl.Name = "integrationTimeLbl";
            // 
            // measureMethodLbl
            // 
            resources.ApplyResources(this.measureMethodLbl, "measureMethodLbl");
            this.measureMethodLbl.Name = "measureMethodLbl";
            // 
            // couplingCbo
            // 
            this.couplingCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.couplingCbo, "couplingCbo");
            this.couplingCbo.FormattingEnabled = true;
            this.couplingCbo.Name = "couplingCbo";
            this.couplingCbo.SelectedIndexChanged += new System.EventHandler(this.couplingCbo_SelectedIndexChanged);
            // 
            // systemConfigurationCbo
            // 
            this.systemConfigurationCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.systemConfigurationCbo, "systemConfigurationCbo");
            this.systemConfigurationCbo.FormattingEnabled = true;
            this.systemConfigurationCbo.Items.AddRange(new object[] {
            resources.GetString("systemConfigurationCbo.Items"),
            resources.GetString("systemConfigurationCbo.Items1"),
            resources.GetString("systemConfigurationCbo.Items2"),
            resources.GetString("systemConfigurationCbo.Items3")});
            this.systemConfigurationCbo.Name = "systemConfigurationCbo";
            this.systemConfigurationCbo.SelectedIndexChanged += new System.EventHandler(this.systemConfigurationCbo_SelectedIndexChanged);
            // 
            // inputFrameEpr
            // 
            this.inputFrameEpr.ContainerControl = this;
            // 
            // systemConfigurationImagesIL
            // 
            this.systemConfigurationImagesIL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("systemConfigurationImagesIL.ImageStream")));
            this.systemConfigurationImagesIL.TransparentColor = System.Drawing.Color.Transparent;
            this.systemConfigurationImagesIL.Images.SetKeyName(0, "4-wire_3-phase(asymmetric load)CTVT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(1, "4-wire_3-phase(asymmetric load)CT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(2, "4-wire_3-phase(asymmetric load)VT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(3, "4-wire_3-phase(asymmetric load).jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(4, "4-wire_3-phase(symmetric load)CTVT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(5, "4-wire_3-phase(symmetric load)CT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(6, "4-wire_3-phase(symmetric load)VT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(7, "4-wire_3-phase(symmetric load).jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(8, "3-wire_3-phase(asymmetric load)CTVT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(9, "3-wire_3-phase(asymmetric load)CT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(10, "3-wire_3-phase(asymmetric load)VT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(11, "3-wire_3-phase(asymmetric load).jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(12, "3-wire_3-phase(symmetric load U12 U23 I1)CTVT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(13, "3-wire_3-phase(symmetric load U12 U23 I1)CT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(14, "3-wire_3-phase(symmetric load U12 U23 I1)VT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(15, "3-wire_3-phase(symmetric load U12 U23 I1).jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(16, "3-wire_3-phase(symmetric load U12 I1)CTVT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(17, "3-wire_3-phase(symmetric load U12 I1)CT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(18, "3-wire_3-phase(symmetric load U12 I1)VT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(19, "3-wire_3-phase(symmetric load U12 I1).jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(20, "3-wire_3-phase(symmetric load U23 I1)CTVT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(21, "3-wire_3-phase(symmetric load U23 I1)CT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(22, "3-wire_3-phase(symmetric load U23 I1)VT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(23, "3-wire_3-phase(symmetric load U23 I1).jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(24, "3-wire_3-phase(symmetric load U31 I1)CTVT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(25, "3-wire_3-phase(symmetric load U31 I1)CT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(26, "3-wire_3-phase(symmetric load U31 I1)VT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(27, "3-wire_3-phase(symmetric load U31 I1).jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(28, "SinglePhaseCTVT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(29, "SinglePhaseCT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(30, "SinglePhaseVT.jpg");
            this.systemConfigurationImagesIL.Images.SetKeyName(31, "Programm 1-fas_B1008.jpg");
            // 
            // coupling4wireSL
            // 
            resources.ApplyResources(this.coupling4wireSL, "coupling4wireSL");
            // 
            // coupling3wireSL
            // 
            resources.ApplyResources(this.coupling3wireSL, "coupling3wireSL");
            // 
            // toolTipSL
            // 
            resources.ApplyResources(this.toolTipSL, "toolTipSL");
            // 
            // errorProviderSL
            // 
            resources.ApplyResources(this.errorProviderSL, "errorProviderSL");
            // 
            // pictureNameSL
            // 
            resources.ApplyResources(this.pictureNameSL, "pictureNameSL");
            // 
            // measurementSL
            // 
            resources.ApplyResources(this.measurementSL, "measurementSL");
            // 
            // InputConfigFrame
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Name = "InputConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.VisibleChanged += new System.EventHandler(this.InputConfigFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.ratedValuesGB.ResumeLayout(false);
            this.ratedValuesGB.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBoxL3.ResumeLayout(false);
            this.groupBoxL3.PerformLayout();
            this.groupBoxL2.ResumeLayout(false);
            this.groupBoxL2.PerformLayout();
            this.panelMethodAndMD.ResumeLayout(false);
            this.panelMethodAndMD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.systemConfigurationPbx)).EndInit();
            this.maximumDemandGbx.ResumeLayout(false);
            this.maximumDemandGbx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputFrameEpr)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
