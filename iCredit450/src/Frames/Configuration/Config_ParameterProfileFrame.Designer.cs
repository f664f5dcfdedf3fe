using System.Windows.Forms;

namespace iCredit450.Frames.Configuration
{
    partial class Config_ParameterProfileFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_ParameterProfileFrame));
            this.grpbxStandardProfileType = new System.Windows.Forms.GroupBox();
            this.grdProfileParameters = new System.Windows.Forms.DataGridView();
            this.ColProfileParameters = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEnable = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColParameterCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblProfileParameters = new System.Windows.Forms.Label();
            this.lblIntervalPeriod = new System.Windows.Forms.Label();
            this.cmbxIntervalPeriod = new System.Windows.Forms.ComboBox();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxStandardProfileType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProfileParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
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
            this.contentPanel.Controls.Add(this.grpbxStandardProfileType);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxStandardProfileType
            // 
            this.grpbxStandardProfileType.Controls.Add(this.grdProfileParameters);
            this.grpbxStandardProfileType.Controls.Add(this.lblProfileParameters);
            this.grpbxStandardProfileType.Controls.Add(this.lblIntervalPeriod);
            this.grpbxStandardProfileType.Controls.Add(this.cmbxIntervalPeriod);
            this.grpbxStandardProfileType.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxStandardProfileType.Location = new System.Drawing.Point(0, 0);
            this.grpbxStandardProfileType.Name = "grpbxStandardProfileType";
            this.grpbxStandardProfileType.Size = new System.Drawing.Size(1297, 480);
            this.grpbxStandardProfileType.TabIndex = 0;
            this.grpbxStandardProfileType.TabStop = false;
            this.grpbxStandardProfileType.Text = "Standard Profile Type";
            // 
            // grdProfileParameters
            // 
            this.grdProfileParameters.AllowUserToAddRows = false;
            this.grdProfileParameters.AllowUserToDeleteRows = false;
            this.grdProfileParameters.AllowUserToResizeRows = false;
            this.grdProfileParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdProfileParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdProfileParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColProfileParameters,
            this.ColEnable,
            this.ColParameterCode});
            this.grdProfileParameters.Location = new System.Drawing.Point(39, 89);
            this.grdProfileParameters.Name = "grdProfileParameters";
            this.grdProfileParameters.RowHeadersVisible = false;
            this.grdProfileParameters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdProfileParameters.Size = new System.Drawing.Size(1214, 357);
            this.grdProfileParameters.TabIndex = 4;
            // 
            // ColProfileParameters
            // 
            this.ColProfileParameters.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProfileParameters.HeaderText = "Profile Parameters";
            this.ColProfileParameters.Name = "ColProfileParameters";
            this.ColProfileParameters.ReadOnly = true;
            this.ColProfileParameters.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColProfileParameters.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColEnable
            // 
            this.ColEnable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColEnable.FalseValue = "0";
            this.ColEnable.HeaderText = "Enable/Disable";
            this.ColEnable.Name = "ColEnable";
            this.ColEnable.TrueValue = "1";
            // 
            // ColParameterCode
            // 
            this.ColParameterCode.HeaderText = "Parameter Code";
            this.ColParameterCode.Name = "ColParameterCode";
            this.ColParameterCode.ReadOnly = true;
            this.ColParameterCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColParameterCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColParameterCode.Visible = false;
            // 
            // lblProfileParameters
            // 
            this.lblProfileParameters.AutoSize = true;
            this.lblProfileParameters.Location = new System.Drawing.Point(36, 63);
            this.lblProfileParameters.Name = "lblProfileParameters";
            this.lblProfileParameters.Size = new System.Drawing.Size(125, 13);
            this.lblProfileParameters.TabIndex = 3;
            this.lblProfileParameters.Text = "Select Profile Parameters";
            // 
            // lblIntervalPeriod
            // 
            this.lblIntervalPeriod.AutoSize = true;
            this.lblIntervalPeriod.Location = new System.Drawing.Point(36, 36);
            this.lblIntervalPeriod.Name = "lblIntervalPeriod";
            this.lblIntervalPeriod.Size = new System.Drawing.Size(75, 13);
            this.lblIntervalPeriod.TabIndex = 1;
            this.lblIntervalPeriod.Text = "Interval Period";
            // 
            // cmbxIntervalPeriod
            // 
            this.cmbxIntervalPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxIntervalPeriod.FormattingEnabled = true;
            this.cmbxIntervalPeriod.Location = new System.Drawing.Point(148, 33);
            this.cmbxIntervalPeriod.Name = "cmbxIntervalPeriod";
            this.cmbxIntervalPeriod.Size = new System.Drawing.Size(165, 21);
            this.cmbxIntervalPeriod.TabIndex = 0;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 16;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 15;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // Config_ParameterProfileFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Parameter Profile Configuration";
            this.Name = "Config_ParameterProfileFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.Config_ParameterProfileFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxStandardProfileType.ResumeLayout(false);
            this.grpbxStandardProfileType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProfileParameters)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox grpbxStandardProfileType;
        private DataGridView grdProfileParameters;
        private Label lblProfileParameters;
        private Label lblIntervalPeriod;
        private ComboBox cmbxIntervalPeriod;
        private DataGridViewTextBoxColumn ColProfileParameters;
        private DataGridViewCheckBoxColumn ColEnable;
        private DataGridViewTextBoxColumn ColParameterCode;
        private Button nextBtn;
        private Button previousBtn;
    }
}
