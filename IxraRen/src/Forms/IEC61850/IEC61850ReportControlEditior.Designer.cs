namespace IxraRen.Forms.IEC61850
{
    partial class IEC61850ReportControlEditior
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblReportName = new System.Windows.Forms.Label();
            this.txtBxReportName = new System.Windows.Forms.TextBox();
            this.lblReportID = new System.Windows.Forms.Label();
            this.txtBxReportID = new System.Windows.Forms.TextBox();
            this.lblDataSet = new System.Windows.Forms.Label();
            this.cmbxDataSet = new System.Windows.Forms.ComboBox();
            this.lblIntgPd = new System.Windows.Forms.Label();
            this.numIntgPd = new System.Windows.Forms.NumericUpDown();
            this.lblConfRev = new System.Windows.Forms.Label();
            this.numConfRev = new System.Windows.Forms.NumericUpDown();
            this.chkBuffered = new System.Windows.Forms.CheckBox();
            this.lblBufTime = new System.Windows.Forms.Label();
            this.numBufTime = new System.Windows.Forms.NumericUpDown();
            this.lblEnabledClients = new System.Windows.Forms.Label();
            this.numEnabledClients = new System.Windows.Forms.NumericUpDown();
            this.grpBxTriggerFields = new System.Windows.Forms.GroupBox();
            this.chkDchg = new System.Windows.Forms.CheckBox();
            this.chkQchg = new System.Windows.Forms.CheckBox();
            this.chkDupd = new System.Windows.Forms.CheckBox();
            this.chkPeriod = new System.Windows.Forms.CheckBox();
            this.chkGi = new System.Windows.Forms.CheckBox();
            this.grpBxOptionalFields = new System.Windows.Forms.GroupBox();
            this.chkSeqNum = new System.Windows.Forms.CheckBox();
            this.chkTimeStamp = new System.Windows.Forms.CheckBox();
            this.chkReasonCode = new System.Windows.Forms.CheckBox();
            this.chkDataSet = new System.Windows.Forms.CheckBox();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numIntgPd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConfRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBufTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnabledClients)).BeginInit();
            this.grpBxTriggerFields.SuspendLayout();
            this.grpBxOptionalFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblReportName
            // 
            this.lblReportName.Location = new System.Drawing.Point(12, 15);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(170, 20);
            this.lblReportName.TabIndex = 0;
            this.lblReportName.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_ReportName;
            // 
            // txtBxReportName
            // 
            this.txtBxReportName.Location = new System.Drawing.Point(190, 12);
            this.txtBxReportName.Name = "txtBxReportName";
            this.txtBxReportName.Size = new System.Drawing.Size(230, 20);
            this.txtBxReportName.TabIndex = 1;
            this.txtBxReportName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AlphaNumeric_KeyPress);
            // 
            // lblReportID
            // 
            this.lblReportID.Location = new System.Drawing.Point(12, 43);
            this.lblReportID.Name = "lblReportID";
            this.lblReportID.Size = new System.Drawing.Size(170, 20);
            this.lblReportID.TabIndex = 2;
            this.lblReportID.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_ReportID;
            // 
            // txtBxReportID
            // 
            this.txtBxReportID.Location = new System.Drawing.Point(190, 40);
            this.txtBxReportID.Name = "txtBxReportID";
            this.txtBxReportID.Size = new System.Drawing.Size(230, 20);
            this.txtBxReportID.TabIndex = 3;
            this.txtBxReportID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AlphaNumeric_KeyPress);
            // 
            // lblDataSet
            // 
            this.lblDataSet.Location = new System.Drawing.Point(12, 71);
            this.lblDataSet.Name = "lblDataSet";
            this.lblDataSet.Size = new System.Drawing.Size(170, 20);
            this.lblDataSet.TabIndex = 4;
            this.lblDataSet.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_DataSetRef;
            // 
            // cmbxDataSet
            // 
            this.cmbxDataSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxDataSet.Location = new System.Drawing.Point(190, 68);
            this.cmbxDataSet.Name = "cmbxDataSet";
            this.cmbxDataSet.Size = new System.Drawing.Size(230, 20);
            this.cmbxDataSet.TabIndex = 5;
            // 
            // lblIntgPd
            // 
            this.lblIntgPd.Location = new System.Drawing.Point(12, 99);
            this.lblIntgPd.Name = "lblIntgPd";
            this.lblIntgPd.Size = new System.Drawing.Size(170, 20);
            this.lblIntgPd.TabIndex = 6;
            this.lblIntgPd.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_IntgPd;
            // 
            // numIntgPd
            // 
            this.numIntgPd.Location = new System.Drawing.Point(190, 96);
            this.numIntgPd.Maximum = new decimal(4294967295L);
            this.numIntgPd.Minimum = new decimal(0);
            this.numIntgPd.Name = "numIntgPd";
            this.numIntgPd.Size = new System.Drawing.Size(120, 20);
            this.numIntgPd.TabIndex = 7;
            // 
            // lblConfRev
            // 
            this.lblConfRev.Location = new System.Drawing.Point(12, 127);
            this.lblConfRev.Name = "lblConfRev";
            this.lblConfRev.Size = new System.Drawing.Size(170, 20);
            this.lblConfRev.TabIndex = 8;
            this.lblConfRev.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_ConfigRev;
            // 
            // numConfRev
            // 
            this.numConfRev.Location = new System.Drawing.Point(190, 124);
            this.numConfRev.Maximum = new decimal(4294967295L);
            this.numConfRev.Minimum = new decimal(1);
            this.numConfRev.Name = "numConfRev";
            this.numConfRev.Size = new System.Drawing.Size(120, 20);
            this.numConfRev.TabIndex = 9;
            // 
            // chkBuffered
            // 
            this.chkBuffered.Location = new System.Drawing.Point(12, 152);
            this.chkBuffered.Name = "chkBuffered";
            this.chkBuffered.Size = new System.Drawing.Size(300, 20);
            this.chkBuffered.TabIndex = 10;
            this.chkBuffered.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_Buffered;
            // 
            // lblBufTime
            // 
            this.lblBufTime.Location = new System.Drawing.Point(12, 183);
            this.lblBufTime.Name = "lblBufTime";
            this.lblBufTime.Size = new System.Drawing.Size(170, 20);
            this.lblBufTime.TabIndex = 11;
            this.lblBufTime.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_BufferTime;
            // 
            // numBufTime
            // 
            this.numBufTime.Location = new System.Drawing.Point(190, 180);
            this.numBufTime.Maximum = new decimal(4294967295L);
            this.numBufTime.Minimum = new decimal(0);
            this.numBufTime.Name = "numBufTime";
            this.numBufTime.Size = new System.Drawing.Size(120, 20);
            this.numBufTime.TabIndex = 12;
            // 
            // lblEnabledClients
            // 
            this.lblEnabledClients.Location = new System.Drawing.Point(12, 211);
            this.lblEnabledClients.Name = "lblEnabledClients";
            this.lblEnabledClients.Size = new System.Drawing.Size(170, 20);
            this.lblEnabledClients.TabIndex = 13;
            this.lblEnabledClients.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_ReportEnabledClients;
            // 
            // numEnabledClients
            // 
            this.numEnabledClients.Location = new System.Drawing.Point(190, 208);
            this.numEnabledClients.Maximum = new decimal(1);
            this.numEnabledClients.Minimum = new decimal(1);
            this.numEnabledClients.Name = "numEnabledClients";
            this.numEnabledClients.Size = new System.Drawing.Size(120, 20);
            this.numEnabledClients.TabIndex = 14;
            // 
            // chkDchg
            // 
            this.chkDchg.Location = new System.Drawing.Point(12, 20);
            this.chkDchg.Name = "chkDchg";
            this.chkDchg.Size = new System.Drawing.Size(180, 20);
            this.chkDchg.TabIndex = 0;
            this.chkDchg.Text = "Data change";
            // 
            // chkQchg
            // 
            this.chkQchg.Location = new System.Drawing.Point(12, 44);
            this.chkQchg.Name = "chkQchg";
            this.chkQchg.Size = new System.Drawing.Size(180, 20);
            this.chkQchg.TabIndex = 1;
            this.chkQchg.Text = "Quality change";
            // 
            // chkDupd
            // 
            this.chkDupd.Location = new System.Drawing.Point(12, 68);
            this.chkDupd.Name = "chkDupd";
            this.chkDupd.Size = new System.Drawing.Size(180, 20);
            this.chkDupd.TabIndex = 2;
            this.chkDupd.Text = "Data update";
            // 
            // chkPeriod
            // 
            this.chkPeriod.Location = new System.Drawing.Point(12, 92);
            this.chkPeriod.Name = "chkPeriod";
            this.chkPeriod.Size = new System.Drawing.Size(180, 20);
            this.chkPeriod.TabIndex = 3;
            this.chkPeriod.Text = "Integrity period";
            // 
            // chkGi
            // 
            this.chkGi.Location = new System.Drawing.Point(12, 116);
            this.chkGi.Name = "chkGi";
            this.chkGi.Size = new System.Drawing.Size(180, 20);
            this.chkGi.TabIndex = 4;
            this.chkGi.Text = "General interrogation";
            // 
            // grpBxTriggerFields
            // 
            this.grpBxTriggerFields.Controls.Add(this.chkDchg);
            this.grpBxTriggerFields.Controls.Add(this.chkQchg);
            this.grpBxTriggerFields.Controls.Add(this.chkDupd);
            this.grpBxTriggerFields.Controls.Add(this.chkPeriod);
            this.grpBxTriggerFields.Controls.Add(this.chkGi);
            this.grpBxTriggerFields.Location = new System.Drawing.Point(12, 236);
            this.grpBxTriggerFields.Name = "grpBxTriggerFields";
            this.grpBxTriggerFields.Size = new System.Drawing.Size(200, 146);
            this.grpBxTriggerFields.TabIndex = 15;
            this.grpBxTriggerFields.TabStop = false;
            this.grpBxTriggerFields.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_TriggerFields;
            // 
            // chkSeqNum
            // 
            this.chkSeqNum.Location = new System.Drawing.Point(12, 20);
            this.chkSeqNum.Name = "chkSeqNum";
            this.chkSeqNum.Size = new System.Drawing.Size(180, 20);
            this.chkSeqNum.TabIndex = 0;
            this.chkSeqNum.Text = "Sequence number";
            // 
            // chkTimeStamp
            // 
            this.chkTimeStamp.Location = new System.Drawing.Point(12, 44);
            this.chkTimeStamp.Name = "chkTimeStamp";
            this.chkTimeStamp.Size = new System.Drawing.Size(180, 20);
            this.chkTimeStamp.TabIndex = 1;
            this.chkTimeStamp.Text = "Time stamp";
            // 
            // chkReasonCode
            // 
            this.chkReasonCode.Location = new System.Drawing.Point(12, 68);
            this.chkReasonCode.Name = "chkReasonCode";
            this.chkReasonCode.Size = new System.Drawing.Size(180, 20);
            this.chkReasonCode.TabIndex = 2;
            this.chkReasonCode.Text = "Reason code";
            // 
            // chkDataSet
            // 
            this.chkDataSet.Location = new System.Drawing.Point(12, 92);
            this.chkDataSet.Name = "chkDataSet";
            this.chkDataSet.Size = new System.Drawing.Size(180, 20);
            this.chkDataSet.TabIndex = 3;
            this.chkDataSet.Text = "Data set";
            // 
            // grpBxOptionalFields
            // 
            this.grpBxOptionalFields.Controls.Add(this.chkSeqNum);
            this.grpBxOptionalFields.Controls.Add(this.chkTimeStamp);
            this.grpBxOptionalFields.Controls.Add(this.chkReasonCode);
            this.grpBxOptionalFields.Controls.Add(this.chkDataSet);
            this.grpBxOptionalFields.Location = new System.Drawing.Point(222, 236);
            this.grpBxOptionalFields.Name = "grpBxOptionalFields";
            this.grpBxOptionalFields.Size = new System.Drawing.Size(200, 122);
            this.grpBxOptionalFields.TabIndex = 16;
            this.grpBxOptionalFields.TabStop = false;
            this.grpBxOptionalFields.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_OptionalFields;
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(266, 394);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 25);
            this.btnFinish.TabIndex = 17;
            this.btnFinish.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_Finish;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(347, 394);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_Cancel;
            // 
            // IEC61850ReportControlEditior
            // 
            this.AcceptButton = this.btnFinish;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 431);
            this.Controls.Add(this.lblReportName);
            this.Controls.Add(this.txtBxReportName);
            this.Controls.Add(this.lblReportID);
            this.Controls.Add(this.txtBxReportID);
            this.Controls.Add(this.lblDataSet);
            this.Controls.Add(this.cmbxDataSet);
            this.Controls.Add(this.lblIntgPd);
            this.Controls.Add(this.numIntgPd);
            this.Controls.Add(this.lblConfRev);
            this.Controls.Add(this.numConfRev);
            this.Controls.Add(this.chkBuffered);
            this.Controls.Add(this.lblBufTime);
            this.Controls.Add(this.numBufTime);
            this.Controls.Add(this.lblEnabledClients);
            this.Controls.Add(this.numEnabledClients);
            this.Controls.Add(this.grpBxTriggerFields);
            this.Controls.Add(this.grpBxOptionalFields);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IEC61850ReportControlEditior";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = IxraRen.ResourceFile.Rx_IEC61850ReportControlEditior.RS_ReportEditiorCaption;
            this.Load += new System.EventHandler(this.IEC61850ReportControlEditior_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numIntgPd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConfRev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBufTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnabledClients)).EndInit();
            this.grpBxTriggerFields.ResumeLayout(false);
            this.grpBxOptionalFields.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblReportName;
        private System.Windows.Forms.TextBox txtBxReportName;
        private System.Windows.Forms.Label lblReportID;
        private System.Windows.Forms.TextBox txtBxReportID;
        private System.Windows.Forms.Label lblDataSet;
        private System.Windows.Forms.ComboBox cmbxDataSet;
        private System.Windows.Forms.Label lblIntgPd;
        private System.Windows.Forms.NumericUpDown numIntgPd;
        private System.Windows.Forms.Label lblConfRev;
        private System.Windows.Forms.NumericUpDown numConfRev;
        private System.Windows.Forms.CheckBox chkBuffered;
        private System.Windows.Forms.Label lblBufTime;
        private System.Windows.Forms.NumericUpDown numBufTime;
        private System.Windows.Forms.Label lblEnabledClients;
        private System.Windows.Forms.NumericUpDown numEnabledClients;
        private System.Windows.Forms.GroupBox grpBxTriggerFields;
        private System.Windows.Forms.CheckBox chkDchg;
        private System.Windows.Forms.CheckBox chkQchg;
        private System.Windows.Forms.CheckBox chkDupd;
        private System.Windows.Forms.CheckBox chkPeriod;
        private System.Windows.Forms.CheckBox chkGi;
        private System.Windows.Forms.GroupBox grpBxOptionalFields;
        private System.Windows.Forms.CheckBox chkSeqNum;
        private System.Windows.Forms.CheckBox chkTimeStamp;
        private System.Windows.Forms.CheckBox chkReasonCode;
        private System.Windows.Forms.CheckBox chkDataSet;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnCancel;
    }
}
