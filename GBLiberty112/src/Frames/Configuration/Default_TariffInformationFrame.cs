/*
 * Shows the default tariff label and description from SetDefaultConfigurationValues.MtrConfig in
 * disabled text boxes and copies them into a MeterConfiguration on save. The Load event disables
 * the group and loads the defaults. SaveConfig loads them again before writing, so only the
 * default values reach the saved configuration.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// Tariff information of the default meter tariff. Like the other default pages it shows the
    /// fixed default values read-only and saves them into the configuration it is given.
    /// </summary>
    public class Default_TariffInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        public Default_TariffInformationFrame()
        {
            InitializeComponent();
            // Leaves both boxes empty until the Load event fills in the defaults.
            Clear();
        }

        public void Clear()
        {
            txtbxTariffLabel.Text = string.Empty;
            txtbxTariffDescription.Text = string.Empty;
        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // A missing level anywhere on the path blanks both boxes instead of throwing.
                if (config == null || config.TariffSection == null || config.TariffSection.TariffInfo == null)
                {
                    Clear();
                    return;
                }
                txtbxTariffLabel.Text = config.TariffSection.TariffInfo.TariffLabel;
                txtbxTariffDescription.Text = config.TariffSection.TariffInfo.TariffDescription;
            }
            catch (Exception ex)
            {
                MessageBox.Show("DEFAULT TARIFF INFO : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            // Reloads the defaults first, so the values written are the default ones.
            LoadConfig(SetDefaultConfigurationValues.MtrConfig);
            // If the defaults lack tariff information, the reload has just cleared the boxes, and
            // empty strings are written here.
            config.TariffSection.TariffInfo.TariffLabel = txtbxTariffLabel.Text;
            config.TariffSection.TariffInfo.TariffDescription = txtbxTariffDescription.Text;
            return true;
        }

        private void Default_TariffInformationFrame_Load(object sender, EventArgs e)
        {
            // The page is read-only; only the navigation buttons stay usable.
            grpbxTariffInfo.Enabled = false;
            // Runs before the page is first shown, after the constructor has cleared the boxes.
            LoadConfig(SetDefaultConfigurationValues.MtrConfig);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Passes 0 as the index, where GasMeterCVCFInformationFrame passes its own tariff
            // index.
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Default_TariffInformationFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            // 
            // grpbxTariffInfo
            // 
            this.grpbxTariffInfo = FrameLayout.AddGroup(this.contentPanel, "grpbxTariffInfo", "Default Tariff Information", 0, 100);
            FrameLayout.AddLabel(this.grpbxTariffInfo, "Tariff Label", 24, 30);
            this.txtbxTariffLabel = FrameLayout.AddText(this.grpbxTariffInfo, "txtbxTariffLabel", 209, 30, 165, 12);
            FrameLayout.AddLabel(this.grpbxTariffInfo, "Tariff Plan", 24, 62);
            this.txtbxTariffDescription = FrameLayout.AddText(this.grpbxTariffInfo, "txtbxTariffDescription", 209, 62, 165, 32);
            // 
            // Default_TariffInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Tariff Information";
            this.Name = "Default_TariffInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new EventHandler(this.Default_TariffInformationFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private GroupBox grpbxTariffInfo;
        private TextBox txtbxTariffLabel;
        private TextBox txtbxTariffDescription;
        private Button nextBtn;
        private Button previousBtn;
    }
}
