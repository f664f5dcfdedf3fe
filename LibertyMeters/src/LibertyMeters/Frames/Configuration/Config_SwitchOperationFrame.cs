/*
 * Implements a WinForms configuration page for a meter switch, covering the reconnections per day
 * and the initial switch state. The constructor builds the controls, then PopulateControls sets
 * the count limits and defaults from the product entry in GlobalDataInfo. LoadConfig copies a
 * SwitchControl record into the controls, and SaveConfig writes them back. When saving, the Close
 * state code depends on the "eacConfig" parameter. Previous and Next pass the base tree node to
 * CommonFunctions for page navigation.
 */
using System;
using System.Windows.Forms;
using LibertyMeters.Common;
using LibertyMeters.Properties;
using Spark.Extensions;

namespace LibertyMeters.Frames.Configuration
{
    public class Config_SwitchOperationFrame : JalnoDor.BaseConfigFrame, ILiberty150SwitchControlFrame
    {
        private PanelMeter _panelMeter;
        private readonly MainFrame _mainFrame;
        private LibertyMeters.DataOperation.DataFilter ObjDataFilter;
        private Common.GlobalData globaldata;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpbxSwitch;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.RadioButton rdoDisable;
        private System.Windows.Forms.RadioButton rdoEnable;
        private System.Windows.Forms.NumericUpDown numUpDnCount;
        private System.Windows.Forms.GroupBox grpbxNote;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;

        public Config_SwitchOperationFrame(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            // InitializeComponent must run before PopulateControls, because it creates
            // numUpDnCount and the radio buttons that PopulateControls writes to.
            InitializeComponent();
            Clear();
            PopulateControls();
        }

        #region ILiberty150SwitchControlFrame Members

        public void Clear()
        {
        }

        public void LoadConfig(ConfigurationData.SwitchControl config)
        {
            try
            {
                if (config == null)
                {
                    Clear();
                    return;
                }
                // A count outside the control's Minimum to Maximum range throws here. The catch
                // below then shows the message, and the radio buttons keep their previous state.
                numUpDnCount.Value = config.SwitchCount;

                // A state of 0 selects Open, and any other value selects Close.
                if (config.SwitchState == 0)
                    rdoEnable.Checked = true;
                else
                    rdoDisable.Checked = true;
            }

            catch (Exception ex)
            {
               MessageBox.Show(ex.Message);
            }
        }

        public bool SaveConfig(ConfigurationData.SwitchControl config, DateTime activationTime, uint issuerId)
        {
            if (numUpDnCount.Text == "")
            {
                MessageBox.Show(Resources.ReConnError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Looking up ProductInfoKey throws if GlobalDataInfo holds no product entry.
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            config.SwitchCount = Convert.ToUInt16(numUpDnCount.Value);

            // The hex text is converted to bytes and its first four bytes are read big-endian, so
            // "00000002" gives 2.
            int varEacConfig = (int)Spark.Extensions.BufferUtils.ReadUInt32_BE(Spark.Extensions.BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["eacConfig"]), 0);
            if (rdoEnable.Checked)
            {
                config.SwitchState = Convert.ToUInt16(0);
            }
            else
            {
                // If eacConfig is neither 1 nor 2, SwitchState keeps whatever value config already
                // had, and the method still returns true.
                if (varEacConfig == 1)
                    config.SwitchState = Convert.ToUInt16(0xFF);
                else if (varEacConfig == 2)
                    config.SwitchState = Convert.ToUInt16(0xFFFF);
            }

            return true;
        }
      #endregion

         private void previousBtn_Click(object sender, EventArgs e)
      {
         CommonFunctions.PreviousBtn_Click(sender, e, base.treeNode);   //PREVIOUS BUTTON CLICK
      }

      private void nextBtn_Click(object sender, EventArgs e)
      {
         CommonFunctions.NextBtn_Click(sender, e, base.treeNode, this); //NEXT BUTTON CLICK
      }

      private void Config_SwitchOperationFrame_Load(object sender, EventArgs e)
      {
      }

      private void PopulateControls()
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The default assigned to Value below must lie inside this range, or the assignment
            // throws.
            numUpDnCount.Maximum = globaldata.MaxSwOptDay;
            numUpDnCount.Minimum = globaldata.MinSwOptDay;
            numUpDnCount.Value = globaldata.DfSwOptDay;
            // This changes the shared global product data, not just this page, so the next check
            // always selects Open.
            if (globaldata.DfSwInitialState != 0x00) { globaldata.DfSwInitialState = 0x00; } //SET INITIAL STATE TO ENABLE

            if (globaldata.DfSwInitialState == 0)
            {
                rdoEnable.Checked = true;
            }
            else
            {
                rdoDisable.Checked = true;
            }
        }

        private void rdoEnable_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking the partner button keeps only one state selected when Checked is set from
            // code.
            if (rdoEnable.Checked)
            {
                rdoDisable.Checked = false;
            }
        }

        private void rdoDisable_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoDisable.Checked)
            {
                rdoEnable.Checked = false;
            }
        }

        /// <summary>
        /// This releases designer components, then lets the base frame dispose its own panels.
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
        /// Both state radio buttons and their label are created disabled, so users can change only
        /// the count. Apply and Read are hidden so that navigation runs only through Previous and
        /// Next.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_SwitchOperationFrame));
            this.grpbxSwitch = new System.Windows.Forms.GroupBox();
            this.numUpDnCount = new System.Windows.Forms.NumericUpDown();
            this.rdoDisable = new System.Windows.Forms.RadioButton();
            this.rdoEnable = new System.Windows.Forms.RadioButton();
            this.lblState = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxSwitch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnCount)).BeginInit();
            this.grpbxNote.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.grpbxSwitch);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxSwitch
            // 
            this.grpbxSwitch.Controls.Add(this.numUpDnCount);
            this.grpbxSwitch.Controls.Add(this.rdoDisable);
            this.grpbxSwitch.Controls.Add(this.rdoEnable);
            this.grpbxSwitch.Controls.Add(this.lblState);
            this.grpbxSwitch.Controls.Add(this.lblCount);
            this.grpbxSwitch.Location = new System.Drawing.Point(0, 0);
            this.grpbxSwitch.Name = "grpbxSwitch";
            this.grpbxSwitch.Size = new System.Drawing.Size(418, 93);
            this.grpbxSwitch.TabIndex = 0;
            this.grpbxSwitch.TabStop = false;
            this.grpbxSwitch.Text = "Switch Operation Information";
            // 
            // numUpDnCount
            // 
            this.numUpDnCount.Location = new System.Drawing.Point(248, 30);
            this.numUpDnCount.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.numUpDnCount.Name = "numUpDnCount";
            this.numUpDnCount.Size = new System.Drawing.Size(138, 20);
            this.numUpDnCount.TabIndex = 0;
            this.numUpDnCount.Value = new decimal(new int[] { 45, 0, 0, 0 });
            // 
            // rdoDisable
            // 
            this.rdoDisable.AutoSize = true;
            this.rdoDisable.Enabled = false;
            this.rdoDisable.Location = new System.Drawing.Point(333, 59);
            this.rdoDisable.Name = "rdoDisable";
            this.rdoDisable.Size = new System.Drawing.Size(51, 17);
            this.rdoDisable.TabIndex = 2;
            this.rdoDisable.TabStop = true;
            this.rdoDisable.Text = "Close";
            this.rdoDisable.UseVisualStyleBackColor = true;
            this.rdoDisable.CheckedChanged += new System.EventHandler(this.rdoDisable_CheckedChanged);
            // 
            // rdoEnable
            // 
            this.rdoEnable.AutoSize = true;
            this.rdoEnable.Enabled = false;
            this.rdoEnable.Location = new System.Drawing.Point(248, 59);
            this.rdoEnable.Name = "rdoEnable";
            this.rdoEnable.Size = new System.Drawing.Size(51, 17);
            this.rdoEnable.TabIndex = 1;
            this.rdoEnable.TabStop = true;
            this.rdoEnable.Text = "Open";
            this.rdoEnable.UseVisualStyleBackColor = true;
            this.rdoEnable.CheckedChanged += new System.EventHandler(this.rdoEnable_CheckedChanged);
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Enabled = false;
            this.lblState.Location = new System.Drawing.Point(11, 59);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(104, 13);
            this.lblState.TabIndex = 12;
            this.lblState.Text = "Initial state of Switch";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(11, 32);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(221, 13);
            this.lblCount.TabIndex = 10;
            this.lblCount.Text = "No. of Reconnection per day (For Over Load)";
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
            this.grpbxNote.Controls.Add(this.label1);
            this.grpbxNote.Controls.Add(this.label7);
            this.grpbxNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpbxNote.Location = new System.Drawing.Point(0, 554);
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.Size = new System.Drawing.Size(1297, 113);
            this.grpbxNote.TabIndex = 28;
            this.grpbxNote.TabStop = false;
            this.grpbxNote.Text = "NOTE";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(324, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Initial state of switch is the state of switch after meter customization.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(4, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(497, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "No. of Reconnection per day is the number of times meter switch will reconnect per day after Over Load.";
            // 
            // Config_SwitchOperationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Switch Operation";
            this.Name = "Config_SwitchOperationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.Config_SwitchOperationFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxSwitch.ResumeLayout(false);
            this.grpbxSwitch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnCount)).EndInit();
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
