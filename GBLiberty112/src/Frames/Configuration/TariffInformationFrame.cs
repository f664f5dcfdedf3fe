/*
 * Edits one tariff's description, label, compatibility mode, auxiliary switching option and meter
 * mode inside a meter-configuration wizard. The constructor fixes which tariff index the page
 * serves, builds the controls and calls Clear, which binds the three combo boxes to the
 * supported-option lists and applies defaults. LoadConfig copies a MeterConfiguration's tariff
 * info into the controls, and SaveConfig validates the controls and writes them back into the same
 * kind of object. The aux-switching combo also writes straight into the shared global data for
 * this tariff, so a change here is visible to other pages before any save happens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.DataOperation;
using System.Globalization;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using System.ComponentModel;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// Implements IGbsmMeterConfigFrame. MainFrame calls its LoadConfig and SaveConfig once per
    /// tariff to move that tariff's information into and out of this page.
    /// </summary>
    public class TariffInformationFrame : JalnoDor.BaseConfigFrame, IGbsmMeterConfigFrame
    {
        /// <summary>
        /// Recreated on every Clear. It supplies the supported auxiliary-switching,
        /// compatibility-mode and meter-mode lists that the combo boxes bind to.
        /// </summary>
        private DataFilter ObjDataFilter;

        /// <summary>
        /// Global data for the product whose key was current when this frame was built, looked up
        /// through GlobalDataInfo.ProductInfoKey. It is never looked up again, so the frame stays
        /// tied to that product.
        /// </summary>
        private GlobalData mGlobalData;
        private List<AuxSwOption> auxswlist;
        private List<CompatibilityMode> cmpmodelist;
        private List<MeterModeMst> mmmstlist;
        /// <summary>
        /// Zero-based index into every per-tariff global array used here. Messages show it to the
        /// user as index + 1, so index 0 appears as "Configuration 1".
        /// </summary>
        private int _mTariffIndex = 0;
        private IContainer components;

        public TariffInformationFrame(int TariffIndex)
        {
            
            // The index must be stored before Clear runs, because Clear reads IsMultiElement,
            // selectedtarifftype and selectedimpCScheme at this index.
            _mTariffIndex = TariffIndex;
            InitializeComponent();
            // Must come before Clear, which reads the var-file parameters and the per-tariff flags
            // from this object.
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Clear();
        }


        /// <summary>
        /// Rebuilds the option lists and resets every control to its default. The constructor calls
        /// it, and LoadConfig also falls back to it when there is nothing to load.
        /// </summary>
        public void Clear()
        {
            ObjDataFilter = new DataFilter();
            auxswlist = new List<AuxSwOption>(ObjDataFilter.GetGBSMAuxSwOptionSupported());
            cmpmodelist = new List<CompatibilityMode>(ObjDataFilter.GetGBSMCompatibilityModeSupported());

            // CnVMtrMode is stored as hex text; byte.Parse with HexNumber throws if the key is
            // missing or the value isn't a valid hex byte, and this runs from the constructor.
            byte _mMtrOpModes = byte.Parse(mGlobalData.mVarFileParametersdic["CnVMtrMode"], NumberStyles.HexNumber);

            // The meter modes offered depend on the mode byte parsed above, so two products can
            // show different meter-mode lists.
            mmmstlist = new List<MeterModeMst>(ObjDataFilter.GetGBSMMeterModeSupported(_mMtrOpModes));


            // DisplayMember and ValueMember are set before DataSource, so the binding uses these
            // members from the start.
            cmbxAuxSwOption.DisplayMember = "ASODescription";
            cmbxAuxSwOption.ValueMember = "ASOId";
            cmbxAuxSwOption.DataSource = auxswlist;
            // Index 1 is the default aux switching choice; this assumes the supported list has at
            // least two entries, otherwise setting it throws.
            cmbxAuxSwOption.SelectedIndex = 1;


            // On single-element tariffs, aux switching is forced to index 0 and locked for export
            // tariffs, and for import or import/export tariffs whose selectedimpCScheme is 0. The
            // && binds tighter than ||, so an export tariff is locked whatever its scheme.
            if (!mGlobalData.IsMultiElement[_mTariffIndex])
            {
                // Setting SelectedIndex here raises cmbxAuxSwOption_SelectedIndexChanged, which
                // resets IsAuxSwitchSupport for this tariff as a side effect of Clear.
                if (mGlobalData.selectedtarifftype[_mTariffIndex] == (int)ZbTariffType.Export || (mGlobalData.selectedtarifftype[_mTariffIndex] == (int)ZbTariffType.Import || mGlobalData.selectedtarifftype[_mTariffIndex] == (int)ZbTariffType.ImportExport) && mGlobalData.selectedimpCScheme[_mTariffIndex] == 0)
                {
                    cmbxAuxSwOption.SelectedIndex = 0;
                    cmbxAuxSwOption.Enabled = false;
                }
            }

            cmbxCompatibilityMode.DisplayMember = "CModeDescription";
            cmbxCompatibilityMode.ValueMember = "CModeId";
            cmbxCompatibilityMode.DataSource = cmpmodelist;
            // Compatibility mode defaults to the first supported entry. The designer disables this
            // box, so the user cannot change it on this page.
            cmbxCompatibilityMode.SelectedIndex = 0;


            cmbxMeterMode.DisplayMember = "MModeDescription";
            cmbxMeterMode.ValueMember = "MModeID";
            cmbxMeterMode.DataSource = mmmstlist;
            // Meter mode defaults to the first supported entry in the list built from the parsed
            // mode byte.
            cmbxMeterMode.SelectedIndex = 0;

            // Both text boxes are emptied, so SaveConfig refuses a cleared page until the user
            // types a description and a label.
            txtbxTariffDescription.Text = string.Empty;
            txtbxTariffLabel.Text = string.Empty;
        }


        /// <summary>
        /// Fills the controls from config's tariff info. A null config, a null tariff section or a
        /// set UpdatedOnLoad flag for this index resets the page through Clear instead.
        /// </summary>
        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                if (config == null || config.TariffSection == null)
                {
                    Clear();
                    return;
                }
                TariffInformation tifInfo = config.TariffSection.TariffInfo;


                // When this tariff's UpdatedOnLoad flag is set, the loaded values are discarded
                // and the page shows defaults instead.
                if (GlobalDataInfo.UpdatedOnLoad[_mTariffIndex])
                {
                    Clear();
                    return;
                }

                // This test is always true at this point, because the true case has already
                // returned above.
                if (!GlobalDataInfo.UpdatedOnLoad[_mTariffIndex])
                {
                    // ToString on a null description or label throws, and the catch below reports
                    // the exception.
                    txtbxTariffDescription.Text = tifInfo.TariffDescription.ToString();
                    txtbxTariffLabel.Text = tifInfo.TariffLabel.ToString();
                    // SelectedValue binds through ValueMember; a value not in the supported list
                    // leaves the previous selection in place rather than failing.
                    cmbxCompatibilityMode.SelectedValue = (int)tifInfo.CompatibilityMode;
                    cmbxAuxSwOption.SelectedValue = (int)tifInfo.AuxSwitchingOption;
                    cmbxMeterMode.SelectedValue = (int)tifInfo.MeterMode;
                }
            }
            catch (Exception ex)
            {
                // Any load failure is reported to the user and swallowed, so the page may be left
                // partly filled.
                MessageBox.Show("TARIFF INFO : " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Returns false without touching config when validation fails; label and description are
        /// checked after trimming, but the untrimmed text is what gets stored.
        /// </summary>
        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            // config and its TariffSection must both be non-null here. Unlike LoadConfig, this
            // method has no null check.
            TariffInformation tifInfo = config.TariffSection.TariffInfo;

            string tariffDescription = txtbxTariffDescription.Text.Trim();
            string tariffLabel = txtbxTariffLabel.Text.Trim();

            // Text made only of spaces trims to empty and is rejected as well.
            if (tariffDescription == string.Empty)
            {
                MessageBox.Show("Please Enter Tariff Description in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (tariffLabel == string.Empty)
            {
                MessageBox.Show("Please Enter Tariff Label in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Prepay on an export tariff is rejected here as well as on Next and on selection
            // change, since a save may happen without either of those paths.
            if (config.TariffSection.TariffInfo.TariffType == ZbTariffType.Export && Convert.ToInt16(cmbxMeterMode.SelectedValue) == (int)ZbMeterMode.Prepayment)
            {


                MessageBox.Show("Prepayment mode not supported with Export tariff in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

           

         

            // The combo values are converted with Convert.ToInt32 and cast to the enums with no
            // range check, so whatever ValueMember holds is what gets stored.
            tifInfo.TariffDescription = txtbxTariffDescription.Text;
            tifInfo.TariffLabel = txtbxTariffLabel.Text;
            tifInfo.CompatibilityMode = (ZbCompatibilityMode)(Convert.ToInt32(cmbxCompatibilityMode.SelectedValue));
            tifInfo.AuxSwitchingOption = (ZbAuxSwitchingOption)(Convert.ToInt32(cmbxAuxSwOption.SelectedValue));
            tifInfo.MeterMode = (ZbMeterMode)(Convert.ToInt32(cmbxMeterMode.SelectedValue));

            return true;
        }

        
        private void TariffInformationFrame_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Navigation goes through the shared NavigationOfFrames helper, which is given this page's
        /// tree node.
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // This check reads the tariff type from the global MeterConfig for this index, not
            // from the config passed to SaveConfig.
            if (mGlobalData.MeterConfig[_mTariffIndex].TariffSection.TariffInfo.TariffType == ZbTariffType.Export && Convert.ToInt16(cmbxMeterMode.SelectedValue) == (int)ZbMeterMode.Prepayment)
            {
                MessageBox.Show("Prepayment mode not supported with Export tariff.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Unlike Previous, Next also hands this frame and its tariff index to the shared
            // navigator.
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this, _mTariffIndex);
        }

        private void cmbxMeterMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This only warns; the prepay selection stays, and Next or Save refuse it later.
            if (mGlobalData.MeterConfig[_mTariffIndex].TariffSection.TariffInfo.TariffType == ZbTariffType.Export && Convert.ToInt16(cmbxMeterMode.SelectedValue) == (int)ZbMeterMode.Prepayment)
            {
                MessageBox.Show("Prepayment mode not supported with Export tariff.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbxAuxSwOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 enables aux switching support and index 0 disables it; any other index
            // leaves the flag unchanged, so the list order must match these meanings.
            if (cmbxAuxSwOption.SelectedIndex == 1)
            {
                mGlobalData.IsAuxSwitchSupport[_mTariffIndex] = true;
            }
            if (cmbxAuxSwOption.SelectedIndex == 0)
            {
                mGlobalData.IsAuxSwitchSupport[_mTariffIndex] = false;
            }
        }

        /// <summary>
        /// Disposes the designer components container when disposing is true, then lets the base
        /// frame release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates the controls, hides the inherited apply and read buttons,
        /// wires the navigation and combo handlers, and limits the label to 12 characters and the
        /// description to 32.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TariffInformationFrame));
            nextBtn = new System.Windows.Forms.Button();
            previousBtn = new System.Windows.Forms.Button();
            grpbxTariffInfo = new System.Windows.Forms.GroupBox();
            cmbxMeterMode = new System.Windows.Forms.ComboBox();
            lblMeterMode = new System.Windows.Forms.Label();
            txtbxTariffLabel = new System.Windows.Forms.TextBox();
            txtbxTariffDescription = new System.Windows.Forms.TextBox();
            cmbxAuxSwOption = new System.Windows.Forms.ComboBox();
            cmbxCompatibilityMode = new System.Windows.Forms.ComboBox();
            lblAuxSwOption = new System.Windows.Forms.Label();
            lblCompatibilityMode = new System.Windows.Forms.Label();
            lblTariffLabel = new System.Windows.Forms.Label();
            lblTariffDescription = new System.Windows.Forms.Label();
            bottomPanel.SuspendLayout();
            noConnectionPnl.SuspendLayout();
            contentPanel.SuspendLayout();
            grpbxTariffInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = true;
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxTariffInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 11;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 10;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // grpbxTariffInfo
            // 
            this.grpbxTariffInfo.Controls.Add(this.cmbxMeterMode);
            this.grpbxTariffInfo.Controls.Add(this.lblMeterMode);
            this.grpbxTariffInfo.Controls.Add(this.txtbxTariffLabel);
            this.grpbxTariffInfo.Controls.Add(this.txtbxTariffDescription);
            this.grpbxTariffInfo.Controls.Add(this.cmbxAuxSwOption);
            this.grpbxTariffInfo.Controls.Add(this.cmbxCompatibilityMode);
            this.grpbxTariffInfo.Controls.Add(this.lblAuxSwOption);
            this.grpbxTariffInfo.Controls.Add(this.lblCompatibilityMode);
            this.grpbxTariffInfo.Controls.Add(this.lblTariffLabel);
            this.grpbxTariffInfo.Controls.Add(this.lblTariffDescription);
            this.grpbxTariffInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTariffInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxTariffInfo.Name = "grpbxTariffInfo";
            this.grpbxTariffInfo.Size = new System.Drawing.Size(576, 197);
            this.grpbxTariffInfo.TabIndex = 0;
            this.grpbxTariffInfo.TabStop = false;
            this.grpbxTariffInfo.Text = "Tariff Information";
            // 
            // cmbxMeterMode
            // 
            this.cmbxMeterMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxMeterMode.FormattingEnabled = true;
            this.cmbxMeterMode.Location = new System.Drawing.Point(209, 127);
            this.cmbxMeterMode.Name = "cmbxMeterMode";
            this.cmbxMeterMode.Size = new System.Drawing.Size(164, 21);
            this.cmbxMeterMode.TabIndex = 7;
            this.cmbxMeterMode.SelectedIndexChanged += new System.EventHandler(this.cmbxMeterMode_SelectedIndexChanged);
            // 
            // lblMeterMode
            // 
            this.lblMeterMode.AutoSize = true;
            this.lblMeterMode.Location = new System.Drawing.Point(24, 130);
            this.lblMeterMode.Name = "lblMeterMode";
            this.lblMeterMode.Size = new System.Drawing.Size(64, 13);
            this.lblMeterMode.TabIndex = 6;
            this.lblMeterMode.Text = "Meter Mode";
            // 
            // txtbxTariffLabel
            // 
            this.txtbxTariffLabel.Location = new System.Drawing.Point(209, 26);
            this.txtbxTariffLabel.MaxLength = 12;
            this.txtbxTariffLabel.Name = "txtbxTariffLabel";
            this.txtbxTariffLabel.Size = new System.Drawing.Size(165, 20);
            this.txtbxTariffLabel.TabIndex = 3;
            // 
            // txtbxTariffDescription
            // 
            this.txtbxTariffDescription.Location = new System.Drawing.Point(209, 58);
            this.txtbxTariffDescription.MaxLength = 32;
            this.txtbxTariffDescription.Name = "txtbxTariffDescription";
            this.txtbxTariffDescription.Size = new System.Drawing.Size(165, 20);
            this.txtbxTariffDescription.TabIndex = 1;
            // 
            // cmbxAuxSwOption
            // 
            this.cmbxAuxSwOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxAuxSwOption.FormattingEnabled = true;
            this.cmbxAuxSwOption.Location = new System.Drawing.Point(209, 162);
            this.cmbxAuxSwOption.Name = "cmbxAuxSwOption";
            this.cmbxAuxSwOption.Size = new System.Drawing.Size(299, 21);
            this.cmbxAuxSwOption.TabIndex = 9;
            this.cmbxAuxSwOption.SelectedIndexChanged += new System.EventHandler(this.cmbxAuxSwOption_SelectedIndexChanged);
            // 
            // cmbxCompatibilityMode
            // 
            this.cmbxCompatibilityMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxCompatibilityMode.Enabled = false;
            this.cmbxCompatibilityMode.FormattingEnabled = true;
            this.cmbxCompatibilityMode.Location = new System.Drawing.Point(209, 92);
            this.cmbxCompatibilityMode.Name = "cmbxCompatibilityMode";
            this.cmbxCompatibilityMode.Size = new System.Drawing.Size(165, 21);
            this.cmbxCompatibilityMode.TabIndex = 5;
            // 
            // lblAuxSwOption
            // 
            this.lblAuxSwOption.AutoSize = true;
            this.lblAuxSwOption.Location = new System.Drawing.Point(24, 165);
            this.lblAuxSwOption.Name = "lblAuxSwOption";
            this.lblAuxSwOption.Size = new System.Drawing.Size(128, 13);
            this.lblAuxSwOption.TabIndex = 8;
            this.lblAuxSwOption.Text = "Auxiliary Switching Option";
            // 
            // lblCompatibilityMode
            // 
            this.lblCompatibilityMode.AutoSize = true;
            this.lblCompatibilityMode.Location = new System.Drawing.Point(24, 95);
            this.lblCompatibilityMode.Name = "lblCompatibilityMode";
            this.lblCompatibilityMode.Size = new System.Drawing.Size(95, 13);
            this.lblCompatibilityMode.TabIndex = 4;
            this.lblCompatibilityMode.Text = "Compatibility Mode";
            // 
            // lblTariffLabel
            // 
            this.lblTariffLabel.AutoSize = true;
            this.lblTariffLabel.Location = new System.Drawing.Point(24, 33);
            this.lblTariffLabel.Name = "lblTariffLabel";
            this.lblTariffLabel.Size = new System.Drawing.Size(63, 13);
            this.lblTariffLabel.TabIndex = 2;
            this.lblTariffLabel.Text = "Tariff Label ";
            // 
            // lblTariffDescription
            // 
            this.lblTariffDescription.AutoSize = true;
            this.lblTariffDescription.Location = new System.Drawing.Point(24, 61);
            this.lblTariffDescription.Name = "lblTariffDescription";
            this.lblTariffDescription.Size = new System.Drawing.Size(55, 13);
            this.lblTariffDescription.TabIndex = 0;
            this.lblTariffDescription.Text = "Tariff Plan";
            // 
            // TariffInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Tariff Information";
            this.Name = "TariffInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.TariffInformationFrame_Load);
            bottomPanel.ResumeLayout(false);
            bottomPanel.PerformLayout();
            noConnectionPnl.ResumeLayout(false);
            noConnectionPnl.PerformLayout();
            contentPanel.ResumeLayout(false);
            grpbxTariffInfo.ResumeLayout(false);
            grpbxTariffInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Created in InitializeComponent, which the constructor runs before Clear binds the combo
        /// boxes.
        /// </summary>
        private Button nextBtn;
        private Button previousBtn;
        private GroupBox grpbxTariffInfo;
        private TextBox txtbxTariffLabel;
        private TextBox txtbxTariffDescription;
        private ComboBox cmbxAuxSwOption;
        private ComboBox cmbxCompatibilityMode;
        private Label lblAuxSwOption;
        private Label lblCompatibilityMode;
        private Label lblTariffLabel;
        private Label lblTariffDescription;
        private ComboBox cmbxMeterMode;
        private Label lblMeterMode;
    }
}
