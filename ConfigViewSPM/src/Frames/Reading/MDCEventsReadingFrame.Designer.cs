namespace ConfigViewSPM.Frames.Reading
{
    partial class MDCEventsReadingFrame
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
            this.selectionGbx = new System.Windows.Forms.GroupBox();
            this.readValuesBtn = new System.Windows.Forms.Button();
            this.saveSnapshotFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.saveSnapshotBtn = new System.Windows.Forms.Button();
            this.grpBxLastOccurredEvents = new System.Windows.Forms.GroupBox();
            this.mDCEventsLvw = new System.Windows.Forms.ListView();
            this.EventNo = new System.Windows.Forms.ColumnHeader();
            this.RelayNo = new System.Windows.Forms.ColumnHeader();
            this.RelayStatus = new System.Windows.Forms.ColumnHeader();
            this.PresentLoad = new System.Windows.Forms.ColumnHeader();
            this.OccurenceTime = new System.Windows.Forms.ColumnHeader();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveSnapshotLabelTmr = new System.Windows.Forms.Timer(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.selectionGbx.SuspendLayout();
            this.grpBxLastOccurredEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpBxLastOccurredEvents);
            this.contentPanel.Controls.Add(this.selectionGbx);
            this.contentPanel.Size = new System.Drawing.Size(576, 408);
            // 
            // selectionGbx
            // 
            this.selectionGbx.Controls.Add(this.readValuesBtn);
            this.selectionGbx.Controls.Add(this.saveSnapshotFLl);
            this.selectionGbx.Controls.Add(this.readingErrorFLl);
            this.selectionGbx.Controls.Add(this.saveSnapshotBtn);
            this.selectionGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectionGbx.Location = new System.Drawing.Point(0, 0);
            this.selectionGbx.Name = "selectionGbx";
            this.selectionGbx.Size = new System.Drawing.Size(576, 73);
            this.selectionGbx.TabIndex = 1;
            this.selectionGbx.TabStop = false;
            // 
            // readValuesBtn
            // 
            this.readValuesBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.readValuesBtn.Location = new System.Drawing.Point(385, 11);
            this.readValuesBtn.Name = "readValuesBtn";
            this.readValuesBtn.Size = new System.Drawing.Size(90, 23);
            this.readValuesBtn.TabIndex = 0;
            this.readValuesBtn.Text = "&Read Values";
            this.toolTip.SetToolTip(this.readValuesBtn, "Read the last occurred MDC events in the meter");
            this.readValuesBtn.UseVisualStyleBackColor = true;
            this.readValuesBtn.Click += new System.EventHandler(this.readValuesBtn_Click);
            // 
            // saveSnapshotFLl
            // 
            this.saveSnapshotFLl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotFLl.BackColor = System.Drawing.Color.Transparent;
            this.saveSnapshotFLl.ChangeRate = -2;
            this.saveSnapshotFLl.FadingEnabled = true;
            this.saveSnapshotFLl.HeightAutoResize = true;
            this.saveSnapshotFLl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveSnapshotFLl.Interval = 16;
            this.saveSnapshotFLl.Location = new System.Drawing.Point(354, 37);
            this.saveSnapshotFLl.MinimumSize = new System.Drawing.Size(204, 13);
            this.saveSnapshotFLl.Name = "saveSnapshotFLl";
            this.saveSnapshotFLl.Size = new System.Drawing.Size(216, 13);
            this.saveSnapshotFLl.TabIndex = 11;
            this.saveSnapshotFLl.Text = "Snapshot saved at 30/06/2010 15:29:00";
            this.saveSnapshotFLl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveSnapshotFLl.Visible = false;
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.ChangeRate = -2;
            this.readingErrorFLl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(3, 54);
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(570, 16);
            this.readingErrorFLl.TabIndex = 6;
            this.readingErrorFLl.Text = "Unable to read parameters from the meter!";
            this.readingErrorFLl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // saveSnapshotBtn
            // 
            this.saveSnapshotBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotBtn.Enabled = false;
            this.saveSnapshotBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveSnapshotBtn.Location = new System.Drawing.Point(480, 11);
            this.saveSnapshotBtn.Name = "saveSnapshotBtn";
            this.saveSnapshotBtn.Size = new System.Drawing.Size(90, 23);
            this.saveSnapshotBtn.TabIndex = 1;
            this.saveSnapshotBtn.Text = "Save &Snapshot";
            this.saveSnapshotBtn.UseVisualStyleBackColor = true;
            this.saveSnapshotBtn.Click += new System.EventHandler(this.saveSnapshotBtn_Click);
            // 
            // grpBxLastOccurredEvents
            // 
            this.grpBxLastOccurredEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBxLastOccurredEvents.Controls.Add(this.mDCEventsLvw);
            this.grpBxLastOccurredEvents.Location = new System.Drawing.Point(0, 73);
            this.grpBxLastOccurredEvents.Name = "grpBxLastOccurredEvents";
            this.grpBxLastOccurredEvents.Size = new System.Drawing.Size(576, 290);
            this.grpBxLastOccurredEvents.TabIndex = 3;
            this.grpBxLastOccurredEvents.TabStop = false;
            this.grpBxLastOccurredEvents.Text = "Last Occurred Events";
            // 
            // mDCEventsLvw
            // 
            this.mDCEventsLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.EventNo,
            this.RelayNo,
            this.RelayStatus,
            this.PresentLoad,
            this.OccurenceTime});
            this.mDCEventsLvw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mDCEventsLvw.GridLines = true;
            this.mDCEventsLvw.Location = new System.Drawing.Point(3, 16);
            this.mDCEventsLvw.Name = "mDCEventsLvw";
            this.mDCEventsLvw.Size = new System.Drawing.Size(570, 271);
            this.mDCEventsLvw.TabIndex = 0;
            this.mDCEventsLvw.UseCompatibleStateImageBehavior = false;
            this.mDCEventsLvw.View = System.Windows.Forms.View.Details;
            // 
            // EventNo
            // 
            this.EventNo.Text = "Events";
            // 
            // RelayNo
            // 
            this.RelayNo.Text = "Relay Number";
            this.RelayNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RelayNo.Width = 139;
            // 
            // RelayStatus
            // 
            this.RelayStatus.Text = "Relay Status";
            this.RelayStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RelayStatus.Width = 119;
            // 
            // PresentLoad
            // 
            this.PresentLoad.Text = "Present Load";
            this.PresentLoad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PresentLoad.Width = 127;
            // 
            // OccurenceTime
            // 
            this.OccurenceTime.Text = "Occurence Time";
            this.OccurenceTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.OccurenceTime.Width = 112;
            // 
            // saveSnapshotLabelTmr
            // 
            this.saveSnapshotLabelTmr.Interval = 10000;
            // 
            // MDCEventsReadingFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Caption = "MDC Events";
            this.Name = "MDCEventsReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ConfigViewSPM.Properties.Resources.Reading_Child;
            this.VisibleChanged += new System.EventHandler(this.MDCEventsReadingFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.selectionGbx.ResumeLayout(false);
            this.grpBxLastOccurredEvents.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox selectionGbx;
        private System.Windows.Forms.Button readValuesBtn;
        private Evnevio.Components.Common.FadingLabel saveSnapshotFLl;
        private Evnevio.Components.Common.FadingLabel readingErrorFLl;
        private System.Windows.Forms.Button saveSnapshotBtn;
        private System.Windows.Forms.GroupBox grpBxLastOccurredEvents;
        private System.Windows.Forms.ListView mDCEventsLvw;
        private System.Windows.Forms.ColumnHeader EventNo;
        private System.Windows.Forms.ColumnHeader RelayNo;
        private System.Windows.Forms.ColumnHeader RelayStatus;
        private System.Windows.Forms.ColumnHeader PresentLoad;
        private System.Windows.Forms.ColumnHeader OccurenceTime;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Timer saveSnapshotLabelTmr;
    }
}
