/*
 * Shows one fixed picture of a measurement setup, chosen from the measuring method, the wiring and
 * the current and voltage transformer ratios passed to the constructor. The constructor first
 * builds the window and its picture box, then computes a numeric selector and assigns the matching
 * embedded image to that box. GetWiringIndex turns the wiring into a small index that shifts the
 * selector to a block of four images, and the two ratios pick a slot inside that block. Within
 * this class the picture is set only during construction.
 */
using System.Windows.Forms;
using System.Drawing;
using ConfigViewPT.Properties;
using PTransducer;

namespace ConfigViewPT.Forms
{
    /// <summary>
    /// The class adds no public members beyond its constructor, so the caller must supply every
    /// input up front.
    /// </summary>
    public class PictureForm : Form
    {
        /// <summary>
        /// ctRatio and vtRatio only decide whether each transformer counts as present; their size
        /// beyond that has no effect on the picture.
        /// </summary>
        public PictureForm(double ctRatio, double vtRatio, Enum_MeasuringMethod measuringMethod, Enum_Wiring wiring)
        {
            InitializeComponent();
            // Must come after InitializeComponent, because that call creates
            // systemConfigurationPbx; before it the field is null and setting Image would throw a
            // NullReferenceException.
            ChooseSystemConfigurationPicture(ctRatio, vtRatio, measuringMethod, wiring);
        }

        #region Systemkonfiguration
        /// <summary>
        /// Builds a selector from a base and an offset, then maps it to one image. The base comes
        /// from the measuring method, plus the wiring index for two of the methods. The offset,
        /// 0..3, comes from which transformers are present. Example: TwoElement with
        /// balancedU12_U23_L1 (index 1), ctRatio 100 and vtRatio 1 gives 8 + 1*4 = 12, plus 1 = 13, so
        /// B0997 is shown.
        /// </summary>
        private void ChooseSystemConfigurationPicture(double ctRatio, double vtRatio, Enum_MeasuringMethod measuringMethod, Enum_Wiring wiring)
        {
            /****************************************Systemkonfiguration********************************************/
            var wiringType = GetWiringIndex(wiring);
            // Stays 0 when the method matches none of the five cases, so the offset step then puts
            // it in 0..3.
            var systemConfigSelector = 0;
            switch (measuringMethod) //Bestimmung der Systemkonfiguration anhand der Messmethode
            {
                case Enum_MeasuringMethod.SinglePhase:
                    systemConfigSelector = 28;
                    break;
                case Enum_MeasuringMethod.TwoElement:
                    // Wiring indices 0 to 4 give bases 8, 12, 16, 20 and 24, so TwoElement always
                    // lands somewhere in 8..27.
                    systemConfigSelector = 8 + wiringType*4;
                    break;
                case Enum_MeasuringMethod.ThreeElement:
                    // Index 0 gives base 0 and index 1 gives base 4, the two PT3_4w blocks; index
                    // 2 gives 8, the same PT3_3w block that TwoElement with index 0 reaches.
                    systemConfigSelector = wiringType*4;
                    break;
                case Enum_MeasuringMethod.TwoThreeWire:
                    systemConfigSelector = 32;
                    break;
                case Enum_MeasuringMethod.FourWire:
                    systemConfigSelector = 33;
                    break;
            }
            // Selectors 32 and 33 each map to a single image, so they skip the offset and both
            // ratios are ignored for them.
            if (systemConfigSelector != 32 && systemConfigSelector != 33)
            {
                // A ratio of exactly 0.0 or 1.0 counts as no transformer, and any other value,
                // negative included, counts as present. Both-present is tested first, so ctRatio 1
                // with vtRatio 20 fails this test and the next one, reaches the third branch and
                // adds 2.
                if (ctRatio != 0.0 && ctRatio != 1.0 && vtRatio != 0.0 && vtRatio != 1.0)
                {
                    systemConfigSelector = systemConfigSelector + 0; //Systemkonfiguration CT und VT vorhanden
                }
                else if (ctRatio != 0.0 && ctRatio != 1.0)
                {
                    systemConfigSelector = systemConfigSelector + 1; //Systemkonfiguration mit CT aber ohne VT
                }
                else if (vtRatio != 0.0 && vtRatio != 1.0)
                {
                    systemConfigSelector = systemConfigSelector + 2; //Systemkonfiguration mit VT aber ohne CT
                }
                else
                {
                    systemConfigSelector = systemConfigSelector + 3; //Systemkonfiguration ohne VT und CT
                }
            }
            // In every block of four, offsets 0 and 2 show the same image, so CT-with-VT and
            // VT-only setups look alike; only CT-only (+1) and neither (+3) have their own
            // pictures.
            switch (systemConfigSelector)
            {
                #region Systemkonfigurationen
                case 0:
                // Any selector outside 0..33 falls here and shows the same image as case 0, for
                // example the negative values from an unmapped wiring with ThreeElement.
                default:
                    systemConfigurationPbx.Image = Resources.PT3_4w_B0988Model;
                    break;
                case 1:
                    systemConfigurationPbx.Image = Resources.PT3_4w_B0987Model;
                    break;
                case 2:
                    systemConfigurationPbx.Image = Resources.PT3_4w_B0988Model;
                    break;
                case 3:
                    systemConfigurationPbx.Image = Resources.PT3_4w_B0986Model;
                    break;
                case 4:
                    systemConfigurationPbx.Image = Resources.PT3_4w_B0991Model;
                    break;
                case 5:
                    systemConfigurationPbx.Image = Resources.PT3_4w_B0990Model;
                    break;
                case 6:
                    systemConfigurationPbx.Image = Resources.PT3_4w_B0991Model;
                    break;
                case 7:
                    systemConfigurationPbx.Image = Resources.PT3_4w_B0989Model;
                    break;
                case 8:
                    systemConfigurationPbx.Image = Resources.PT3_3w_B0994Model;
                    break;
                case 9:
                    systemConfigurationPbx.Image = Resources.PT3_3w_B0993Model;
                    break;
                case 10:
                    systemConfigurationPbx.Image = Resources.PT3_3w_B0994Model;
                    break;
                case 11:
                    systemConfigurationPbx.Image = Resources.PT3_3w_B0992Model;
                    break;
                case 12:
                    systemConfigurationPbx.Image = Resources.PT3_3w_B0998Model;
                    break;
                case 13:
                    systemConfigurationPbx.Image = Resources.PT3_3w_B0997Model;
                    break;
                case 14:
                    systemConfigurationPbx.Image = Resources.PT3_3w_B0998Model;
                    break;
                case 15:
                    systemConfigurationPbx.Image = Resources.PT3_3w_B0996Model;
                    break;
                case 16:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L1L2_B1001Model;
                    break;
                case 17:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L1L2_B1000Model;
                    break;
                case 18:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L1L2_B1001Model;
                    break;
                case 19:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L1L2_B0999Model;
                    break;
                case 20:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L2L3_B1004Model;
                    break;
                case 21:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L2L3_B1003Model;
                    break;
                case 22:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L2L3_B1004Model;
                    break;
                case 23:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L2L3_B1002Model;
                    break;
                case 24:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L3L1_B1007Model;
                    break;
                case 25:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L3L1_B1006Model;
                    break;
                case 26:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L3L1_B1007Model;
                    break;
                case 27:
                    systemConfigurationPbx.Image = Resources.PT3_3w_L3L1_B1005Model;
                    break;
                case 28:
                    systemConfigurationPbx.Image = Resources.PT1_B1010Model;
                    break;
                case 29:
                    systemConfigurationPbx.Image = Resources.PT1_B1009Model;
                    break;
                case 30:
                    systemConfigurationPbx.Image = Resources.PT1_B1010Model;
                    break;
                case 31:
                    systemConfigurationPbx.Image = Resources.PT1_B1008Model;
                    break;
                case 32:
                    systemConfigurationPbx.Image = Resources.PT1_2_3_wire_resistance;
                    break;
                case 33:
                    systemConfigurationPbx.Image = Resources.PT1_4_wire_resistance;
                    break;
                    #endregion
            }
        }
        #endregion

        #region Hilfsfunktionen

        /// <summary>
        /// Maps each listed wiring to a block index from 0 to 4. Some wirings share an index:
        /// AsymmetricY and AsymmetricD both give 0, and balanced and balancedU12_U23_L1 both give
        /// 1.
        /// </summary>
        private int GetWiringIndex(Enum_Wiring wiring)
        {
            switch (wiring)
            {
                case Enum_Wiring.AsymmetricY:
                    return 0;
                case Enum_Wiring.balanced:
                    return 1;
                case Enum_Wiring.AsymmetricD:
                    return 0;
                case Enum_Wiring.balancedU12_U23_L1:
                    return 1;
                case Enum_Wiring.balancedU12_L1:
                    return 2;
                case Enum_Wiring.balancedU23_L1:
                    return 3;
                case Enum_Wiring.balancedU31_L1:
                    return 4;
            }
            // An unmapped wiring gives -1. With TwoElement the base becomes 4, the 4..7
            // block. With ThreeElement it becomes -4, so the selector stays
            // negative and reaches the default.
            return -1;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null in this class and
            // only the base disposal runs here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created in InitializeComponent, which takes its size and placement from the form's
        /// resource file via ApplyResources; ChooseSystemConfigurationPicture then replaces its
        /// Image once.
        /// </summary>
        private System.Windows.Forms.PictureBox systemConfigurationPbx;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureForm));
            this.systemConfigurationPbx = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.systemConfigurationPbx)).BeginInit();
            this.SuspendLayout();
            // 
            // systemConfigurationPbx
            // 
            resources.ApplyResources(this.systemConfigurationPbx, "systemConfigurationPbx");
            this.systemConfigurationPbx.Name = "systemConfigurationPbx";
            this.systemConfigurationPbx.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.systemConfigurationPbx);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PictureForm";
            ((System.ComponentModel.ISupportInitialize)(this.systemConfigurationPbx)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
