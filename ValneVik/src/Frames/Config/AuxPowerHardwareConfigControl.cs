/*
 * Edits an auxiliary power lower limit and upper limit in two integer boxes and packs them into
 * one 16-bit word, with the lower limit in the top 7 bits and the upper limit in the low 9 bits.
 * UpdateParameters unpacks a stored word into the boxes, and GetParameters packs the boxes back.
 * HasChanges compares the stored word with the packed result. Text edits in either box raise
 * ChangeControlEvent.
 */
namespace ValneVik.Frames.Config
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Evnevio.EvviFen;

    public class AuxPowerHardwareConfigControl : UserControl
    {
        private IContainer components;
        private GroupBox controlGB;
        private Label label2;
        private Label label1;
        private Label upperLimitLbl;
        private Label lowerLilmitLbl;
        private Evnevio.Components.Common.IntTextBox upperLimitTbx;
        private Evnevio.Components.Common.IntTextBox lowerLimitTbx;

        public event ChangeControlEventHandler ChangeControlEvent;

        protected void OnChangeControlEvent(object sender, EventArgs e)
        {
            if (ChangeControlEvent != null)
            {
                ChangeControlEvent(this, null);
            }
        }

        public AuxPowerHardwareConfigControl()
        {
            InitializeComponent();
        }

        public virtual void SetLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            SuspendLayout();
            Helpers.ApplyCulture(this, cultureInfo);
            ResumeLayout();
        }

        [Localizable(true)]
        public string ComponentName
        {
            set
            {
                controlGB.Text = value;
            }
            get
            {
                return controlGB.Text;
            }
        }

        private void ChangeNotification(object sender, EventArgs e)
        {
            OnChangeControlEvent(sender, e);
        }

        internal bool HasChanges(ushort auxLimits)
        {
            bool changed = false;
            // Example: a stored 0 is shown as the defaults 40 and 276, which pack to 20756, so it
            // counts as changed.
            if (auxLimits.Equals(GetParameters()) == false)
            {
                changed = true;
            }

            return changed;
        }

        internal void UpdateParameters(AuxConfiguration hardware)
        {
            SuspendLayout();

            ushort actual = hardware.AuxLimits;
            // Shifting left 7 and casting to ushort drops the top 7 bits, and shifting back leaves
            // the low 9 bits; e.g. 20756 yields 276.
            ushort upper = (ushort)(hardware.AuxLimits << 7);
            upper = (ushort)(upper >> 7);
            // The top 7 bits hold the lower limit; 20756 >> 9 is 40.
            ushort lower = (ushort)(actual >> 9);

            // Zero fields show the defaults. Setting Text can raise TextChanged, which feeds
            // ChangeControlEvent.
            lowerLimitTbx.Text = lower == 0 ? "40" : lower.ToString();
            upperLimitTbx.Text = upper == 0 ? "276" : upper.ToString();

            ResumeLayout();
        }

        internal ushort GetParameters()
        {
            ushort[] limits = new ushort[2];
            limits[0] = (ushort)lowerLimitTbx.Value;
            limits[1] = (ushort)upperLimitTbx.Value;
            // The designer caps the lower limit at 40 and the upper limit at 276, so they fit 7
            // and 9 bits; e.g. 40 << 9 is 20480, and OR 276 gives 20756.
            limits[0] = (ushort)(limits[0] << 9);

            return (ushort)(limits[0] | limits[1]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuxPowerHardwareConfigControl));
            this.controlGB = new System.Windows.Forms.GroupBox();
            this.upperLimitTbx = new Evnevio.Components.Common.IntTextBox(this.components);
            this.lowerLimitTbx = new Evnevio.Components.Common.IntTextBox(this.components);
            this.upperLimitLbl = new System.Windows.Forms.Label();
            this.lowerLilmitLbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.controlGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlGB
            // 
            this.controlGB.AccessibleDescription = null;
            this.controlGB.AccessibleName = null;
            resources.ApplyResources(this.controlGB, "controlGB");
            this.controlGB.BackgroundImage = null;
            this.controlGB.Controls.Add(this.upperLimitTbx);
            this.controlGB.Controls.Add(this.lowerLimitTbx);
            this.controlGB.Controls.Add(this.upperLimitLbl);
            this.controlGB.Controls.Add(this.lowerLilmitLbl);
            this.controlGB.Controls.Add(this.label1);
            this.controlGB.Controls.Add(this.label2);
            this.controlGB.Font = null;
            this.controlGB.Name = "controlGB";
            this.controlGB.TabStop = false;
            // 
            // upperLimitTbx
            // 
            this.upperLimitTbx.AccessibleDescription = null;
            this.upperLimitTbx.AccessibleName = null;
            resources.ApplyResources(this.upperLimitTbx, "upperLimitTbx");
            this.upperLimitTbx.BackColor = System.Drawing.SystemColors.Window;
            this.upperLimitTbx.BackgroundImage = null;
            this.upperLimitTbx.Font = null;
            this.upperLimitTbx.IsRequired = true;
            this.upperLimitTbx.MaxValue = ((uint)(276u));
            this.upperLimitTbx.MinValue = 0;
            this.upperLimitTbx.Name = "upperLimitTbx";
            this.upperLimitTbx.Value = 276;
            this.upperLimitTbx.TextChanged += new System.EventHandler(this.ChangeNotification);
            // 
            // lowerLimitTbx
            // 
            this.lowerLimitTbx.AccessibleDescription = null;
            this.lowerLimitTbx.AccessibleName = null;
            resources.ApplyResources(this.lowerLimitTbx, "lowerLimitTbx");
            this.lowerLimitTbx.BackColor = System.Drawing.SystemColors.Window;
            this.lowerLimitTbx.BackgroundImage = null;
            this.lowerLimitTbx.Font = null;
            this.lowerLimitTbx.IsRequired = true;
            this.lowerLimitTbx.MaxValue = ((uint)(40u));
            this.lowerLimitTbx.MinValue = 0;
            this.lowerLimitTbx.Name = "lowerLimitTbx";
            this.lowerLimitTbx.Value = 40;
            this.lowerLimitTbx.TextChanged += new System.EventHandler(this.ChangeNotification);
            // 
            // upperLimitLbl
            // 
            this.upperLimitLbl.AccessibleDescription = null;
            this.upperLimitLbl.AccessibleName = null;
            resources.ApplyResources(this.upperLimitLbl, "upperLimitLbl");
            this.upperLimitLbl.Font = null;
            this.upperLimitLbl.Name = "upperLimitLbl";
            // 
            // lowerLilmitLbl
            // 
            this.lowerLilmitLbl.AccessibleDescription = null;
            this.lowerLilmitLbl.AccessibleName = null;
            resources.ApplyResources(this.lowerLilmitLbl, "lowerLilmitLbl");
            this.lowerLilmitLbl.Font = null;
            this.lowerLilmitLbl.Name = "lowerLilmitLbl";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // AuxPowerHardwareConfigControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.controlGB);
            this.Font = null;
            this.Name = "AuxPowerHardwareConfigControl";
            this.controlGB.ResumeLayout(false);
            this.controlGB.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Nested delegate type used only by this control's ChangeControlEvent.
        /// </summary>
        public delegate void ChangeControlEventHandler(object sender, EventArgs e);
    }
}
