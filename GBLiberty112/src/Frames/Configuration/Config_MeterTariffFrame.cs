namespace GBLiberty112.Frames.Configuration
{
    using GBLiberty112.Classes;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Page that groups the child settings pages for one stored tariff, chosen by the zero-based
    /// index passed to the constructor.
    /// </summary>
    public class Config_MeterTariffFrame : JalnoDor.BaseConfigFrame
    {
        /// <summary>
        /// The supplier information frame
        /// </summary>
        public SupplierInformationFrame _SupplierInformationFrame;

        /// <summary>
        /// The tariff information frame
        /// </summary>
        public TariffInformationFrame _TariffInformationFrame;

        /// <summary>
        /// The tariff block hybid tiers frame
        /// </summary>
        public TariffBlockHybidTiersFrame _TariffBlockHybidTiersFrame;

        /// <summary>
        /// The price tax information frame
        /// </summary>
        public PriceTaxInformationFrame _PriceTaxInformationFrame;

        /// <summary>
        /// The billing information frame
        /// </summary>
        public BillingInformationFrame _BillingInformationFrame;

        /// <summary>
        /// The prepayment information frame
        /// </summary>
        public PrepaymentInformationFrame _PrepaymentInformationFrame;

        /// <summary>
        /// The fc calender definitions frame
        /// </summary>
        public FCCalenderDefinitionsFrame _FCCalenderDefinitionsFrame;

        /// <summary>
        /// The gas meter cvcf information
        /// </summary>
        public GasMeterCVCFInformationFrame _GasMeterCVCFInformation;

        /// <summary>
        /// The co2 information frame
        /// </summary>
        public CO2InformationFrame _CO2InformationFrame;

        /// <summary>
        /// The general supply dis con information frame
        /// </summary>
        public GeneralSupplyDisConInformationFrame _GeneralSupplyDisConInformationFrame;

        /// <summary>
        /// The components container
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The child frames list box
        /// </summary>
        private System.Windows.Forms.ListBox childFramesLB;

        /// <summary>
        /// The next button
        /// </summary>
        private System.Windows.Forms.Button nextBtn;

        /// <summary>
        /// The previous button
        /// </summary>
        private System.Windows.Forms.Button previousBtn;

        /// <summary>
        /// Initializes a new instance of the Config_MeterTariffFrame class.
        /// </summary>
        /// <param name="TariffIndex">Index of the tariff.</param>
        public Config_MeterTariffFrame(int TariffIndex)
        {
            // This must run first: it creates previousBtn and sets the designer caption, which the
            // lines below then change.
            this.InitializeComponent();
            // previousBtn starts disabled, so the first tariff (index 0) is the only one without a
            // working Previous button.
            if (TariffIndex > 0)
            {
                this.previousBtn.Enabled = true;
            }

            // The index is zero-based but the caption is one-based, so index 0 shows "Stored Meter
            // Tariff Configuration 1".
            this.Caption = "Stored Meter Tariff Configuration " + (TariffIndex + 1).ToString();

            {
                // get Global Dictionaries
                GlobalData globalDataDic = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                // The values are discarded. If TariffSection is null for this tariff, these reads
                // throw before any child page is created or added.
                _ = globalDataDic.MeterConfig[TariffIndex].TariffSection.ImportTariffScheme;
                _ = globalDataDic.MeterConfig[TariffIndex].TariffSection.ExportTariffScheme;
                _ = globalDataDic.MeterConfig[TariffIndex].TariffSection.TariffInfo;

                // Child pages are added in this order, and each one gets the same TariffIndex as
                // this page.
                this._SupplierInformationFrame = new SupplierInformationFrame(TariffIndex);

                this.AddChildPlugIn(this._SupplierInformationFrame);

                this._TariffInformationFrame = new TariffInformationFrame(TariffIndex);
                this.AddChildPlugIn(this._TariffInformationFrame);
                this._TariffBlockHybidTiersFrame = new TariffBlockHybidTiersFrame(TariffIndex);
                this.AddChildPlugIn(this._TariffBlockHybidTiersFrame);
                this._PriceTaxInformationFrame = new PriceTaxInformationFrame(TariffIndex);
                this.AddChildPlugIn(this._PriceTaxInformationFrame);
                this._BillingInformationFrame = new BillingInformationFrame(TariffIndex);
                this.AddChildPlugIn(this._BillingInformationFrame);

                // The CV/CF page is created only when selectedproducttype is 2. Otherwise
                // _GasMeterCVCFInformation stays null, so any code that reads it must check for
                // null first.
                if (globalDataDic.selectedproducttype == 2)
                {
                    this._GasMeterCVCFInformation = new GasMeterCVCFInformationFrame(TariffIndex);
                    this.AddChildPlugIn(this._GasMeterCVCFInformation);
                }

                this._CO2InformationFrame = new CO2InformationFrame(TariffIndex);
                this.AddChildPlugIn(this._CO2InformationFrame);
                this._GeneralSupplyDisConInformationFrame = new GeneralSupplyDisConInformationFrame(TariffIndex);
                this.AddChildPlugIn(this._GeneralSupplyDisConInformationFrame);
            }
        }

        /// <summary>
        /// MeterTariffs the configuration frame load.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void MeterTariffConfigFrame_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Button previous click event that calls <see cref="NavigationOfFrames.PreviousBtn_Click"/>
        /// Previous button clicked event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        /// <summary>
        /// Button next on click event that calls <see cref="NavigationOfFrames.NextBtn_Click"/>
        /// Nexts the button clicked event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode);
        }

        /// <summary>
        /// Dispose the Control
        /// </summary>
        /// <param name="disposing">The disposing parameter</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize the coomponent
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

            // applyBtn
            this.applyBtn.Visible = false;

            // bottomPanel
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);

            // readBtn
            this.readBtn.Visible = false;

            // contentPanel
            this.contentPanel.Controls.Add(this.childFramesLB);

            // childFramesLB
            this.childFramesLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.childFramesLB.FormattingEnabled = true;
            this.childFramesLB.Location = new System.Drawing.Point(0, 0);
            this.childFramesLB.Name = "childFramesLB";
            this.childFramesLB.Size = new System.Drawing.Size(576, 647);
            this.childFramesLB.TabIndex = 1;

            // nextBtn
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 10;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);

            // previousBtn
            this.previousBtn.Enabled = false;
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 9;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);

            // Config_MeterTariffFrame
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
    }
}
