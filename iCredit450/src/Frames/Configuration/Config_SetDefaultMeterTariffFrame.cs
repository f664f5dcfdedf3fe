/*
 * Builds the default meter tariff configuration frame, which groups child frames. The constructor
 * creates them from the global product data and hands each to AddChildPlugIn. The supplier, tariff
 * and general supply disconnection children are always added. The CO2 child depends on
 * GlobalDataInfo.blnSetDefaultConfig, and the gas meter CVCF child also depends on the selected
 * product type. The frame reuses the PanelMeter of the PanelMeterFrame it is built from, and Next
 * and Previous delegate to NavigationOfFrames with the inherited tree node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common;
using VelriNex;
using iCredit450.Classes;
using NorriLia.Interpretation.ZSep;

namespace iCredit450.Frames.Configuration
{
    public class Config_SetDefaultMeterTariffFrame : BaseConfigFrame
    {
       
        internal PanelMeter PanelMeter
        {
            get
            {
                return panelMeter;
            }
            private set
            {
                panelMeter = value;
            }
        }
        private PanelMeter panelMeter = new PanelMeter();
        //handle
        private MainFrame _mainFrame;

        public Default_SupplierInformationFrame _SupplierInformationFrame;
        public Default_TariffInformationFrame _TariffInformationFrame;
        public Default_CO2InformationFrame _CO2InformationFrame;
        public Default_GeneralSupplyDisConInformationFrame _GeneralSupplyDisConInformationFrame;
        public Default_GasMeterCVCFInformationFrame _GasMeterCVCFInformationFrame;

        public Config_SetDefaultMeterTariffFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            // This replaces the PanelMeter built by the field initializer, so this frame and the
            // PanelMeterFrame work on the same meter object before any child frame is created.
            panelMeter = panelMeterFrame.PanelMeter;

            InitializeComponent();

            // The product entry must already be in GlobalDataDic under ProductInfoKey when this
            // frame is built; its selectedproducttype decides below whether the gas child is
            // added.
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            TariffScheme importtariffscheme = globalData.DefaultMeterConfig.TariffSection.ImportTariffScheme;
            TariffScheme exporttariffscheme = globalData.DefaultMeterConfig.TariffSection.ExportTariffScheme;
            TariffInformation tariffinfo = globalData.DefaultMeterConfig.TariffSection.TariffInfo;

            _SupplierInformationFrame = new Default_SupplierInformationFrame(this, _mainFrame);
            AddChildPlugIn(_SupplierInformationFrame);

            _TariffInformationFrame = new Default_TariffInformationFrame(this, _mainFrame);
            AddChildPlugIn(_TariffInformationFrame);

            //CO2 section
            if (GlobalDataInfo.blnSetDefaultConfig)
            {
                // This child is added only when blnSetDefaultConfig is true; otherwise
                // _CO2InformationFrame stays null, so callers reaching it through this public
                // field must allow for null.
                _CO2InformationFrame = new Default_CO2InformationFrame(this, _mainFrame);
                AddChildPlugIn(_CO2InformationFrame);
            }

            _GeneralSupplyDisConInformationFrame = new Default_GeneralSupplyDisConInformationFrame(this, _mainFrame);
            AddChildPlugIn(_GeneralSupplyDisConInformationFrame);
           

           
            // Both conditions must hold. With the flag set and selectedproducttype 2 the frame has
            // five children, with type 1 it has four, and with the flag clear it has three.
            if (GlobalDataInfo.blnSetDefaultConfig && globalData.selectedproducttype == 2)
            {
                _GasMeterCVCFInformationFrame = new Default_GasMeterCVCFInformationFrame(this, _mainFrame);
                AddChildPlugIn(_GasMeterCVCFInformationFrame);
            }

        }

        private void MeterTariffConfigFrame_Load(object sender, EventArgs e)
        {

        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }
        private void nextBtn_Click(object sender, EventArgs e)
        {
           

          NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_SetDefaultMeterTariffFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.childFramesLB = new System.Windows.Forms.ListBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.childFramesLB);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 10;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 9;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // childFramesLB
            // 
            this.childFramesLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.childFramesLB.FormattingEnabled = true;
            this.childFramesLB.Location = new System.Drawing.Point(0, 0);
            this.childFramesLB.Name = "childFramesLB";
            this.childFramesLB.Size = new System.Drawing.Size(576, 647);
            this.childFramesLB.TabIndex = 1;
            // 
            // Config_SetDefaultMeterTariffFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Default Meter Tariff Configuration";
            this.Name = "Config_SetDefaultMeterTariffFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.MeterTariffConfigFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private IContainer components;
        private Button nextBtn;
        private Button previousBtn;
        private ListBox childFramesLB; 
    }
}
