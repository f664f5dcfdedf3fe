/*
 * Edits per-event persistence times and limit thresholds of a meter configuration on a wizard page
 * made of NumericUpDown boxes. LoadConfig copies a PersistenceTime and ThresholdLimits pair into
 * the boxes. It multiplies times by the product's DfResolution and clamps them into ranges taken
 * from the GlobalData entry under ProductInfoKey. PopulateControls fills the same boxes with
 * product defaults when the operation is not a load. SaveConfig runs ValidateResoultion, then
 * writes the boxes back into both objects, dividing times by DfResolution and zeroing events
 * missing from globaldata.Events. GetSelectedEvents enables or disables each event group from that
 * same Events list; it runs at construction, on Load, at the end of LoadConfig and when the frame
 * becomes visible.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using VelriNex;
using LibertyMeters.Common;
using LibertyMeters.ConfigurationData;
using System.Drawing;

namespace LibertyMeters.Frames.Configuration
{
    /// <summary>
    /// Persistence Time and Limit Threshold configuration frame.
    /// </summary>
    public class Config_PTimeFrame : BaseConfigFrame, ILiberty150PersistenceTimeFrame
    {
        /// <summary>
        /// Taken from the credit frame passed to the constructor; no method in this class reads it
        /// again.
        /// </summary>
        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Stored from the constructor argument as given, with no null check.
        /// </summary>
        private MainFrame _mainFrame = null;
        /// <summary>
        /// Shared product data. Each method that reads it first fetches it again from
        /// GlobalDataInfo.GlobalDataDic under ProductInfoKey, so it reflects the dictionary entry
        /// at the time of the call rather than the one from construction.
        /// </summary>
        private GlobalData globaldata;
        private System.ComponentModel.IContainer components = null;

        private Button nextBtn;
        private Button previousBtn;
        private GroupBox grpbxLowVoltage;
        /// <summary>
        /// The Occ and Res boxes of each event hold persistence times in seconds, that is the
        /// stored value times DfResolution. The boxes whose names end in th, plus cmbxEarthLoad,
        /// cmbxCTReversal and the two warning boxes, hold values that are stored unscaled.
        /// </summary>
        private NumericUpDown cmbxLVOcc;
        private Label lblLV1;
        private NumericUpDown cmbxLVRes;
        private GroupBox grpxHighVoltage;
        private NumericUpDown cmbxHVOcc;
        private Label lblHV1;
        private NumericUpDown cmbxHVRes;
        private GroupBox grpbxMagnet;
        private Label lblMagnet1;
        private GroupBox grpbxPowerFail;
        private NumericUpDown cmbxPowerFailOcc;
        private Label lblPowerFail1;
        private GroupBox grpbxOverCurrent;
        private NumericUpDown cmbxOverCurrOcc;
        private Label lblOC1;
        private NumericUpDown cmbxOverCurrRes;
        private GroupBox grpbxOverLoad;
        private NumericUpDown cmbxOverLoadOcc;
        private Label lblOverLoad1;
        private NumericUpDown cmbxOverLoadRes;
        private GroupBox grpbxCTReversal;
        private NumericUpDown cmbxCTReversalOcc;
        private Label lblCT1;
        private NumericUpDown cmbxCTReversalRes;
        private GroupBox grpbxEarthLoad;
        private NumericUpDown cmbxEarthLoadOcc;
        private Label lblEarth1;
        private NumericUpDown cmbxEarthLoadRes;
        private GroupBox grpbxNote;
        private Label label7;
        private NumericUpDown cmbxMagnetOcc;
        private NumericUpDown cmbxMagnetRes;
        private Label lblEarth1R;
        private Label label1;
        private Label lblCT1R;

        /// <summary>
        /// Threshold boxes for earth load and current reversal. SaveConfig writes them to
        /// thconfig.EarthLoad and thconfig.CTReversal without scaling.
        /// </summary>
        private NumericUpDown cmbxEarthLoad;
        private NumericUpDown cmbxCTReversal;
        private Label label4;
        private Label lblOverLoad1R;
        private Label lblOC1R;
        private Label lblMagnet1R;
        private Label lblLV1R;
        private Label lblHV1R;

        /// <summary>
        /// High and low voltage threshold boxes. Their values map one to one onto thconfig.HVOcc,
        /// HVRes, LVOcc and LVRes, and each box has its own Min/Max pair in globaldata, separate
        /// from the persistence-time ranges.
        /// </summary>
        private NumericUpDown cmbxHVOccth;
        private Label lblPtimeOcc;
        private Label lblRTimeOcc;
        private NumericUpDown cmbxHVResth;
        private NumericUpDown cmbxLVOccth;
        private Label label16;
        private Label label17;
        private NumericUpDown cmbxLVResth;
        private Label label3;
        private Label label2;
        private Label label5;
        /// <summary>
        /// The two warning boxes sit in the over current and over load groups. The designer does
        /// not disable these groups and GetSelectedEvents never touches them, so they stay editable
        /// whatever events are configured.
        /// </summary>
        private NumericUpDown cmbxHCWarning;
        private Label lblHCWarning;
        private NumericUpDown cmbxHLWarning;
        private Label lblHLWarning;
        private Label label6;

        /// <summary>
        /// Only the PanelMeter property of the credit frame is read, so a null MeterTariffframe
        /// throws NullReferenceException before any control exists.
        /// </summary>
        public Config_PTimeFrame(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;

            // Every later step touches the controls, so it has to come after InitializeComponent
            // has created them.
            InitializeComponent();
            Clear();
            // GetSelectedEvents fetches globaldata itself, so it can run before the assignment on
            // the next line.
            GetSelectedEvents();
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // When the operation is a load, the boxes keep their designer values (45 within 0 to
            // 360) until a caller runs LoadConfig.
            if (!globaldata.IsOperationTypeLoad)
            {
                PopulateControls();
            }
        }

        /// <summary>
        /// The body is empty, so the calls from the constructor and from LoadConfig change no
        /// control.
        /// </summary>
        public void Clear()
        {           
        }

        /// <summary>
        /// Fills the controls from a stored configuration. Persistence times are stored in device
        /// units and shown in seconds: shown = stored * DfResolution, e.g. stored 9 with
        /// DfResolution 5 shows 45. Threshold and warning values are shown as stored, with no
        /// scaling.
        /// </summary>
        public void LoadConfig(PersistenceTime config,ThresholdLimits thconfig)
        {           
            try
            {
                // A null config leaves the controls as they are and returns before any range is
                // set. thconfig is read without its own null check, so callers pass both objects
                // or neither.
                if (config == null)
                {
                    Clear();
                    return;
                }
                
                // Fetched again here so that the ranges below use the product data current at load
                // time, not the data current at construction.
                globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                
                // Maximum is set before Minimum on each control, and both are set before Value.
                // NumericUpDown raises its Minimum when Maximum drops below it, and its Value
                // setter throws ArgumentOutOfRangeException outside [Minimum, Maximum]. So the
                // range must be in place before the value is written.
                cmbxEarthLoadOcc.Maximum = globaldata.MaxELPTime * globaldata.DfResolution;
                // NumericUpDown holds decimal values, so the products assigned here widen to
                // decimal, and the stored value times DfResolution is compared against them in the
                // branches below.
                cmbxEarthLoadOcc.Minimum = globaldata.MinELPTime * globaldata.DfResolution;
                // A stored value below the minimum is raised to the minimum, and a value above
                // the maximum is lowered to the maximum.
                if (config.EarthLoadOcc * globaldata.DfResolution < cmbxEarthLoadOcc.Minimum)
                    cmbxEarthLoadOcc.Value = (UInt16)(cmbxEarthLoadOcc.Minimum);
                else if (config.EarthLoadOcc * globaldata.DfResolution > cmbxEarthLoadOcc.Maximum)
                    cmbxEarthLoadOcc.Value = cmbxEarthLoadOcc.Maximum;
                else
                    cmbxEarthLoadOcc.Value = config.EarthLoadOcc * globaldata.DfResolution;

                cmbxEarthLoadRes.Maximum = globaldata.MaxELPTime * globaldata.DfResolution;
                cmbxEarthLoadRes.Minimum = globaldata.MinELPTime * globaldata.DfResolution;
                // Worked example with DfResolution 5, MinELPTime 1 and MaxELPTime 72: the range is
                // 5 to 360. A stored 0 gives 0, below 5, so the box shows 5. A stored 80 gives
                // 400, above 360, so it shows 360. A stored 9 shows 45.
                if (config.EarthLoadRes * globaldata.DfResolution < cmbxEarthLoadRes.Minimum)
                    cmbxEarthLoadRes.Value = (UInt16)(cmbxEarthLoadRes.Minimum);
                else if (config.EarthLoadRes * globaldata.DfResolution > cmbxEarthLoadRes.Maximum)
                    cmbxEarthLoadRes.Value = cmbxEarthLoadRes.Maximum;
                else
                    cmbxEarthLoadRes.Value = config.EarthLoadRes * globaldata.DfResolution;

                cmbxCTReversalOcc.Maximum = globaldata.MaxCTPTime * globaldata.DfResolution;
                cmbxCTReversalOcc.Minimum = globaldata.MinCTPTime * globaldata.DfResolution;
                // As in the earth load blocks, the minimum branch passes Minimum through a
                // (UInt16) cast. That cast truncates any fraction and throws OverflowException
                // outside 0 to 65535, and the catch below then reports the error.
                if (config.CTReversalOcc * globaldata.DfResolution < cmbxCTReversalOcc.Minimum)
                    cmbxCTReversalOcc.Value = (UInt16)(cmbxCTReversalOcc.Minimum);
                else if (config.CTReversalOcc * globaldata.DfResolution > cmbxCTReversalOcc.Maximum)
                    cmbxCTReversalOcc.Value = cmbxCTReversalOcc.Maximum;
                else
                    cmbxCTReversalOcc.Value = config.CTReversalOcc * globaldata.DfResolution;

                // Restoration uses the same CT range as occurrence, so both boxes clamp to
                // identical bounds.
                cmbxCTReversalRes.Maximum = globaldata.MaxCTPTime * globaldata.DfResolution;
                cmbxCTReversalRes.Minimum = globaldata.MinCTPTime * globaldata.DfResolution;
                if (config.CTReversalRes * globaldata.DfResolution < cmbxCTReversalRes.Minimum)
                    cmbxCTReversalRes.Value = (UInt16)(cmbxCTReversalRes.Minimum);
                else if (config.CTReversalRes * globaldata.DfResolution > cmbxCTReversalRes.Maximum)
                    cmbxCTReversalRes.Value = cmbxCTReversalRes.Maximum;
                else
                    cmbxCTReversalRes.Value = config.CTReversalRes * globaldata.DfResolution;

                // High voltage occurrence and restoration share MaxHVPTime and MinHVPTime.
                cmbxHVOcc.Maximum = globaldata.MaxHVPTime * globaldata.DfResolution;
                cmbxHVOcc.Minimum = globaldata.MinHVPTime * globaldata.DfResolution;
                if (config.HVOcc * globaldata.DfResolution < cmbxHVOcc.Minimum)
                    cmbxHVOcc.Value = (UInt16)(cmbxHVOcc.Minimum);
                else if (config.HVOcc * globaldata.DfResolution > cmbxHVOcc.Maximum)
                    cmbxHVOcc.Value = cmbxHVOcc.Maximum;
                else
                    cmbxHVOcc.Value = config.HVOcc * globaldata.DfResolution;

                cmbxHVRes.Maximum = globaldata.MaxHVPTime * globaldata.DfResolution;
                cmbxHVRes.Minimum = globaldata.MinHVPTime * globaldata.DfResolution;
                if (config.HVRes * globaldata.DfResolution < cmbxHVRes.Minimum)
                    cmbxHVRes.Value = (UInt16)(cmbxHVRes.Minimum);
                else if (config.HVRes * globaldata.DfResolution > cmbxHVRes.Maximum)
                    cmbxHVRes.Value = cmbxHVRes.Maximum;
                else
                    cmbxHVRes.Value = config.HVRes * globaldata.DfResolution;

                // Low voltage follows the same clamp pattern, sharing MaxLVPTime and MinLVPTime
                // for both boxes.
                cmbxLVOcc.Maximum = globaldata.MaxLVPTime * globaldata.DfResolution;
                cmbxLVOcc.Minimum = globaldata.MinLVPTime * globaldata.DfResolution;
                if (config.LVOcc * globaldata.DfResolution < cmbxLVOcc.Minimum)
                    cmbxLVOcc.Value = (UInt16)(cmbxLVOcc.Minimum);
                else if (config.LVOcc * globaldata.DfResolution > cmbxLVOcc.Maximum)
                    cmbxLVOcc.Value = cmbxLVOcc.Maximum;
                else
                    cmbxLVOcc.Value = config.LVOcc * globaldata.DfResolution;


                cmbxLVRes.Maximum = globaldata.MaxLVPTime * globaldata.DfResolution;
                cmbxLVRes.Minimum = globaldata.MinLVPTime * globaldata.DfResolution;
                if (config.LVRes * globaldata.DfResolution < cmbxLVRes.Minimum)
                    cmbxLVRes.Value = (UInt16)(cmbxLVRes.Minimum);
                else if (config.LVRes * globaldata.DfResolution > cmbxLVRes.Maximum)
                    cmbxLVRes.Value = cmbxLVRes.Maximum;
                else
                    cmbxLVRes.Value = config.LVRes * globaldata.DfResolution;

                // Magnet occurrence and restoration share one range; this event has no threshold
                // box.
                cmbxMagnetOcc.Maximum = globaldata.MaxMagnetPTime * globaldata.DfResolution;
                cmbxMagnetOcc.Minimum = globaldata.MinMagnetPTime * globaldata.DfResolution;
                if (config.MagnetOcc * globaldata.DfResolution < cmbxMagnetOcc.Minimum)
                    cmbxMagnetOcc.Value = (UInt16)(cmbxMagnetOcc.Minimum);
                else if (config.MagnetOcc * globaldata.DfResolution > cmbxMagnetOcc.Maximum)
                    cmbxMagnetOcc.Value = cmbxMagnetOcc.Maximum;
                else
                    cmbxMagnetOcc.Value = config.MagnetOcc * globaldata.DfResolution;

                cmbxMagnetRes.Maximum = globaldata.MaxMagnetPTime * globaldata.DfResolution;
                cmbxMagnetRes.Minimum = globaldata.MinMagnetPTime * globaldata.DfResolution;
                if (config.MagnetRes * globaldata.DfResolution < cmbxMagnetRes.Minimum)
                    cmbxMagnetRes.Value = (UInt16)(cmbxMagnetRes.Minimum);
                else if (config.MagnetRes * globaldata.DfResolution > cmbxMagnetRes.Maximum)
                    cmbxMagnetRes.Value = cmbxMagnetRes.Maximum;
                else
                    cmbxMagnetRes.Value = config.MagnetRes * globaldata.DfResolution;

                // Power fail has a single occurrence box and no restoration or threshold value.
                cmbxPowerFailOcc.Maximum = globaldata.MaxPFPTime * globaldata.DfResolution;
                cmbxPowerFailOcc.Minimum = globaldata.MinPFPTime * globaldata.DfResolution;
                if (config.PowerFailOcc * globaldata.DfResolution < cmbxPowerFailOcc.Minimum)
                    cmbxPowerFailOcc.Value = (UInt16)(cmbxPowerFailOcc.Minimum);
                else if (config.PowerFailOcc * globaldata.DfResolution > cmbxPowerFailOcc.Maximum)
                    cmbxPowerFailOcc.Value = cmbxPowerFailOcc.Maximum;
                else
                    cmbxPowerFailOcc.Value = config.PowerFailOcc * globaldata.DfResolution;

                //Persistence Time Configuration

                if (config.CTReversalOcc > 0)
                    grpbxCTReversal.Enabled = true;
                else
                    grpbxCTReversal.Enabled = false;

                // Each group here is enabled when its stored occurrence value, before scaling, is
                // above zero. GetSelectedEvents at the end sets these same six groups again. Only
                // if a threshold step below throws does the catch skip that call and leave these
                // value-based states in place.
                if (config.EarthLoadOcc > 0)
                    grpbxEarthLoad.Enabled = true;
                else
                    grpbxEarthLoad.Enabled = false;

                if (config.HVOcc > 0)
                    grpxHighVoltage.Enabled = true;
                else
                    grpxHighVoltage.Enabled = false;

                if (config.LVOcc > 0)
                    grpbxLowVoltage.Enabled = true;
                else
                    grpbxLowVoltage.Enabled = false;

                if (config.MagnetOcc > 0)
                    grpbxMagnet.Enabled = true;
                else
                    grpbxMagnet.Enabled = false;

                if (config.PowerFailOcc > 0)
                    grpbxPowerFail.Enabled = true;
                else
                    grpbxPowerFail.Enabled = false;

                //Limit Threshold Configuration

                cmbxHVOccth.Maximum = globaldata.MaxHV;
                // Thresholds are not scaled and only the lower bound is clamped. With MinHV 100, a
                // stored 0 shows 100. A stored value above Maximum reaches the Value setter
                // unchanged, which throws ArgumentOutOfRangeException into the catch and leaves
                // the remaining boxes unloaded.
                cmbxHVOccth.Minimum = globaldata.MinHV;
                if (thconfig.HVOcc < cmbxHVOccth.Minimum)
                    cmbxHVOccth.Value = cmbxHVOccth.Minimum;
                else
                    cmbxHVOccth.Value = thconfig.HVOcc;

                // Restoration limits have their own MaxHVRest and MinHVRest range, so the
                // occurrence and restoration thresholds can differ in bounds.
                cmbxHVResth.Maximum = globaldata.MaxHVRest; 
                cmbxHVResth.Minimum = globaldata.MinHVRest;
                if (thconfig.HVRes < cmbxHVResth.Minimum)
                    cmbxHVResth.Value = cmbxHVResth.Minimum;
                else
                    cmbxHVResth.Value = thconfig.HVRes;

                cmbxLVOccth.Maximum = globaldata.MaxLV;
                cmbxLVOccth.Minimum = globaldata.MinLV;
                if (thconfig.LVOcc < cmbxLVOccth.Minimum)
                    cmbxLVOccth.Value = cmbxLVOccth.Minimum;
                else
                    cmbxLVOccth.Value = thconfig.LVOcc;

                cmbxLVResth.Maximum = globaldata.MaxLVRest;
                cmbxLVResth.Minimum = globaldata.MinLVRest;
                if (thconfig.LVRes < cmbxLVResth.Minimum)
                    cmbxLVResth.Value = cmbxLVResth.Minimum;
                else
                    cmbxLVResth.Value = thconfig.LVRes;

                // The CT threshold is read from thconfig.CTReversal and follows the same
                // lower-bound-only rule.
                cmbxCTReversal.Maximum = globaldata.MaxCTReversal; 
                cmbxCTReversal.Minimum = globaldata.MinCTReversal;
                if (thconfig.CTReversal < cmbxCTReversal.Minimum)
                    cmbxCTReversal.Value = cmbxCTReversal.Minimum;
                else
                    cmbxCTReversal.Value = thconfig.CTReversal;

                cmbxEarthLoad.Maximum = globaldata.MaxEarthLoad;
                cmbxEarthLoad.Minimum = globaldata.MinEarthLoad;
                if (thconfig.EarthLoad < cmbxEarthLoad.Minimum)
                    cmbxEarthLoad.Value = cmbxEarthLoad.Minimum;
                else
                    cmbxEarthLoad.Value = thconfig.EarthLoad;

                // The warning levels load for every product, because SaveConfig writes them
                // whatever events are configured.
                cmbxHLWarning.Maximum = globaldata.MaxHLWarning;
                cmbxHLWarning.Minimum = globaldata.MinHLWarning;
                if (thconfig.HLWarning < cmbxHLWarning.Minimum)
                    cmbxHLWarning.Value = cmbxHLWarning.Minimum;
                else
                    cmbxHLWarning.Value = thconfig.HLWarning;
               
                cmbxHCWarning.Maximum = globaldata.MaxHCWarning;
                cmbxHCWarning.Minimum = globaldata.MinHCWarning;
                if (thconfig.HCWarning < cmbxHCWarning.Minimum)
                    cmbxHCWarning.Value = cmbxHCWarning.Minimum;
                else
                    cmbxHCWarning.Value = thconfig.HCWarning;

                // This call must stay after the per-value enabling above, so the enabled state
                // follows the events configured for the product rather than the stored values.
                GetSelectedEvents();
            }
            catch (Exception ex)
            {
                // Every failure in this method ends up here as a message box only. The caller gets
                // no signal, and the form can be left half loaded.
                MessageBox.Show("PERSISTENCE TIME : "+ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the form back into config and thconfig, and returns false without changing either
        /// when validation fails. activationTime and issuerId are not used here. Events missing
        /// from globaldata.Events are written as zero, which LoadConfig later reads as disabled.
        /// </summary>
        public bool SaveConfig(PersistenceTime config, ThresholdLimits thconfig, DateTime activationTime, UInt32 issuerId)
        {
            // Validation runs before anything is written, so a failure shows its message box and
            // leaves both config objects untouched.
            if (!ValidateResoultion())
            {
                return false;
            }

            // Array.IndexOf on a null Events array throws ArgumentNullException. That would escape
            // from here, because SaveConfig has no try block.
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // Array.IndexOf matches the exact, case-sensitive event name. A spelling that differs
            // from the entries in globaldata.Events sends the values down the zero branch.
            if (Array.IndexOf(globaldata.Events, "Current Reverse") > -1)
            {
                // This reverses the scaling done at load: stored = shown / DfResolution, e.g. 45 /
                // 5 = 9. Convert.ToUInt16 rounds half to even, so 47 / 5 = 9.4 gives 9. A result
                // above 65535 throws OverflowException, and that exception is not caught here.
                config.CTReversalOcc = Convert.ToUInt16(cmbxCTReversalOcc.Value / globaldata.DfResolution);
                // Restoration is divided by the same DfResolution. If DfResolution is zero,
                // decimal division throws DivideByZeroException, and nothing here catches it.
                config.CTReversalRes = Convert.ToUInt16(cmbxCTReversalRes.Value / globaldata.DfResolution);
                // Thresholds are stored unscaled, exactly as shown.
                thconfig.CTReversal = Convert.ToUInt16(cmbxCTReversal.Value);
            }
            else
            {
                // Zeroing these fields means that a later LoadConfig sees 0 and shows the box
                // Minimum whenever that Minimum is above zero.
                config.CTReversalOcc = 0;
                config.CTReversalRes = 0;
                thconfig.CTReversal = 0;
            }

            // Fields are written one at a time into the caller's objects, so an exception part way
            // through leaves the earlier fields already changed.
            if (Array.IndexOf(globaldata.Events, "Earth Load") > -1)
            {
                config.EarthLoadOcc = Convert.ToUInt16(cmbxEarthLoadOcc.Value / globaldata.DfResolution);
                config.EarthLoadRes = Convert.ToUInt16(cmbxEarthLoadRes.Value / globaldata.DfResolution);
                // The earth load threshold is copied as shown, e.g. 45 stays 45.
                thconfig.EarthLoad = Convert.ToUInt16(cmbxEarthLoad.Value);
            }
            else
            {
                config.EarthLoadOcc = 0;
                config.EarthLoadRes = 0;
                thconfig.EarthLoad = 0;
            }

            if (Array.IndexOf(globaldata.Events, "High Voltage") > -1)
            {
                config.HVOcc = Convert.ToUInt16(cmbxHVOcc.Value / globaldata.DfResolution);
                config.HVRes = Convert.ToUInt16(cmbxHVRes.Value / globaldata.DfResolution);
                // The threshold values come from the th boxes, while the two lines above take
                // persistence times from the unsuffixed boxes.
                thconfig.HVOcc = Convert.ToUInt16(cmbxHVOccth.Value);
                thconfig.HVRes = Convert.ToUInt16(cmbxHVResth.Value);
            }
            else
            {
                // All four high voltage fields are cleared together, so a disabled event stores
                // neither a time nor a limit.
                config.HVOcc = 0;
                config.HVRes = 0;
                thconfig.HVOcc = 0;
                thconfig.HVRes = 0;
            }

            if (Array.IndexOf(globaldata.Events, "Low Voltage") > -1)
            {
                config.LVOcc = Convert.ToUInt16(cmbxLVOcc.Value / globaldata.DfResolution);
                config.LVRes = Convert.ToUInt16(cmbxLVRes.Value / globaldata.DfResolution);
                thconfig.LVOcc = Convert.ToUInt16(cmbxLVOccth.Value);
                thconfig.LVRes = Convert.ToUInt16(cmbxLVResth.Value);
            }
            else
            {
                config.LVOcc = 0;
                config.LVRes = 0;
                thconfig.LVOcc = 0;
                thconfig.LVRes = 0;
            }

            // Only the two persistence times are saved for magnetic influence; ThresholdLimits has
            // no field written for it.
            if (Array.IndexOf(globaldata.Events, "Magnetic Influence") > -1)
            {
                config.MagnetOcc = Convert.ToUInt16(cmbxMagnetOcc.Value / globaldata.DfResolution);
                config.MagnetRes = Convert.ToUInt16(cmbxMagnetRes.Value / globaldata.DfResolution);
            }
            else
            {
                config.MagnetOcc = 0;
                config.MagnetRes = 0;
            }

            // The warning levels are always written, whatever events are configured. This matches
            // their group boxes, which GetSelectedEvents never disables.
            thconfig.HCWarning = Convert.ToUInt16(cmbxHCWarning.Value);
            // Convert.ToUInt16 on these decimals rounds half to even and throws OverflowException
            // above 65535.
            thconfig.HLWarning = Convert.ToUInt16(cmbxHLWarning.Value);

            if (Array.IndexOf(globaldata.Events, "Power Fail") > -1)
            {
                // Power fail stores only an occurrence time and has no restoration value.
                config.PowerFailOcc = Convert.ToUInt16(cmbxPowerFailOcc.Value / globaldata.DfResolution);
            }
            else
            {
                // Power fail has no restoration field, so only this one value is cleared.
                config.PowerFailOcc = 0;
            }

            // This is the only true return, and it is reached only after every field of both
            // objects has been assigned.
            return true;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so the user sees one error at
        /// a time. Empty text is checked first. The value checks then require multiples of 5 on the
        /// displayed values, e.g. 45 passes and 47 fails. Disabled events are checked as well, so
        /// their hidden values must also pass.
        /// </summary>
        private bool ValidateResoultion()
        {
            // Null Validation for Persistence Time Limit
            if (cmbxHVOcc.Text == "")
            {
                // The message texts for the empty checks come from Properties.Resources, one entry
                // per box.
                MessageBox.Show(LibertyMeters.Properties.Resources.HVOccNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxHVRes.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.HVResNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxLVOcc.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.LVOccNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxLVRes.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.LVResNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxEarthLoadOcc.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.ELOccNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxEarthLoadRes.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.ELResNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxCTReversalOcc.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.CTROccNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxCTReversalRes.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.CTRResNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxPowerFailOcc.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.PFOccNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxMagnetOcc.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.MIOccNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxMagnetRes.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.MIResNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Null Validation for Limit Threshold
            if (cmbxHVOccth.Text == "")
            {
                // The six threshold boxes get only this empty-text check. None of them is tested
                // for a multiple of 5 below, so any value inside their range is accepted.
                MessageBox.Show(LibertyMeters.Properties.Resources.HVOccthNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxHVResth.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.HVResthNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxLVOccth.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.LVOccthNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxLVResth.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.LVResthNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxEarthLoad.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.ELthNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxCTReversal.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.CTRthNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxHLWarning.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.HLWarnNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxHCWarning.Text == "")
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.HCWarnNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Resolution Validation for Persistence Time Limit 
            if (this.cmbxEarthLoadOcc.Value % 5 != 0)
            {
                // Reached only when all nineteen boxes above are non-empty, so an empty box
                // anywhere is reported before any bad multiple.
                MessageBox.Show(LibertyMeters.Properties.Resources.CurrImOResolution.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (this.cmbxEarthLoadRes.Value % 5 != 0)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.CurrImRResolution.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The warning levels are percentages, yet they share the same rule of multiples of 5.
            if (this.cmbxHLWarning.Value % 5 != 0)
            {
                // The warning and magnet messages in the next four steps are literal strings, not
                // resource entries.
                MessageBox.Show("High Load Warning value should be in resolution of 5", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (this.cmbxHCWarning.Value % 5 != 0)
            {
                MessageBox.Show("High Current Warning value should be in resolution of 5", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (this.cmbxMagnetOcc.Value % 5 != 0)
            {
                MessageBox.Show("Magnetic Occurrence should be in resolution of 5", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (this.cmbxMagnetRes.Value % 5 != 0)
            {
                MessageBox.Show("Magnetic Restoration should be in resolution of 5", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (this.cmbxLVOcc.Value % 5 != 0)
            {
                // The low voltage times are checked on the displayed seconds, not on the stored
                // units. With DfResolution 5, the value 45 passes and later stores 9.
                MessageBox.Show(LibertyMeters.Properties.Resources.LVOResolution.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (this.cmbxLVRes.Value % 5 != 0)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.LVRResolution.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (this.cmbxCTReversalOcc.Value % 5 != 0)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.CTReversalOResoluion.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (this.cmbxCTReversalRes.Value % 5 != 0)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.CTReversalRResoluion.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Power fail has only an occurrence box, so it gets a single multiple-of-5 check.
            if (this.cmbxPowerFailOcc.Value % 5 != 0)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.PwrOResolution.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (this.cmbxHVOcc.Value % 5 != 0)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.HVOResolution.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (this.cmbxHVRes.Value % 5 != 0)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.HVRResolution.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Success means no box is empty and every persistence and warning value checked above
            // is a multiple of 5.
            return true;
        }
        /// <summary>
        /// Runs when the frame loads. Defaults are applied only when IsOperationTypeLoad is false,
        /// so a load operation keeps the values LoadConfig set.
        /// </summary>
        void GeneralSupplyDisConInformationFrame_Load(object sender, EventArgs e)
        {
            // This repeats the constructor's steps, so when IsOperationTypeLoad is false, values
            // written between construction and the Load event are replaced by defaults here.
            GetSelectedEvents();
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (!globaldata.IsOperationTypeLoad)
            {
                PopulateControls();
            }
        }

        /// <summary>
        /// Resets every control to the product defaults from globaldata, with the same seconds
        /// scaling as LoadConfig. Each default must lie within its own Min/Max range, or the Value
        /// setter throws, and nothing here catches it.
        /// </summary>
        private void PopulateControls()
        {
            // Fetched again so that the defaults match the current product entry.
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            //Persistence Time
            this.cmbxEarthLoadOcc.Maximum = globaldata.MaxELPTime * globaldata.DfResolution;
            this.cmbxEarthLoadOcc.Minimum = globaldata.MinELPTime * globaldata.DfResolution;
            // Worked example: DefaultELPTime 9 with DfResolution 5 shows 45, and SaveConfig later
            // divides 45 by 5 back to 9.
            this.cmbxEarthLoadOcc.Value = globaldata.DefaultELPTime * globaldata.DfResolution;

            this.cmbxEarthLoadRes.Maximum = globaldata.MaxELPTime * globaldata.DfResolution;
            this.cmbxEarthLoadRes.Minimum = globaldata.MinELPTime * globaldata.DfResolution;
            this.cmbxEarthLoadRes.Value = globaldata.DefaultELPTime * globaldata.DfResolution;

            this.cmbxCTReversalOcc.Maximum = globaldata.MaxCTPTime * globaldata.DfResolution;
            this.cmbxCTReversalOcc.Minimum = globaldata.MinCTPTime * globaldata.DfResolution;
            this.cmbxCTReversalOcc.Value = globaldata.DefaultCTPTime * globaldata.DfResolution;

            this.cmbxCTReversalRes.Maximum = globaldata.MaxCTPTime * globaldata.DfResolution;
            this.cmbxCTReversalRes.Minimum = globaldata.MinCTPTime * globaldata.DfResolution;
            this.cmbxCTReversalRes.Value = globaldata.DefaultCTPTime * globaldata.DfResolution;

            this.cmbxHVOcc.Maximum = globaldata.MaxHVPTime * globaldata.DfResolution;
            this.cmbxHVOcc.Minimum = globaldata.MinHVPTime * globaldata.DfResolution;
            this.cmbxHVOcc.Value = globaldata.DefaultHVPTime * globaldata.DfResolution;

            this.cmbxHVRes.Maximum = globaldata.MaxHVPTime * globaldata.DfResolution;
            this.cmbxHVRes.Minimum = globaldata.MinHVPTime * globaldata.DfResolution;
            this.cmbxHVRes.Value = globaldata.DefaultHVPTime * globaldata.DfResolution;

            this.cmbxLVOcc.Maximum = globaldata.MaxLVPTime * globaldata.DfResolution;
            this.cmbxLVOcc.Minimum = globaldata.MinLVPTime * globaldata.DfResolution;
            this.cmbxLVOcc.Value = globaldata.DefaultLVPTime * globaldata.DfResolution;

            this.cmbxLVRes.Maximum = globaldata.MaxLVPTime * globaldata.DfResolution;
            this.cmbxLVRes.Minimum = globaldata.MinLVPTime * globaldata.DfResolution;
            this.cmbxLVRes.Value = globaldata.DefaultLVPTime * globaldata.DfResolution;

            this.cmbxMagnetOcc.Maximum = globaldata.MaxMagnetPTime * globaldata.DfResolution;
            this.cmbxMagnetOcc.Minimum = globaldata.MinMagnetPTime * globaldata.DfResolution;
            // Magnet occurrence takes its default from DfMagnetOcc rather than a Default...PTime
            // field.
            this.cmbxMagnetOcc.Value = globaldata.DfMagnetOcc * globaldata.DfResolution;

            this.cmbxMagnetRes.Maximum = globaldata.MaxMagnetPTime * globaldata.DfResolution;
            this.cmbxMagnetRes.Minimum = globaldata.MinMagnetPTime * globaldata.DfResolution;
            // The restoration default reuses the magnet occurrence default, DfMagnetOcc.
            this.cmbxMagnetRes.Value = globaldata.DfMagnetOcc * globaldata.DfResolution;

            this.cmbxPowerFailOcc.Maximum = globaldata.MaxPFPTime * globaldata.DfResolution;
            this.cmbxPowerFailOcc.Minimum = globaldata.MinPFPTime * globaldata.DfResolution;
            this.cmbxPowerFailOcc.Value = globaldata.DefaultPFPTime * globaldata.DfResolution;

            //Limit Threshold Configuration
            this.cmbxHVOccth.Maximum = globaldata.MaxHV;
            this.cmbxHVOccth.Minimum = globaldata.MinHV;
            // Threshold defaults are assigned unscaled, matching how LoadConfig and SaveConfig
            // treat thresholds.
            this.cmbxHVOccth.Value = globaldata.DefaultHV;

            this.cmbxHVResth.Maximum = globaldata.MaxHVRest;
            this.cmbxHVResth.Minimum = globaldata.MinHVRest;
            this.cmbxHVResth.Value = globaldata.DfHVRest;

            this.cmbxLVOccth.Maximum = globaldata.MaxLV;
            this.cmbxLVOccth.Minimum = globaldata.MinLV;
            this.cmbxLVOccth.Value = globaldata.DefaultLV;

            this.cmbxLVResth.Maximum = globaldata.MaxLVRest;
            this.cmbxLVResth.Minimum = globaldata.MinLVRest;
            this.cmbxLVResth.Value = globaldata.DfLVRest;

            this.cmbxCTReversal.Maximum = globaldata.MaxCTReversal;
            this.cmbxCTReversal.Minimum = globaldata.MinCTReversal;
            this.cmbxCTReversal.Value = globaldata.DefaultCTReversal;

            this.cmbxEarthLoad.Maximum = globaldata.MaxEarthLoad;
            this.cmbxEarthLoad.Minimum = globaldata.MinEarthLoad;
            this.cmbxEarthLoad.Value = globaldata.DefaultEarthLoad;

            this.cmbxHLWarning.Maximum = globaldata.MaxHLWarning;
            this.cmbxHLWarning.Minimum = globaldata.MinHLWarning;
            this.cmbxHLWarning.Value = globaldata.DefaultHLWarning;
            
            this.cmbxHCWarning.Maximum = globaldata.MaxHCWarning;
            this.cmbxHCWarning.Minimum = globaldata.MinHCWarning;
            // The enabled state is not changed here; it stays as GetSelectedEvents last set it.
            this.cmbxHCWarning.Value = globaldata.DefaultHCWarning;
        }

        /// <summary>
        /// Enables the group and its inner controls for each event listed in globaldata.Events, and
        /// disables only the group for events that are not listed. A disabled group box disables
        /// its children, so the inner Enabled flags take effect once the group is on. The designer
        /// starts every inner control disabled, which is why they must be switched on explicitly
        /// here.
        /// </summary>
        private void GetSelectedEvents()
        {
            // Fetched again so that a change to the Events list made on another wizard step is
            // picked up.
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // These event names must match the ones in SaveConfig character for character. If they
            // differ, a group can be shown enabled while its values are saved as zero.
            if (Array.IndexOf(globaldata.Events, "Current Reverse") > -1)
            {
                grpbxCTReversal.Enabled = true;
                lblCT1.Enabled = this.cmbxCTReversalOcc.Enabled =
                this.cmbxCTReversalRes.Enabled = true;

                lblEarth1R.Enabled = this.cmbxCTReversal.Enabled = true;
            }
            else
            {
                grpbxCTReversal.Enabled = false;
            }

            if (Array.IndexOf(globaldata.Events, "Earth Load") > -1)
            {
                grpbxEarthLoad.Enabled = true;
                lblEarth1.Enabled = this.cmbxEarthLoadOcc.Enabled =
                this.cmbxEarthLoadRes.Enabled = true;

                label7.Enabled = this.cmbxEarthLoad.Enabled = label4.Enabled = true;
            }
            else
            {
                grpbxEarthLoad.Enabled = false;
            }

            if (Array.IndexOf(globaldata.Events, "High Voltage") > -1)
            {
                grpxHighVoltage.Enabled = true;
                lblHV1.Enabled = this.cmbxHVOcc.Enabled =
                this.cmbxHVRes.Enabled = lblHV1R.Enabled = true;

                lblPtimeOcc.Enabled = this.cmbxHVOccth.Enabled = lblRTimeOcc.Enabled = this.cmbxHVResth.Enabled = true;
            }
            else
            {
                grpxHighVoltage.Enabled = false;
            }

            if (Array.IndexOf(globaldata.Events, "Low Voltage") > -1)
            {
                grpbxLowVoltage.Enabled = true;
                lblLV1.Enabled = this.cmbxLVOcc.Enabled =
                this.cmbxLVRes.Enabled = lblLV1R.Enabled = true;

                label1.Enabled = this.cmbxLVOccth.Enabled = lblCT1R.Enabled = this.cmbxLVResth.Enabled = true;

                label16.Enabled = label17.Enabled = true;
            }
            else
            {
                grpbxLowVoltage.Enabled = false;
            }

            // Power fail has only a label and one box to enable.
            if (Array.IndexOf(globaldata.Events, "Power Fail") > -1)
            {
                grpbxPowerFail.Enabled = true;
                lblPowerFail1.Enabled = this.cmbxPowerFailOcc.Enabled = true;
            }
            else
            {
                grpbxPowerFail.Enabled = false;
            }

            if (Array.IndexOf(globaldata.Events, "Magnetic Influence") > -1)
            {
                // Magnetic influence has no threshold box, so only the persistence-time controls
                // are switched on.
                grpbxMagnet.Enabled = true;
                lblMagnet1.Enabled = this.cmbxMagnetOcc.Enabled =
                this.cmbxMagnetRes.Enabled = lblMagnet1R.Enabled = true;
            }
            else
            {
                grpbxMagnet.Enabled = false;
            }
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is handed to CommonFunctions with the treeNode inherited from the base
            // frame. The previous handler does not pass this frame.
            CommonFunctions.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Unlike the previous handler, this one also passes the frame itself to
            // CommonFunctions.
            CommonFunctions.NextBtn_Click(sender, e, this.treeNode, this);
        }

        /// <summary>
        /// Focus() returns true only when the panel can take focus, meaning it is visible and
        /// enabled. So the event state is refreshed when the frame is shown, not when it is hidden,
        /// and picks up event changes made on other wizard steps.
        /// </summary>
        private void Config_PTimeFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Besides testing whether the panel can take focus, Focus() moves input focus to
            // contentPanel when it succeeds.
            if (contentPanel.Focus())
            {
                GetSelectedEvents();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose (disposing true), not on the
            // finalizer path, as in the standard WinForms pattern.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base class always gets the call, whatever the value of disposing, so it can
            // release its own resources.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_PTimeFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxCTReversal = new System.Windows.Forms.GroupBox();
            this.cmbxCTReversal = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCT1R = new System.Windows.Forms.Label();
            this.cmbxCTReversalOcc = new System.Windows.Forms.NumericUpDown();
            this.lblCT1 = new System.Windows.Forms.Label();
            this.cmbxCTReversalRes = new System.Windows.Forms.NumericUpDown();
            this.grpbxEarthLoad = new System.Windows.Forms.GroupBox();
            this.cmbxEarthLoad = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.lblEarth1R = new System.Windows.Forms.Label();
            this.cmbxEarthLoadOcc = new System.Windows.Forms.NumericUpDown();
            this.lblEarth1 = new System.Windows.Forms.Label();
            this.cmbxEarthLoadRes = new System.Windows.Forms.NumericUpDown();
            this.grpbxOverCurrent = new System.Windows.Forms.GroupBox();
            this.cmbxHCWarning = new System.Windows.Forms.NumericUpDown();
            this.lblHCWarning = new System.Windows.Forms.Label();
            this.lblOC1R = new System.Windows.Forms.Label();
            this.cmbxOverCurrOcc = new System.Windows.Forms.NumericUpDown();
            this.lblOC1 = new System.Windows.Forms.Label();
            this.cmbxOverCurrRes = new System.Windows.Forms.NumericUpDown();
            this.grpbxOverLoad = new System.Windows.Forms.GroupBox();
            this.cmbxHLWarning = new System.Windows.Forms.NumericUpDown();
            this.lblHLWarning = new System.Windows.Forms.Label();
            this.lblOverLoad1R = new System.Windows.Forms.Label();
            this.cmbxOverLoadOcc = new System.Windows.Forms.NumericUpDown();
            this.lblOverLoad1 = new System.Windows.Forms.Label();
            this.cmbxOverLoadRes = new System.Windows.Forms.NumericUpDown();
            this.grpbxPowerFail = new System.Windows.Forms.GroupBox();
            this.cmbxPowerFailOcc = new System.Windows.Forms.NumericUpDown();
            this.lblPowerFail1 = new System.Windows.Forms.Label();
            this.grpbxMagnet = new System.Windows.Forms.GroupBox();
            this.lblMagnet1R = new System.Windows.Forms.Label();
            this.cmbxMagnetOcc = new System.Windows.Forms.NumericUpDown();
            this.cmbxMagnetRes = new System.Windows.Forms.NumericUpDown();
            this.lblMagnet1 = new System.Windows.Forms.Label();
            this.grpbxLowVoltage = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbxLVResth = new System.Windows.Forms.NumericUpDown();
            this.cmbxLVOccth = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.lblLV1R = new System.Windows.Forms.Label();
            this.cmbxLVOcc = new System.Windows.Forms.NumericUpDown();
            this.lblLV1 = new System.Windows.Forms.Label();
            this.cmbxLVRes = new System.Windows.Forms.NumericUpDown();
            this.grpxHighVoltage = new System.Windows.Forms.GroupBox();
            this.lblRTimeOcc = new System.Windows.Forms.Label();
            this.cmbxHVResth = new System.Windows.Forms.NumericUpDown();
            this.cmbxHVOccth = new System.Windows.Forms.NumericUpDown();
            this.lblPtimeOcc = new System.Windows.Forms.Label();
            this.lblHV1R = new System.Windows.Forms.Label();
            this.cmbxHVOcc = new System.Windows.Forms.NumericUpDown();
            this.lblHV1 = new System.Windows.Forms.Label();
            this.cmbxHVRes = new System.Windows.Forms.NumericUpDown();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxCTReversal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxCTReversal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxCTReversalOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxCTReversalRes)).BeginInit();
            this.grpbxEarthLoad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxEarthLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxEarthLoadOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxEarthLoadRes)).BeginInit();
            this.grpbxOverCurrent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHCWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxOverCurrOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxOverCurrRes)).BeginInit();
            this.grpbxOverLoad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHLWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxOverLoadOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxOverLoadRes)).BeginInit();
            this.grpbxPowerFail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxPowerFailOcc)).BeginInit();
            this.grpbxMagnet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxMagnetOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxMagnetRes)).BeginInit();
            this.grpbxLowVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxLVResth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxLVOccth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxLVOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxLVRes)).BeginInit();
            this.grpxHighVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHVResth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHVOccth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHVOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHVRes)).BeginInit();
            this.grpbxNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = true;
            this.applyBtn.Location = new System.Drawing.Point(-8706, 6);
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Location = new System.Drawing.Point(0, 599);
            this.bottomPanel.Size = new System.Drawing.Size(980, 41);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Location = new System.Drawing.Point(-8822, 6);
            this.readBtn.Visible = false;
            //
            // contentPanel
            //
            this.contentPanel.Controls.Add(this.label3);
            this.contentPanel.Controls.Add(this.label2);
            this.contentPanel.Controls.Add(this.grpbxNote);
            this.contentPanel.Controls.Add(this.grpbxLowVoltage);
            this.contentPanel.Controls.Add(this.grpxHighVoltage);
            this.contentPanel.Controls.Add(this.grpbxMagnet);
            this.contentPanel.Controls.Add(this.grpbxPowerFail);
            this.contentPanel.Controls.Add(this.grpbxOverCurrent);
            this.contentPanel.Controls.Add(this.grpbxOverLoad);
            this.contentPanel.Controls.Add(this.grpbxCTReversal);
            this.contentPanel.Controls.Add(this.grpbxEarthLoad);
            this.contentPanel.Size = new System.Drawing.Size(980, 616);
            this.contentPanel.TabIndex = 0;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 9;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 8;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);

            // 
            // grpbxCTReversal
            // 
            this.grpbxCTReversal.Controls.Add(this.cmbxCTReversal);
            this.grpbxCTReversal.Controls.Add(this.label4);
            this.grpbxCTReversal.Controls.Add(this.lblCT1R);
            this.grpbxCTReversal.Controls.Add(this.cmbxCTReversalOcc);
            this.grpbxCTReversal.Controls.Add(this.lblCT1);
            this.grpbxCTReversal.Controls.Add(this.cmbxCTReversalRes);
            this.grpbxCTReversal.Enabled = false;
            this.grpbxCTReversal.Location = new System.Drawing.Point(10, 106);
            this.grpbxCTReversal.Name = "grpbxCTReversal";
            this.grpbxCTReversal.Size = new System.Drawing.Size(723, 68);
            this.grpbxCTReversal.TabIndex = 1;
            this.grpbxCTReversal.TabStop = false;
            this.grpbxCTReversal.Text = "Current Reversal";
            // 
            // cmbxCTReversal
            // 
            this.cmbxCTReversal.Enabled = false;
            this.cmbxCTReversal.Location = new System.Drawing.Point(491, 17);
            this.cmbxCTReversal.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxCTReversal.Name = "cmbxCTReversal";
            this.cmbxCTReversal.Size = new System.Drawing.Size(67, 20);
            this.cmbxCTReversal.TabIndex = 2;
            this.cmbxCTReversal.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.Location = new System.Drawing.Point(314, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(138, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Threshold Limit (% of Ibasic)";
            // 
            // lblCT1R
            // 
            this.lblCT1R.AutoSize = true;
            this.lblCT1R.Enabled = false;
            this.lblCT1R.Location = new System.Drawing.Point(8, 45);
            this.lblCT1R.Name = "lblCT1R";
            this.lblCT1R.Size = new System.Drawing.Size(173, 13);
            this.lblCT1R.TabIndex = 12;
            this.lblCT1R.Text = "Restoration Persistence Time (Sec)";
            // 
            // cmbxCTReversalOcc
            // 
            this.cmbxCTReversalOcc.Enabled = false;
            this.cmbxCTReversalOcc.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxCTReversalOcc.Location = new System.Drawing.Point(189, 17);
            this.cmbxCTReversalOcc.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxCTReversalOcc.Name = "cmbxCTReversalOcc";
            this.cmbxCTReversalOcc.Size = new System.Drawing.Size(58, 20);
            this.cmbxCTReversalOcc.TabIndex = 0;
            this.cmbxCTReversalOcc.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // lblCT1
            // 
            this.lblCT1.AutoSize = true;
            this.lblCT1.Enabled = false;
            this.lblCT1.Location = new System.Drawing.Point(8, 20);
            this.lblCT1.Name = "lblCT1";
            this.lblCT1.Size = new System.Drawing.Size(175, 13);
            this.lblCT1.TabIndex = 1;
            this.lblCT1.Text = "Occurrence Persistence Time (Sec)";
            // 
            // cmbxCTReversalRes
            // 
            this.cmbxCTReversalRes.Enabled = false;
            this.cmbxCTReversalRes.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxCTReversalRes.Location = new System.Drawing.Point(189, 43);
            this.cmbxCTReversalRes.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxCTReversalRes.Name = "cmbxCTReversalRes";
            this.cmbxCTReversalRes.Size = new System.Drawing.Size(58, 20);
            this.cmbxCTReversalRes.TabIndex = 1;
            this.cmbxCTReversalRes.Value = new decimal(new int[]
            {
                45,
                0,
                0,
                0
            });
            // 
            // grpbxEarthLoad
            // 
            this.grpbxEarthLoad.Controls.Add(this.cmbxEarthLoad);
            this.grpbxEarthLoad.Controls.Add(this.label1);
            this.grpbxEarthLoad.Controls.Add(this.lblEarth1R);
            this.grpbxEarthLoad.Controls.Add(this.cmbxEarthLoadOcc);
            this.grpbxEarthLoad.Controls.Add(this.lblEarth1);
            this.grpbxEarthLoad.Controls.Add(this.cmbxEarthLoadRes);
            this.grpbxEarthLoad.Enabled = false;
            this.grpbxEarthLoad.Location = new System.Drawing.Point(10, 27);
            this.grpbxEarthLoad.Name = "grpbxEarthLoad";
            this.grpbxEarthLoad.Size = new System.Drawing.Size(723, 68);
            this.grpbxEarthLoad.TabIndex = 0;
            this.grpbxEarthLoad.TabStop = false;
            this.grpbxEarthLoad.Text = "Earth Load";
            // 
            // cmbxEarthLoad
            // 
            this.cmbxEarthLoad.Enabled = false;
            this.cmbxEarthLoad.Location = new System.Drawing.Point(491, 17);
            this.cmbxEarthLoad.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxEarthLoad.Name = "cmbxEarthLoad";
            this.cmbxEarthLoad.Size = new System.Drawing.Size(67, 20);
            this.cmbxEarthLoad.TabIndex = 2;
            this.cmbxEarthLoad.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(314, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Threshold Limit (% of Ibasic)";
            // 
            // lblEarth1R
            // 
            this.lblEarth1R.AutoSize = true;
            this.lblEarth1R.Enabled = false;
            this.lblEarth1R.Location = new System.Drawing.Point(8, 45);
            this.lblEarth1R.Name = "lblEarth1R";
            this.lblEarth1R.Size = new System.Drawing.Size(173, 13);
            this.lblEarth1R.TabIndex = 11;
            this.lblEarth1R.Text = "Restoration Persistence Time (Sec)";
            // 
            // cmbxEarthLoadOcc
            // 
            this.cmbxEarthLoadOcc.Enabled = false;
            this.cmbxEarthLoadOcc.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxEarthLoadOcc.Location = new System.Drawing.Point(189, 17);
            this.cmbxEarthLoadOcc.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxEarthLoadOcc.Name = "cmbxEarthLoadOcc";
            this.cmbxEarthLoadOcc.Size = new System.Drawing.Size(58, 20);
            this.cmbxEarthLoadOcc.TabIndex = 0;
            this.cmbxEarthLoadOcc.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // lblEarth1
            // 
            this.lblEarth1.AutoSize = true;
            this.lblEarth1.Enabled = false;
            this.lblEarth1.Location = new System.Drawing.Point(8, 20);
            this.lblEarth1.Name = "lblEarth1";
            this.lblEarth1.Size = new System.Drawing.Size(175, 13);
            this.lblEarth1.TabIndex = 1;
            this.lblEarth1.Text = "Occurrence Persistence Time (Sec)";
            // 
            // cmbxEarthLoadRes
            // 
            this.cmbxEarthLoadRes.Enabled = false;
            this.cmbxEarthLoadRes.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxEarthLoadRes.Location = new System.Drawing.Point(189, 43);
            this.cmbxEarthLoadRes.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxEarthLoadRes.Name = "cmbxEarthLoadRes";
            this.cmbxEarthLoadRes.Size = new System.Drawing.Size(58, 20);
            this.cmbxEarthLoadRes.TabIndex = 1;
            this.cmbxEarthLoadRes.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // grpbxOverCurrent
            // 
            this.grpbxOverCurrent.Controls.Add(this.cmbxHCWarning);
            this.grpbxOverCurrent.Controls.Add(this.lblHCWarning);
            this.grpbxOverCurrent.Controls.Add(this.lblOC1R);
            this.grpbxOverCurrent.Controls.Add(this.cmbxOverCurrOcc);
            this.grpbxOverCurrent.Controls.Add(this.lblOC1);
            this.grpbxOverCurrent.Controls.Add(this.cmbxOverCurrRes);
            this.grpbxOverCurrent.Location = new System.Drawing.Point(10, 240);
            this.grpbxOverCurrent.Name = "grpbxOverCurrent";
            this.grpbxOverCurrent.Size = new System.Drawing.Size(723, 44);
            this.grpbxOverCurrent.TabIndex = 3;
            this.grpbxOverCurrent.TabStop = false;
            this.grpbxOverCurrent.Text = "Over Current";
            // 
            // cmbxHCWarning
            // 
            this.cmbxHCWarning.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxHCWarning.Location = new System.Drawing.Point(189, 17);
            this.cmbxHCWarning.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxHCWarning.Name = "cmbxHCWarning";
            this.cmbxHCWarning.Size = new System.Drawing.Size(58, 20);
            this.cmbxHCWarning.TabIndex = 17;
            this.cmbxHCWarning.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // lblHCWarning
            // 
            this.lblHCWarning.AutoSize = true;
            this.lblHCWarning.Location = new System.Drawing.Point(8, 20);
            this.lblHCWarning.Name = "lblHCWarning";
            this.lblHCWarning.Size = new System.Drawing.Size(126, 13);
            this.lblHCWarning.TabIndex = 18;
            this.lblHCWarning.Text = "High Current Warning (%)";
            // 
            // lblOC1R
            // 
            this.lblOC1R.AutoSize = true;
            this.lblOC1R.Enabled = false;
            this.lblOC1R.Location = new System.Drawing.Point(8, 45);
            this.lblOC1R.Name = "lblOC1R";
            this.lblOC1R.Size = new System.Drawing.Size(173, 13);
            this.lblOC1R.TabIndex = 14;
            this.lblOC1R.Text = "Restoration Persistence Time (Sec)";
            this.lblOC1R.Visible = false;
            // 
            // cmbxOverCurrOcc
            // 
            this.cmbxOverCurrOcc.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbxOverCurrOcc.Enabled = false;
            this.cmbxOverCurrOcc.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxOverCurrOcc.Location = new System.Drawing.Point(189, 17);
            this.cmbxOverCurrOcc.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxOverCurrOcc.Name = "cmbxOverCurrOcc";
            this.cmbxOverCurrOcc.Size = new System.Drawing.Size(58, 20);
            this.cmbxOverCurrOcc.TabIndex = 0;
            this.cmbxOverCurrOcc.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.cmbxOverCurrOcc.Visible = false;
            // 
            // lblOC1
            // 
            this.lblOC1.AutoSize = true;
            this.lblOC1.Enabled = false;
            this.lblOC1.Location = new System.Drawing.Point(8, 20);
            this.lblOC1.Name = "lblOC1";
            this.lblOC1.Size = new System.Drawing.Size(175, 13);
            this.lblOC1.TabIndex = 1;
            this.lblOC1.Text = "Occurrence Persistence Time (Sec)";
            this.lblOC1.Visible = false;
            // 
            // cmbxOverCurrRes
            // 
            this.cmbxOverCurrRes.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbxOverCurrRes.Enabled = false;
            this.cmbxOverCurrRes.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxOverCurrRes.Location = new System.Drawing.Point(189, 43);
            this.cmbxOverCurrRes.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxOverCurrRes.Name = "cmbxOverCurrRes";
            this.cmbxOverCurrRes.Size = new System.Drawing.Size(58, 20);
            this.cmbxOverCurrRes.TabIndex = 1;
            this.cmbxOverCurrRes.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.cmbxOverCurrRes.Visible = false;
            // 
            // grpbxOverLoad
            // 
            this.grpbxOverLoad.Controls.Add(this.cmbxHLWarning);
            this.grpbxOverLoad.Controls.Add(this.lblHLWarning);
            this.grpbxOverLoad.Controls.Add(this.lblOverLoad1R);
            this.grpbxOverLoad.Controls.Add(this.cmbxOverLoadOcc);
            this.grpbxOverLoad.Controls.Add(this.lblOverLoad1);
            this.grpbxOverLoad.Controls.Add(this.cmbxOverLoadRes);
            this.grpbxOverLoad.Location = new System.Drawing.Point(10, 185);
            this.grpbxOverLoad.Name = "grpbxOverLoad";
            this.grpbxOverLoad.Size = new System.Drawing.Size(723, 44);
            this.grpbxOverLoad.TabIndex = 2;
            this.grpbxOverLoad.TabStop = false;
            this.grpbxOverLoad.Text = "Over Load";
            // 
            // cmbxHLWarning
            // 
            this.cmbxHLWarning.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxHLWarning.Location = new System.Drawing.Point(189, 17);
            this.cmbxHLWarning.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxHLWarning.Name = "cmbxHLWarning";
            this.cmbxHLWarning.Size = new System.Drawing.Size(58, 20);
            this.cmbxHLWarning.TabIndex = 15;
            this.cmbxHLWarning.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // lblHLWarning
            // 
            this.lblHLWarning.AutoSize = true;
            this.lblHLWarning.Location = new System.Drawing.Point(8, 20);
            this.lblHLWarning.Name = "lblHLWarning";
            this.lblHLWarning.Size = new System.Drawing.Size(116, 13);
            this.lblHLWarning.TabIndex = 16;
            this.lblHLWarning.Text = "High Load Warning (%)";
            // 
            // lblOverLoad1R
            // 
            this.lblOverLoad1R.AutoSize = true;
            this.lblOverLoad1R.Enabled = false;
            this.lblOverLoad1R.Location = new System.Drawing.Point(8, 45);
            this.lblOverLoad1R.Name = "lblOverLoad1R";
            this.lblOverLoad1R.Size = new System.Drawing.Size(173, 13);
            this.lblOverLoad1R.TabIndex = 13;
            this.lblOverLoad1R.Text = "Restoration Persistence Time (Sec)";
            this.lblOverLoad1R.Visible = false;
            // 
            // cmbxOverLoadOcc
            // 
            this.cmbxOverLoadOcc.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbxOverLoadOcc.Enabled = false;
            this.cmbxOverLoadOcc.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxOverLoadOcc.Location = new System.Drawing.Point(189, 17);
            this.cmbxOverLoadOcc.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxOverLoadOcc.Name = "cmbxOverLoadOcc";
            this.cmbxOverLoadOcc.Size = new System.Drawing.Size(58, 20);
            this.cmbxOverLoadOcc.TabIndex = 0;
            this.cmbxOverLoadOcc.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.cmbxOverLoadOcc.Visible = false;
            // 
            // lblOverLoad1
            // 
            this.lblOverLoad1.AutoSize = true;
            this.lblOverLoad1.Enabled = false;
            this.lblOverLoad1.Location = new System.Drawing.Point(8, 20);
            this.lblOverLoad1.Name = "lblOverLoad1";
            this.lblOverLoad1.Size = new System.Drawing.Size(175, 13);
            this.lblOverLoad1.TabIndex = 1;
            this.lblOverLoad1.Text = "Occurrence Persistence Time (Sec)";
            this.lblOverLoad1.Visible = false;
            // 
            // cmbxOverLoadRes
            // 
            this.cmbxOverLoadRes.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbxOverLoadRes.Enabled = false;
            this.cmbxOverLoadRes.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxOverLoadRes.Location = new System.Drawing.Point(189, 43);
            this.cmbxOverLoadRes.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxOverLoadRes.Name = "cmbxOverLoadRes";
            this.cmbxOverLoadRes.Size = new System.Drawing.Size(58, 20);
            this.cmbxOverLoadRes.TabIndex = 1;
            this.cmbxOverLoadRes.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.cmbxOverLoadRes.Visible = false;
            // 
            // grpbxPowerFail
            // 
            this.grpbxPowerFail.Controls.Add(this.cmbxPowerFailOcc);
            this.grpbxPowerFail.Controls.Add(this.lblPowerFail1);
            this.grpbxPowerFail.Enabled = false;
            this.grpbxPowerFail.Location = new System.Drawing.Point(10, 295);
            this.grpbxPowerFail.Name = "grpbxPowerFail";
            this.grpbxPowerFail.Size = new System.Drawing.Size(723, 41);
            this.grpbxPowerFail.TabIndex = 4;
            this.grpbxPowerFail.TabStop = false;
            this.grpbxPowerFail.Text = "Power Fail";
            // 
            // cmbxPowerFailOcc
            // 
            this.cmbxPowerFailOcc.Enabled = false;
            this.cmbxPowerFailOcc.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxPowerFailOcc.Location = new System.Drawing.Point(189, 14);
            this.cmbxPowerFailOcc.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxPowerFailOcc.Name = "cmbxPowerFailOcc";
            this.cmbxPowerFailOcc.Size = new System.Drawing.Size(58, 20);
            this.cmbxPowerFailOcc.TabIndex = 0;
            this.cmbxPowerFailOcc.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // lblPowerFail1
            // 
            this.lblPowerFail1.AutoSize = true;
            this.lblPowerFail1.Enabled = false;
            this.lblPowerFail1.Location = new System.Drawing.Point(8, 18);
            this.lblPowerFail1.Name = "lblPowerFail1";
            this.lblPowerFail1.Size = new System.Drawing.Size(175, 13);
            this.lblPowerFail1.TabIndex = 1;
            this.lblPowerFail1.Text = "Occurrence Persistence Time (Sec)";
            // 
            // grpbxMagnet
            // 
            this.grpbxMagnet.Controls.Add(this.lblMagnet1R);
            this.grpbxMagnet.Controls.Add(this.cmbxMagnetOcc);
            this.grpbxMagnet.Controls.Add(this.cmbxMagnetRes);
            this.grpbxMagnet.Controls.Add(this.lblMagnet1);
            this.grpbxMagnet.Enabled = false;
            this.grpbxMagnet.Location = new System.Drawing.Point(10, 347);
            this.grpbxMagnet.Name = "grpbxMagnet";
            this.grpbxMagnet.Size = new System.Drawing.Size(723, 68);
            this.grpbxMagnet.TabIndex = 5;
            this.grpbxMagnet.TabStop = false;
            this.grpbxMagnet.Text = "Magnetic Influence";
            // 
            // lblMagnet1R
            // 
            this.lblMagnet1R.AutoSize = true;
            this.lblMagnet1R.Enabled = false;
            this.lblMagnet1R.Location = new System.Drawing.Point(8, 43);
            this.lblMagnet1R.Name = "lblMagnet1R";
            this.lblMagnet1R.Size = new System.Drawing.Size(173, 13);
            this.lblMagnet1R.TabIndex = 16;
            this.lblMagnet1R.Text = "Restoration Persistence Time (Sec)";
            // 
            // cmbxMagnetOcc
            // 
            this.cmbxMagnetOcc.Enabled = false;
            this.cmbxMagnetOcc.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxMagnetOcc.Location = new System.Drawing.Point(189, 14);
            this.cmbxMagnetOcc.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxMagnetOcc.Name = "cmbxMagnetOcc";
            this.cmbxMagnetOcc.Size = new System.Drawing.Size(58, 20);
            this.cmbxMagnetOcc.TabIndex = 0;
            this.cmbxMagnetOcc.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // cmbxMagnetRes
            // 
            this.cmbxMagnetRes.Enabled = false;
            this.cmbxMagnetRes.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxMagnetRes.Location = new System.Drawing.Point(189, 40);
            this.cmbxMagnetRes.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxMagnetRes.Name = "cmbxMagnetRes";
            this.cmbxMagnetRes.Size = new System.Drawing.Size(58, 20);
            this.cmbxMagnetRes.TabIndex = 1;
            this.cmbxMagnetRes.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // lblMagnet1
            // 
            this.lblMagnet1.AutoSize = true;
            this.lblMagnet1.Enabled = false;
            this.lblMagnet1.Location = new System.Drawing.Point(8, 17);
            this.lblMagnet1.Name = "lblMagnet1";
            this.lblMagnet1.Size = new System.Drawing.Size(175, 13);
            this.lblMagnet1.TabIndex = 1;
            this.lblMagnet1.Text = "Occurrence Persistence Time (Sec)";
            // 
            // grpbxLowVoltage
            // 
            this.grpbxLowVoltage.Controls.Add(this.label17);
            this.grpbxLowVoltage.Controls.Add(this.cmbxLVResth);
            this.grpbxLowVoltage.Controls.Add(this.cmbxLVOccth);
            this.grpbxLowVoltage.Controls.Add(this.label16);
            this.grpbxLowVoltage.Controls.Add(this.lblLV1R);
            this.grpbxLowVoltage.Controls.Add(this.cmbxLVOcc);
            this.grpbxLowVoltage.Controls.Add(this.lblLV1);
            this.grpbxLowVoltage.Controls.Add(this.cmbxLVRes);
            this.grpbxLowVoltage.Enabled = false;
            this.grpbxLowVoltage.Location = new System.Drawing.Point(10, 505);
            this.grpbxLowVoltage.Name = "grpbxLowVoltage";
            this.grpbxLowVoltage.Size = new System.Drawing.Size(723, 68);
            this.grpbxLowVoltage.TabIndex = 7;
            this.grpbxLowVoltage.TabStop = false;
            this.grpbxLowVoltage.Text = "Low Voltage";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Enabled = false;
            this.label17.Location = new System.Drawing.Point(314, 45);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(144, 13);
            this.label17.TabIndex = 20;
            this.label17.Text = "Restoration Limit (% of Vnom)";
            // 
            // cmbxLVResth
            // 
            this.cmbxLVResth.Enabled = false;
            this.cmbxLVResth.Location = new System.Drawing.Point(491, 43);
            this.cmbxLVResth.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxLVResth.Name = "cmbxLVResth";
            this.cmbxLVResth.Size = new System.Drawing.Size(67, 20);
            this.cmbxLVResth.TabIndex = 3;
            this.cmbxLVResth.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // cmbxLVOccth
            // 
            this.cmbxLVOccth.Enabled = false;
            this.cmbxLVOccth.Location = new System.Drawing.Point(491, 17);
            this.cmbxLVOccth.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxLVOccth.Name = "cmbxLVOccth";
            this.cmbxLVOccth.Size = new System.Drawing.Size(67, 20);
            this.cmbxLVOccth.TabIndex = 2;
            this.cmbxLVOccth.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Enabled = false;
            this.label16.Location = new System.Drawing.Point(314, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(143, 13);
            this.label16.TabIndex = 18;
            this.label16.Text = "Occurence Limit (% of Vnom)";
            // 
            // lblLV1R
            // 
            this.lblLV1R.AutoSize = true;
            this.lblLV1R.Enabled = false;
            this.lblLV1R.Location = new System.Drawing.Point(8, 45);
            this.lblLV1R.Name = "lblLV1R";
            this.lblLV1R.Size = new System.Drawing.Size(173, 13);
            this.lblLV1R.TabIndex = 17;
            this.lblLV1R.Text = "Restoration Persistence Time (Sec)";
            // 
            // cmbxLVOcc
            // 
            this.cmbxLVOcc.Enabled = false;
            this.cmbxLVOcc.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxLVOcc.Location = new System.Drawing.Point(189, 17);
            this.cmbxLVOcc.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxLVOcc.Name = "cmbxLVOcc";
            this.cmbxLVOcc.Size = new System.Drawing.Size(58, 20);
            this.cmbxLVOcc.TabIndex = 0;
            this.cmbxLVOcc.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // lblLV1
            // 
            this.lblLV1.AutoSize = true;
            this.lblLV1.Enabled = false;
            this.lblLV1.Location = new System.Drawing.Point(8, 20);
            this.lblLV1.Name = "lblLV1";
            this.lblLV1.Size = new System.Drawing.Size(175, 13);
            this.lblLV1.TabIndex = 1;
            this.lblLV1.Text = "Occurrence Persistence Time (Sec)";
            // 
            // cmbxLVRes
            // 
            this.cmbxLVRes.Enabled = false;
            this.cmbxLVRes.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxLVRes.Location = new System.Drawing.Point(189, 43);
            this.cmbxLVRes.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxLVRes.Name = "cmbxLVRes";
            this.cmbxLVRes.Size = new System.Drawing.Size(58, 20);
            this.cmbxLVRes.TabIndex = 1;
            this.cmbxLVRes.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // grpxHighVoltage
            // 
            this.grpxHighVoltage.Controls.Add(this.lblRTimeOcc);
            this.grpxHighVoltage.Controls.Add(this.cmbxHVResth);
            this.grpxHighVoltage.Controls.Add(this.cmbxHVOccth);
            this.grpxHighVoltage.Controls.Add(this.lblPtimeOcc);
            this.grpxHighVoltage.Controls.Add(this.lblHV1R);
            this.grpxHighVoltage.Controls.Add(this.cmbxHVOcc);
            this.grpxHighVoltage.Controls.Add(this.lblHV1);
            this.grpxHighVoltage.Controls.Add(this.cmbxHVRes);
            this.grpxHighVoltage.Enabled = false;
            this.grpxHighVoltage.Location = new System.Drawing.Point(10, 426);
            this.grpxHighVoltage.Name = "grpxHighVoltage";
            this.grpxHighVoltage.Size = new System.Drawing.Size(723, 68);
            this.grpxHighVoltage.TabIndex = 6;
            this.grpxHighVoltage.TabStop = false;
            this.grpxHighVoltage.Text = "High Voltage";
            // 
            // lblRTimeOcc
            // 
            this.lblRTimeOcc.AutoSize = true;
            this.lblRTimeOcc.Enabled = false;
            this.lblRTimeOcc.Location = new System.Drawing.Point(314, 45);
            this.lblRTimeOcc.Name = "lblRTimeOcc";
            this.lblRTimeOcc.Size = new System.Drawing.Size(144, 13);
            this.lblRTimeOcc.TabIndex = 20;
            this.lblRTimeOcc.Text = "Restoration Limit (% of Vnom)";
            // 
            // cmbxHVResth
            // 
            this.cmbxHVResth.Enabled = false;
            this.cmbxHVResth.Location = new System.Drawing.Point(491, 43);
            this.cmbxHVResth.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxHVResth.Name = "cmbxHVResth";
            this.cmbxHVResth.Size = new System.Drawing.Size(67, 20);
            this.cmbxHVResth.TabIndex = 3;
            this.cmbxHVResth.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // cmbxHVOccth
            // 
            this.cmbxHVOccth.Enabled = false;
            this.cmbxHVOccth.Location = new System.Drawing.Point(491, 17);
            this.cmbxHVOccth.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxHVOccth.Name = "cmbxHVOccth";
            this.cmbxHVOccth.Size = new System.Drawing.Size(67, 20);
            this.cmbxHVOccth.TabIndex = 2;
            this.cmbxHVOccth.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // lblPtimeOcc
            // 
            this.lblPtimeOcc.AutoSize = true;
            this.lblPtimeOcc.Enabled = false;
            this.lblPtimeOcc.Location = new System.Drawing.Point(314, 20);
            this.lblPtimeOcc.Name = "lblPtimeOcc";
            this.lblPtimeOcc.Size = new System.Drawing.Size(143, 13);
            this.lblPtimeOcc.TabIndex = 18;
            this.lblPtimeOcc.Text = "Occurence Limit (% of Vnom)";
            // 
            // lblHV1R
            // 
            this.lblHV1R.AutoSize = true;
            this.lblHV1R.Enabled = false;
            this.lblHV1R.Location = new System.Drawing.Point(8, 45);
            this.lblHV1R.Name = "lblHV1R";
            this.lblHV1R.Size = new System.Drawing.Size(173, 13);
            this.lblHV1R.TabIndex = 17;
            this.lblHV1R.Text = "Restoration Persistence Time (Sec)";
            // 
            // cmbxHVOcc
            // 
            this.cmbxHVOcc.Enabled = false;
            this.cmbxHVOcc.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxHVOcc.Location = new System.Drawing.Point(189, 17);
            this.cmbxHVOcc.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxHVOcc.Name = "cmbxHVOcc";
            this.cmbxHVOcc.Size = new System.Drawing.Size(58, 20);
            this.cmbxHVOcc.TabIndex = 0;
            this.cmbxHVOcc.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // lblHV1
            // 
            this.lblHV1.AutoSize = true;
            this.lblHV1.Enabled = false;
            this.lblHV1.Location = new System.Drawing.Point(8, 20);
            this.lblHV1.Name = "lblHV1";
            this.lblHV1.Size = new System.Drawing.Size(175, 13);
            this.lblHV1.TabIndex = 1;
            this.lblHV1.Text = "Occurrence Persistence Time (Sec)";
            // 
            // cmbxHVRes
            // 
            this.cmbxHVRes.Enabled = false;
            this.cmbxHVRes.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.cmbxHVRes.Location = new System.Drawing.Point(189, 43);
            this.cmbxHVRes.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cmbxHVRes.Name = "cmbxHVRes";
            this.cmbxHVRes.Size = new System.Drawing.Size(58, 20);
            this.cmbxHVRes.TabIndex = 1;
            this.cmbxHVRes.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // grpbxNote
            // 
            this.grpbxNote.Controls.Add(this.label6);
            this.grpbxNote.Controls.Add(this.label5);
            this.grpbxNote.Controls.Add(this.label7);
            this.grpbxNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpbxNote.Location = new System.Drawing.Point(0, 573);
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.Size = new System.Drawing.Size(963, 109);
            this.grpbxNote.TabIndex = 30;
            this.grpbxNote.TabStop = false;
            this.grpbxNote.Text = "NOTE";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(6, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(916, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "High Load and High Current limit is derived from the Actual Load Limit and Curren" +
    "t Limit defined in meter.The actual limit may be below Imax/Max Load, above Imax" +
    "/Max Load or Imax/Max Load.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(6, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(595, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Persistence Time and Limit Threshold configuration are enabled only for those eve" +
    "nts which are configured in events section.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(7, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(450, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Values Configured Beyond the Range, will be Reset Automatically to be Defined in " +
    "the Range.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(18, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(153, 13);
            this.label2.TabIndex = 31;
            this.label2.Text = "Persistence Time Configuration";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(324, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(143, 13);
            this.label3.TabIndex = 32;
            this.label3.Text = "Limit Threshold Configuration";
            // 
            // Config_PTimeFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Persistence Time and Limits";
            this.Name = "Config_PTimeFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Size = new System.Drawing.Size(980, 640);
            this.Load += new System.EventHandler(this.GeneralSupplyDisConInformationFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.Config_PTimeFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.grpbxCTReversal.ResumeLayout(false);
            this.grpbxCTReversal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxCTReversal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxCTReversalOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxCTReversalRes)).EndInit();
            this.grpbxEarthLoad.ResumeLayout(false);
            this.grpbxEarthLoad.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxEarthLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxEarthLoadOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxEarthLoadRes)).EndInit();
            this.grpbxOverCurrent.ResumeLayout(false);
            this.grpbxOverCurrent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHCWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxOverCurrOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxOverCurrRes)).EndInit();
            this.grpbxOverLoad.ResumeLayout(false);
            this.grpbxOverLoad.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHLWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxOverLoadOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxOverLoadRes)).EndInit();
            this.grpbxPowerFail.ResumeLayout(false);
            this.grpbxPowerFail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxPowerFailOcc)).EndInit();
            this.grpbxMagnet.ResumeLayout(false);
            this.grpbxMagnet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxMagnetOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxMagnetRes)).EndInit();
            this.grpbxLowVoltage.ResumeLayout(false);
            this.grpbxLowVoltage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxLVResth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxLVOccth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxLVOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxLVRes)).EndInit();
            this.grpxHighVoltage.ResumeLayout(false);
            this.grpxHighVoltage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHVResth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHVOccth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHVOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbxHVRes)).EndInit();
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
