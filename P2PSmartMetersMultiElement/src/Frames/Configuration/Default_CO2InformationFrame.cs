/*
 * A WinForms configuration page that shows the default import CO2 factor and unit read-only and,
 * on save, writes a fixed factor into both the passed meter configuration and the global default
 * CO2 section. PopulateControls binds the unit combo to the supported-unit list and turns the
 * stored scaled integer into co2value. The Load handler then pushes co2value and the stored unit
 * into the controls. SaveConfig reruns that population, builds fresh CO2 information whose factor
 * depends only on hardware type and the UK flag, and takes just the unit from the combo. State is
 * shared through the SetDefaultConfigurationValues and GlobalDataInfo globals, which
 * PopulateControls also writes to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using JalnoDor;
using System.Drawing;
using System.Windows.Forms;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLia.Interpretation.ZSep;
using P2PSmartMetersMultiElement.Classes;


namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    public class Default_CO2InformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        private PanelMeter _panelMeter;
        private Config_SetDefaultMeterTariffFrame _metertariffframe;
        private MainFrame _mainFrame;
        private DataFilter ObjDataFilter;
        /// <summary>
        /// Display form of the import factor; PopulateControls sets it and the Load handler copies
        /// it into the numeric box.
        /// </summary>
        private decimal co2value;
        /// <summary>
        /// Supported units, bound as the combo's DataSource, so its UnitId values are what
        /// SelectedValue returns.
        /// </summary>
        List<CO2Unit> co2unitlist;
        private IContainer components;
        private GroupBox grpbxCO2ImpInfo;
        private ComboBox cmbxCO2Unitimp;
        private Label lblCO2Unitimp;
        private Label lblCO2Valueimp;
        private Panel pnlCO2ImpInfo;
        private NumericUpDown txtCO2Valueimp;
        private Button nextBtn;
        private Button previousBtn;
        private Label lbltip2;

        /// <summary>
        /// The tariff frame supplies the panel meter, so it must be fully constructed before this
        /// frame.
        /// </summary>
        public Default_CO2InformationFrame(Config_SetDefaultMeterTariffFrame MeterTariffframe,MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            InitializeComponent();
            PopulateControls();
        }

        private void PopulateControls()
        {
            ObjDataFilter = new DataFilter();
            // Copies the supported units into a list owned by this frame before binding.
            co2unitlist = new List<CO2Unit>(ObjDataFilter.GetGBSMCO2UnitSupported());
            // Display and value members are set before DataSource so the first binding already
            // uses them.
            cmbxCO2Unitimp.DisplayMember = "UnitDescription";
            cmbxCO2Unitimp.ValueMember = "UnitId";
            cmbxCO2Unitimp.DataSource = co2unitlist;
            // Unit id 1 is preselected; the Load handler later overrides it with the unit from the
            // default meter configuration.
            cmbxCO2Unitimp.SelectedValue = 1;
            // The dictionary indexer throws if the product info key is missing, so global data
            // must be loaded before this frame is built.
            GlobalData ObjGD = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            this.pnlCO2ImpInfo.Visible = true;

            // Enables the combo itself; it still follows its parent group's Enabled state.
            if (ObjGD.selectedproducttype == 2)
            {
                this.cmbxCO2Unitimp.Enabled = true;
                
            }

            // Product types 1 and 2 compute co2value the same way; any other type leaves co2value
            // as it was, which is 0 on the first call.
            if (ObjGD.selectedproducttype == 1)
            {
                // Writes into the shared default configuration, so every later reader sees
                // TrailingDigit 4.
                SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.TrailingDigit = 4;
                // Converts the stored scaled integer to a decimal for display: 13600 / 10^4 =
                // 1.36. TrailingDigit is forced to 4 first so the divisor is always 10^4.
                co2value = (decimal)SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.CO2Value / (decimal)Math.Pow(10, (double)SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.TrailingDigit);
             }
               
           if (ObjGD.selectedproducttype == 2)
           { 
                SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.TrailingDigit = 4;
                co2value = (decimal)SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.CO2Value / (decimal)Math.Pow(10, (double)SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.TrailingDigit);
           }
        }

        public void Clear()
        {
            var tariffType = (ZbTariffType)GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].DefaultMeterConfig.TariffSection.TariffInfo.TariffType;

            // Only switch and local prepayment tariffs reset the fields; ZbTariffType has neither
            // (Import, Export, ImportExport, None), so every tariff type keeps what is shown.
           
        }
        public void LoadConfig(MeterConfiguration config)
        {
            PopulateControls();
        }

        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            // Rebinds the combo and recomputes co2value before the unit is read back below.
            LoadConfig(SetDefaultConfigurationValues.MtrConfig);
            var co2Info = config.CO2Section.ImportCO2Info;
            GlobalData ObjGD = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // GD and ObjGD are the same dictionary entry under two names.
            GlobalData GD = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The meter section read above is replaced by a new object, so no earlier field of the
            // import CO2 info survives the save.
            co2Info = new CO2Information();
            co2Info.TrailingDigit = 4;
            // The non-short-circuit | evaluates both operands; either a Sprint215WithAux hardware
            // type or the isSprint211ForUK flag selects the 1.36 factor, anything else gets 0.536.
            if (ObjGD.HardwareType == Classes.HardwareType.Sprint215WithAux | ObjGD.isSprint211ForUK == true)
            {
                // Stored as a scaled integer with 4 trailing digits: 1.36 * 10^4 = 13600. The
                // factor is fixed by hardware type and ignores whatever the numeric box shows.
                co2Info.CO2Value = (uint)(double.Parse("1.36", CultureInfo.InvariantCulture) * Math.Pow(10, co2Info.TrailingDigit));
            }
            else
            {
                // 0.536 * 10^4 = 5360. The double product is truncated, not rounded, by the uint
                // cast.
                co2Info.CO2Value = (uint)(double.Parse("0.536", CultureInfo.InvariantCulture) * Math.Pow(10, co2Info.TrailingDigit));
            }
            // Only the unit comes from the form; it is the combo's UnitId cast straight to the
            // meter enum, so list ids must match ZbCO2Unit values.
            co2Info.Unit = (ZbCO2Unit)Convert.ToInt32(cmbxCO2Unitimp.SelectedValue);
            // co2Info was reassigned to a new object, so only this write puts it into the passed
            // configuration.
            config.CO2Section.ImportCO2Info = co2Info;

            // The stored defaults get their own section built from the global activation time and
            // issuer, not from the activationTime and issuerId parameters.
            CO2Section CO2Sec3 = new CO2Section(GD.ActivationTime, GD.IssuerId);
            CO2Sec3.ImportCO2Info = new CO2Information();
            CO2Sec3.ImportCO2Info.TrailingDigit = 4;
            
            // Same test as above, so the passed configuration and the stored defaults always get
            // the same factor.
            if (ObjGD.HardwareType == Classes.HardwareType.Sprint215WithAux | ObjGD.isSprint211ForUK==true)
            {
                CO2Sec3.ImportCO2Info.CO2Value = (uint)(double.Parse("1.36", CultureInfo.InvariantCulture) * Math.Pow(10, CO2Sec3.ImportCO2Info.TrailingDigit));
                }
                else
                {
                CO2Sec3.ImportCO2Info.CO2Value = (uint)(double.Parse("0.536", CultureInfo.InvariantCulture) * Math.Pow(10, CO2Sec3.ImportCO2Info.TrailingDigit));
                }
            // The defaults always store unit id 1, whatever the combo shows.
            CO2Sec3.ImportCO2Info.Unit = ZbCO2Unit.KGperkWh;

            // Replaces any earlier default CO2 section held in global data.
            GD.DefCO2Config = CO2Sec3;

            
            // Returns true on every path; a parse or cast failure above throws instead of
            // returning false.
            return true;
        }

        private void CO2ImportInformationFrame_Load(object sender, EventArgs e)
        {
            // The whole group is disabled, so value and unit are shown read-only.
            grpbxCO2ImpInfo.Enabled = false;
            // Setting a NumericUpDown value outside 0..9.9999 throws, so the stored factor must
            // fit that range.
            txtCO2Valueimp.Value = co2value;
            // Casts the stored unit enum to int so it matches the combo's int UnitId values.
            cmbxCO2Unitimp.SelectedValue = (int)SetDefaultConfigurationValues.MtrConfig.CO2Section.ImportCO2Info.Unit;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Previous and Next hand navigation to the shared helper; Next also passes this frame.
            NavigationOfFrames.PreviousBtn_Click(sender, e,treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }

        private void NumericUpDownValue_ValueChanged(object sender, EventArgs e)
        {
            // Only txtCO2Valueimp is wired to this handler, so the cast to NumericUpDown holds.
            NavigationOfFrames.NumericUpDownValueChangeHandler((NumericUpDown)sender);
        }

        /// <summary>
        /// Disposes the designer container, if any, before the base frame's own cleanup.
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
        /// Builds the controls inside the inherited bottom and content panels; the info panel
        /// starts hidden until PopulateControls shows it, and the inherited apply and read buttons
        /// are hidden. The numeric box allows 0 to 9.9999 in steps of 0.0001 and starts at 1.36,
        /// which the Load handler overwrites. Layout is suspended while controls are added and
        /// resumed at the end to avoid repeated relayouts.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Default_CO2InformationFrame));
            this.grpbxCO2ImpInfo = new GroupBox();
            this.lbltip2 = new Label();
            this.txtCO2Valueimp = new NumericUpDown();
            this.cmbxCO2Unitimp = new ComboBox();
            this.lblCO2Unitimp = new Label();
            this.lblCO2Valueimp = new Label();
            this.pnlCO2ImpInfo = new Panel();
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxCO2ImpInfo.SuspendLayout();
            ((ISupportInitialize)(this.txtCO2Valueimp)).BeginInit();
            this.pnlCO2ImpInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = true;
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.pnlCO2ImpInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxCO2ImpInfo
            // 
            this.grpbxCO2ImpInfo.Controls.Add(this.lbltip2);
            this.grpbxCO2ImpInfo.Controls.Add(this.txtCO2Valueimp);
            this.grpbxCO2ImpInfo.Controls.Add(this.cmbxCO2Unitimp);
            this.grpbxCO2ImpInfo.Controls.Add(this.lblCO2Unitimp);
            this.grpbxCO2ImpInfo.Controls.Add(this.lblCO2Valueimp);
            this.grpbxCO2ImpInfo.Dock = DockStyle.Top;
            this.grpbxCO2ImpInfo.Location = new Point(0, 0);
            this.grpbxCO2ImpInfo.Name = "grpbxCO2ImpInfo";
            this.grpbxCO2ImpInfo.Size = new Size(1216, 125);
            this.grpbxCO2ImpInfo.TabIndex = 0;
            this.grpbxCO2ImpInfo.TabStop = false;
            this.grpbxCO2ImpInfo.Text = "CO2 Import Information";
            // 
            // lbltip2
            // 
            this.lbltip2.AutoSize = true;
            this.lbltip2.Font = new Font("Microsoft Sans Serif", 7F);
            this.lbltip2.ForeColor = Color.Blue;
            this.lbltip2.Location = new Point(254, 37);
            this.lbltip2.Name = "lbltip2";
            this.lbltip2.Size = new Size(122, 13);
            this.lbltip2.TabIndex = 11;
            this.lbltip2.Text = "( Min : 0 , Max : 9.9999 )";
            // 
            // txtCO2Valueimp
            // 
            this.txtCO2Valueimp.DecimalPlaces = 4;
            this.txtCO2Valueimp.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.txtCO2Valueimp.Location = new Point(86, 33);
            this.txtCO2Valueimp.Maximum = new decimal(new int[] { 99999, 0, 0, 262144 });
            this.txtCO2Valueimp.Name = "txtCO2Valueimp";
            this.txtCO2Valueimp.Size = new Size(165, 20);
            this.txtCO2Valueimp.TabIndex = 1;
            this.txtCO2Valueimp.Value = new decimal(new int[] { 136, 0, 0, 131072 });
            this.txtCO2Valueimp.ValueChanged += new EventHandler(this.NumericUpDownValue_ValueChanged);
            // 
            // cmbxCO2Unitimp
            // 
            this.cmbxCO2Unitimp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxCO2Unitimp.Enabled = false;
            this.cmbxCO2Unitimp.FormattingEnabled = true;
            this.cmbxCO2Unitimp.Location = new Point(85, 76);
            this.cmbxCO2Unitimp.Name = "cmbxCO2Unitimp";
            this.cmbxCO2Unitimp.Size = new Size(165, 21);
            this.cmbxCO2Unitimp.TabIndex = 3;
            // 
            // lblCO2Unitimp
            // 
            this.lblCO2Unitimp.AutoSize = true;
            this.lblCO2Unitimp.Location = new Point(6, 79);
            this.lblCO2Unitimp.Name = "lblCO2Unitimp";
            this.lblCO2Unitimp.Size = new Size(50, 13);
            this.lblCO2Unitimp.TabIndex = 2;
            this.lblCO2Unitimp.Text = "CO2 Unit";
            // 
            // lblCO2Valueimp
            // 
            this.lblCO2Valueimp.AutoSize = true;
            this.lblCO2Valueimp.Location = new Point(6, 35);
            this.lblCO2Valueimp.Name = "lblCO2Valueimp";
            this.lblCO2Valueimp.Size = new Size(58, 13);
            this.lblCO2Valueimp.TabIndex = 0;
            this.lblCO2Valueimp.Text = "CO2 Value";
            // 
            // pnlCO2ImpInfo
            // 
            this.pnlCO2ImpInfo.Controls.Add(this.grpbxCO2ImpInfo);
            this.pnlCO2ImpInfo.Dock = DockStyle.Top;
            this.pnlCO2ImpInfo.Location = new Point(0, 0);
            this.pnlCO2ImpInfo.Name = "pnlCO2ImpInfo";
            this.pnlCO2ImpInfo.Size = new Size(1216, 138);
            this.pnlCO2ImpInfo.TabIndex = 1;
            this.pnlCO2ImpInfo.Visible = false;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new Size(75, 23);
            this.nextBtn.TabIndex = 11;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new Size(75, 23);
            this.previousBtn.TabIndex = 10;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new EventHandler(this.previousBtn_Click);
            // 
            // Default_CO2InformationFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "CO2 Information";
            this.Name = "Default_CO2InformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new EventHandler(this.CO2ImportInformationFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxCO2ImpInfo.ResumeLayout(false);
            this.grpbxCO2ImpInfo.PerformLayout();
            ((ISupportInitialize)(this.txtCO2Valueimp)).EndInit();
            this.pnlCO2ImpInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
