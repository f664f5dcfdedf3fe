using Evnevio.Components.Common;
using ConfigViewPT.Components;
using ConfigViewPT.Forms;

using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ConfigViewPT.Frames
{
    partial class ConfigFrame
    {
        public static event EventHandler SaveTransducerConfig = delegate { };

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigFrame));
            this.txtItemCode1 = new System.Windows.Forms.TextBox();
            this.toolTipSL = new ConfigViewPT.Components.stringList(this.components);
            this.pnlItemCode = new System.Windows.Forms.Panel();
            this.lblTransducerDetail = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtItemCode2 = new System.Windows.Forms.TextBox();
            this.lblProductCode = new System.Windows.Forms.Label();
            this.lblInvalidItemcode = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlIO = new System.Windows.Forms.Panel();
            this.pnlOutput = new System.Windows.Forms.Panel();
            this.grpBxOutputConfig = new System.Windows.Forms.GroupBox();
            this.pnlOutput4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblResistanceMsg = new System.Windows.Forms.Label();
            this.pnl_3_4_OP = new System.Windows.Forms.Panel();
            this.outputFrame4 = new ConfigViewPT.Frames.OutputFrame();
            this.outputFrame3 = new ConfigViewPT.Frames.OutputFrame();
            this.pnl_1_2 = new System.Windows.Forms.Panel();
            this.outputFrame2 = new ConfigViewPT.Frames.OutputFrame();
            this.outputFrame1 = new ConfigViewPT.Frames.OutputFrame();
            this.pnlInput = new System.Windows.Forms.Panel();
            this.grpInputConfiguration = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnlOutputType = new System.Windows.Forms.Panel();
            this.cboOutputType = new System.Windows.Forms.ComboBox();
            this.lblOutputType = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtResponseTime = new System.Windows.Forms.NumericUpDown();
            this.pnlFreq = new System.Windows.Forms.Panel();
            this.lblFreq = new System.Windows.Forms.Label();
            this.rd60Hz = new System.Windows.Forms.RadioButton();
            this.rd50Hz = new System.Windows.Forms.RadioButton();
            this.lblResponseTime = new System.Windows.Forms.Label();
            this.pnlMeasuringMethod = new System.Windows.Forms.Panel();
            this.cboWiring = new System.Windows.Forms.ComboBox();
            this.lblWiring = new System.Windows.Forms.Label();
            this.cboMeasurementMethod = new System.Windows.Forms.ComboBox();
            this.lblMeasuringMethod = new System.Windows.Forms.Label();
            this.pnlSepration = new System.Windows.Forms.Panel();
            this.btnDisplayConfDiagram = new System.Windows.Forms.Button();
            this.pnlPrimarySecondaryValues = new System.Windows.Forms.Panel();
            this.pnlCurrent = new System.Windows.Forms.Panel();
            this.txtSecondaryCurrent = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.lblCurrent = new System.Windows.Forms.Label();
            this.lblSecCurrentUnit = new System.Windows.Forms.Label();
            this.lblPriCurrentUnit = new System.Windows.Forms.Label();
            this.txtPrimaryCurrent = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.pnlVoltage = new System.Windows.Forms.Panel();
            this.infoImg = new System.Windows.Forms.PictureBox();
            this.txtPrimaryVoltage = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.lblVoltage = new System.Windows.Forms.Label();
            this.lblSecVoltageUnit = new System.Windows.Forms.Label();
            this.txtSecondaryVoltage = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.lblPriVoltageUnit = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblSecondary = new System.Windows.Forms.Label();
            this.lblPrimary = new System.Windows.Forms.Label();
            this.upDatetimer = new System.Windows.Forms.Timer(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.pnlItemCode.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlIO.SuspendLayout();
            this.pnlOutput.SuspendLayout();
            this.grpBxOutputConfig.SuspendLayout();
            this.pnlOutput4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnl_3_4_OP.SuspendLayout();
            this.pnl_1_2.SuspendLayout();
            this.pnlInput.SuspendLayout();
            this.grpInputConfiguration.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlOutputType.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponseTime)).BeginInit();
            this.pnlFreq.SuspendLayout();
            this.pnlMeasuringMethod.SuspendLayout();
            this.pnlPrimarySecondaryValues.SuspendLayout();
            this.pnlCurrent.SuspendLayout();
            this.pnlVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoImg)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(this.applyBtn, "applyBtn");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            resources.ApplyResources(this.readBtn, "readBtn");
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // txtItemCode1
            // 
            resources.ApplyResources(this.txtItemCode1, "txtItemCode1");
            this.txtItemCode1.Name = "txtItemCode1";
            this.txtItemCode1.TextChanged += new System.EventHandler(this.txtItemCode_TextChanged);
            this.txtItemCode1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtItemCode1_KeyPress);
            // 
            // toolTipSL
            // 
            resources.ApplyResources(this.toolTipSL, "toolTipSL");
            // 
            // pnlItemCode
            // 
            this.pnlItemCode.Controls.Add(this.lblTransducerDetail);
            this.pnlItemCode.Controls.Add(this.label7);
            this.pnlItemCode.Controls.Add(this.txtItemCode2);
            this.pnlItemCode.Controls.Add(this.txtItemCode1);
            this.pnlItemCode.Controls.Add(this.lblProductCode);
            this.pnlItemCode.Controls.Add(this.lblInvalidItemcode);
            resources.ApplyResources(this.pnlItemCode, "pnlItemCode");
            this.pnlItemCode.Name = "pnlItemCode";
            // 
            // lblTransducerDetail
            // 
            resources.ApplyResources(this.lblTransducerDetail, "lblTransducerDetail");
            this.lblTransducerDetail.Name = "lblTransducerDetail";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtItemCode2
            // 
            resources.ApplyResources(this.txtItemCode2, "txtItemCode2");
            this.txtItemCode2.Name = "txtItemCode2";
            this.txtItemCode2.TextChanged += new System.EventHandler(this.txtItemCode_TextChanged);
            this.txtItemCode2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtItemCode2_KeyPress);
            // 
            // lblProductCode
            // 
            resources.ApplyResources(this.lblProductCode, "lblProductCode");
            this.lblProductCode.Name = "lblProductCode";
            // 
            // lblInvalidItemcode
            // 
            resources.ApplyResources(this.lblInvalidItemcode, "lblInvalidItemcode");
            this.lblInvalidItemcode.ForeColor = System.Drawing.Color.Red;
            this.lblInvalidItemcode.Name = "lblInvalidItemcode";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.pnlIO);
            this.panel1.Controls.Add(this.pnlItemCode);
            this.panel1.Name = "panel1";
            // 
            // pnlIO
            // 
            resources.ApplyResources(this.pnlIO, "pnlIO");
            this.pnlIO.Controls.Add(this.pnlOutput);
            this.pnlIO.Controls.Add(this.pnlInput);
            this.pnlIO.Name = "pnlIO";
            // 
            // pnlOutput
            // 
            this.pnlOutput.Controls.Add(this.grpBxOutputConfig);
            resources.ApplyResources(this.pnlOutput, "pnlOutput");
            this.pnlOutput.Name = "pnlOutput";
            // 
            // grpBxOutputConfig
            // 
            this.grpBxOutputConfig.Controls.Add(this.pnlOutput4);
            resources.ApplyResources(this.grpBxOutputConfig, "grpBxOutputConfig");
            this.grpBxOutputConfig.Name = "grpBxOutputConfig";
            this.grpBxOutputConfig.TabStop = false;
            // 
            // pnlOutput4
            // 
            this.pnlOutput4.Controls.Add(this.panel2);
            this.pnlOutput4.Controls.Add(this.pnl_3_4_OP);
            this.pnlOutput4.Controls.Add(this.pnl_1_2);
            resources.ApplyResources(this.pnlOutput4, "pnlOutput4");
            this.pnlOutput4.Name = "pnlOutput4";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblResistanceMsg);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblResistanceMsg
            // 
            resources.ApplyResources(this.lblResistanceMsg, "lblResistanceMsg");
            this.lblResistanceMsg.ForeColor = System.Drawing.Color.Red;
            this.lblResistanceMsg.Name = "lblResistanceMsg";
            // 
            // pnl_3_4_OP
            // 
            this.pnl_3_4_OP.Controls.Add(this.outputFrame4);
            this.pnl_3_4_OP.Controls.Add(this.outputFrame3);
            resources.ApplyResources(this.pnl_3_4_OP, "pnl_3_4_OP");
            this.pnl_3_4_OP.Name = "pnl_3_4_OP";
            // 
            // outputFrame4
            // 
            this.outputFrame4.AdjustedOverRangeMax = ((uint)(0u));
            this.outputFrame4.AdjustedUnderRangeMax = ((uint)(0u));
            resources.ApplyResources(this.outputFrame4, "outputFrame4");
            this.outputFrame4.Name = "outputFrame4";
            this.outputFrame4.ChangeControlEvent += new ConfigViewPT.Frames.OutputFrame.ChangeControlEventHandler(this.CheckChanged);
            // 
            // outputFrame3
            // 
            this.outputFrame3.AdjustedOverRangeMax = ((uint)(0u));
            this.outputFrame3.AdjustedUnderRangeMax = ((uint)(0u));
            resources.ApplyResources(this.outputFrame3, "outputFrame3");
            this.outputFrame3.Name = "outputFrame3";
            this.outputFrame3.ChangeControlEvent += new ConfigViewPT.Frames.OutputFrame.ChangeControlEventHandler(this.CheckChanged);
            // 
            // pnl_1_2
            // 
            this.pnl_1_2.Controls.Add(this.outputFrame2);
            this.pnl_1_2.Controls.Add(this.outputFrame1);
            resources.ApplyResources(this.pnl_1_2, "pnl_1_2");
            this.pnl_1_2.Name = "pnl_1_2";
            // 
            // outputFrame2
            // 
            this.outputFrame2.AdjustedOverRangeMax = ((uint)(0u));
            this.outputFrame2.AdjustedUnderRangeMax = ((uint)(0u));
            resources.ApplyResources(this.outputFrame2, "outputFrame2");
            this.outputFrame2.Name = "outputFrame2";
            this.outputFrame2.ChangeControlEvent += new ConfigViewPT.Frames.OutputFrame.ChangeControlEventHandler(this.CheckChanged);
            // 
            // outputFrame1
            // 
            this.outputFrame1.AdjustedOverRangeMax = ((uint)(0u));
            this.outputFrame1.AdjustedUnderRangeMax = ((uint)(0u));
            resources.ApplyResources(this.outputFrame1, "outputFrame1");
            this.outputFrame1.Name = "outputFrame1";
            this.outputFrame1.ChangeControlEvent += new ConfigViewPT.Frames.OutputFrame.ChangeControlEventHandler(this.CheckChanged);
            // 
            // pnlInput
            // 
            this.pnlInput.Controls.Add(this.grpInputConfiguration);
            resources.ApplyResources(this.pnlInput, "pnlInput");
            this.pnlInput.Name = "pnlInput";
            // 
            // grpInputConfiguration
            // 
            this.grpInputConfiguration.Controls.Add(this.panel4);
            this.grpInputConfiguration.Controls.Add(this.pnlSepration);
            this.grpInputConfiguration.Controls.Add(this.btnDisplayConfDiagram);
            this.grpInputConfiguration.Controls.Add(this.pnlPrimarySecondaryValues);
            resources.ApplyResources(this.grpInputConfiguration, "grpInputConfiguration");
            this.grpInputConfiguration.Name = "grpInputConfiguration";
            this.grpInputConfiguration.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.pnlOutputType);
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.pnlMeasuringMethod);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // pnlOutputType
            // 
            this.pnlOutputType.Controls.Add(this.cboOutputType);
            this.pnlOutputType.Controls.Add(this.lblOutputType);
            resources.ApplyResources(this.pnlOutputType, "pnlOutputType");
            this.pnlOutputType.Name = "pnlOutputType";
            // 
            // cboOutputType
            // 
            this.cboOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutputType.FormattingEnabled = true;
            resources.ApplyResources(this.cboOutputType, "cboOutputType");
            this.cboOutputType.Name = "cboOutputType";
            this.cboOutputType.SelectedIndexChanged += new System.EventHandler(this.cboOutputType_SelectedIndexChanged);
            // 
            // lblOutputType
            // 
            resources.ApplyResources(this.lblOutputType, "lblOutputType");
            this.lblOutputType.Name = "lblOutputType";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panel6.Controls.Add(this.txtResponseTime);
            this.panel6.Controls.Add(this.pnlFreq);
            this.panel6.Controls.Add(this.lblResponseTime);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // txtResponseTime
            // 
            this.txtResponseTime.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtResponseTime.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.txtResponseTime, "txtResponseTime");
            this.txtResponseTime.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.txtResponseTime.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtResponseTime.Name = "txtResponseTime";
            this.txtResponseTime.ReadOnly = true;
            this.txtResponseTime.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.txtResponseTime.ValueChanged += new System.EventHandler(this.CheckChanged);
            // 
            // pnlFreq
            // 
            this.pnlFreq.Controls.Add(this.lblFreq);
            this.pnlFreq.Controls.Add(this.rd60Hz);
            this.pnlFreq.Controls.Add(this.rd50Hz);
            resources.ApplyResources(this.pnlFreq, "pnlFreq");
            this.pnlFreq.Name = "pnlFreq";
            // 
            // lblFreq
            // 
            resources.ApplyResources(this.lblFreq, "lblFreq");
            this.lblFreq.Name = "lblFreq";
            // 
            // rd60Hz
            // 
            resources.ApplyResources(this.rd60Hz, "rd60Hz");
            this.rd60Hz.Name = "rd60Hz";
            this.rd60Hz.UseVisualStyleBackColor = true;
            // 
            // rd50Hz
            // 
            resources.ApplyResources(this.rd50Hz, "rd50Hz");
            this.rd50Hz.Checked = true;
            this.rd50Hz.Name = "rd50Hz";
            this.rd50Hz.TabStop = true;
            this.rd50Hz.UseVisualStyleBackColor = true;
            this.rd50Hz.CheckedChanged += new System.EventHandler(this.rd50Hz_CheckedChanged);
            // 
            // lblResponseTime
            // 
            resources.ApplyResources(this.lblResponseTime, "lblResponseTime");
            this.lblResponseTime.Name = "lblResponseTime";
            // 
            // pnlMeasuringMethod
            // 
            this.pnlMeasuringMethod.Controls.Add(this.cboWiring);
            this.pnlMeasuringMethod.Controls.Add(this.lblWiring);
            this.pnlMeasuringMethod.Controls.Add(this.cboMeasurementMethod);
            this.pnlMeasuringMethod.Controls.Add(this.lblMeasuringMethod);
            resources.ApplyResources(this.pnlMeasuringMethod, "pnlMeasuringMethod");
            this.pnlMeasuringMethod.Name = "pnlMeasuringMethod";
            // 
            // cboWiring
            // 
            this.cboWiring.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWiring.FormattingEnabled = true;
            resources.ApplyResources(this.cboWiring, "cboWiring");
            this.cboWiring.Name = "cboWiring";
            this.cboWiring.SelectedIndexChanged += new System.EventHandler(this.cboWiring_SelectedIndexChanged);
            // 
            // lblWiring
            // 
            resources.ApplyResources(this.lblWiring, "lblWiring");
            this.lblWiring.Name = "lblWiring";
            // 
            // cboMeasurementMethod
            // 
            this.cboMeasurementMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMeasurementMethod.FormattingEnabled = true;
            resources.ApplyResources(this.cboMeasurementMethod, "cboMeasurementMethod");
            this.cboMeasurementMethod.Name = "cboMeasurementMethod";
            this.cboMeasurementMethod.SelectedIndexChanged += new System.EventHandler(this.cboMeasurementMethod_SelectedIndexChanged);
            // 
            // lblMeasuringMethod
            // 
            resources.ApplyResources(this.lblMeasuringMethod, "lblMeasuringMethod");
            this.lblMeasuringMethod.Name = "lblMeasuringMethod";
            // 
            // pnlSepration
            // 
            this.pnlSepration.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSepration.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pnlSepration, "pnlSepration");
            this.pnlSepration.Name = "pnlSepration";
            // 
            // btnDisplayConfDiagram
            // 
            resources.ApplyResources(this.btnDisplayConfDiagram, "btnDisplayConfDiagram");
            this.btnDisplayConfDiagram.Name = "btnDisplayConfDiagram";
            this.btnDisplayConfDiagram.UseVisualStyleBackColor = true;
            this.btnDisplayConfDiagram.Click += new System.EventHandler(this.btnDisplayConfDiagram_Click);
            // 
            // pnlPrimarySecondaryValues
            // 
            this.pnlPrimarySecondaryValues.Controls.Add(this.pnlCurrent);
            this.pnlPrimarySecondaryValues.Controls.Add(this.pnlVoltage);
            this.pnlPrimarySecondaryValues.Controls.Add(this.panel3);
            resources.ApplyResources(this.pnlPrimarySecondaryValues, "pnlPrimarySecondaryValues");
            this.pnlPrimarySecondaryValues.Name = "pnlPrimarySecondaryValues";
            // 
            // pnlCurrent
            // 
            this.pnlCurrent.Controls.Add(this.txtSecondaryCurrent);
            this.pnlCurrent.Controls.Add(this.lblCurrent);
            this.pnlCurrent.Controls.Add(this.lblSecCurrentUnit);
            this.pnlCurrent.Controls.Add(this.lblPriCurrentUnit);
            this.pnlCurrent.Controls.Add(this.txtPrimaryCurrent);
            resources.ApplyResources(this.pnlCurrent, "pnlCurrent");
            this.pnlCurrent.Name = "pnlCurrent";
            // 
            // txtSecondaryCurrent
            // 
            this.txtSecondaryCurrent.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.txtSecondaryCurrent.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtSecondaryCurrent, "txtSecondaryCurrent");
            this.txtSecondaryCurrent.MaxValue = 3.402823E+38F;
            this.txtSecondaryCurrent.MinValue = -3.402823E+38F;
            this.txtSecondaryCurrent.Name = "txtSecondaryCurrent";
            this.txtSecondaryCurrent.Value = 1F;
            this.txtSecondaryCurrent.TextChanged += new System.EventHandler(this.txtSecondaryCurrent_TextChanged);
            // 
            // lblCurrent
            // 
            resources.ApplyResources(this.lblCurrent, "lblCurrent");
            this.lblCurrent.Name = "lblCurrent";
            // 
            // lblSecCurrentUnit
            // 
            resources.ApplyResources(this.lblSecCurrentUnit, "lblSecCurrentUnit");
            this.lblSecCurrentUnit.Name = "lblSecCurrentUnit";
            // 
            // lblPriCurrentUnit
            // 
            resources.ApplyResources(this.lblPriCurrentUnit, "lblPriCurrentUnit");
            this.lblPriCurrentUnit.Name = "lblPriCurrentUnit";
            // 
            // txtPrimaryCurrent
            // 
            this.txtPrimaryCurrent.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.txtPrimaryCurrent.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrimaryCurrent.IsRequired = true;
            resources.ApplyResources(this.txtPrimaryCurrent, "txtPrimaryCurrent");
            this.txtPrimaryCurrent.MaxValue = 3.402823E+38F;
            this.txtPrimaryCurrent.MinValue = -3.402823E+38F;
            this.txtPrimaryCurrent.Name = "txtPrimaryCurrent";
            this.txtPrimaryCurrent.Value = 100F;
            this.txtPrimaryCurrent.TextChanged += new System.EventHandler(this.txtPrimaryCurrent_TextChanged);
            this.txtPrimaryCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrimarySecondary_KeyPress);
            // 
            // pnlVoltage
            // 
            this.pnlVoltage.Controls.Add(this.infoImg);
            this.pnlVoltage.Controls.Add(this.txtPrimaryVoltage);
            this.pnlVoltage.Controls.Add(this.lblVoltage);
            this.pnlVoltage.Controls.Add(this.lblSecVoltageUnit);
            this.pnlVoltage.Controls.Add(this.txtSecondaryVoltage);
            this.pnlVoltage.Controls.Add(this.lblPriVoltageUnit);
            resources.ApplyResources(this.pnlVoltage, "pnlVoltage");
            this.pnlVoltage.Name = "pnlVoltage";
            // 
            // infoImg
            // 
            this.infoImg.Image = global::ConfigViewPT.Properties.Resources.Info;
            resources.ApplyResources(this.infoImg, "infoImg");
            this.infoImg.Name = "infoImg";
            this.infoImg.TabStop = false;
            // 
            // txtPrimaryVoltage
            // 
            this.txtPrimaryVoltage.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.txtPrimaryVoltage.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrimaryVoltage.IsRequired = true;
            resources.ApplyResources(this.txtPrimaryVoltage, "txtPrimaryVoltage");
            this.txtPrimaryVoltage.MaxValue = 3.402823E+38F;
            this.txtPrimaryVoltage.MinValue = -3.402823E+38F;
            this.txtPrimaryVoltage.Name = "txtPrimaryVoltage";
            this.txtPrimaryVoltage.Value = 11F;
            this.txtPrimaryVoltage.TextChanged += new System.EventHandler(this.txtPrimaryVoltage_TextChanged);
            this.txtPrimaryVoltage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrimarySecondary_KeyPress);
            // 
            // lblVoltage
            // 
            resources.ApplyResources(this.lblVoltage, "lblVoltage");
            this.lblVoltage.Name = "lblVoltage";
            // 
            // lblSecVoltageUnit
            // 
            resources.ApplyResources(this.lblSecVoltageUnit, "lblSecVoltageUnit");
            this.lblSecVoltageUnit.Name = "lblSecVoltageUnit";
            // 
            // txtSecondaryVoltage
            // 
            this.txtSecondaryVoltage.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.txtSecondaryVoltage.BackColor = System.Drawing.SystemColors.Window;
            this.txtSecondaryVoltage.IsRequired = true;
            resources.ApplyResources(this.txtSecondaryVoltage, "txtSecondaryVoltage");
            this.txtSecondaryVoltage.MaxValue = 3.402823E+38F;
            this.txtSecondaryVoltage.MinValue = -3.402823E+38F;
            this.txtSecondaryVoltage.Name = "txtSecondaryVoltage";
            this.txtSecondaryVoltage.Value = 110F;
            this.txtSecondaryVoltage.TextChanged += new System.EventHandler(this.txtSecondaryVoltage_TextChanged);
            this.txtSecondaryVoltage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrimarySecondary_KeyPress);
            // 
            // lblPriVoltageUnit
            // 
            resources.ApplyResources(this.lblPriVoltageUnit, "lblPriVoltageUnit");
            this.lblPriVoltageUnit.Name = "lblPriVoltageUnit";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblSecondary);
            this.panel3.Controls.Add(this.lblPrimary);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lblSecondary
            // 
            resources.ApplyResources(this.lblSecondary, "lblSecondary");
            this.lblSecondary.Name = "lblSecondary";
            // 
            // lblPrimary
            // 
            resources.ApplyResources(this.lblPrimary, "lblPrimary");
            this.lblPrimary.Name = "lblPrimary";
            // 
            // ConfigFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.VisibleChanged += new System.EventHandler(this.ConfigFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.pnlItemCode.ResumeLayout(false);
            this.pnlItemCode.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlIO.ResumeLayout(false);
            this.pnlOutput.ResumeLayout(false);
            this.grpBxOutputConfig.ResumeLayout(false);
            this.pnlOutput4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnl_3_4_OP.ResumeLayout(false);
            this.pnl_1_2.ResumeLayout(false);
            this.pnlInput.ResumeLayout(false);
            this.grpInputConfiguration.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.pnlOutputType.ResumeLayout(false);
            this.pnlOutputType.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponseTime)).EndInit();
            this.pnlFreq.ResumeLayout(false);
            this.pnlFreq.PerformLayout();
            this.pnlMeasuringMethod.ResumeLayout(false);
            this.pnlMeasuringMethod.PerformLayout();
            this.pnlPrimarySecondaryValues.ResumeLayout(false);
            this.pnlCurrent.ResumeLayout(false);
            this.pnlCurrent.PerformLayout();
            this.pnlVoltage.ResumeLayout(false);
            this.pnlVoltage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoImg)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private ConfigViewPT.Components.stringList toolTipSL;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlItemCode;
        private System.Windows.Forms.Panel pnlIO;
        private System.Windows.Forms.Panel pnlOutput;
        private System.Windows.Forms.Panel pnlInput;
        private System.Windows.Forms.GroupBox grpInputConfiguration;
        private System.Windows.Forms.Panel pnlPrimarySecondaryValues;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblSecondary;
        private System.Windows.Forms.Label lblPrimary;
        private System.Windows.Forms.Panel pnlCurrent;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Label lblSecCurrentUnit;
        private System.Windows.Forms.Label lblPriCurrentUnit;
        private Evnevio.Components.Common.FloatTextBox txtPrimaryCurrent;
        private System.Windows.Forms.Panel pnlVoltage;
        private System.Windows.Forms.Label lblVoltage;
        private System.Windows.Forms.Label lblSecVoltageUnit;
        private Evnevio.Components.Common.FloatTextBox txtSecondaryVoltage;
        private System.Windows.Forms.Label lblPriVoltageUnit;
        private Evnevio.Components.Common.FloatTextBox txtPrimaryVoltage;
        private System.Windows.Forms.GroupBox grpBxOutputConfig;
        private System.Windows.Forms.Panel pnlOutput4;
        private System.Windows.Forms.Label lblProductCode;
        private System.Windows.Forms.Label lblInvalidItemcode;
        private System.Windows.Forms.Label lblTransducerDetail;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtItemCode2;
        private System.Windows.Forms.TextBox txtItemCode1;
        private System.Windows.Forms.Button btnDisplayConfDiagram;
        private System.Windows.Forms.Timer upDatetimer;
        private System.Windows.Forms.PictureBox infoImg;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnlOutputType;
        private System.Windows.Forms.ComboBox cboOutputType;
        private System.Windows.Forms.Label lblOutputType;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.NumericUpDown txtResponseTime;
        private System.Windows.Forms.Panel pnlFreq;
        private System.Windows.Forms.Label lblFreq;
        private System.Windows.Forms.RadioButton rd60Hz;
        private System.Windows.Forms.RadioButton rd50Hz;
        private System.Windows.Forms.Label lblResponseTime;
        private System.Windows.Forms.Panel pnlMeasuringMethod;
        private System.Windows.Forms.ComboBox cboWiring;
        private System.Windows.Forms.Label lblWiring;
        private System.Windows.Forms.ComboBox cboMeasurementMethod;
        private System.Windows.Forms.Label lblMeasuringMethod;
        private System.Windows.Forms.Panel pnlSepration;
        private Evnevio.Components.Common.FloatTextBox txtSecondaryCurrent;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnl_3_4_OP;
        private OutputFrame outputFrame4;
        private OutputFrame outputFrame3;
        private System.Windows.Forms.Panel pnl_1_2;
        private OutputFrame outputFrame2;
        private OutputFrame outputFrame1;
        private System.Windows.Forms.Label lblResistanceMsg;
    }
}
