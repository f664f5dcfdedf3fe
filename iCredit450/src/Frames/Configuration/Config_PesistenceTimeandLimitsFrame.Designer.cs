namespace iCredit450.Frames.Configuration
{
    partial class Config_PesistenceTimeandLimitsFrame
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_PesistenceTimeandLimitsFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxPTime = new System.Windows.Forms.GroupBox();
            this.lblPTCurRevOcc = new System.Windows.Forms.Label();
            this.ntxtPTCurRevOcc = new System.Windows.Forms.NumericUpDown();
            this.lblPTCurRevRes = new System.Windows.Forms.Label();
            this.ntxtPTCurRevRes = new System.Windows.Forms.NumericUpDown();
            this.lblPTHiVOcc = new System.Windows.Forms.Label();
            this.ntxtPTHiVOcc = new System.Windows.Forms.NumericUpDown();
            this.lblPTHiVRes = new System.Windows.Forms.Label();
            this.ntxtPTHiVRes = new System.Windows.Forms.NumericUpDown();
            this.lblPTLoVOcc = new System.Windows.Forms.Label();
            this.ntxtPTLoVOcc = new System.Windows.Forms.NumericUpDown();
            this.lblPTLoVRes = new System.Windows.Forms.Label();
            this.ntxtPTLoVRes = new System.Windows.Forms.NumericUpDown();
            this.lblPTNoVOcc = new System.Windows.Forms.Label();
            this.ntxtPTNoVOcc = new System.Windows.Forms.NumericUpDown();
            this.lblPTNoVRes = new System.Windows.Forms.Label();
            this.ntxtPTNoVRes = new System.Windows.Forms.NumericUpDown();
            this.lblPTSwlVOcc = new System.Windows.Forms.Label();
            this.ntxtPTSwlVOcc = new System.Windows.Forms.NumericUpDown();
            this.lblPTSwlVRes = new System.Windows.Forms.Label();
            this.ntxtPTSwlVRes = new System.Windows.Forms.NumericUpDown();
            this.lblPTSagVOcc = new System.Windows.Forms.Label();
            this.ntxtPTSagVOcc = new System.Windows.Forms.NumericUpDown();
            this.lblPTSagVRes = new System.Windows.Forms.Label();
            this.ntxtPTSagVRes = new System.Windows.Forms.NumericUpDown();
            this.lblPTNrmlVOcc = new System.Windows.Forms.Label();
            this.ntxtPTNrmlVOcc = new System.Windows.Forms.NumericUpDown();
            this.lblPTNrmlVRes = new System.Windows.Forms.Label();
            this.ntxtPTNrmlVRes = new System.Windows.Forms.NumericUpDown();
            this.lblPTOCurOcc = new System.Windows.Forms.Label();
            this.ntxtPTOCurOcc = new System.Windows.Forms.NumericUpDown();
            this.lblPTOCurRes = new System.Windows.Forms.Label();
            this.ntxtPTOCurRes = new System.Windows.Forms.NumericUpDown();
            this.lblPTOTempOcc = new System.Windows.Forms.Label();
            this.ntxtPTOTempOcc = new System.Windows.Forms.NumericUpDown();
            this.lblPTOTempRes = new System.Windows.Forms.Label();
            this.ntxtPTOTempRes = new System.Windows.Forms.NumericUpDown();
            this.lblPTActiveTime = new System.Windows.Forms.Label();
            this.ntxtPTActiveTime = new System.Windows.Forms.NumericUpDown();
            this.lblPTPersistTime = new System.Windows.Forms.Label();
            this.ntxtPTPersistTime = new System.Windows.Forms.NumericUpDown();
            this.grpbxLimits = new System.Windows.Forms.GroupBox();
            this.lblLimCurRevLim = new System.Windows.Forms.Label();
            this.ntxtLimCurRevLim = new System.Windows.Forms.NumericUpDown();
            this.lblLimCurRevLimR = new System.Windows.Forms.Label();
            this.ntxtLimCurRevLimR = new System.Windows.Forms.NumericUpDown();
            this.lblLimHiVlLim = new System.Windows.Forms.Label();
            this.ntxtLimHiVlLim = new System.Windows.Forms.NumericUpDown();
            this.lblLimHiVlLimR = new System.Windows.Forms.Label();
            this.ntxtLimHiVlLimR = new System.Windows.Forms.NumericUpDown();
            this.lblLimLoVlLim = new System.Windows.Forms.Label();
            this.ntxtLimLoVlLim = new System.Windows.Forms.NumericUpDown();
            this.lblLimLoVlLimR = new System.Windows.Forms.Label();
            this.ntxtLimLoVlLimR = new System.Windows.Forms.NumericUpDown();
            this.lblLimNoVlLim = new System.Windows.Forms.Label();
            this.ntxtLimNoVlLim = new System.Windows.Forms.NumericUpDown();
            this.lblLimNoVlLimR = new System.Windows.Forms.Label();
            this.ntxtLimNoVlLimR = new System.Windows.Forms.NumericUpDown();
            this.lblLimSwlVLim = new System.Windows.Forms.Label();
            this.ntxtLimSwlVLim = new System.Windows.Forms.NumericUpDown();
            this.lblLimSwlVLimR = new System.Windows.Forms.Label();
            this.ntxtLimSwlVLimR = new System.Windows.Forms.NumericUpDown();
            this.lblLimSagVLim = new System.Windows.Forms.Label();
            this.ntxtLimSagVLim = new System.Windows.Forms.NumericUpDown();
            this.lblLimSagVLimR = new System.Windows.Forms.Label();
            this.ntxtLimSagVLimR = new System.Windows.Forms.NumericUpDown();
            this.lblLimAvgHiVLim = new System.Windows.Forms.Label();
            this.ntxtLimAvgHiVLim = new System.Windows.Forms.NumericUpDown();
            this.lblLimAvgHiVLimR = new System.Windows.Forms.Label();
            this.ntxtLimAvgHiVLimR = new System.Windows.Forms.NumericUpDown();
            this.lblLimAvgLoVLim = new System.Windows.Forms.Label();
            this.ntxtLimAvgLoVLim = new System.Windows.Forms.NumericUpDown();
            this.lblLimAvgLoVLimR = new System.Windows.Forms.Label();
            this.ntxtLimAvgLoVLimR = new System.Windows.Forms.NumericUpDown();
            this.lblLimOCurLim = new System.Windows.Forms.Label();
            this.ntxtLimOCurLim = new System.Windows.Forms.NumericUpDown();
            this.lblLimOCurLimR = new System.Windows.Forms.Label();
            this.ntxtLimOCurLimR = new System.Windows.Forms.NumericUpDown();
            this.lblLimOTempLim = new System.Windows.Forms.Label();
            this.ntxtLimOTempLim = new System.Windows.Forms.NumericUpDown();
            this.lblLimOTempLimR = new System.Windows.Forms.Label();
            this.ntxtLimOTempLimR = new System.Windows.Forms.NumericUpDown();
            this.lblLimReconnectLim = new System.Windows.Forms.Label();
            this.ntxtLimReconnectLim = new System.Windows.Forms.NumericUpDown();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxPTime.SuspendLayout();
            this.grpbxLimits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTCurRevOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTCurRevRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTHiVOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTHiVRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTLoVOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTLoVRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTNoVOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTNoVRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTSwlVOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTSwlVRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTSagVOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTSagVRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTNrmlVOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTNrmlVRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTOCurOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTOCurRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTOTempOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTOTempRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTActiveTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTPersistTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimCurRevLim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimCurRevLimR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimHiVlLim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimHiVlLimR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimLoVlLim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimLoVlLimR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimNoVlLim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimNoVlLimR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimSwlVLim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimSwlVLimR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimSagVLim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimSagVLimR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimAvgHiVLim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimAvgHiVLimR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimAvgLoVLim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimAvgLoVLimR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimOCurLim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimOCurLimR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimOTempLim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimOTempLimR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimReconnectLim)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.AutoScroll = true;
            this.contentPanel.Controls.Add(this.grpbxLimits);
            this.contentPanel.Controls.Add(this.grpbxPTime);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxLimits
            // 
            this.grpbxLimits.Controls.Add(this.lblLimCurRevLim);
            this.grpbxLimits.Controls.Add(this.ntxtLimCurRevLim);
            this.grpbxLimits.Controls.Add(this.lblLimCurRevLimR);
            this.grpbxLimits.Controls.Add(this.ntxtLimCurRevLimR);
            this.grpbxLimits.Controls.Add(this.lblLimHiVlLim);
            this.grpbxLimits.Controls.Add(this.ntxtLimHiVlLim);
            this.grpbxLimits.Controls.Add(this.lblLimHiVlLimR);
            this.grpbxLimits.Controls.Add(this.ntxtLimHiVlLimR);
            this.grpbxLimits.Controls.Add(this.lblLimLoVlLim);
            this.grpbxLimits.Controls.Add(this.ntxtLimLoVlLim);
            this.grpbxLimits.Controls.Add(this.lblLimLoVlLimR);
            this.grpbxLimits.Controls.Add(this.ntxtLimLoVlLimR);
            this.grpbxLimits.Controls.Add(this.lblLimNoVlLim);
            this.grpbxLimits.Controls.Add(this.ntxtLimNoVlLim);
            this.grpbxLimits.Controls.Add(this.lblLimNoVlLimR);
            this.grpbxLimits.Controls.Add(this.ntxtLimNoVlLimR);
            this.grpbxLimits.Controls.Add(this.lblLimSwlVLim);
            this.grpbxLimits.Controls.Add(this.ntxtLimSwlVLim);
            this.grpbxLimits.Controls.Add(this.lblLimSwlVLimR);
            this.grpbxLimits.Controls.Add(this.ntxtLimSwlVLimR);
            this.grpbxLimits.Controls.Add(this.lblLimSagVLim);
            this.grpbxLimits.Controls.Add(this.ntxtLimSagVLim);
            this.grpbxLimits.Controls.Add(this.lblLimSagVLimR);
            this.grpbxLimits.Controls.Add(this.ntxtLimSagVLimR);
            this.grpbxLimits.Controls.Add(this.lblLimAvgHiVLim);
            this.grpbxLimits.Controls.Add(this.ntxtLimAvgHiVLim);
            this.grpbxLimits.Controls.Add(this.lblLimAvgHiVLimR);
            this.grpbxLimits.Controls.Add(this.ntxtLimAvgHiVLimR);
            this.grpbxLimits.Controls.Add(this.lblLimAvgLoVLim);
            this.grpbxLimits.Controls.Add(this.ntxtLimAvgLoVLim);
            this.grpbxLimits.Controls.Add(this.lblLimAvgLoVLimR);
            this.grpbxLimits.Controls.Add(this.ntxtLimAvgLoVLimR);
            this.grpbxLimits.Controls.Add(this.lblLimOCurLim);
            this.grpbxLimits.Controls.Add(this.ntxtLimOCurLim);
            this.grpbxLimits.Controls.Add(this.lblLimOCurLimR);
            this.grpbxLimits.Controls.Add(this.ntxtLimOCurLimR);
            this.grpbxLimits.Controls.Add(this.lblLimOTempLim);
            this.grpbxLimits.Controls.Add(this.ntxtLimOTempLim);
            this.grpbxLimits.Controls.Add(this.lblLimOTempLimR);
            this.grpbxLimits.Controls.Add(this.ntxtLimOTempLimR);
            this.grpbxLimits.Controls.Add(this.lblLimReconnectLim);
            this.grpbxLimits.Controls.Add(this.ntxtLimReconnectLim);
            this.grpbxLimits.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxLimits.Location = new System.Drawing.Point(0, 636);
            this.grpbxLimits.Name = "grpbxLimits";
            this.grpbxLimits.Size = new System.Drawing.Size(576, 666);
            this.grpbxLimits.TabIndex = 1;
            this.grpbxLimits.TabStop = false;
            this.grpbxLimits.Text = "Limits";
            // 
            // grpbxPTime
            // 
            this.grpbxPTime.Controls.Add(this.lblPTCurRevOcc);
            this.grpbxPTime.Controls.Add(this.ntxtPTCurRevOcc);
            this.grpbxPTime.Controls.Add(this.lblPTCurRevRes);
            this.grpbxPTime.Controls.Add(this.ntxtPTCurRevRes);
            this.grpbxPTime.Controls.Add(this.lblPTHiVOcc);
            this.grpbxPTime.Controls.Add(this.ntxtPTHiVOcc);
            this.grpbxPTime.Controls.Add(this.lblPTHiVRes);
            this.grpbxPTime.Controls.Add(this.ntxtPTHiVRes);
            this.grpbxPTime.Controls.Add(this.lblPTLoVOcc);
            this.grpbxPTime.Controls.Add(this.ntxtPTLoVOcc);
            this.grpbxPTime.Controls.Add(this.lblPTLoVRes);
            this.grpbxPTime.Controls.Add(this.ntxtPTLoVRes);
            this.grpbxPTime.Controls.Add(this.lblPTNoVOcc);
            this.grpbxPTime.Controls.Add(this.ntxtPTNoVOcc);
            this.grpbxPTime.Controls.Add(this.lblPTNoVRes);
            this.grpbxPTime.Controls.Add(this.ntxtPTNoVRes);
            this.grpbxPTime.Controls.Add(this.lblPTSwlVOcc);
            this.grpbxPTime.Controls.Add(this.ntxtPTSwlVOcc);
            this.grpbxPTime.Controls.Add(this.lblPTSwlVRes);
            this.grpbxPTime.Controls.Add(this.ntxtPTSwlVRes);
            this.grpbxPTime.Controls.Add(this.lblPTSagVOcc);
            this.grpbxPTime.Controls.Add(this.ntxtPTSagVOcc);
            this.grpbxPTime.Controls.Add(this.lblPTSagVRes);
            this.grpbxPTime.Controls.Add(this.ntxtPTSagVRes);
            this.grpbxPTime.Controls.Add(this.lblPTNrmlVOcc);
            this.grpbxPTime.Controls.Add(this.ntxtPTNrmlVOcc);
            this.grpbxPTime.Controls.Add(this.lblPTNrmlVRes);
            this.grpbxPTime.Controls.Add(this.ntxtPTNrmlVRes);
            this.grpbxPTime.Controls.Add(this.lblPTOCurOcc);
            this.grpbxPTime.Controls.Add(this.ntxtPTOCurOcc);
            this.grpbxPTime.Controls.Add(this.lblPTOCurRes);
            this.grpbxPTime.Controls.Add(this.ntxtPTOCurRes);
            this.grpbxPTime.Controls.Add(this.lblPTOTempOcc);
            this.grpbxPTime.Controls.Add(this.ntxtPTOTempOcc);
            this.grpbxPTime.Controls.Add(this.lblPTOTempRes);
            this.grpbxPTime.Controls.Add(this.ntxtPTOTempRes);
            this.grpbxPTime.Controls.Add(this.lblPTActiveTime);
            this.grpbxPTime.Controls.Add(this.ntxtPTActiveTime);
            this.grpbxPTime.Controls.Add(this.lblPTPersistTime);
            this.grpbxPTime.Controls.Add(this.ntxtPTPersistTime);
            this.grpbxPTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxPTime.Location = new System.Drawing.Point(0, 0);
            this.grpbxPTime.Name = "grpbxPTime";
            this.grpbxPTime.Size = new System.Drawing.Size(576, 636);
            this.grpbxPTime.TabIndex = 0;
            this.grpbxPTime.TabStop = false;
            this.grpbxPTime.Text = "Persistence Time";
            // 
            // lblPTCurRevOcc
            // 
            this.lblPTCurRevOcc.AutoSize = true;
            this.lblPTCurRevOcc.Location = new System.Drawing.Point(20, 31);
            this.lblPTCurRevOcc.Name = "lblPTCurRevOcc";
            this.lblPTCurRevOcc.Size = new System.Drawing.Size(324, 13);
            this.lblPTCurRevOcc.TabIndex = 0;
            this.lblPTCurRevOcc.Text = "Current Reversal Occurrence Persistence Time (seconds)";
            // 
            // ntxtPTCurRevOcc
            // 
            this.ntxtPTCurRevOcc.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTCurRevOcc.Location = new System.Drawing.Point(370, 28);
            this.ntxtPTCurRevOcc.Name = "ntxtPTCurRevOcc";
            this.ntxtPTCurRevOcc.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTCurRevOcc.TabIndex = 1;
            // 
            // lblPTCurRevRes
            // 
            this.lblPTCurRevRes.AutoSize = true;
            this.lblPTCurRevRes.Location = new System.Drawing.Point(20, 61);
            this.lblPTCurRevRes.Name = "lblPTCurRevRes";
            this.lblPTCurRevRes.Size = new System.Drawing.Size(330, 13);
            this.lblPTCurRevRes.TabIndex = 2;
            this.lblPTCurRevRes.Text = "Current Reversal Restoration Persistence Time (seconds)";
            // 
            // ntxtPTCurRevRes
            // 
            this.ntxtPTCurRevRes.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTCurRevRes.Location = new System.Drawing.Point(370, 58);
            this.ntxtPTCurRevRes.Name = "ntxtPTCurRevRes";
            this.ntxtPTCurRevRes.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTCurRevRes.TabIndex = 3;
            // 
            // lblPTHiVOcc
            // 
            this.lblPTHiVOcc.AutoSize = true;
            this.lblPTHiVOcc.Location = new System.Drawing.Point(20, 91);
            this.lblPTHiVOcc.Name = "lblPTHiVOcc";
            this.lblPTHiVOcc.Size = new System.Drawing.Size(300, 13);
            this.lblPTHiVOcc.TabIndex = 4;
            this.lblPTHiVOcc.Text = "Over Voltage Occurrence Persistence Time (seconds)";
            // 
            // ntxtPTHiVOcc
            // 
            this.ntxtPTHiVOcc.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTHiVOcc.Location = new System.Drawing.Point(370, 88);
            this.ntxtPTHiVOcc.Name = "ntxtPTHiVOcc";
            this.ntxtPTHiVOcc.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTHiVOcc.TabIndex = 5;
            // 
            // lblPTHiVRes
            // 
            this.lblPTHiVRes.AutoSize = true;
            this.lblPTHiVRes.Location = new System.Drawing.Point(20, 121);
            this.lblPTHiVRes.Name = "lblPTHiVRes";
            this.lblPTHiVRes.Size = new System.Drawing.Size(306, 13);
            this.lblPTHiVRes.TabIndex = 6;
            this.lblPTHiVRes.Text = "Over Voltage Restoration Persistence Time (seconds)";
            // 
            // ntxtPTHiVRes
            // 
            this.ntxtPTHiVRes.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTHiVRes.Location = new System.Drawing.Point(370, 118);
            this.ntxtPTHiVRes.Name = "ntxtPTHiVRes";
            this.ntxtPTHiVRes.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTHiVRes.TabIndex = 7;
            // 
            // lblPTLoVOcc
            // 
            this.lblPTLoVOcc.AutoSize = true;
            this.lblPTLoVOcc.Location = new System.Drawing.Point(20, 151);
            this.lblPTLoVOcc.Name = "lblPTLoVOcc";
            this.lblPTLoVOcc.Size = new System.Drawing.Size(306, 13);
            this.lblPTLoVOcc.TabIndex = 8;
            this.lblPTLoVOcc.Text = "Under Voltage Occurrence Persistence Time (seconds)";
            // 
            // ntxtPTLoVOcc
            // 
            this.ntxtPTLoVOcc.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTLoVOcc.Location = new System.Drawing.Point(370, 148);
            this.ntxtPTLoVOcc.Name = "ntxtPTLoVOcc";
            this.ntxtPTLoVOcc.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTLoVOcc.TabIndex = 9;
            // 
            // lblPTLoVRes
            // 
            this.lblPTLoVRes.AutoSize = true;
            this.lblPTLoVRes.Location = new System.Drawing.Point(20, 181);
            this.lblPTLoVRes.Name = "lblPTLoVRes";
            this.lblPTLoVRes.Size = new System.Drawing.Size(312, 13);
            this.lblPTLoVRes.TabIndex = 10;
            this.lblPTLoVRes.Text = "Under Voltage Restoration Persistence Time (seconds)";
            // 
            // ntxtPTLoVRes
            // 
            this.ntxtPTLoVRes.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTLoVRes.Location = new System.Drawing.Point(370, 178);
            this.ntxtPTLoVRes.Name = "ntxtPTLoVRes";
            this.ntxtPTLoVRes.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTLoVRes.TabIndex = 11;
            // 
            // lblPTNoVOcc
            // 
            this.lblPTNoVOcc.AutoSize = true;
            this.lblPTNoVOcc.Location = new System.Drawing.Point(20, 211);
            this.lblPTNoVOcc.Name = "lblPTNoVOcc";
            this.lblPTNoVOcc.Size = new System.Drawing.Size(288, 13);
            this.lblPTNoVOcc.TabIndex = 12;
            this.lblPTNoVOcc.Text = "No Voltage Occurrence Persistence Time (seconds)";
            // 
            // ntxtPTNoVOcc
            // 
            this.ntxtPTNoVOcc.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTNoVOcc.Location = new System.Drawing.Point(370, 208);
            this.ntxtPTNoVOcc.Name = "ntxtPTNoVOcc";
            this.ntxtPTNoVOcc.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTNoVOcc.TabIndex = 13;
            // 
            // lblPTNoVRes
            // 
            this.lblPTNoVRes.AutoSize = true;
            this.lblPTNoVRes.Location = new System.Drawing.Point(20, 241);
            this.lblPTNoVRes.Name = "lblPTNoVRes";
            this.lblPTNoVRes.Size = new System.Drawing.Size(294, 13);
            this.lblPTNoVRes.TabIndex = 14;
            this.lblPTNoVRes.Text = "No Voltage Restoration Persistence Time (seconds)";
            // 
            // ntxtPTNoVRes
            // 
            this.ntxtPTNoVRes.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTNoVRes.Location = new System.Drawing.Point(370, 238);
            this.ntxtPTNoVRes.Name = "ntxtPTNoVRes";
            this.ntxtPTNoVRes.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTNoVRes.TabIndex = 15;
            // 
            // lblPTSwlVOcc
            // 
            this.lblPTSwlVOcc.AutoSize = true;
            this.lblPTSwlVOcc.Location = new System.Drawing.Point(20, 271);
            this.lblPTSwlVOcc.Name = "lblPTSwlVOcc";
            this.lblPTSwlVOcc.Size = new System.Drawing.Size(306, 13);
            this.lblPTSwlVOcc.TabIndex = 16;
            this.lblPTSwlVOcc.Text = "Swell Voltage Occurrence Persistence Time (seconds)";
            // 
            // ntxtPTSwlVOcc
            // 
            this.ntxtPTSwlVOcc.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTSwlVOcc.Location = new System.Drawing.Point(370, 268);
            this.ntxtPTSwlVOcc.Name = "ntxtPTSwlVOcc";
            this.ntxtPTSwlVOcc.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTSwlVOcc.TabIndex = 17;
            // 
            // lblPTSwlVRes
            // 
            this.lblPTSwlVRes.AutoSize = true;
            this.lblPTSwlVRes.Location = new System.Drawing.Point(20, 301);
            this.lblPTSwlVRes.Name = "lblPTSwlVRes";
            this.lblPTSwlVRes.Size = new System.Drawing.Size(312, 13);
            this.lblPTSwlVRes.TabIndex = 18;
            this.lblPTSwlVRes.Text = "Swell Voltage Restoration Persistence Time (seconds)";
            // 
            // ntxtPTSwlVRes
            // 
            this.ntxtPTSwlVRes.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTSwlVRes.Location = new System.Drawing.Point(370, 298);
            this.ntxtPTSwlVRes.Name = "ntxtPTSwlVRes";
            this.ntxtPTSwlVRes.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTSwlVRes.TabIndex = 19;
            // 
            // lblPTSagVOcc
            // 
            this.lblPTSagVOcc.AutoSize = true;
            this.lblPTSagVOcc.Location = new System.Drawing.Point(20, 331);
            this.lblPTSagVOcc.Name = "lblPTSagVOcc";
            this.lblPTSagVOcc.Size = new System.Drawing.Size(294, 13);
            this.lblPTSagVOcc.TabIndex = 20;
            this.lblPTSagVOcc.Text = "Sag Voltage Occurrence Persistence Time (seconds)";
            // 
            // ntxtPTSagVOcc
            // 
            this.ntxtPTSagVOcc.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTSagVOcc.Location = new System.Drawing.Point(370, 328);
            this.ntxtPTSagVOcc.Name = "ntxtPTSagVOcc";
            this.ntxtPTSagVOcc.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTSagVOcc.TabIndex = 21;
            // 
            // lblPTSagVRes
            // 
            this.lblPTSagVRes.AutoSize = true;
            this.lblPTSagVRes.Location = new System.Drawing.Point(20, 361);
            this.lblPTSagVRes.Name = "lblPTSagVRes";
            this.lblPTSagVRes.Size = new System.Drawing.Size(300, 13);
            this.lblPTSagVRes.TabIndex = 22;
            this.lblPTSagVRes.Text = "Sag Voltage Restoration Persistence Time (seconds)";
            // 
            // ntxtPTSagVRes
            // 
            this.ntxtPTSagVRes.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTSagVRes.Location = new System.Drawing.Point(370, 358);
            this.ntxtPTSagVRes.Name = "ntxtPTSagVRes";
            this.ntxtPTSagVRes.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTSagVRes.TabIndex = 23;
            // 
            // lblPTNrmlVOcc
            // 
            this.lblPTNrmlVOcc.AutoSize = true;
            this.lblPTNrmlVOcc.Location = new System.Drawing.Point(20, 391);
            this.lblPTNrmlVOcc.Name = "lblPTNrmlVOcc";
            this.lblPTNrmlVOcc.Size = new System.Drawing.Size(312, 13);
            this.lblPTNrmlVOcc.TabIndex = 24;
            this.lblPTNrmlVOcc.Text = "Normal Voltage Occurrence Persistence Time (seconds)";
            // 
            // ntxtPTNrmlVOcc
            // 
            this.ntxtPTNrmlVOcc.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTNrmlVOcc.Location = new System.Drawing.Point(370, 388);
            this.ntxtPTNrmlVOcc.Name = "ntxtPTNrmlVOcc";
            this.ntxtPTNrmlVOcc.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTNrmlVOcc.TabIndex = 25;
            // 
            // lblPTNrmlVRes
            // 
            this.lblPTNrmlVRes.AutoSize = true;
            this.lblPTNrmlVRes.Location = new System.Drawing.Point(20, 421);
            this.lblPTNrmlVRes.Name = "lblPTNrmlVRes";
            this.lblPTNrmlVRes.Size = new System.Drawing.Size(318, 13);
            this.lblPTNrmlVRes.TabIndex = 26;
            this.lblPTNrmlVRes.Text = "Normal Voltage Restoration Persistence Time (seconds)";
            // 
            // ntxtPTNrmlVRes
            // 
            this.ntxtPTNrmlVRes.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTNrmlVRes.Location = new System.Drawing.Point(370, 418);
            this.ntxtPTNrmlVRes.Name = "ntxtPTNrmlVRes";
            this.ntxtPTNrmlVRes.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTNrmlVRes.TabIndex = 27;
            // 
            // lblPTOCurOcc
            // 
            this.lblPTOCurOcc.AutoSize = true;
            this.lblPTOCurOcc.Location = new System.Drawing.Point(20, 451);
            this.lblPTOCurOcc.Name = "lblPTOCurOcc";
            this.lblPTOCurOcc.Size = new System.Drawing.Size(300, 13);
            this.lblPTOCurOcc.TabIndex = 28;
            this.lblPTOCurOcc.Text = "Over Current Occurrence Persistence Time (seconds)";
            // 
            // ntxtPTOCurOcc
            // 
            this.ntxtPTOCurOcc.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTOCurOcc.Location = new System.Drawing.Point(370, 448);
            this.ntxtPTOCurOcc.Name = "ntxtPTOCurOcc";
            this.ntxtPTOCurOcc.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTOCurOcc.TabIndex = 29;
            // 
            // lblPTOCurRes
            // 
            this.lblPTOCurRes.AutoSize = true;
            this.lblPTOCurRes.Location = new System.Drawing.Point(20, 481);
            this.lblPTOCurRes.Name = "lblPTOCurRes";
            this.lblPTOCurRes.Size = new System.Drawing.Size(306, 13);
            this.lblPTOCurRes.TabIndex = 30;
            this.lblPTOCurRes.Text = "Over Current Restoration Persistence Time (seconds)";
            // 
            // ntxtPTOCurRes
            // 
            this.ntxtPTOCurRes.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTOCurRes.Location = new System.Drawing.Point(370, 478);
            this.ntxtPTOCurRes.Name = "ntxtPTOCurRes";
            this.ntxtPTOCurRes.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTOCurRes.TabIndex = 31;
            // 
            // lblPTOTempOcc
            // 
            this.lblPTOTempOcc.AutoSize = true;
            this.lblPTOTempOcc.Location = new System.Drawing.Point(20, 511);
            this.lblPTOTempOcc.Name = "lblPTOTempOcc";
            this.lblPTOTempOcc.Size = new System.Drawing.Size(324, 13);
            this.lblPTOTempOcc.TabIndex = 32;
            this.lblPTOTempOcc.Text = "Over Temperature Occurrence Persistence Time (seconds)";
            // 
            // ntxtPTOTempOcc
            // 
            this.ntxtPTOTempOcc.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTOTempOcc.Location = new System.Drawing.Point(370, 508);
            this.ntxtPTOTempOcc.Name = "ntxtPTOTempOcc";
            this.ntxtPTOTempOcc.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTOTempOcc.TabIndex = 33;
            // 
            // lblPTOTempRes
            // 
            this.lblPTOTempRes.AutoSize = true;
            this.lblPTOTempRes.Location = new System.Drawing.Point(20, 541);
            this.lblPTOTempRes.Name = "lblPTOTempRes";
            this.lblPTOTempRes.Size = new System.Drawing.Size(330, 13);
            this.lblPTOTempRes.TabIndex = 34;
            this.lblPTOTempRes.Text = "Over Temperature Restoration Persistence Time (seconds)";
            // 
            // ntxtPTOTempRes
            // 
            this.ntxtPTOTempRes.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtPTOTempRes.Location = new System.Drawing.Point(370, 538);
            this.ntxtPTOTempRes.Name = "ntxtPTOTempRes";
            this.ntxtPTOTempRes.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTOTempRes.TabIndex = 35;
            // 
            // lblPTActiveTime
            // 
            this.lblPTActiveTime.AutoSize = true;
            this.lblPTActiveTime.Location = new System.Drawing.Point(20, 571);
            this.lblPTActiveTime.Name = "lblPTActiveTime";
            this.lblPTActiveTime.Size = new System.Drawing.Size(276, 13);
            this.lblPTActiveTime.TabIndex = 36;
            this.lblPTActiveTime.Text = "Auto Disconnect - Active/Window Time (seconds)";
            // 
            // ntxtPTActiveTime
            // 
            this.ntxtPTActiveTime.Maximum = new decimal(new int[] { -1, 0, 0, 0 });
            this.ntxtPTActiveTime.Location = new System.Drawing.Point(370, 568);
            this.ntxtPTActiveTime.Name = "ntxtPTActiveTime";
            this.ntxtPTActiveTime.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTActiveTime.TabIndex = 37;
            // 
            // lblPTPersistTime
            // 
            this.lblPTPersistTime.AutoSize = true;
            this.lblPTPersistTime.Location = new System.Drawing.Point(20, 601);
            this.lblPTPersistTime.Name = "lblPTPersistTime";
            this.lblPTPersistTime.Size = new System.Drawing.Size(264, 13);
            this.lblPTPersistTime.TabIndex = 38;
            this.lblPTPersistTime.Text = "Auto Disconnect - Persistence Time (seconds)";
            // 
            // ntxtPTPersistTime
            // 
            this.ntxtPTPersistTime.Maximum = new decimal(new int[] { -1, 0, 0, 0 });
            this.ntxtPTPersistTime.Location = new System.Drawing.Point(370, 598);
            this.ntxtPTPersistTime.Name = "ntxtPTPersistTime";
            this.ntxtPTPersistTime.Size = new System.Drawing.Size(120, 20);
            this.ntxtPTPersistTime.TabIndex = 39;
            // 
            // lblLimCurRevLim
            // 
            this.lblLimCurRevLim.AutoSize = true;
            this.lblLimCurRevLim.Location = new System.Drawing.Point(20, 31);
            this.lblLimCurRevLim.Name = "lblLimCurRevLim";
            this.lblLimCurRevLim.Size = new System.Drawing.Size(246, 13);
            this.lblLimCurRevLim.TabIndex = 0;
            this.lblLimCurRevLim.Text = "Current Reversal Occurrence Threshold (%)";
            // 
            // ntxtLimCurRevLim
            // 
            this.ntxtLimCurRevLim.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimCurRevLim.Location = new System.Drawing.Point(340, 28);
            this.ntxtLimCurRevLim.Name = "ntxtLimCurRevLim";
            this.ntxtLimCurRevLim.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimCurRevLim.TabIndex = 1;
            // 
            // lblLimCurRevLimR
            // 
            this.lblLimCurRevLimR.AutoSize = true;
            this.lblLimCurRevLimR.Location = new System.Drawing.Point(20, 61);
            this.lblLimCurRevLimR.Name = "lblLimCurRevLimR";
            this.lblLimCurRevLimR.Size = new System.Drawing.Size(252, 13);
            this.lblLimCurRevLimR.TabIndex = 2;
            this.lblLimCurRevLimR.Text = "Current Reversal Restoration Threshold (%)";
            // 
            // ntxtLimCurRevLimR
            // 
            this.ntxtLimCurRevLimR.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimCurRevLimR.Location = new System.Drawing.Point(340, 58);
            this.ntxtLimCurRevLimR.Name = "ntxtLimCurRevLimR";
            this.ntxtLimCurRevLimR.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimCurRevLimR.TabIndex = 3;
            // 
            // lblLimHiVlLim
            // 
            this.lblLimHiVlLim.AutoSize = true;
            this.lblLimHiVlLim.Location = new System.Drawing.Point(20, 91);
            this.lblLimHiVlLim.Name = "lblLimHiVlLim";
            this.lblLimHiVlLim.Size = new System.Drawing.Size(222, 13);
            this.lblLimHiVlLim.TabIndex = 4;
            this.lblLimHiVlLim.Text = "Over Voltage Occurrence Threshold (%)";
            // 
            // ntxtLimHiVlLim
            // 
            this.ntxtLimHiVlLim.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimHiVlLim.Location = new System.Drawing.Point(340, 88);
            this.ntxtLimHiVlLim.Name = "ntxtLimHiVlLim";
            this.ntxtLimHiVlLim.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimHiVlLim.TabIndex = 5;
            // 
            // lblLimHiVlLimR
            // 
            this.lblLimHiVlLimR.AutoSize = true;
            this.lblLimHiVlLimR.Location = new System.Drawing.Point(20, 121);
            this.lblLimHiVlLimR.Name = "lblLimHiVlLimR";
            this.lblLimHiVlLimR.Size = new System.Drawing.Size(228, 13);
            this.lblLimHiVlLimR.TabIndex = 6;
            this.lblLimHiVlLimR.Text = "Over Voltage Restoration Threshold (%)";
            // 
            // ntxtLimHiVlLimR
            // 
            this.ntxtLimHiVlLimR.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimHiVlLimR.Location = new System.Drawing.Point(340, 118);
            this.ntxtLimHiVlLimR.Name = "ntxtLimHiVlLimR";
            this.ntxtLimHiVlLimR.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimHiVlLimR.TabIndex = 7;
            // 
            // lblLimLoVlLim
            // 
            this.lblLimLoVlLim.AutoSize = true;
            this.lblLimLoVlLim.Location = new System.Drawing.Point(20, 151);
            this.lblLimLoVlLim.Name = "lblLimLoVlLim";
            this.lblLimLoVlLim.Size = new System.Drawing.Size(228, 13);
            this.lblLimLoVlLim.TabIndex = 8;
            this.lblLimLoVlLim.Text = "Under Voltage Occurrence Threshold (%)";
            // 
            // ntxtLimLoVlLim
            // 
            this.ntxtLimLoVlLim.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimLoVlLim.Location = new System.Drawing.Point(340, 148);
            this.ntxtLimLoVlLim.Name = "ntxtLimLoVlLim";
            this.ntxtLimLoVlLim.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimLoVlLim.TabIndex = 9;
            // 
            // lblLimLoVlLimR
            // 
            this.lblLimLoVlLimR.AutoSize = true;
            this.lblLimLoVlLimR.Location = new System.Drawing.Point(20, 181);
            this.lblLimLoVlLimR.Name = "lblLimLoVlLimR";
            this.lblLimLoVlLimR.Size = new System.Drawing.Size(234, 13);
            this.lblLimLoVlLimR.TabIndex = 10;
            this.lblLimLoVlLimR.Text = "Under Voltage Restoration Threshold (%)";
            // 
            // ntxtLimLoVlLimR
            // 
            this.ntxtLimLoVlLimR.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimLoVlLimR.Location = new System.Drawing.Point(340, 178);
            this.ntxtLimLoVlLimR.Name = "ntxtLimLoVlLimR";
            this.ntxtLimLoVlLimR.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimLoVlLimR.TabIndex = 11;
            // 
            // lblLimNoVlLim
            // 
            this.lblLimNoVlLim.AutoSize = true;
            this.lblLimNoVlLim.Location = new System.Drawing.Point(20, 211);
            this.lblLimNoVlLim.Name = "lblLimNoVlLim";
            this.lblLimNoVlLim.Size = new System.Drawing.Size(210, 13);
            this.lblLimNoVlLim.TabIndex = 12;
            this.lblLimNoVlLim.Text = "No Voltage Occurrence Threshold (%)";
            // 
            // ntxtLimNoVlLim
            // 
            this.ntxtLimNoVlLim.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimNoVlLim.Location = new System.Drawing.Point(340, 208);
            this.ntxtLimNoVlLim.Name = "ntxtLimNoVlLim";
            this.ntxtLimNoVlLim.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimNoVlLim.TabIndex = 13;
            // 
            // lblLimNoVlLimR
            // 
            this.lblLimNoVlLimR.AutoSize = true;
            this.lblLimNoVlLimR.Location = new System.Drawing.Point(20, 241);
            this.lblLimNoVlLimR.Name = "lblLimNoVlLimR";
            this.lblLimNoVlLimR.Size = new System.Drawing.Size(216, 13);
            this.lblLimNoVlLimR.TabIndex = 14;
            this.lblLimNoVlLimR.Text = "No Voltage Restoration Threshold (%)";
            // 
            // ntxtLimNoVlLimR
            // 
            this.ntxtLimNoVlLimR.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimNoVlLimR.Location = new System.Drawing.Point(340, 238);
            this.ntxtLimNoVlLimR.Name = "ntxtLimNoVlLimR";
            this.ntxtLimNoVlLimR.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimNoVlLimR.TabIndex = 15;
            // 
            // lblLimSwlVLim
            // 
            this.lblLimSwlVLim.AutoSize = true;
            this.lblLimSwlVLim.Location = new System.Drawing.Point(20, 271);
            this.lblLimSwlVLim.Name = "lblLimSwlVLim";
            this.lblLimSwlVLim.Size = new System.Drawing.Size(228, 13);
            this.lblLimSwlVLim.TabIndex = 16;
            this.lblLimSwlVLim.Text = "Swell Voltage Occurrence Threshold (%)";
            // 
            // ntxtLimSwlVLim
            // 
            this.ntxtLimSwlVLim.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimSwlVLim.Location = new System.Drawing.Point(340, 268);
            this.ntxtLimSwlVLim.Name = "ntxtLimSwlVLim";
            this.ntxtLimSwlVLim.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimSwlVLim.TabIndex = 17;
            // 
            // lblLimSwlVLimR
            // 
            this.lblLimSwlVLimR.AutoSize = true;
            this.lblLimSwlVLimR.Location = new System.Drawing.Point(20, 301);
            this.lblLimSwlVLimR.Name = "lblLimSwlVLimR";
            this.lblLimSwlVLimR.Size = new System.Drawing.Size(234, 13);
            this.lblLimSwlVLimR.TabIndex = 18;
            this.lblLimSwlVLimR.Text = "Swell Voltage Restoration Threshold (%)";
            // 
            // ntxtLimSwlVLimR
            // 
            this.ntxtLimSwlVLimR.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimSwlVLimR.Location = new System.Drawing.Point(340, 298);
            this.ntxtLimSwlVLimR.Name = "ntxtLimSwlVLimR";
            this.ntxtLimSwlVLimR.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimSwlVLimR.TabIndex = 19;
            // 
            // lblLimSagVLim
            // 
            this.lblLimSagVLim.AutoSize = true;
            this.lblLimSagVLim.Location = new System.Drawing.Point(20, 331);
            this.lblLimSagVLim.Name = "lblLimSagVLim";
            this.lblLimSagVLim.Size = new System.Drawing.Size(216, 13);
            this.lblLimSagVLim.TabIndex = 20;
            this.lblLimSagVLim.Text = "Sag Voltage Occurrence Threshold (%)";
            // 
            // ntxtLimSagVLim
            // 
            this.ntxtLimSagVLim.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimSagVLim.Location = new System.Drawing.Point(340, 328);
            this.ntxtLimSagVLim.Name = "ntxtLimSagVLim";
            this.ntxtLimSagVLim.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimSagVLim.TabIndex = 21;
            // 
            // lblLimSagVLimR
            // 
            this.lblLimSagVLimR.AutoSize = true;
            this.lblLimSagVLimR.Location = new System.Drawing.Point(20, 361);
            this.lblLimSagVLimR.Name = "lblLimSagVLimR";
            this.lblLimSagVLimR.Size = new System.Drawing.Size(222, 13);
            this.lblLimSagVLimR.TabIndex = 22;
            this.lblLimSagVLimR.Text = "Sag Voltage Restoration Threshold (%)";
            // 
            // ntxtLimSagVLimR
            // 
            this.ntxtLimSagVLimR.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimSagVLimR.Location = new System.Drawing.Point(340, 358);
            this.ntxtLimSagVLimR.Name = "ntxtLimSagVLimR";
            this.ntxtLimSagVLimR.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimSagVLimR.TabIndex = 23;
            // 
            // lblLimAvgHiVLim
            // 
            this.lblLimAvgHiVLim.AutoSize = true;
            this.lblLimAvgHiVLim.Location = new System.Drawing.Point(20, 391);
            this.lblLimAvgHiVLim.Name = "lblLimAvgHiVLim";
            this.lblLimAvgHiVLim.Size = new System.Drawing.Size(270, 13);
            this.lblLimAvgHiVLim.TabIndex = 24;
            this.lblLimAvgHiVLim.Text = "Average Over Voltage Occurrence Threshold (%)";
            // 
            // ntxtLimAvgHiVLim
            // 
            this.ntxtLimAvgHiVLim.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimAvgHiVLim.Location = new System.Drawing.Point(340, 388);
            this.ntxtLimAvgHiVLim.Name = "ntxtLimAvgHiVLim";
            this.ntxtLimAvgHiVLim.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimAvgHiVLim.TabIndex = 25;
            // 
            // lblLimAvgHiVLimR
            // 
            this.lblLimAvgHiVLimR.AutoSize = true;
            this.lblLimAvgHiVLimR.Location = new System.Drawing.Point(20, 421);
            this.lblLimAvgHiVLimR.Name = "lblLimAvgHiVLimR";
            this.lblLimAvgHiVLimR.Size = new System.Drawing.Size(276, 13);
            this.lblLimAvgHiVLimR.TabIndex = 26;
            this.lblLimAvgHiVLimR.Text = "Average Over Voltage Restoration Threshold (%)";
            // 
            // ntxtLimAvgHiVLimR
            // 
            this.ntxtLimAvgHiVLimR.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimAvgHiVLimR.Location = new System.Drawing.Point(340, 418);
            this.ntxtLimAvgHiVLimR.Name = "ntxtLimAvgHiVLimR";
            this.ntxtLimAvgHiVLimR.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimAvgHiVLimR.TabIndex = 27;
            // 
            // lblLimAvgLoVLim
            // 
            this.lblLimAvgLoVLim.AutoSize = true;
            this.lblLimAvgLoVLim.Location = new System.Drawing.Point(20, 451);
            this.lblLimAvgLoVLim.Name = "lblLimAvgLoVLim";
            this.lblLimAvgLoVLim.Size = new System.Drawing.Size(276, 13);
            this.lblLimAvgLoVLim.TabIndex = 28;
            this.lblLimAvgLoVLim.Text = "Average Under Voltage Occurrence Threshold (%)";
            // 
            // ntxtLimAvgLoVLim
            // 
            this.ntxtLimAvgLoVLim.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimAvgLoVLim.Location = new System.Drawing.Point(340, 448);
            this.ntxtLimAvgLoVLim.Name = "ntxtLimAvgLoVLim";
            this.ntxtLimAvgLoVLim.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimAvgLoVLim.TabIndex = 29;
            // 
            // lblLimAvgLoVLimR
            // 
            this.lblLimAvgLoVLimR.AutoSize = true;
            this.lblLimAvgLoVLimR.Location = new System.Drawing.Point(20, 481);
            this.lblLimAvgLoVLimR.Name = "lblLimAvgLoVLimR";
            this.lblLimAvgLoVLimR.Size = new System.Drawing.Size(282, 13);
            this.lblLimAvgLoVLimR.TabIndex = 30;
            this.lblLimAvgLoVLimR.Text = "Average Under Voltage Restoration Threshold (%)";
            // 
            // ntxtLimAvgLoVLimR
            // 
            this.ntxtLimAvgLoVLimR.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimAvgLoVLimR.Location = new System.Drawing.Point(340, 478);
            this.ntxtLimAvgLoVLimR.Name = "ntxtLimAvgLoVLimR";
            this.ntxtLimAvgLoVLimR.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimAvgLoVLimR.TabIndex = 31;
            // 
            // lblLimOCurLim
            // 
            this.lblLimOCurLim.AutoSize = true;
            this.lblLimOCurLim.Location = new System.Drawing.Point(20, 511);
            this.lblLimOCurLim.Name = "lblLimOCurLim";
            this.lblLimOCurLim.Size = new System.Drawing.Size(222, 13);
            this.lblLimOCurLim.TabIndex = 32;
            this.lblLimOCurLim.Text = "Over Current Occurrence Threshold (%)";
            // 
            // ntxtLimOCurLim
            // 
            this.ntxtLimOCurLim.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimOCurLim.Location = new System.Drawing.Point(340, 508);
            this.ntxtLimOCurLim.Name = "ntxtLimOCurLim";
            this.ntxtLimOCurLim.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimOCurLim.TabIndex = 33;
            // 
            // lblLimOCurLimR
            // 
            this.lblLimOCurLimR.AutoSize = true;
            this.lblLimOCurLimR.Location = new System.Drawing.Point(20, 541);
            this.lblLimOCurLimR.Name = "lblLimOCurLimR";
            this.lblLimOCurLimR.Size = new System.Drawing.Size(228, 13);
            this.lblLimOCurLimR.TabIndex = 34;
            this.lblLimOCurLimR.Text = "Over Current Restoration Threshold (%)";
            // 
            // ntxtLimOCurLimR
            // 
            this.ntxtLimOCurLimR.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimOCurLimR.Location = new System.Drawing.Point(340, 538);
            this.ntxtLimOCurLimR.Name = "ntxtLimOCurLimR";
            this.ntxtLimOCurLimR.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimOCurLimR.TabIndex = 35;
            // 
            // lblLimOTempLim
            // 
            this.lblLimOTempLim.AutoSize = true;
            this.lblLimOTempLim.Location = new System.Drawing.Point(20, 571);
            this.lblLimOTempLim.Name = "lblLimOTempLim";
            this.lblLimOTempLim.Size = new System.Drawing.Size(252, 13);
            this.lblLimOTempLim.TabIndex = 36;
            this.lblLimOTempLim.Text = "Over Temperature Occurrence Threshold (°C)";
            // 
            // ntxtLimOTempLim
            // 
            this.ntxtLimOTempLim.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimOTempLim.Location = new System.Drawing.Point(340, 568);
            this.ntxtLimOTempLim.Name = "ntxtLimOTempLim";
            this.ntxtLimOTempLim.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimOTempLim.TabIndex = 37;
            // 
            // lblLimOTempLimR
            // 
            this.lblLimOTempLimR.AutoSize = true;
            this.lblLimOTempLimR.Location = new System.Drawing.Point(20, 601);
            this.lblLimOTempLimR.Name = "lblLimOTempLimR";
            this.lblLimOTempLimR.Size = new System.Drawing.Size(258, 13);
            this.lblLimOTempLimR.TabIndex = 38;
            this.lblLimOTempLimR.Text = "Over Temperature Restoration Threshold (°C)";
            // 
            // ntxtLimOTempLimR
            // 
            this.ntxtLimOTempLimR.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ntxtLimOTempLimR.Location = new System.Drawing.Point(340, 598);
            this.ntxtLimOTempLimR.Name = "ntxtLimOTempLimR";
            this.ntxtLimOTempLimR.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimOTempLimR.TabIndex = 39;
            // 
            // lblLimReconnectLim
            // 
            this.lblLimReconnectLim.AutoSize = true;
            this.lblLimReconnectLim.Location = new System.Drawing.Point(20, 631);
            this.lblLimReconnectLim.Name = "lblLimReconnectLim";
            this.lblLimReconnectLim.Size = new System.Drawing.Size(252, 13);
            this.lblLimReconnectLim.TabIndex = 40;
            this.lblLimReconnectLim.Text = "Auto Disconnect - Reconnect Load Limit (W)";
            // 
            // ntxtLimReconnectLim
            // 
            this.ntxtLimReconnectLim.Maximum = new decimal(new int[] { -1, 0, 0, 0 });
            this.ntxtLimReconnectLim.Location = new System.Drawing.Point(340, 628);
            this.ntxtLimReconnectLim.Name = "ntxtLimReconnectLim";
            this.ntxtLimReconnectLim.Size = new System.Drawing.Size(120, 20);
            this.ntxtLimReconnectLim.TabIndex = 41;
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 14;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 15;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // Config_PesistenceTimeandLimitsFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Persistence Time and Limits";
            this.Name = "Config_PesistenceTimeandLimitsFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxPTime.ResumeLayout(false);
            this.grpbxPTime.PerformLayout();
            this.grpbxLimits.ResumeLayout(false);
            this.grpbxLimits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTCurRevOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTCurRevRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTHiVOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTHiVRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTLoVOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTLoVRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTNoVOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTNoVRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTSwlVOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTSwlVRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTSagVOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTSagVRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTNrmlVOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTNrmlVRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTOCurOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTOCurRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTOTempOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTOTempRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTActiveTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtPTPersistTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimCurRevLim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimCurRevLimR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimHiVlLim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimHiVlLimR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimLoVlLim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimLoVlLimR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimNoVlLim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimNoVlLimR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimSwlVLim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimSwlVLimR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimSagVLim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimSagVLimR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimAvgHiVLim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimAvgHiVLimR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimAvgLoVLim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimAvgLoVLimR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimOCurLim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimOCurLimR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimOTempLim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimOTempLimR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtLimReconnectLim)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox grpbxPTime;
        private System.Windows.Forms.Label lblPTCurRevOcc;
        private System.Windows.Forms.NumericUpDown ntxtPTCurRevOcc;
        private System.Windows.Forms.Label lblPTCurRevRes;
        private System.Windows.Forms.NumericUpDown ntxtPTCurRevRes;
        private System.Windows.Forms.Label lblPTHiVOcc;
        private System.Windows.Forms.NumericUpDown ntxtPTHiVOcc;
        private System.Windows.Forms.Label lblPTHiVRes;
        private System.Windows.Forms.NumericUpDown ntxtPTHiVRes;
        private System.Windows.Forms.Label lblPTLoVOcc;
        private System.Windows.Forms.NumericUpDown ntxtPTLoVOcc;
        private System.Windows.Forms.Label lblPTLoVRes;
        private System.Windows.Forms.NumericUpDown ntxtPTLoVRes;
        private System.Windows.Forms.Label lblPTNoVOcc;
        private System.Windows.Forms.NumericUpDown ntxtPTNoVOcc;
        private System.Windows.Forms.Label lblPTNoVRes;
        private System.Windows.Forms.NumericUpDown ntxtPTNoVRes;
        private System.Windows.Forms.Label lblPTSwlVOcc;
        private System.Windows.Forms.NumericUpDown ntxtPTSwlVOcc;
        private System.Windows.Forms.Label lblPTSwlVRes;
        private System.Windows.Forms.NumericUpDown ntxtPTSwlVRes;
        private System.Windows.Forms.Label lblPTSagVOcc;
        private System.Windows.Forms.NumericUpDown ntxtPTSagVOcc;
        private System.Windows.Forms.Label lblPTSagVRes;
        private System.Windows.Forms.NumericUpDown ntxtPTSagVRes;
        private System.Windows.Forms.Label lblPTNrmlVOcc;
        private System.Windows.Forms.NumericUpDown ntxtPTNrmlVOcc;
        private System.Windows.Forms.Label lblPTNrmlVRes;
        private System.Windows.Forms.NumericUpDown ntxtPTNrmlVRes;
        private System.Windows.Forms.Label lblPTOCurOcc;
        private System.Windows.Forms.NumericUpDown ntxtPTOCurOcc;
        private System.Windows.Forms.Label lblPTOCurRes;
        private System.Windows.Forms.NumericUpDown ntxtPTOCurRes;
        private System.Windows.Forms.Label lblPTOTempOcc;
        private System.Windows.Forms.NumericUpDown ntxtPTOTempOcc;
        private System.Windows.Forms.Label lblPTOTempRes;
        private System.Windows.Forms.NumericUpDown ntxtPTOTempRes;
        private System.Windows.Forms.Label lblPTActiveTime;
        private System.Windows.Forms.NumericUpDown ntxtPTActiveTime;
        private System.Windows.Forms.Label lblPTPersistTime;
        private System.Windows.Forms.NumericUpDown ntxtPTPersistTime;
        private System.Windows.Forms.GroupBox grpbxLimits;
        private System.Windows.Forms.Label lblLimCurRevLim;
        private System.Windows.Forms.NumericUpDown ntxtLimCurRevLim;
        private System.Windows.Forms.Label lblLimCurRevLimR;
        private System.Windows.Forms.NumericUpDown ntxtLimCurRevLimR;
        private System.Windows.Forms.Label lblLimHiVlLim;
        private System.Windows.Forms.NumericUpDown ntxtLimHiVlLim;
        private System.Windows.Forms.Label lblLimHiVlLimR;
        private System.Windows.Forms.NumericUpDown ntxtLimHiVlLimR;
        private System.Windows.Forms.Label lblLimLoVlLim;
        private System.Windows.Forms.NumericUpDown ntxtLimLoVlLim;
        private System.Windows.Forms.Label lblLimLoVlLimR;
        private System.Windows.Forms.NumericUpDown ntxtLimLoVlLimR;
        private System.Windows.Forms.Label lblLimNoVlLim;
        private System.Windows.Forms.NumericUpDown ntxtLimNoVlLim;
        private System.Windows.Forms.Label lblLimNoVlLimR;
        private System.Windows.Forms.NumericUpDown ntxtLimNoVlLimR;
        private System.Windows.Forms.Label lblLimSwlVLim;
        private System.Windows.Forms.NumericUpDown ntxtLimSwlVLim;
        private System.Windows.Forms.Label lblLimSwlVLimR;
        private System.Windows.Forms.NumericUpDown ntxtLimSwlVLimR;
        private System.Windows.Forms.Label lblLimSagVLim;
        private System.Windows.Forms.NumericUpDown ntxtLimSagVLim;
        private System.Windows.Forms.Label lblLimSagVLimR;
        private System.Windows.Forms.NumericUpDown ntxtLimSagVLimR;
        private System.Windows.Forms.Label lblLimAvgHiVLim;
        private System.Windows.Forms.NumericUpDown ntxtLimAvgHiVLim;
        private System.Windows.Forms.Label lblLimAvgHiVLimR;
        private System.Windows.Forms.NumericUpDown ntxtLimAvgHiVLimR;
        private System.Windows.Forms.Label lblLimAvgLoVLim;
        private System.Windows.Forms.NumericUpDown ntxtLimAvgLoVLim;
        private System.Windows.Forms.Label lblLimAvgLoVLimR;
        private System.Windows.Forms.NumericUpDown ntxtLimAvgLoVLimR;
        private System.Windows.Forms.Label lblLimOCurLim;
        private System.Windows.Forms.NumericUpDown ntxtLimOCurLim;
        private System.Windows.Forms.Label lblLimOCurLimR;
        private System.Windows.Forms.NumericUpDown ntxtLimOCurLimR;
        private System.Windows.Forms.Label lblLimOTempLim;
        private System.Windows.Forms.NumericUpDown ntxtLimOTempLim;
        private System.Windows.Forms.Label lblLimOTempLimR;
        private System.Windows.Forms.NumericUpDown ntxtLimOTempLimR;
        private System.Windows.Forms.Label lblLimReconnectLim;
        private System.Windows.Forms.NumericUpDown ntxtLimReconnectLim;
    }
}
