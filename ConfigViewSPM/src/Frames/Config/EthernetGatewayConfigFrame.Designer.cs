namespace ConfigViewSPM.Frames.Config
{
    partial class EthernetGatewayConfigFrame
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveSnapshotLabelTmr = new System.Windows.Forms.Timer(this.components);
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.readingErrorMsgLbl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.generalGbx = new System.Windows.Forms.GroupBox();
            this.pnlReadOnlyParam = new System.Windows.Forms.Panel();
            this.groupBoxReadonlyParam = new System.Windows.Forms.GroupBox();
            this.dgvEhternetInfo = new System.Windows.Forms.DataGridView();
            this.ethernetParameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ethernetParamValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxEditParam = new System.Windows.Forms.GroupBox();
            this.textBoxDefaultGateway = new iptb.IPTextBox();
            this.textBoxSubnetMask = new iptb.IPTextBox();
            this.textBoxIPAdress = new iptb.IPTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.hdrParameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.generalGbx.SuspendLayout();
            this.pnlReadOnlyParam.SuspendLayout();
            this.groupBoxReadonlyParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEhternetInfo)).BeginInit();
            this.groupBoxEditParam.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(-4096, 4);
            this.applyBtn.Size = new System.Drawing.Size(110, 23);
            this.applyBtn.Text = "&Apply";
            this.toolTip.SetToolTip(this.applyBtn, "Write the configuration to the meter");
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.btnNext);
            this.bottomPanel.Controls.Add(this.btnPrevious);
            this.bottomPanel.Location = new System.Drawing.Point(0, 459);
            this.bottomPanel.Size = new System.Drawing.Size(800, 41);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.btnPrevious, 0);
            this.bottomPanel.Controls.SetChildIndex(this.btnNext, 0);
            // 
            // readBtn
            // 
            this.readBtn.Location = new System.Drawing.Point(-4246, 4);
            this.readBtn.Text = "&Read Configuration";
            this.toolTip.SetToolTip(this.readBtn, "Read configuration from the meter");
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.generalGbx);
            this.contentPanel.Controls.Add(this.readingErrorMsgLbl);
            this.contentPanel.Size = new System.Drawing.Size(800, 476);
            // 
            // saveSnapshotLabelTmr
            // 
            this.saveSnapshotLabelTmr.Interval = 10000;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(11, 6);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 23);
            this.btnPrevious.TabIndex = 3;
            this.btnPrevious.Text = "Previous";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(92, 6);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // readingErrorMsgLbl
            // 
            this.readingErrorMsgLbl.BackColor = System.Drawing.Color.Transparent;
            this.readingErrorMsgLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.readingErrorMsgLbl.ChangeRate = 2;
            this.readingErrorMsgLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorMsgLbl.FadingEnabled = true;
            this.readingErrorMsgLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorMsgLbl.ForeColor = System.Drawing.Color.Red;
            this.readingErrorMsgLbl.HeightAutoResize = true;
            this.readingErrorMsgLbl.Interval = 16;
            this.readingErrorMsgLbl.Location = new System.Drawing.Point(0, 0);
            this.readingErrorMsgLbl.Name = "readingErrorMsgLbl";
            this.readingErrorMsgLbl.Size = new System.Drawing.Size(800, 16);
            this.readingErrorMsgLbl.TabIndex = 9;
            this.readingErrorMsgLbl.Text = "Error";
            this.readingErrorMsgLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorMsgLbl.Visible = false;
            // 
            // generalGbx
            // 
            this.generalGbx.Controls.Add(this.pnlReadOnlyParam);
            this.generalGbx.Controls.Add(this.groupBoxEditParam);
            this.generalGbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalGbx.Location = new System.Drawing.Point(0, 16);
            this.generalGbx.Name = "generalGbx";
            this.generalGbx.Padding = new System.Windows.Forms.Padding(16, 4, 16, 16);
            this.generalGbx.Size = new System.Drawing.Size(800, 460);
            this.generalGbx.TabIndex = 10;
            this.generalGbx.TabStop = false;
            // 
            // pnlReadOnlyParam
            // 
            this.pnlReadOnlyParam.AutoSize = true;
            this.pnlReadOnlyParam.Controls.Add(this.groupBoxReadonlyParam);
            this.pnlReadOnlyParam.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReadOnlyParam.Location = new System.Drawing.Point(16, 154);
            this.pnlReadOnlyParam.Name = "pnlReadOnlyParam";
            this.pnlReadOnlyParam.Padding = new System.Windows.Forms.Padding(0, 16, 0, 16);
            this.pnlReadOnlyParam.Size = new System.Drawing.Size(768, 216);
            this.pnlReadOnlyParam.TabIndex = 14;
            // 
            // groupBoxReadonlyParam
            // 
            this.groupBoxReadonlyParam.Controls.Add(this.dgvEhternetInfo);
            this.groupBoxReadonlyParam.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxReadonlyParam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxReadonlyParam.Location = new System.Drawing.Point(0, 16);
            this.groupBoxReadonlyParam.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxReadonlyParam.Name = "groupBoxReadonlyParam";
            this.groupBoxReadonlyParam.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxReadonlyParam.Size = new System.Drawing.Size(768, 184);
            this.groupBoxReadonlyParam.TabIndex = 13;
            this.groupBoxReadonlyParam.TabStop = false;
            this.groupBoxReadonlyParam.Text = "Ethernet Module Information";
            // 
            // dgvEhternetInfo
            // 
            this.dgvEhternetInfo.AllowUserToAddRows = false;
            this.dgvEhternetInfo.AllowUserToDeleteRows = false;
            this.dgvEhternetInfo.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dgvEhternetInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEhternetInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEhternetInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEhternetInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ethernetParameter,
            this.ethernetParamValue});
            this.dgvEhternetInfo.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEhternetInfo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEhternetInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEhternetInfo.Enabled = false;
            this.dgvEhternetInfo.Location = new System.Drawing.Point(8, 21);
            this.dgvEhternetInfo.Name = "dgvEhternetInfo";
            this.dgvEhternetInfo.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEhternetInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvEhternetInfo.RowHeadersVisible = false;
            this.dgvEhternetInfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvEhternetInfo.Size = new System.Drawing.Size(752, 155);
            this.dgvEhternetInfo.TabIndex = 0;
            // 
            // ethernetParameter
            // 
            this.ethernetParameter.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ethernetParameter.HeaderText = "Parameter";
            this.ethernetParameter.Name = "ethernetParameter";
            this.ethernetParameter.ReadOnly = true;
            this.ethernetParameter.Width = 80;
            // 
            // ethernetParamValue
            // 
            this.ethernetParamValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ethernetParamValue.HeaderText = "Value";
            this.ethernetParamValue.Name = "ethernetParamValue";
            this.ethernetParamValue.ReadOnly = true;
            // 
            // groupBoxEditParam
            // 
            this.groupBoxEditParam.Controls.Add(this.textBoxDefaultGateway);
            this.groupBoxEditParam.Controls.Add(this.textBoxSubnetMask);
            this.groupBoxEditParam.Controls.Add(this.textBoxIPAdress);
            this.groupBoxEditParam.Controls.Add(this.label1);
            this.groupBoxEditParam.Controls.Add(this.lblIPAddress);
            this.groupBoxEditParam.Controls.Add(this.label2);
            this.groupBoxEditParam.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEditParam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxEditParam.Location = new System.Drawing.Point(16, 17);
            this.groupBoxEditParam.Name = "groupBoxEditParam";
            this.groupBoxEditParam.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxEditParam.Size = new System.Drawing.Size(768, 137);
            this.groupBoxEditParam.TabIndex = 12;
            this.groupBoxEditParam.TabStop = false;
            this.groupBoxEditParam.Text = "TCP/IP Setting";
            // 
            // textBoxDefaultGateway
            // 
            this.textBoxDefaultGateway.Location = new System.Drawing.Point(116, 96);
            this.textBoxDefaultGateway.Name = "textBoxDefaultGateway";
            this.textBoxDefaultGateway.Size = new System.Drawing.Size(128, 18);
            this.textBoxDefaultGateway.TabIndex = 16;
            this.textBoxDefaultGateway.ToolTipText = global::ConfigViewSPM.Properties.Resources.InvalidDay;
            // 
            // textBoxSubnetMask
            // 
            this.textBoxSubnetMask.Location = new System.Drawing.Point(116, 58);
            this.textBoxSubnetMask.Name = "textBoxSubnetMask";
            this.textBoxSubnetMask.Size = new System.Drawing.Size(128, 18);
            this.textBoxSubnetMask.TabIndex = 15;
            this.textBoxSubnetMask.ToolTipText = global::ConfigViewSPM.Properties.Resources.InvalidDay;
            // 
            // textBoxIPAdress
            // 
            this.textBoxIPAdress.Location = new System.Drawing.Point(116, 23);
            this.textBoxIPAdress.Name = "textBoxIPAdress";
            this.textBoxIPAdress.Size = new System.Drawing.Size(128, 18);
            this.textBoxIPAdress.TabIndex = 14;
            this.textBoxIPAdress.ToolTipText = global::ConfigViewSPM.Properties.Resources.InvalidDay;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Subnet Mask:";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(18, 28);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(61, 13);
            this.lblIPAddress.TabIndex = 6;
            this.lblIPAddress.Text = "IP Address:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Default Gateway:";
            // 
            // hdrParameter
            // 
            this.hdrParameter.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.hdrParameter.HeaderText = "Parameters";
            this.hdrParameter.Name = "hdrParameter";
            this.hdrParameter.ReadOnly = true;
            this.hdrParameter.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // EthernetGatewayConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Ethernet Module";
            this.Name = "EthernetGatewayConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Configuration_Child;
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.EthernetGatewayConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.EthernetGatewayConfigFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.generalGbx.ResumeLayout(false);
            this.generalGbx.PerformLayout();
            this.pnlReadOnlyParam.ResumeLayout(false);
            this.groupBoxReadonlyParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEhternetInfo)).EndInit();
            this.groupBoxEditParam.ResumeLayout(false);
            this.groupBoxEditParam.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private ConfigViewSPM.Forms.TCPIPSettingForm tcpipSettingForm;

        private const int noOfParam = 6;
        private System.Windows.Forms.Timer saveSnapshotLabelTmr;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.GroupBox generalGbx;
        private System.Windows.Forms.Panel pnlReadOnlyParam;
        private System.Windows.Forms.GroupBox groupBoxReadonlyParam;
        private System.Windows.Forms.DataGridView dgvEhternetInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrParameter;
        private System.Windows.Forms.GroupBox groupBoxEditParam;
        private iptb.IPTextBox textBoxDefaultGateway;
        private iptb.IPTextBox textBoxSubnetMask;
        private iptb.IPTextBox textBoxIPAdress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label label2;
        private Evnevio.Components.Common.FadingLabel readingErrorMsgLbl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ethernetParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn ethernetParamValue;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
