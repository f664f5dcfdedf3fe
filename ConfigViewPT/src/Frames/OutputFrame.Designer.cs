namespace ConfigViewPT.Frames
{
    partial class OutputFrame
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox controlGB;
        private System.Windows.Forms.Panel pnlGridOP1;
        private System.Windows.Forms.Label lblCurvePoints;
        private System.Windows.Forms.Label lblPoint;
        private System.Windows.Forms.ComboBox cboSecondOutValue;
        private Evnevio.Components.Common.FloatTextBox txtSecondInValue;
        private System.Windows.Forms.ComboBox cboFirstOutValue;
        private System.Windows.Forms.Label lblOutputType;
        private System.Windows.Forms.Label lblInputUnit;
        private Evnevio.Components.Common.FloatTextBox txtFirstInValue;
        private System.Windows.Forms.Label lblBreak;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.ComboBox cboMeasurand;
        private System.Windows.Forms.Label lblMeasurand;
        private System.Windows.Forms.BindingSource bindingSource1;
        private ConfigViewPT.Components.BreakPointGraph breakPointGraph;
        private ConfigViewPT.Components.stringList toolTipSL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblScale;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cboLineParameter;
        private Evnevio.Components.Common.FloatTextBox txtNegScaleFactor;
        private Evnevio.Components.Common.FloatTextBox txtPosScaleFactor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblUnit;
        private Evnevio.Components.Common.FloatTextBox txtBreakPtOutValue;
        private Evnevio.Components.Common.FloatTextBox txtBreakPtInValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlRemote;
        private System.Windows.Forms.Label lblRemoteUnit;
        private System.Windows.Forms.Label lblRemoteRange;
        private System.Windows.Forms.NumericUpDown remoteValRange;
        private System.Windows.Forms.Label lblFormula;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputFrame));
            this.controlGB = new System.Windows.Forms.GroupBox();
            this.lblFormula = new System.Windows.Forms.Label();
            this.pnlRemote = new System.Windows.Forms.Panel();
            this.lblRemoteUnit = new System.Windows.Forms.Label();
            this.lblRemoteRange = new System.Windows.Forms.Label();
            this.remoteValRange = new System.Windows.Forms.NumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblUnit = new System.Windows.Forms.Label();
            this.cboLineParameter = new System.Windows.Forms.ComboBox();
            this.pnlGridOP1 = new System.Windows.Forms.Panel();
            this.txtBreakPtOutValue = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.txtBreakPtInValue = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblScale = new System.Windows.Forms.Label();
            this.txtNegScaleFactor = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.txtPosScaleFactor = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.lblPoint = new System.Windows.Forms.Label();
            this.cboSecondOutValue = new System.Windows.Forms.ComboBox();
            this.txtSecondInValue = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.cboFirstOutValue = new System.Windows.Forms.ComboBox();
            this.lblOutputType = new System.Windows.Forms.Label();
            this.lblInputUnit = new System.Windows.Forms.Label();
            this.txtFirstInValue = new Evnevio.Components.Common.FloatTextBox(this.components);
            this.lblBreak = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblCurvePoints = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cboMeasurand = new System.Windows.Forms.ComboBox();
            this.lblMeasurand = new System.Windows.Forms.Label();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.breakPointGraph = new ConfigViewPT.Components.BreakPointGraph();
            this.toolTipSL = new ConfigViewPT.Components.stringList(this.components);
            this.controlGB.SuspendLayout();
            this.pnlRemote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.remoteValRange)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlGridOP1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // controlGB
            // 
            resources.ApplyResources(this.controlGB, "controlGB");
            this.controlGB.Controls.Add(this.pnlRemote);
            this.controlGB.Controls.Add(this.panel1);
            this.controlGB.Controls.Add(this.breakPointGraph);
            this.controlGB.Controls.Add(this.pnlGridOP1);
            this.controlGB.Controls.Add(this.cboMeasurand);
            this.controlGB.Controls.Add(this.lblMeasurand);
            this.controlGB.Name = "controlGB";
            this.controlGB.TabStop = false;
            // 
            // lblFormula
            // 
            resources.ApplyResources(this.lblFormula, "lblFormula");
            this.lblFormula.Name = "lblFormula";
            // 
            // pnlRemote
            // 
            this.pnlRemote.Controls.Add(this.lblRemoteUnit);
            this.pnlRemote.Controls.Add(this.lblRemoteRange);
            this.pnlRemote.Controls.Add(this.remoteValRange);
            resources.ApplyResources(this.pnlRemote, "pnlRemote");
            this.pnlRemote.Name = "pnlRemote";
            // 
            // lblRemoteUnit
            // 
            resources.ApplyResources(this.lblRemoteUnit, "lblRemoteUnit");
            this.lblRemoteUnit.Name = "lblRemoteUnit";
            // 
            // lblRemoteRange
            // 
            resources.ApplyResources(this.lblRemoteRange, "lblRemoteRange");
            this.lblRemoteRange.Name = "lblRemoteRange";
            // 
            // remoteValRange
            // 
            this.remoteValRange.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            resources.ApplyResources(this.remoteValRange, "remoteValRange");
            this.remoteValRange.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.remoteValRange.Name = "remoteValRange";
            this.remoteValRange.ReadOnly = true;
            this.remoteValRange.ValueChanged += new System.EventHandler(this.remoteValRange_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblUnit);
            this.panel1.Controls.Add(this.cboLineParameter);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // cboLineParameter
            // 
            this.cboLineParameter.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cboLineParameter, "cboLineParameter");
            this.cboLineParameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLineParameter.FormattingEnabled = true;
            this.cboLineParameter.Name = "cboLineParameter";
            this.cboLineParameter.SelectedIndexChanged += new System.EventHandler(this.cboLineParameter_SelectedIndexChanged);
            // 
            // pnlGridOP1
            // 
            resources.ApplyResources(this.pnlGridOP1, "pnlGridOP1");
            this.pnlGridOP1.Controls.Add(this.txtBreakPtOutValue);
            this.pnlGridOP1.Controls.Add(this.txtBreakPtInValue);
            this.pnlGridOP1.Controls.Add(this.label5);
            this.pnlGridOP1.Controls.Add(this.label1);
            this.pnlGridOP1.Controls.Add(this.label2);
            this.pnlGridOP1.Controls.Add(this.lblScale);
            this.pnlGridOP1.Controls.Add(this.txtNegScaleFactor);
            this.pnlGridOP1.Controls.Add(this.txtPosScaleFactor);
            this.pnlGridOP1.Controls.Add(this.lblPoint);
            this.pnlGridOP1.Controls.Add(this.cboSecondOutValue);
            this.pnlGridOP1.Controls.Add(this.txtSecondInValue);
            this.pnlGridOP1.Controls.Add(this.cboFirstOutValue);
            this.pnlGridOP1.Controls.Add(this.lblOutputType);
            this.pnlGridOP1.Controls.Add(this.lblInputUnit);
            this.pnlGridOP1.Controls.Add(this.txtFirstInValue);
            this.pnlGridOP1.Controls.Add(this.lblBreak);
            this.pnlGridOP1.Controls.Add(this.lblMax);
            this.pnlGridOP1.Controls.Add(this.lblMin);
            this.pnlGridOP1.Controls.Add(this.lblCurvePoints);
            this.pnlGridOP1.Controls.Add(this.label3);
            this.pnlGridOP1.Controls.Add(this.label4);
            this.pnlGridOP1.Name = "pnlGridOP1";
            // 
            // txtBreakPtOutValue
            // 
            this.txtBreakPtOutValue.AcceptsTab = true;
            this.txtBreakPtOutValue.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.txtBreakPtOutValue.BackColor = System.Drawing.Color.Red;
            this.txtBreakPtOutValue.IsValid = false;
            resources.ApplyResources(this.txtBreakPtOutValue, "txtBreakPtOutValue");
            this.txtBreakPtOutValue.MaxValue = 3.402823E+38F;
            this.txtBreakPtOutValue.MinValue = -3.402823E+38F;
            this.txtBreakPtOutValue.Name = "txtBreakPtOutValue";
            this.txtBreakPtOutValue.Value = float.NaN;
            this.txtBreakPtOutValue.TextChanged += new System.EventHandler(this.ChangeNotification);
            this.txtBreakPtOutValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBreakPtOutValue_KeyPress);
            this.txtBreakPtOutValue.Leave += new System.EventHandler(this.txtBreakPtOutValue_Leave);
            this.txtBreakPtOutValue.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtBreakPtOutValue_PreviewKeyDown);
            // 
            // txtBreakPtInValue
            // 
            this.txtBreakPtInValue.AcceptsTab = true;
            this.txtBreakPtInValue.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.txtBreakPtInValue.BackColor = System.Drawing.Color.Red;
            this.txtBreakPtInValue.IsValid = false;
            resources.ApplyResources(this.txtBreakPtInValue, "txtBreakPtInValue");
            this.txtBreakPtInValue.MaxValue = 3.402823E+38F;
            this.txtBreakPtInValue.MinValue = -3.402823E+38F;
            this.txtBreakPtInValue.Name = "txtBreakPtInValue";
            this.txtBreakPtInValue.Value = float.NaN;
            this.txtBreakPtInValue.TextChanged += new System.EventHandler(this.ChangeNotification);
            this.txtBreakPtInValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBreakPtInValue_KeyPress);
            this.txtBreakPtInValue.Leave += new System.EventHandler(this.txtBreakPtInValue_Leave);
            this.txtBreakPtInValue.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtBreakPtInValue_PreviewKeyDown);
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblScale
            // 
            this.lblScale.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblScale, "lblScale");
            this.lblScale.Name = "lblScale";
            // 
            // txtNegScaleFactor
            // 
            this.txtNegScaleFactor.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.txtNegScaleFactor.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtNegScaleFactor, "txtNegScaleFactor");
            this.txtNegScaleFactor.MaxValue = 3.402823E+38F;
            this.txtNegScaleFactor.MinValue = -3.402823E+38F;
            this.txtNegScaleFactor.Name = "txtNegScaleFactor";
            this.txtNegScaleFactor.Value = 1F;
            this.txtNegScaleFactor.TextChanged += new System.EventHandler(this.txtNegScaleFactor_TextChanged);
            // 
            // txtPosScaleFactor
            // 
            this.txtPosScaleFactor.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.txtPosScaleFactor.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtPosScaleFactor, "txtPosScaleFactor");
            this.txtPosScaleFactor.MaxValue = 3.402823E+38F;
            this.txtPosScaleFactor.MinValue = -3.402823E+38F;
            this.txtPosScaleFactor.Name = "txtPosScaleFactor";
            this.txtPosScaleFactor.Value = 1F;
            this.txtPosScaleFactor.TextChanged += new System.EventHandler(this.txtPosScaleFactor_TextChanged);
            // 
            // lblPoint
            // 
            this.lblPoint.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblPoint, "lblPoint");
            this.lblPoint.Name = "lblPoint";
            // 
            // cboSecondOutValue
            // 
            this.cboSecondOutValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSecondOutValue.FormattingEnabled = true;
            resources.ApplyResources(this.cboSecondOutValue, "cboSecondOutValue");
            this.cboSecondOutValue.Name = "cboSecondOutValue";
            this.cboSecondOutValue.SelectedIndexChanged += new System.EventHandler(this.cboSecondOutValue_SelectedIndexChanged);
            // 
            // txtSecondInValue
            // 
            this.txtSecondInValue.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.txtSecondInValue.BackColor = System.Drawing.Color.Red;
            this.txtSecondInValue.IsRequired = true;
            this.txtSecondInValue.IsValid = false;
            resources.ApplyResources(this.txtSecondInValue, "txtSecondInValue");
            this.txtSecondInValue.MaxValue = 3.402823E+38F;
            this.txtSecondInValue.MinValue = -3.402823E+38F;
            this.txtSecondInValue.Name = "txtSecondInValue";
            this.txtSecondInValue.Value = float.NaN;
            this.txtSecondInValue.TextChanged += new System.EventHandler(this.txtSecondInValue_TextChanged);
            this.txtSecondInValue.Leave += new System.EventHandler(this.txtSecondInValue_Leave);
            // 
            // cboFirstOutValue
            // 
            this.cboFirstOutValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFirstOutValue.FormattingEnabled = true;
            resources.ApplyResources(this.cboFirstOutValue, "cboFirstOutValue");
            this.cboFirstOutValue.Name = "cboFirstOutValue";
            this.cboFirstOutValue.SelectedIndexChanged += new System.EventHandler(this.cboFirstOutValue_SelectedIndexChanged);
            // 
            // lblOutputType
            // 
            this.lblOutputType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblOutputType, "lblOutputType");
            this.lblOutputType.Name = "lblOutputType";
            // 
            // lblInputUnit
            // 
            this.lblInputUnit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblInputUnit, "lblInputUnit");
            this.lblInputUnit.Name = "lblInputUnit";
            // 
            // txtFirstInValue
            // 
            this.txtFirstInValue.AllowedSeparators = new char[] {
        ',',
        '.'};
            this.txtFirstInValue.BackColor = System.Drawing.Color.Red;
            this.txtFirstInValue.IsRequired = true;
            this.txtFirstInValue.IsValid = false;
            resources.ApplyResources(this.txtFirstInValue, "txtFirstInValue");
            this.txtFirstInValue.MaxValue = 3.402823E+38F;
            this.txtFirstInValue.MinValue = -3.402823E+38F;
            this.txtFirstInValue.Name = "txtFirstInValue";
            this.txtFirstInValue.Value = float.NaN;
            this.txtFirstInValue.TextChanged += new System.EventHandler(this.txtFirstInValue_TextChanged);
            this.txtFirstInValue.Leave += new System.EventHandler(this.txtFirstInValue_Leave);
            // 
            // lblBreak
            // 
            this.lblBreak.BackColor = System.Drawing.SystemColors.Control;
            this.lblBreak.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblBreak, "lblBreak");
            this.lblBreak.Name = "lblBreak";
            // 
            // lblMax
            // 
            this.lblMax.BackColor = System.Drawing.SystemColors.Control;
            this.lblMax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblMax, "lblMax");
            this.lblMax.Name = "lblMax";
            // 
            // lblMin
            // 
            this.lblMin.BackColor = System.Drawing.SystemColors.Control;
            this.lblMin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblMin, "lblMin");
            this.lblMin.Name = "lblMin";
            // 
            // lblCurvePoints
            // 
            this.lblCurvePoints.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblCurvePoints, "lblCurvePoints");
            this.lblCurvePoints.Name = "lblCurvePoints";
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cboMeasurand
            // 
            this.cboMeasurand.Cursor = System.Windows.Forms.Cursors.Default;
            this.cboMeasurand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMeasurand.FormattingEnabled = true;
            resources.ApplyResources(this.cboMeasurand, "cboMeasurand");
            this.cboMeasurand.Name = "cboMeasurand";
            this.cboMeasurand.SelectedIndexChanged += new System.EventHandler(this.cboMeasurand_SelectedIndexChanged);
            // 
            // lblMeasurand
            // 
            resources.ApplyResources(this.lblMeasurand, "lblMeasurand");
            this.lblMeasurand.Name = "lblMeasurand";
            // 
            // breakPointGraph
            // 
            this.breakPointGraph.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.breakPointGraph, "breakPointGraph");
            this.breakPointGraph.DrawMiddleScale = false;
            this.breakPointGraph.GraphBackColor = System.Drawing.SystemColors.Control;
            this.breakPointGraph.GraphQuadrant = ConfigViewPT.Components.GraphQudrantsToDisplay.first;
            this.breakPointGraph.IsReadingLabelVisible = false;
            this.breakPointGraph.IsRemoteControl = false;
            this.breakPointGraph.LegendBackColor = System.Drawing.SystemColors.Control;
            this.breakPointGraph.LineColor = System.Drawing.Color.Red;
            this.breakPointGraph.MaxLimit = ((System.Drawing.PointF)(resources.GetObject("breakPointGraph.MaxLimit")));
            this.breakPointGraph.MaxLimitWithoutRange = ((System.Drawing.PointF)(resources.GetObject("breakPointGraph.MaxLimitWithoutRange")));
            this.breakPointGraph.MaxLimitXWithoutRange = 0F;
            this.breakPointGraph.MaxNominalLimit = ((System.Drawing.PointF)(resources.GetObject("breakPointGraph.MaxNominalLimit")));
            this.breakPointGraph.MinLimit = ((System.Drawing.PointF)(resources.GetObject("breakPointGraph.MinLimit")));
            this.breakPointGraph.MinLimitXWithoutRange = 0F;
            this.breakPointGraph.MinNominalLimit = ((System.Drawing.PointF)(resources.GetObject("breakPointGraph.MinNominalLimit")));
            this.breakPointGraph.Name = "breakPointGraph";
            this.breakPointGraph.NegativeScaleFactor = -3.402823E+38F;
            this.breakPointGraph.NominalColor = System.Drawing.Color.Green;
            this.breakPointGraph.OverRangeMultiplier = 0;
            this.breakPointGraph.PointCount = 9;
            this.breakPointGraph.Points = ((System.Collections.Generic.List<System.Drawing.PointF>)(resources.GetObject("breakPointGraph.Points")));
            this.breakPointGraph.PositiveScaleFactor = -3.402823E+38F;
            this.breakPointGraph.RealTimePoint = ((System.Drawing.PointF)(resources.GetObject("breakPointGraph.RealTimePoint")));
            this.breakPointGraph.ScaleColor = System.Drawing.Color.Black;
            this.breakPointGraph.UnderRangeMultiplier = 0;
            this.breakPointGraph.VirualBreakPointMax = null;
            this.breakPointGraph.VirualBreakPointMin = null;
            this.breakPointGraph.XLabel = "";
            this.breakPointGraph.YLabel = "";
            // 
            // toolTipSL
            // 
            resources.ApplyResources(this.toolTipSL, "toolTipSL");
            // 
            // OutputFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblFormula);
            this.Controls.Add(this.controlGB);
            this.Name = "OutputFrame";
            this.controlGB.ResumeLayout(false);
            this.controlGB.PerformLayout();
            this.pnlRemote.ResumeLayout(false);
            this.pnlRemote.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.remoteValRange)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlGridOP1.ResumeLayout(false);
            this.pnlGridOP1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
