/*
 * Maps an ABC code setup onto checkboxes and radio buttons, and maps it back again. The
 * constructor fills the controls from the product defaults in the shared global data. LoadConfig
 * then shows a given ABCCodeGeneration, and SaveConfig writes the control state back into one. The
 * parameter value (3, 7, 11 or 15) records which of the two optional readings are included, and
 * the On/Off radios set BCSupport. Ticking either optional reading recomputes the displayed code
 * length, and the Previous and Next buttons pass navigation to CommonFunctions.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using JalnoDor;
using LibertyMeters.Common;
using LibertyMeters.ConfigurationData;
using Spark.Extensions;

#endregion

namespace LibertyMeters.Frames.Configuration
{
    public class Config_ABCCodeFrame : BaseConfigFrame, ILiberty150ABCCodeFrame
    {
        private PanelMeter _panelMeter;
        private MainFrame _mainFrame;
        /// <summary>
        /// Holds the product defaults. PopulateControls and SaveConfig both fetch it, but
        /// LoadConfig only reads it, so LoadConfig depends on the constructor having already run
        /// PopulateControls.
        /// </summary>
        GlobalData globaldata;


        /// <summary>
        /// The order matters: the controls must exist before Clear and PopulateControls touch them,
        /// and PopulateControls is what sets globaldata for later LoadConfig calls.
        /// </summary>
        public Config_ABCCodeFrame(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
		{
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
			InitializeComponent();
            Clear();
            PopulateControls();       
		}

        #region private members methods

        /// <summary>
        /// To Clear all the Values
        /// </summary>
        public void Clear()
		{
		}

        /// <summary>
        /// To Populate the controls from the product defaults
        /// </summary>
        private void PopulateControls()
        {
            // Setting chkbxCMC or chkbxRD fires CheckedChanged only when the value changes, which
            // keeps lblABCSize in step. A default of 7 ticks CMC and the label moves from 20 to 30
            // digits, while a default of 3 changes nothing and the designer's "20 digits" stays.
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // Only the defaults 3 and 7 are told apart here; any other default ticks all four
            // readings. Unlike LoadConfig, a default of 11 is not recognised.
            if (globaldata.DfABCPara == 3)
            {
                ckbxMHS.Checked = chkbxCE.Checked = true;
                chkbxCMC.Checked = chkbxRD.Checked = false;
            }
            else if (globaldata.DfABCPara == 7)
            {
                ckbxMHS.Checked = chkbxCE.Checked = chkbxCMC.Checked = true;
                chkbxRD.Checked = false;
            }
            else
            {
                ckbxMHS.Checked = chkbxCE.Checked = chkbxCMC.Checked = chkbxRD.Checked = true;
            }
        }

        #endregion

        #region Accessors



		#endregion

        #region IConfigFrame members methods

        /// <summary>
        /// To Load the ABC Code configuration into the controls
        /// </summary>
        /// <param name="config"></param>
        public void LoadConfig(ABCCodeGeneration config)
		{
            // Any exception, including a failed conversion of the default, is shown in a message
            // box and not rethrown. The controls may then be left half-updated, and the caller
            // gets no error.
            try
            {
                // Clear has an empty body, so a null config leaves the controls as they were.
                if (config == null)
                {
                    Clear();
                    return;
                }

                // BCSupport 0 means On; any non-zero value, such as the 255 or 65535 that
                // SaveConfig writes, shows Off.
                if (config.BCSupport == 0)
                {
                    rdoEnable.Checked = true;
                }
                else
                {
                    rdoDisable.Checked = true;
                }

                // A parameter of 0 counts as unset. The product default is then written into the
                // passed config itself, and the Billing Code radios come from the product default
                // rather than config.BCSupport, overriding the choice made just above.
                if (config.ABCParameter == 0)
                {
                    config.ABCParameter = Convert.ToUInt16(globaldata.DfABCPara);

                    if (globaldata.DfBCSupp == 0)
                    {
                        rdoEnable.Checked = true;
                        rdoDisable.Checked = false;
                    }
                    else
                    {
                        rdoEnable.Checked = false;
                        rdoDisable.Checked = true;
                    }
                }

                // Any parameter other than 3, 7 or 11 ticks all four readings, the same as 15.
                if (config.ABCParameter == 3)
                {
                    ckbxMHS.Checked = chkbxCE.Checked = true;
                    chkbxCMC.Checked = chkbxRD.Checked = false;
                }
                else if (config.ABCParameter == 7)
                {
                    ckbxMHS.Checked = chkbxCE.Checked = chkbxCMC.Checked = true;
                    chkbxRD.Checked = false;
                }
                else if (config.ABCParameter == 11)
                {
                    ckbxMHS.Checked = chkbxCE.Checked = chkbxRD.Checked = true;
                    chkbxCMC.Checked = false;
                }
                else
                {
                    ckbxMHS.Checked = chkbxCE.Checked = chkbxCMC.Checked = chkbxRD.Checked = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ABC Configuration : " + ex.Message.ToString());
            }            
		}

        /// <summary>
        /// To Save the Configuration
        /// </summary>
        /// <param name="config"></param>
        /// <param name="activationTime"></param>
        /// <param name="issuerId"></param>
        /// <returns></returns>
        public bool SaveConfig(ABCCodeGeneration config, DateTime activationTime, uint issuerId)
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The "eacConfig" entry is a hex string whose first four bytes are read big-endian as
            // one number; for example "00000002" gives bytes 00 00 00 02 and the value 2.
            int _error = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["eacConfig"]), 0);

            // On stores 0. For Off, a value of 1 stores 255 and a value of 2 stores 65535; any
            // other value leaves config.BCSupport as it was.
            if (rdoEnable.Checked == true)
            {
                config.BCSupport = Convert.ToUInt16(0);
            }
            else if (_error == 1)
            {
                config.BCSupport = Convert.ToUInt16(255);
            }
            else if (_error == 2)
            {
                config.BCSupport = Convert.ToUInt16(65535);
            }

            // The parameter is built from the two optional readings; Meter Health Status and
            // Cumulative Energy are always included. Both ticked gives 15, only Cumulative money
            // consumed gives 7, only Remaining Debt gives 11, neither gives 3. LoadConfig reads
            // these same four values back.
            if (chkbxCMC.Checked == true)
            {
                if (chkbxRD.Checked == true)
                {
                    config.ABCParameter = Convert.ToUInt16(15);
                }
                else
                {
                    config.ABCParameter = 7;
                }
            }
            else
            {
                if (chkbxRD.Checked == true)
                {
                    config.ABCParameter = Convert.ToUInt16(11);
                }
                else
                {
                    config.ABCParameter = 3;
                }
            }

            // The result is always true; nothing in the controls is checked first.
            return true;
		}

        #endregion


        #region Eventhandler

        /// <summary>
        /// Previous Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.PreviousBtn_Click(sender, e, treeNode);
        }

        /// <summary>
        /// Next Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Unlike Previous, this passes the frame itself along to CommonFunctions.
            CommonFunctions.NextBtn_Click(sender, e, treeNode, this);
        }

        /// <summary>
        /// CMC Checked Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkbxCMC_CheckedChanged(object sender, EventArgs e)
        {
            // Both optional checkboxes share this recompute, so the label follows every tick or
            // untick, whether made by the user or by code.
            CalculateABCSize();
        }

        /// <summary>
        /// RD Checked Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkbxRD_CheckedChanged(object sender, EventArgs e)
        {
            CalculateABCSize();
        }

        /// <summary>
        /// To calculate the ABC size
        /// </summary>
        private void CalculateABCSize()
        {
            // Each optional reading adds 10 digits to a base of 20. None gives 20 (parameter 3),
            // one gives 30 (parameter 7 or 11), and both give 40 (parameter 15).
            if (chkbxCMC.Checked == true)
            {
                if (chkbxRD.Checked == true)
                {
                    lblABCSize.Text = "40 digits";
                }
                else
                {
                    lblABCSize.Text = "30 digits";
                }
            }
            else
            {
                if (chkbxRD.Checked == true)
                {
                    lblABCSize.Text = "30 digits";
                }
                else
                {
                    lblABCSize.Text = "20 digits";
                }
            }
        }


        #endregion

		#region Designer region


        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose and only if the designer created
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_ABCCodeFrame));
            this.grpbxSupplyDisControlInfo = new System.Windows.Forms.GroupBox();
            this.lblABCSize = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkbxRD = new System.Windows.Forms.CheckBox();
            this.chkbxCMC = new System.Windows.Forms.CheckBox();
            this.chkbxCE = new System.Windows.Forms.CheckBox();
            this.ckbxMHS = new System.Windows.Forms.CheckBox();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdoEnable = new System.Windows.Forms.RadioButton();
            this.rdoDisable = new System.Windows.Forms.RadioButton();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxSupplyDisControlInfo.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.groupBox2);
            this.contentPanel.Controls.Add(this.grpbxSupplyDisControlInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxSupplyDisControlInfo
            // 
            this.grpbxSupplyDisControlInfo.Controls.Add(this.lblABCSize);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.label1);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.chkbxRD);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.chkbxCMC);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.chkbxCE);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.ckbxMHS);
            this.grpbxSupplyDisControlInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxSupplyDisControlInfo.Name = "grpbxSupplyDisControlInfo";
            this.grpbxSupplyDisControlInfo.Size = new System.Drawing.Size(276, 151);
            this.grpbxSupplyDisControlInfo.TabIndex = 0;
            this.grpbxSupplyDisControlInfo.TabStop = false;
            this.grpbxSupplyDisControlInfo.Text = "ABC Parameter Configuration";
            // 
            // lblABCSize
            // 
            this.lblABCSize.AutoSize = true;
            this.lblABCSize.Location = new System.Drawing.Point(158, 124);
            this.lblABCSize.Name = "lblABCSize";
            this.lblABCSize.Size = new System.Drawing.Size(46, 13);
            this.lblABCSize.TabIndex = 5;
            this.lblABCSize.Text = "20 digits";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "ABC Configuration Size will be ";
            // 
            // chkbxRD
            // 
            this.chkbxRD.AutoSize = true;
            this.chkbxRD.Location = new System.Drawing.Point(11, 92);
            this.chkbxRD.Name = "chkbxRD";
            this.chkbxRD.Size = new System.Drawing.Size(102, 17);
            this.chkbxRD.TabIndex = 3;
            this.chkbxRD.Text = "Remaining Debt";
            this.chkbxRD.UseVisualStyleBackColor = true;
            this.chkbxRD.CheckedChanged += new System.EventHandler(this.chkbxRD_CheckedChanged);
            // 
            // chkbxCMC
            // 
            this.chkbxCMC.AutoSize = true;
            this.chkbxCMC.Location = new System.Drawing.Point(11, 69);
            this.chkbxCMC.Name = "chkbxCMC";
            this.chkbxCMC.Size = new System.Drawing.Size(164, 17);
            this.chkbxCMC.TabIndex = 2;
            this.chkbxCMC.Text = "Cumulative money consumed";
            this.chkbxCMC.UseVisualStyleBackColor = true;
            this.chkbxCMC.CheckedChanged += new System.EventHandler(this.chkbxCMC_CheckedChanged);
            // 
            // chkbxCE
            // 
            this.chkbxCE.AutoSize = true;
            this.chkbxCE.Checked = true;
            this.chkbxCE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbxCE.Enabled = false;
            this.chkbxCE.Location = new System.Drawing.Point(11, 46);
            this.chkbxCE.Name = "chkbxCE";
            this.chkbxCE.Size = new System.Drawing.Size(114, 17);
            this.chkbxCE.TabIndex = 1;
            this.chkbxCE.Text = "Cumulative Energy";
            this.chkbxCE.UseVisualStyleBackColor = true;
            // 
            // ckbxMHS
            // 
            this.ckbxMHS.AutoSize = true;
            this.ckbxMHS.Checked = true;
            this.ckbxMHS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbxMHS.Enabled = false;
            this.ckbxMHS.Location = new System.Drawing.Point(11, 23);
            this.ckbxMHS.Name = "ckbxMHS";
            this.ckbxMHS.Size = new System.Drawing.Size(120, 17);
            this.ckbxMHS.TabIndex = 0;
            this.ckbxMHS.Text = "Meter Health Status";
            this.ckbxMHS.UseVisualStyleBackColor = true;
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdoEnable);
            this.groupBox2.Controls.Add(this.rdoDisable);
            this.groupBox2.Location = new System.Drawing.Point(5, 172);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(271, 65);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Billing Code Configuration";
            // 
            // rdoEnable
            // 
            this.rdoEnable.AutoSize = true;
            this.rdoEnable.Checked = true;
            this.rdoEnable.Location = new System.Drawing.Point(22, 24);
            this.rdoEnable.Name = "rdoEnable";
            this.rdoEnable.Size = new System.Drawing.Size(39, 17);
            this.rdoEnable.TabIndex = 1;
            this.rdoEnable.TabStop = true;
            this.rdoEnable.Text = "On";
            this.rdoEnable.UseVisualStyleBackColor = true;
            // 
            // rdoDisable
            // 
            this.rdoDisable.AutoSize = true;
            this.rdoDisable.Location = new System.Drawing.Point(147, 24);
            this.rdoDisable.Name = "rdoDisable";
            this.rdoDisable.Size = new System.Drawing.Size(39, 17);
            this.rdoDisable.TabIndex = 2;
            this.rdoDisable.TabStop = true;
            this.rdoDisable.Text = "Off";
            this.rdoDisable.UseVisualStyleBackColor = true;
            // 
            // grpbxNote
            // 
            this.grpbxNote.Controls.Add(this.label2);
            this.grpbxNote.Controls.Add(this.label7);
            this.grpbxNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpbxNote.Location = new System.Drawing.Point(0, 556);
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.Size = new System.Drawing.Size(1297, 111);
            this.grpbxNote.TabIndex = 30;
            this.grpbxNote.TabStop = false;
            this.grpbxNote.Text = "NOTE";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(4, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(540, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Billing Code contains information of Cumulative Energy only. In this case Cumulat" +
                "ive Energy will be of 5 digits only.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label7.Location = new System.Drawing.Point(4, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(466, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Meter Health Status and Cumulative Energy are default parameters and will be alway" +
                "s Configured.";
            // 
            // Config_ABCCodeFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "ABC Code Generation";
            this.Name = "Config_ABCCodeFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

	    #endregion

        #region Control Members
        private System.Windows.Forms.GroupBox grpbxSupplyDisControlInfo;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Label lblABCSize;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkbxRD;
        private System.Windows.Forms.CheckBox chkbxCMC;
        /// <summary>
        /// Cumulative Energy and Meter Health Status start ticked and disabled in
        /// InitializeComponent, so the user cannot untick them; only code changes them.
        /// </summary>
        private System.Windows.Forms.CheckBox chkbxCE;
        private System.Windows.Forms.CheckBox ckbxMHS;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// On (rdoEnable) maps to BCSupport 0 in SaveConfig, and Off (rdoDisable) to a non-zero
        /// value.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoEnable;
        private System.Windows.Forms.RadioButton rdoDisable;
        private System.Windows.Forms.GroupBox grpbxNote;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        #endregion
    }
}
