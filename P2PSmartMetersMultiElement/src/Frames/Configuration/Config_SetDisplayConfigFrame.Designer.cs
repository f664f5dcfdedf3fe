namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    partial class Config_SetDisplayConfigFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_SetDisplayConfigFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxDisplayConfig = new System.Windows.Forms.GroupBox();
            this.lblAvailable = new System.Windows.Forms.Label();
            this.lstbxAvailable = new System.Windows.Forms.ListBox();
            this.btnAddDisplay = new System.Windows.Forms.Button();
            this.btnRemoveDisplay = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.lblConfigured = new System.Windows.Forms.Label();
            this.grdDisplayList = new System.Windows.Forms.DataGridView();
            this.colDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisplayCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisplayIdentifier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxDisplayConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDisplayList)).BeginInit();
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
            this.contentPanel.Controls.Add(this.grpbxDisplayConfig);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxDisplayConfig
            // 
            this.grpbxDisplayConfig.Controls.Add(this.lblAvailable);
            this.grpbxDisplayConfig.Controls.Add(this.lstbxAvailable);
            this.grpbxDisplayConfig.Controls.Add(this.btnAddDisplay);
            this.grpbxDisplayConfig.Controls.Add(this.btnRemoveDisplay);
            this.grpbxDisplayConfig.Controls.Add(this.btnMoveUp);
            this.grpbxDisplayConfig.Controls.Add(this.btnMoveDown);
            this.grpbxDisplayConfig.Controls.Add(this.lblConfigured);
            this.grpbxDisplayConfig.Controls.Add(this.grdDisplayList);
            this.grpbxDisplayConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxDisplayConfig.Location = new System.Drawing.Point(0, 0);
            this.grpbxDisplayConfig.Name = "grpbxDisplayConfig";
            this.grpbxDisplayConfig.Size = new System.Drawing.Size(576, 330);
            this.grpbxDisplayConfig.TabIndex = 0;
            this.grpbxDisplayConfig.TabStop = false;
            this.grpbxDisplayConfig.Text = "Display Configuration";
            // 
            // lblAvailable
            // 
            this.lblAvailable.AutoSize = true;
            this.lblAvailable.Location = new System.Drawing.Point(15, 22);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(96, 13);
            this.lblAvailable.TabIndex = 0;
            this.lblAvailable.Text = "Available Displays";
            // 
            // lstbxAvailable
            // 
            this.lstbxAvailable.FormattingEnabled = true;
            this.lstbxAvailable.Location = new System.Drawing.Point(15, 40);
            this.lstbxAvailable.Name = "lstbxAvailable";
            this.lstbxAvailable.Size = new System.Drawing.Size(200, 277);
            this.lstbxAvailable.TabIndex = 1;
            // 
            // btnAddDisplay
            // 
            this.btnAddDisplay.Location = new System.Drawing.Point(225, 80);
            this.btnAddDisplay.Name = "btnAddDisplay";
            this.btnAddDisplay.Size = new System.Drawing.Size(75, 23);
            this.btnAddDisplay.TabIndex = 2;
            this.btnAddDisplay.Text = "Add >>";
            this.btnAddDisplay.UseVisualStyleBackColor = true;
            this.btnAddDisplay.Click += new System.EventHandler(this.btnAddDisplay_Click);
            // 
            // btnRemoveDisplay
            // 
            this.btnRemoveDisplay.Location = new System.Drawing.Point(225, 110);
            this.btnRemoveDisplay.Name = "btnRemoveDisplay";
            this.btnRemoveDisplay.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveDisplay.TabIndex = 3;
            this.btnRemoveDisplay.Text = "<< Remove";
            this.btnRemoveDisplay.UseVisualStyleBackColor = true;
            this.btnRemoveDisplay.Click += new System.EventHandler(this.btnRemoveDisplay_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Location = new System.Drawing.Point(225, 160);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btnMoveUp.TabIndex = 4;
            this.btnMoveUp.Text = "Up";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Location = new System.Drawing.Point(225, 190);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btnMoveDown.TabIndex = 5;
            this.btnMoveDown.Text = "Down";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // lblConfigured
            // 
            this.lblConfigured.AutoSize = true;
            this.lblConfigured.Location = new System.Drawing.Point(310, 22);
            this.lblConfigured.Name = "lblConfigured";
            this.lblConfigured.Size = new System.Drawing.Size(105, 13);
            this.lblConfigured.TabIndex = 6;
            this.lblConfigured.Text = "Configured Displays";
            // 
            // grdDisplayList
            // 
            this.grdDisplayList.AllowUserToAddRows = false;
            this.grdDisplayList.AllowUserToDeleteRows = false;
            this.grdDisplayList.AllowUserToResizeRows = false;
            this.grdDisplayList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDisplayList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDisplayName,
            this.colDisplayCode,
            this.colDisplayIdentifier});
            this.grdDisplayList.Location = new System.Drawing.Point(310, 40);
            this.grdDisplayList.MultiSelect = false;
            this.grdDisplayList.Name = "grdDisplayList";
            this.grdDisplayList.RowHeadersVisible = false;
            this.grdDisplayList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdDisplayList.Size = new System.Drawing.Size(255, 277);
            this.grdDisplayList.TabIndex = 7;
            // 
            // colDisplayName
            // 
            this.colDisplayName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDisplayName.HeaderText = "Display Name";
            this.colDisplayName.Name = "colDisplayName";
            this.colDisplayName.ReadOnly = true;
            this.colDisplayName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDisplayCode
            // 
            this.colDisplayCode.HeaderText = "Display Code";
            this.colDisplayCode.Name = "colDisplayCode";
            this.colDisplayCode.ReadOnly = true;
            this.colDisplayCode.Visible = false;
            // 
            // colDisplayIdentifier
            // 
            this.colDisplayIdentifier.HeaderText = "Display Identifier";
            this.colDisplayIdentifier.Name = "colDisplayIdentifier";
            this.colDisplayIdentifier.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDisplayIdentifier.Width = 90;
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
            // Config_SetDisplayConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Display Configuration";
            this.Name = "Config_SetDisplayConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxDisplayConfig.ResumeLayout(false);
            this.grpbxDisplayConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDisplayList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox grpbxDisplayConfig;
        private System.Windows.Forms.Label lblAvailable;
        private System.Windows.Forms.ListBox lstbxAvailable;
        private System.Windows.Forms.Button btnAddDisplay;
        private System.Windows.Forms.Button btnRemoveDisplay;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Label lblConfigured;
        private System.Windows.Forms.DataGridView grdDisplayList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayIdentifier;
    }
}
