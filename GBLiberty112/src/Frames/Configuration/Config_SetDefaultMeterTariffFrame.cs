/*
 * A container page whose constructor registers the default-tariff child pages through
 * AddChildPlugIn in a fixed order: supplier, tariff information, CO2, then general supply
 * disconnection. A fifth page, gas CV/CF, is created and added last only when the global product
 * info reports product type 2. The previous and next buttons pass their clicks and this page's
 * tree node to NavigationOfFrames. Layout is built by InitializeComponent before any child is
 * made.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using GBLiberty112.Classes;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// Groups the pages of the default meter tariff, the configuration the meter falls back to:
    /// supplier, tariff information, CO2, general supply disconnection and, for gas, CV/CF.
    /// </summary>
    public class Config_SetDefaultMeterTariffFrame : BaseConfigFrame
    {
        public Default_SupplierInformationFrame _SupplierInformationFrame;
        public Default_TariffInformationFrame _TariffInformationFrame;
        public Default_CO2InformationFrame _CO2InformationFrame;
        public Default_GeneralSupplyDisConInformationFrame _GeneralSupplyDisConInformationFrame;
        /// <summary>
        /// Left null unless the product type is 2, since only that branch creates it.
        /// </summary>
        public Default_GasMeterCVCFInformationFrame _GasMeterCVCFInformationFrame;

        public Config_SetDefaultMeterTariffFrame()
        {
            InitializeComponent();
            // Only selectedproducttype is read from the product info, and only to decide whether
            // the gas page is added.
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            _SupplierInformationFrame = new Default_SupplierInformationFrame();
            AddChildPlugIn(_SupplierInformationFrame);

            _TariffInformationFrame = new Default_TariffInformationFrame();
            AddChildPlugIn(_TariffInformationFrame);

            _CO2InformationFrame = new Default_CO2InformationFrame();
            AddChildPlugIn(_CO2InformationFrame);

            _GeneralSupplyDisConInformationFrame = new Default_GeneralSupplyDisConInformationFrame();
            AddChildPlugIn(_GeneralSupplyDisConInformationFrame);

            // The gas calorific value page exists only for gas products (type 2), so code that
            // reads _GasMeterCVCFInformationFrame checks the product type first.
            if (globalData.selectedproducttype == 2)
            {
                // Added after the general supply page, so for gas products it is the last child
                // registered.
                _GasMeterCVCFInformationFrame = new Default_GasMeterCVCFInformationFrame();
                AddChildPlugIn(_GasMeterCVCFInformationFrame);
            }
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode);
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so only the base dispose does
            // work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Config_SetDefaultMeterTariffFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.childFramesLB = new ListBox();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            // 
            // childFramesLB
            // 
            this.childFramesLB.Dock = DockStyle.Fill;
            this.childFramesLB.FormattingEnabled = true;
            this.childFramesLB.Name = "childFramesLB";
            this.contentPanel.Controls.Add(this.childFramesLB);
            // 
            // Config_SetDefaultMeterTariffFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Default Meter Tariff Configuration";
            this.Name = "Config_SetDefaultMeterTariffFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private ListBox childFramesLB;
        private Button nextBtn;
        private Button previousBtn;
    }
}
