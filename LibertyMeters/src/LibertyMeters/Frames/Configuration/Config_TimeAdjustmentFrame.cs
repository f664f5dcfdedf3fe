/*
 * Edits a single meter setting: the clock adjustment in seconds, held in one NumericUpDown inside
 * the wizard's content panel. Construction builds the controls, then bounds and defaults them from
 * the product entry in global data. LoadConfig copies a TimeAdjustment record into the spinner and
 * SaveConfig writes it back. Any load error is shown in a message box rather than passed to the
 * caller. Previous and Next hand navigation to CommonFunctions together with the base class's
 * treeNode.
 */
using System;
using System.Windows.Forms;
using LibertyMeters.Common;
using LibertyMeters.DataOperation;
using LibertyMeters.Properties;

namespace LibertyMeters.Frames.Configuration
{
    /// <summary>
    /// Wizard page for the meter clock adjustment in seconds. Its limits and default come from the
    /// product entry in GlobalDataInfo.
    /// </summary>
    public class Config_TimeAdjustmentFrame : JalnoDor.BaseConfigFrame, ILiberty150TimeAdjustmentFrame
    {
        private PanelMeter _panelMeter;
        private readonly MainFrame _mainFrame;
        private Common.GlobalData globaldata;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblSupplyDisControl;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.NumericUpDown numUpDnTimeAdjustment;
        private System.Windows.Forms.GroupBox grpbxNote;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox grpbxSupplyDisControlInfo;

        /// <summary>
        /// PopulateControls must run after InitializeComponent. It replaces the designer's 1..60
        /// range and default of 45.
        /// </summary>
        public Config_TimeAdjustmentFrame(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            // MeterTariffframe must be non-null, because its PanelMeter is read here before any
            // control exists.
            _panelMeter = MeterTariffframe.PanelMeter;
            InitializeComponent();
            // Clear has an empty body, so at this point the spinner still holds the designer
            // values until PopulateControls runs.
            Clear();
            PopulateControls();
        }

        #region ILiberty150TimeAdjustmentFrame Members

        public void Clear()
        {
        }

        public void LoadConfig(ConfigurationData.TimeAdjustment config)
        {
            try
            {
                // A null record resets through Clear, which changes nothing, so the spinner keeps
                // the product default or whatever was shown before.
                if (config == null)
                {
                    Clear();
                    return;
                }
                // This throws ArgumentOutOfRangeException when TimeAdjValue is outside the product
                // limits. The catch shows the message prefixed with the page name.
                numUpDnTimeAdjustment.Value = config.TimeAdjValue;
            }

            catch (Exception ex)
            {
                // Every exception ends here without a rethrow, so the caller cannot tell that
                // loading failed, and the spinner keeps its previous value.
                MessageBox.Show("TIME ADJUSTMENT : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns false only for blank text. Otherwise it stores the spinner's Value and returns
        /// true, and config must be non-null for that store. The activation time and issuer id are
        /// not read here.
        /// </summary>
        public bool SaveConfig(ConfigurationData.TimeAdjustment config, DateTime activationTime, uint issuerId)
        {
            // An emptied box keeps its last Value, so only the text reveals a blank entry. Config
            // is left untouched in that case.
            if (numUpDnTimeAdjustment.Text == "")
            {
                MessageBox.Show(Resources.TimAdjNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // A value outside 0..65535 throws OverflowException here, so the product limits must
            // stay within that range.
            config.TimeAdjValue = Convert.ToUInt16(numUpDnTimeAdjustment.Value);
            return true;
        }
        #endregion

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation goes through the shared helper, which gets the tree node the base frame
            // holds.
            CommonFunctions.PreviousBtn_Click(sender, e, base.treeNode);   //PREVIOUS BUTTON CLICK
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Unlike Previous, Next also passes this page to the helper.
            CommonFunctions.NextBtn_Click(sender, e, base.treeNode, this); //NEXT BUTTON CLICK
        }

        private void Config_TimeAdjustmentFrame_Load(object sender, EventArgs e)
        {

        }

        private void PopulateControls()
        {
            // The constructor calls this, so the product entry must already be in GlobalDataDic
            // when the page is built.
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The bounds are set before Value, since a Value outside the range throws
            // ArgumentOutOfRangeException.
            numUpDnTimeAdjustment.Maximum = globaldata.MaxTimeAdj;
            numUpDnTimeAdjustment.Minimum = globaldata.MinTimeAdj;
            // DfTimeAdj must lie within MinTimeAdj..MaxTimeAdj. Otherwise the exception escapes
            // PopulateControls and the constructor. For example, with limits 0..120 and a default
            // of 45 the spinner shows 45; a default of 150 throws.
            numUpDnTimeAdjustment.Value = globaldata.DfTimeAdj;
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
        /// Adds the spinner and labels to the base class's contentPanel and the two navigation
        /// buttons to its bottomPanel, hides the inherited apply and read buttons, and wires the
        /// click and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_TimeAdjustmentFrame));
            this.numUpDnTimeAdjustment = new System.Windows.Forms.NumericUpDown();
            this.lblSupplyDisControl = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.grpbxSupplyDisControlInfo = new System.Windows.Forms.GroupBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTimeAdjustment)).BeginInit();
            this.grpbxNote.SuspendLayout();
            this.grpbxSupplyDisControlInfo.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.grpbxNote);
            this.contentPanel.Controls.Add(this.grpbxSupplyDisControlInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // numUpDnTimeAdjustment
            // 
            this.numUpDnTimeAdjustment.Location = new System.Drawing.Point(191, 29);
            this.numUpDnTimeAdjustment.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numUpDnTimeAdjustment.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDnTimeAdjustment.Name = "numUpDnTimeAdjustment";
            this.numUpDnTimeAdjustment.Size = new System.Drawing.Size(167, 20);
            this.numUpDnTimeAdjustment.TabIndex = 10;
            this.numUpDnTimeAdjustment.Value = new decimal(new int[] { 45, 0, 0, 0 });
            // 
            // lblSupplyDisControl
            // 
            this.lblSupplyDisControl.AutoSize = true;
            this.lblSupplyDisControl.Location = new System.Drawing.Point(6, 31);
            this.lblSupplyDisControl.Name = "lblSupplyDisControl";
            this.lblSupplyDisControl.Size = new System.Drawing.Size(143, 13);
            this.lblSupplyDisControl.TabIndex = 0;
            this.lblSupplyDisControl.Text = "Time Adjustment Value (Sec)";
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 8;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 7;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // grpbxNote
            // 
            this.grpbxNote.Controls.Add(this.label7);
            this.grpbxNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpbxNote.Location = new System.Drawing.Point(0, 582);
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.Size = new System.Drawing.Size(1297, 85);
            this.grpbxNote.TabIndex = 29;
            this.grpbxNote.TabStop = false;
            this.grpbxNote.Text = "NOTE";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(4, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(330, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Time Adjustment is the value by which meter current time is adjusted.";
            // 
            // grpbxSupplyDisControlInfo
            // 
            this.grpbxSupplyDisControlInfo.Controls.Add(this.numUpDnTimeAdjustment);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.lblSupplyDisControl);
            this.grpbxSupplyDisControlInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxSupplyDisControlInfo.Name = "grpbxSupplyDisControlInfo";
            this.grpbxSupplyDisControlInfo.Size = new System.Drawing.Size(418, 76);
            this.grpbxSupplyDisControlInfo.TabIndex = 0;
            this.grpbxSupplyDisControlInfo.TabStop = false;
            this.grpbxSupplyDisControlInfo.Text = "Time Adjustment Information";
            // 
            // Config_TimeAdjustmentFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Time Adjustment";
            this.Name = "Config_TimeAdjustmentFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.Config_TimeAdjustmentFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTimeAdjustment)).EndInit();
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.grpbxSupplyDisControlInfo.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
