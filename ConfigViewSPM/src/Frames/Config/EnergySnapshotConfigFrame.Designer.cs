namespace ConfigViewSPM.Frames.Config
{
    partial class EnergySnapshotConfigFrame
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
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.dataLoggingTimeDtp = new System.Windows.Forms.DateTimePicker();
            this.deselectAllBtn = new System.Windows.Forms.Button();
            this.selectAllBtn = new System.Windows.Forms.Button();
            this.energySelectionLbx = new System.Windows.Forms.CheckedListBox();
            this.dataLoggingGbx = new System.Windows.Forms.GroupBox();
            this.dataLoggingTimeLbl = new System.Windows.Forms.Label();
            this.dailyEnergySnapshotsGbx = new System.Windows.Forms.GroupBox();
            this.readingErrorMessageLbl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.dataLoggingGbx.SuspendLayout();
            this.dailyEnergySnapshotsGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(449, 6);
            this.applyBtn.Size = new System.Drawing.Size(110, 23);
            this.applyBtn.Text = "&Apply";
            this.toolTip.SetToolTip(this.applyBtn, "Write the configuration to the meter");
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Enabled = false;
            this.readBtn.Location = new System.Drawing.Point(332, 6);
            this.readBtn.Size = new System.Drawing.Size(111, 23);
            this.readBtn.Text = "&Read configuration";
            this.toolTip.SetToolTip(this.readBtn, "Read configuration from the meter");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.dataLoggingGbx);
            this.contentPanel.Controls.Add(this.dailyEnergySnapshotsGbx);
            this.contentPanel.Controls.Add(this.readingErrorMessageLbl);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(11, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 3;
            this.previousBtn.Text = "&Previous";
            this.toolTip.SetToolTip(this.previousBtn, "Move to the previous section");
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(92, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 4;
            this.nextBtn.Text = "&Next";
            this.toolTip.SetToolTip(this.nextBtn, "Move to the next section");
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // dataLoggingTimeDtp
            // 
            this.dataLoggingTimeDtp.CustomFormat = "HH:mm";
            this.dataLoggingTimeDtp.Enabled = false;
            this.dataLoggingTimeDtp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dataLoggingTimeDtp.Location = new System.Drawing.Point(333, 21);
            this.dataLoggingTimeDtp.Name = "dataLoggingTimeDtp";
            this.dataLoggingTimeDtp.ShowUpDown = true;
            this.dataLoggingTimeDtp.Size = new System.Drawing.Size(75, 20);
            this.dataLoggingTimeDtp.TabIndex = 3;
            this.toolTip.SetToolTip(this.dataLoggingTimeDtp, "Select the time when the snapshot should be recorded");
            this.dataLoggingTimeDtp.ValueChanged += new System.EventHandler(this.dataLoggingTimeDtp_ValueChanged);
            // 
            // deselectAllBtn
            // 
            this.deselectAllBtn.Enabled = false;
            this.deselectAllBtn.Location = new System.Drawing.Point(98, 264);
            this.deselectAllBtn.Name = "deselectAllBtn";
            this.deselectAllBtn.Size = new System.Drawing.Size(75, 23);
            this.deselectAllBtn.TabIndex = 2;
            this.deselectAllBtn.Text = "Unselect All";
            this.toolTip.SetToolTip(this.deselectAllBtn, "Press this button to unselect all energies in the list above");
            this.deselectAllBtn.UseVisualStyleBackColor = true;
            this.deselectAllBtn.Click += new System.EventHandler(this.deselectAllBtn_Click);
            // 
            // selectAllBtn
            // 
            this.selectAllBtn.Enabled = false;
            this.selectAllBtn.Location = new System.Drawing.Point(17, 264);
            this.selectAllBtn.Name = "selectAllBtn";
            this.selectAllBtn.Size = new System.Drawing.Size(75, 23);
            this.selectAllBtn.TabIndex = 1;
            this.selectAllBtn.Text = "Select All";
            this.toolTip.SetToolTip(this.selectAllBtn, "Press this button to select all energies in the list above");
            this.selectAllBtn.UseVisualStyleBackColor = true;
            this.selectAllBtn.Click += new System.EventHandler(this.selectAllBtn_Click);
            // 
            // energySelectionLbx
            // 
            this.energySelectionLbx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.energySelectionLbx.CheckOnClick = true;
            this.energySelectionLbx.FormattingEnabled = true;
            this.energySelectionLbx.Location = new System.Drawing.Point(17, 29);
            this.energySelectionLbx.Name = "energySelectionLbx";
            this.energySelectionLbx.Size = new System.Drawing.Size(543, 229);
            this.energySelectionLbx.TabIndex = 0;
            this.toolTip.SetToolTip(this.energySelectionLbx, "Select energies for recording snapshots");
            this.energySelectionLbx.SelectedIndexChanged += new System.EventHandler(this.CheckForChanges);
            this.energySelectionLbx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.energySelectionLbx_KeyDown);
            // 
            // dataLoggingGbx
            // 
            this.dataLoggingGbx.Controls.Add(this.dataLoggingTimeDtp);
            this.dataLoggingGbx.Controls.Add(this.dataLoggingTimeLbl);
            this.dataLoggingGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataLoggingGbx.Location = new System.Drawing.Point(0, 312);
            this.dataLoggingGbx.Name = "dataLoggingGbx";
            this.dataLoggingGbx.Size = new System.Drawing.Size(576, 61);
            this.dataLoggingGbx.TabIndex = 3;
            this.dataLoggingGbx.TabStop = false;
            // 
            // dataLoggingTimeLbl
            // 
            this.dataLoggingTimeLbl.AutoSize = true;
            this.dataLoggingTimeLbl.Location = new System.Drawing.Point(14, 25);
            this.dataLoggingTimeLbl.Name = "dataLoggingTimeLbl";
            this.dataLoggingTimeLbl.Size = new System.Drawing.Size(305, 13);
            this.dataLoggingTimeLbl.TabIndex = 0;
            this.dataLoggingTimeLbl.Text = "Snapshot recording time since midnight (in steps of 30 minutes):";
            // 
            // dailyEnergySnapshotsGbx
            // 
            this.dailyEnergySnapshotsGbx.Controls.Add(this.deselectAllBtn);
            this.dailyEnergySnapshotsGbx.Controls.Add(this.selectAllBtn);
            this.dailyEnergySnapshotsGbx.Controls.Add(this.energySelectionLbx);
            this.dailyEnergySnapshotsGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.dailyEnergySnapshotsGbx.Location = new System.Drawing.Point(0, 16);
            this.dailyEnergySnapshotsGbx.Name = "dailyEnergySnapshotsGbx";
            this.dailyEnergySnapshotsGbx.Size = new System.Drawing.Size(576, 296);
            this.dailyEnergySnapshotsGbx.TabIndex = 2;
            this.dailyEnergySnapshotsGbx.TabStop = false;
            this.dailyEnergySnapshotsGbx.Text = "Available Energy Registers";
            // 
            // readingErrorMessageLbl
            // 
            this.readingErrorMessageLbl.BackColor = System.Drawing.Color.Transparent;
            this.readingErrorMessageLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.readingErrorMessageLbl.ChangeRate = 2;
            this.readingErrorMessageLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorMessageLbl.FadingEnabled = true;
            this.readingErrorMessageLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            this.readingErrorMessageLbl.HeightAutoResize = true;
            this.readingErrorMessageLbl.Interval = 16;
            this.readingErrorMessageLbl.Location = new System.Drawing.Point(0, 0);
            this.readingErrorMessageLbl.Name = "readingErrorMessageLbl";
            this.readingErrorMessageLbl.Size = new System.Drawing.Size(576, 16);
            this.readingErrorMessageLbl.TabIndex = 0;
            this.readingErrorMessageLbl.Text = "Error";
            this.readingErrorMessageLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorMessageLbl.Visible = false;
            // 
            // EnergySnapshotConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Energy Snapshots";
            this.MinimumSize = new System.Drawing.Size(380, 430);
            this.Name = "EnergySnapshotConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Configuration_Child;
            this.Load += new System.EventHandler(this.EnergySnapshotConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.EnergySnapshotConfigFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.dataLoggingGbx.ResumeLayout(false);
            this.dataLoggingGbx.PerformLayout();
            this.dailyEnergySnapshotsGbx.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
