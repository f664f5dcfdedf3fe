namespace IxraRen.Frames.Config
{
    partial class IODefinitionFrame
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IODefinitionFrame));
            this.btnAdd = new System.Windows.Forms.Button();
            this.tbcIODefinition = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grpbxEnergyChannel = new System.Windows.Forms.GroupBox();
            this.cmbbxMultiplier = new System.Windows.Forms.ComboBox();
            this.cmbbxEnergyChannel = new System.Windows.Forms.ComboBox();
            this.lblMultiplier = new System.Windows.Forms.Label();
            this.lblChannel = new System.Windows.Forms.Label();
            this.cmbbxOutputNo = new System.Windows.Forms.ComboBox();
            this.lblOuputNo = new System.Windows.Forms.Label();
            this.cmbbxOutputFunction = new System.Windows.Forms.ComboBox();
            this.lblFunction = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpbxPeriod = new System.Windows.Forms.GroupBox();
            this.lblInMinutes = new System.Windows.Forms.Label();
            this.cmbPeriods = new System.Windows.Forms.ComboBox();
            this.lblPeriods = new System.Windows.Forms.Label();
            this.lblInputNo = new System.Windows.Forms.Label();
            this.cmbbxInputFunct = new System.Windows.Forms.ComboBox();
            this.cmbbxInputNo = new System.Windows.Forms.ComboBox();
            this.lblInputFunction = new System.Windows.Forms.Label();
            this.dgrvIODefinition = new System.Windows.Forms.DataGridView();
            this.pnlIO = new System.Windows.Forms.Panel();
            this.lblDelete = new System.Windows.Forms.Label();
            this.pnlDataCommCaption = new System.Windows.Forms.Panel();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.bsrc = new System.Windows.Forms.BindingSource(this.components);
            this.toolTipIODefination = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tbcIODefinition.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grpbxEnergyChannel.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpbxPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrvIODefinition)).BeginInit();
            this.pnlIO.SuspendLayout();
            this.pnlDataCommCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsrc)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.applyBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.applyBtn.Enabled = true;
            this.applyBtn.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.applyBtn.Location = new System.Drawing.Point(1130, 0);
            this.applyBtn.Size = new System.Drawing.Size(84, 28);
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 904);
            this.bottomPanel.MinimumSize = new System.Drawing.Size(2, 30);
            this.bottomPanel.Size = new System.Drawing.Size(1216, 30);
            // 
            // readBtn
            // 
            this.readBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.readBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.readBtn.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readBtn.Location = new System.Drawing.Point(1015, 0);
            this.readBtn.Size = new System.Drawing.Size(115, 28);
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.dgrvIODefinition);
            this.contentPanel.Controls.Add(this.pnlIO);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(3, 193);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 19;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tbcIODefinition
            // 
            this.tbcIODefinition.Controls.Add(this.tabPage1);
            this.tbcIODefinition.Controls.Add(this.tabPage2);
            this.tbcIODefinition.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbcIODefinition.Location = new System.Drawing.Point(0, 21);
            this.tbcIODefinition.Name = "tbcIODefinition";
            this.tbcIODefinition.SelectedIndex = 0;
            this.tbcIODefinition.Size = new System.Drawing.Size(1216, 166);
            this.tbcIODefinition.TabIndex = 17;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grpbxEnergyChannel);
            this.tabPage1.Controls.Add(this.cmbbxOutputNo);
            this.tabPage1.Controls.Add(this.lblOuputNo);
            this.tabPage1.Controls.Add(this.cmbbxOutputFunction);
            this.tabPage1.Controls.Add(this.lblFunction);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1208, 140);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Output";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grpbxEnergyChannel
            // 
            this.grpbxEnergyChannel.AutoSize = true;
            this.grpbxEnergyChannel.Controls.Add(this.cmbbxMultiplier);
            this.grpbxEnergyChannel.Controls.Add(this.cmbbxEnergyChannel);
            this.grpbxEnergyChannel.Controls.Add(this.lblMultiplier);
            this.grpbxEnergyChannel.Controls.Add(this.lblChannel);
            this.grpbxEnergyChannel.Location = new System.Drawing.Point(3, 57);
            this.grpbxEnergyChannel.Name = "grpbxEnergyChannel";
            this.grpbxEnergyChannel.Size = new System.Drawing.Size(548, 84);
            this.grpbxEnergyChannel.TabIndex = 14;
            this.grpbxEnergyChannel.TabStop = false;
            this.grpbxEnergyChannel.Visible = false;
            // 
            // cmbbxMultiplier
            // 
            this.cmbbxMultiplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbxMultiplier.FormattingEnabled = true;
            this.cmbbxMultiplier.Location = new System.Drawing.Point(117, 44);
            this.cmbbxMultiplier.Name = "cmbbxMultiplier";
            this.cmbbxMultiplier.Size = new System.Drawing.Size(70, 21);
            this.cmbbxMultiplier.TabIndex = 7;
            // 
            // cmbbxEnergyChannel
            // 
            this.cmbbxEnergyChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbxEnergyChannel.FormattingEnabled = true;
            this.cmbbxEnergyChannel.Location = new System.Drawing.Point(117, 13);
            this.cmbbxEnergyChannel.Name = "cmbbxEnergyChannel";
            this.cmbbxEnergyChannel.Size = new System.Drawing.Size(310, 21);
            this.cmbbxEnergyChannel.TabIndex = 6;
            // 
            // lblMultiplier
            // 
            this.lblMultiplier.AutoSize = true;
            this.lblMultiplier.Location = new System.Drawing.Point(6, 46);
            this.lblMultiplier.Name = "lblMultiplier";
            this.lblMultiplier.Size = new System.Drawing.Size(51, 13);
            this.lblMultiplier.TabIndex = 5;
            this.lblMultiplier.Text = "Multiplier:";
            // 
            // lblChannel
            // 
            this.lblChannel.AutoSize = true;
            this.lblChannel.Location = new System.Drawing.Point(6, 16);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Size = new System.Drawing.Size(49, 13);
            this.lblChannel.TabIndex = 4;
            this.lblChannel.Text = "Channel:";
            // 
            // cmbbxOutputNo
            // 
            this.cmbbxOutputNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbxOutputNo.FormattingEnabled = true;
            this.cmbbxOutputNo.Location = new System.Drawing.Point(120, 9);
            this.cmbbxOutputNo.Name = "cmbbxOutputNo";
            this.cmbbxOutputNo.Size = new System.Drawing.Size(206, 21);
            this.cmbbxOutputNo.TabIndex = 12;
            // 
            // lblOuputNo
            // 
            this.lblOuputNo.AutoSize = true;
            this.lblOuputNo.Location = new System.Drawing.Point(6, 12);
            this.lblOuputNo.Name = "lblOuputNo";
            this.lblOuputNo.Size = new System.Drawing.Size(108, 13);
            this.lblOuputNo.TabIndex = 10;
            this.lblOuputNo.Text = "Pulse Output Number";
            // 
            // cmbbxOutputFunction
            // 
            this.cmbbxOutputFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbxOutputFunction.FormattingEnabled = true;
            this.cmbbxOutputFunction.Location = new System.Drawing.Point(120, 35);
            this.cmbbxOutputFunction.Name = "cmbbxOutputFunction";
            this.cmbbxOutputFunction.Size = new System.Drawing.Size(206, 21);
            this.cmbbxOutputFunction.TabIndex = 13;
            this.cmbbxOutputFunction.SelectedIndexChanged += new System.EventHandler(this.cmbbxOutputFunction_SelectedIndexChanged);
            // 
            // lblFunction
            // 
            this.lblFunction.AutoSize = true;
            this.lblFunction.Location = new System.Drawing.Point(6, 38);
            this.lblFunction.Name = "lblFunction";
            this.lblFunction.Size = new System.Drawing.Size(51, 13);
            this.lblFunction.TabIndex = 11;
            this.lblFunction.Text = "Function:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grpbxPeriod);
            this.tabPage2.Controls.Add(this.lblInputNo);
            this.tabPage2.Controls.Add(this.cmbbxInputFunct);
            this.tabPage2.Controls.Add(this.cmbbxInputNo);
            this.tabPage2.Controls.Add(this.lblInputFunction);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1208, 140);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Input";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grpbxPeriod
            // 
            this.grpbxPeriod.AutoSize = true;
            this.grpbxPeriod.Controls.Add(this.lblInMinutes);
            this.grpbxPeriod.Controls.Add(this.cmbPeriods);
            this.grpbxPeriod.Controls.Add(this.lblPeriods);
            this.grpbxPeriod.Location = new System.Drawing.Point(9, 66);
            this.grpbxPeriod.Name = "grpbxPeriod";
            this.grpbxPeriod.Size = new System.Drawing.Size(547, 53);
            this.grpbxPeriod.TabIndex = 18;
            this.grpbxPeriod.TabStop = false;
            this.grpbxPeriod.Visible = false;
            // 
            // lblInMinutes
            // 
            this.lblInMinutes.AutoSize = true;
            this.lblInMinutes.Location = new System.Drawing.Point(335, 16);
            this.lblInMinutes.Name = "lblInMinutes";
            this.lblInMinutes.Size = new System.Drawing.Size(56, 13);
            this.lblInMinutes.TabIndex = 7;
            this.lblInMinutes.Text = "In Minutes";
            // 
            // cmbPeriods
            // 
            this.cmbPeriods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriods.FormattingEnabled = true;
            this.cmbPeriods.Location = new System.Drawing.Point(111, 13);
            this.cmbPeriods.Name = "cmbPeriods";
            this.cmbPeriods.Size = new System.Drawing.Size(205, 21);
            this.cmbPeriods.TabIndex = 6;
            // 
            // lblPeriods
            // 
            this.lblPeriods.AutoSize = true;
            this.lblPeriods.Location = new System.Drawing.Point(6, 16);
            this.lblPeriods.Name = "lblPeriods";
            this.lblPeriods.Size = new System.Drawing.Size(37, 13);
            this.lblPeriods.TabIndex = 4;
            this.lblPeriods.Text = "Period";
            // 
            // lblInputNo
            // 
            this.lblInputNo.AutoSize = true;
            this.lblInputNo.Location = new System.Drawing.Point(9, 14);
            this.lblInputNo.Name = "lblInputNo";
            this.lblInputNo.Size = new System.Drawing.Size(59, 13);
            this.lblInputNo.TabIndex = 14;
            this.lblInputNo.Text = "Input Num:";
            // 
            // cmbbxInputFunct
            // 
            this.cmbbxInputFunct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbxInputFunct.FormattingEnabled = true;
            this.cmbbxInputFunct.Location = new System.Drawing.Point(120, 39);
            this.cmbbxInputFunct.Name = "cmbbxInputFunct";
            this.cmbbxInputFunct.Size = new System.Drawing.Size(206, 21);
            this.cmbbxInputFunct.TabIndex = 17;
            this.cmbbxInputFunct.SelectedIndexChanged += new System.EventHandler(this.cmbbxInputFunct_SelectedIndexChanged);
            // 
            // cmbbxInputNo
            // 
            this.cmbbxInputNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbxInputNo.FormattingEnabled = true;
            this.cmbbxInputNo.Location = new System.Drawing.Point(120, 11);
            this.cmbbxInputNo.Name = "cmbbxInputNo";
            this.cmbbxInputNo.Size = new System.Drawing.Size(206, 21);
            this.cmbbxInputNo.TabIndex = 16;
            // 
            // lblInputFunction
            // 
            this.lblInputFunction.AutoSize = true;
            this.lblInputFunction.Location = new System.Drawing.Point(8, 39);
            this.lblInputFunction.Name = "lblInputFunction";
            this.lblInputFunction.Size = new System.Drawing.Size(51, 13);
            this.lblInputFunction.TabIndex = 15;
            this.lblInputFunction.Text = "Function:";
            // 
            // dgrvIODefinition
            // 
            this.dgrvIODefinition.AllowUserToAddRows = false;
            this.dgrvIODefinition.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgrvIODefinition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrvIODefinition.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgrvIODefinition.Location = new System.Drawing.Point(0, 219);
            this.dgrvIODefinition.MultiSelect = false;
            this.dgrvIODefinition.Name = "dgrvIODefinition";
            this.dgrvIODefinition.ReadOnly = true;
            this.dgrvIODefinition.Size = new System.Drawing.Size(1216, 186);
            this.dgrvIODefinition.TabIndex = 19;
            this.dgrvIODefinition.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgrvIODefinition_UserDeletedRow);
            this.dgrvIODefinition.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgrvIODefinition_UserDeletingRow);
            // 
            // pnlIO
            // 
            this.pnlIO.AutoSize = true;
            this.pnlIO.Controls.Add(this.lblDelete);
            this.pnlIO.Controls.Add(this.tbcIODefinition);
            this.pnlIO.Controls.Add(this.btnAdd);
            this.pnlIO.Controls.Add(this.pnlDataCommCaption);
            this.pnlIO.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlIO.Location = new System.Drawing.Point(0, 0);
            this.pnlIO.Name = "pnlIO";
            this.pnlIO.Size = new System.Drawing.Size(1216, 219);
            this.pnlIO.TabIndex = 20;
            // 
            // lblDelete
            // 
            this.lblDelete.AutoSize = true;
            this.lblDelete.Location = new System.Drawing.Point(86, 198);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new System.Drawing.Size(67, 13);
            this.lblDelete.TabIndex = 20;
            this.lblDelete.Text = "PRESS DEL";
            // 
            // pnlDataCommCaption
            // 
            this.pnlDataCommCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDataCommCaption.Controls.Add(this.FdgLblErrorMsg);
            this.pnlDataCommCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDataCommCaption.Location = new System.Drawing.Point(0, 0);
            this.pnlDataCommCaption.Name = "pnlDataCommCaption";
            this.pnlDataCommCaption.Size = new System.Drawing.Size(1216, 21);
            this.pnlDataCommCaption.TabIndex = 21;
            // 
            // FdgLblErrorMsg
            // 
            this.FdgLblErrorMsg.AutoSize = true;
            this.FdgLblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblErrorMsg.ChangeRate = -5;
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FdgLblErrorMsg.ForeColor = System.Drawing.Color.Green;
            this.FdgLblErrorMsg.HeightAutoResize = false;
            this.FdgLblErrorMsg.Interval = 16;
            this.FdgLblErrorMsg.Location = new System.Drawing.Point(2, 1);
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            this.FdgLblErrorMsg.Size = new System.Drawing.Size(77, 14);
            this.FdgLblErrorMsg.TabIndex = 0;
            this.FdgLblErrorMsg.Text = "fadingLabel1";
            // 
            // IODefinitionFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Caption = "Digital I/O and Alarms";
            this.Name = "IODefinitionFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.IODefinitionFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.tbcIODefinition.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.grpbxEnergyChannel.ResumeLayout(false);
            this.grpbxEnergyChannel.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.grpbxPeriod.ResumeLayout(false);
            this.grpbxPeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrvIODefinition)).EndInit();
            this.pnlIO.ResumeLayout(false);
            this.pnlIO.PerformLayout();
            this.pnlDataCommCaption.ResumeLayout(false);
            this.pnlDataCommCaption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsrc)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TabControl tbcIODefinition;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox grpbxEnergyChannel;
        private System.Windows.Forms.ComboBox cmbbxMultiplier;
        private System.Windows.Forms.ComboBox cmbbxEnergyChannel;
        private System.Windows.Forms.Label lblMultiplier;
        private System.Windows.Forms.Label lblChannel;
        private System.Windows.Forms.ComboBox cmbbxOutputNo;
        private System.Windows.Forms.Label lblOuputNo;
        private System.Windows.Forms.ComboBox cmbbxOutputFunction;
        private System.Windows.Forms.Label lblFunction;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox grpbxPeriod;
        private System.Windows.Forms.Label lblInMinutes;
        private System.Windows.Forms.ComboBox cmbPeriods;
        private System.Windows.Forms.Label lblPeriods;
        private System.Windows.Forms.Label lblInputNo;
        private System.Windows.Forms.ComboBox cmbbxInputFunct;
        private System.Windows.Forms.ComboBox cmbbxInputNo;
        private System.Windows.Forms.Label lblInputFunction;
        private System.Windows.Forms.DataGridView dgrvIODefinition;
        private System.Windows.Forms.BindingSource bsrc;
        private System.Windows.Forms.Label lblDelete;
        private System.Windows.Forms.Panel pnlIO;
        private System.Windows.Forms.Panel pnlDataCommCaption;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.ToolTip toolTipIODefination;
    }
}
