/*
 * Keeps one tariff's general supply disconnection setting in step with a combo box. Clear loads
 * the supported settings from a new DataFilter and binds them to the combo. LoadConfig selects the
 * stored setting, and SaveConfig writes the selected id back as a ZbSupplyDisconnectionControl.
 * Because the tariff index only picks a flag in GlobalDataInfo.UpdatedOnLoad and is passed on to
 * navigation, the page has to be built once for each tariff.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// General supply disconnection control of one stored tariff, chosen by the zero-based index
    /// given to the constructor.
    /// </summary>
    public class GeneralSupplyDisConInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        /// <summary>
        /// Replaced with a new instance on every Clear, which also fetches the supported list
        /// again.
        /// </summary>
        private DataFilter ObjDataFilter;
        /// <summary>
        /// The list bound as the combo's DataSource, which lets SelectedValue look items up by
        /// SDCId.
        /// </summary>
        private List<SupplyDisconnectionControl> sdclist;
        /// <summary>
        /// Zero-based, so it must be a valid index into GlobalDataInfo.UpdatedOnLoad, or LoadConfig
        /// fails and shows its message box.
        /// </summary>
        private int _mTariffIndex = 0;

        public GeneralSupplyDisConInformationFrame(int TariffIndex)
        {
            _mTariffIndex = TariffIndex;
            InitializeComponent();
            // Binds the combo that LoadConfig selects from.
            Clear();
        }

        public void Clear()
        {
            // Clear rebinds from a fresh query each time, so the combo always shows whatever the
            // filter reports as supported now.
            ObjDataFilter = new DataFilter();
            sdclist = new List<SupplyDisconnectionControl>(ObjDataFilter.GetGBSMSupplyDisControlSupported());
            cmbxSupplyDisControl.DisplayMember = "SDCDescription";
            cmbxSupplyDisControl.ValueMember = "SDCId";
            cmbxSupplyDisControl.DataSource = sdclist;
            // This selects the item whose SDCId is 0, if the list has one.
            cmbxSupplyDisControl.SelectedValue = 0;
        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // Missing sections at any level reset the page rather than throw.
                if (config == null || config.GeneralSection == null || config.GeneralSection.SupplyControlInfo == null)
                {
                    Clear();
                    return;
                }
                // When this tariff's flag is set, the page is reset to its initial selection and
                // the stored value is not shown.
                if (GlobalDataInfo.UpdatedOnLoad[_mTariffIndex])
                {
                    Clear();
                    return;
                }
                // Cast to int: SelectedValue finds the item by equality with its SDCId.
                cmbxSupplyDisControl.SelectedValue = (int)config.GeneralSection.SupplyControlInfo.SupplyControl;
            }
            catch (Exception ex)
            {
                MessageBox.Show("GENERAL SUPPLY : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            // Any existing SupplyControlInfo is replaced, not edited, so config.GeneralSection
            // must already exist.
            config.GeneralSection.SupplyControlInfo = new SupplyControlInformation();
            // Goes through int and then byte, because the enum's underlying values come from the
            // SDCId.
            config.GeneralSection.SupplyControlInfo.SupplyControl = (ZbSupplyDisconnectionControl)(byte)Convert.ToInt32(cmbxSupplyDisControl.SelectedValue);
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Passes the tariff index on, so navigation knows which tariff this page belongs to.
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this, _mTariffIndex);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates cmbxSupplyDisControl, so it has to run before the Clear call in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GeneralSupplyDisConInformationFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            // 
            // grpbxSupplyDisControlInfo
            // 
            this.grpbxSupplyDisControlInfo = FrameLayout.AddGroup(this.contentPanel, "grpbxSupplyDisControlInfo", "General Supply Disconnection Control", 0, 70);
            FrameLayout.AddLabel(this.grpbxSupplyDisControlInfo, "Supply Disconnection Control", 6, 30);
            this.cmbxSupplyDisControl = FrameLayout.AddCombo(this.grpbxSupplyDisControlInfo, "cmbxSupplyDisControl", 190, 30, 200);
            // 
            // GeneralSupplyDisConInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "General Supply Disconnection Control";
            this.Name = "GeneralSupplyDisConInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private GroupBox grpbxSupplyDisControlInfo;
        private ComboBox cmbxSupplyDisControl;
        private Button nextBtn;
        private Button previousBtn;
    }
}
