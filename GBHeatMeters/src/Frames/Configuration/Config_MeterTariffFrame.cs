/*
 * Builds the meter tariff configuration page, which during construction creates its tariff
 * sub-pages and registers each one as a child plug-in. The sub-page instances are also kept in
 * public fields. Previous and Next clicks are forwarded to the shared NavigationOfFrames helper.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using GBHeatMeters.Classes;

namespace GBHeatMeters.Frames.Configuration
{
    public class Config_MeterTariffFrame : BaseConfigFrame
    {
        private MainFrame _mainFrame;
        /// <summary>
        /// Hides the base class member with new; the constructor replaces this instance with the
        /// panel frame's meter before InitializeComponent runs.
        /// </summary>
        private new PanelMeter panelMeter = new PanelMeter();
        /// <summary>
        /// _SupplierInformationFrame
        /// </summary>
        public SupplierInformationFrame _SupplierInformationFrame;
        public TariffInformationFrame _TariffInformationFrame;
        public TariffBlockHybidTiersFrame _TariffBlockHybidTiersFrame;
        public PriceTaxInformationFrame _PriceTaxInformationFrame;
        public BillingInformationFrame _BillingInformationFrame;
        public PrepaymentInformationFrame _PrepaymentInformationFrame;
        public FCCalenderDefinitionsFrame _FCCalenderDefinitionsFrame;
        public CO2InformationFrame _CO2InformationFrame;
        public GeneralSupplyDisConInformationFrame _GeneralSupplyDisConInformationFrame;
        private IContainer components;
        private ListBox childFramesLB;
        private Button nextBtn;
        private Button previousBtn;
        
        /// <summary>
        /// Returns the meter taken from the owning panel frame; only this class can replace it.
        /// </summary>
        internal PanelMeter PanelMeter
        {
            get
            {
                return this.panelMeter;
            }
            private set
            {
                this.panelMeter = value;
            }
        }

        

        public Config_MeterTariffFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;

            panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();

            GlobalData globlaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            var gsmDataOperations = globlaldata.MeterConfig.TariffSection.ImportTariffScheme;
            var gsmDataOperationsExp = globlaldata.MeterConfig.TariffSection.ExportTariffScheme;

            var tariffdo = globlaldata.MeterConfig.TariffSection.TariffInfo;

            // Each sub-page is given this frame and the main frame, and AddChildPlugIn is called
            // right after it is built, in a fixed order from supplier information to general
            // supply disconnection.
            _SupplierInformationFrame = new SupplierInformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_SupplierInformationFrame);

            _TariffInformationFrame = new TariffInformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_TariffInformationFrame);

            _TariffBlockHybidTiersFrame = new TariffBlockHybidTiersFrame(this, _mainFrame);
            this.AddChildPlugIn(_TariffBlockHybidTiersFrame);

            _PriceTaxInformationFrame = new PriceTaxInformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_PriceTaxInformationFrame);

            _BillingInformationFrame = new BillingInformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_BillingInformationFrame);


            _CO2InformationFrame = new CO2InformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_CO2InformationFrame);

            _GeneralSupplyDisConInformationFrame = new GeneralSupplyDisConInformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_GeneralSupplyDisConInformationFrame);

        }

        private void MeterTariffConfigFrame_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The Previous button is created disabled, so this handler gets no clicks until the button
        /// is enabled.
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Unlike the heat parameter page, only sender, event args and treeNode are passed, not
            // the frame itself.
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose; the base then releases
            // its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The list box fills the content panel, and the base frame's apply and read buttons are
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_MeterTariffFrame));
            this.childFramesLB = new System.Windows.Forms.ListBox();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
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
            // childFramesLB
            // 
            this.childFramesLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.childFramesLB.FormattingEnabled = true;
            this.childFramesLB.Location = new System.Drawing.Point(0, 0);
            this.childFramesLB.Name = "childFramesLB";
            this.childFramesLB.Size = new System.Drawing.Size(576, 647);
            this.childFramesLB.TabIndex = 1;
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
            this.previousBtn.Enabled = false;
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 9;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // Config_MeterTariffFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Meter Tariff Configuration";
            this.Name = "Config_MeterTariffFrame";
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

    }
}
