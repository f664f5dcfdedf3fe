/*
 * Lists the panel meter's general information after the user asks for a read, and writes the same
 * values to an XML snapshot on request. A read fetches the data through ReadGeneralInformation and
 * fills the list through AddRow. It then builds the snapshot path from the serial number and
 * enables saving; a failure instead reports the message and disables saving. The save button
 * starts disabled and is enabled only after BuildFilename has run, so every save writes to a path
 * built that way. A timer hides the save confirmation after ten seconds.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Evnevio.Components.Common;
using JalnoDor;
using ConfigViewSPM.Common;

namespace ConfigViewSPM.Frames.Reading
{
    /// <summary>
    /// Reads and shows the panel meter's general information (serial number, product code,
    /// software and firmware names, Modbus protocol, external module, LED pulse rate) and saves it
    /// as a snapshot in the plug-in directory.
    /// </summary>
    public class PanelMeterInformationFrame : BaseReadingFrame
    {
        #region Members
        private GroupBox selectionGbx;
        private Button readValuesBtn;
        private Button saveSnapshotBtn;
        private FadingLabel readingErrorFLl;
        private FadingLabel saveSnapshotFLl;
        private ListView meterInfoLvw;
        private ColumnHeader parameterCol;
        private ColumnHeader valueCol;
        private ToolTip toolTip;
        private Timer saveSnapshotLabelTmr;
        private System.ComponentModel.IContainer components = null;

        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Holds only the bare resource file name until BuildFilename turns it into a full path in
        /// the plug-in directory.
        /// </summary>
        private string _fullPathFileName = Properties.Resources.MeterInfoFileName;
        #endregion

        public PanelMeterInformationFrame(PanelMeter panelMeter)
        {
            _panelMeter = panelMeter;
            InitializeComponent();
        }

        public override void SetLanguage(CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);
            SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;
            ResumeLayout();
        }

        private void PanelMeterInformationFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Hides the status of an earlier read when the page is shown again.
                readingErrorFLl.Visible = false;
            }
        }

        private void AddRow(string parameter, string value)
        {
            ListViewItem lvItem = new ListViewItem(parameter);
            lvItem.BackColor = Color.FromArgb(255, 255, 210);
            // Turned off so the value cell keeps the list's own style instead of the item's bold
            // font and yellow background.
            lvItem.UseItemStyleForSubItems = false;
            lvItem.Font = new Font(lvItem.Font, FontStyle.Bold);
            // A null value shows as an empty cell.
            lvItem.SubItems.Add(value ?? string.Empty);
            meterInfoLvw.Items.Add(lvItem);
        }

        /// <summary>
        /// Reads the general information from the meter and lists it; a failed read shows the
        /// reason and leaves saving disabled.
        /// </summary>
        private void readValuesBtn_Click(object sender, EventArgs e)
        {
            // Disabled during the read so it can't be started twice; it is re-enabled on both
            // paths.
            readValuesBtn.Enabled = false;
            readingErrorFLl.Visible = false;
            try
            {
                // Called before the list is cleared, so if it throws, the rows from the previous
                // read stay in place while saving is disabled.
                _panelMeter.ReadGeneralInformation();

                meterInfoLvw.Items.Clear();
                AddRow("Serial Number", _panelMeter.GetSerialNumber());
                AddRow("Product Code", _panelMeter.GetProductCode());
                AddRow("Meter Software", _panelMeter.GetMeterSoftwareName());
                AddRow("Modbus ID", _panelMeter.GetModbusID().ToString());
                AddRow("Modbus Protocol Version", _panelMeter.GetModbusVersion().ToString());
                AddRow("Modbus Protocol Revision", _panelMeter.GetModbusRevision().ToString());
                AddRow("External Module", _panelMeter.GetExternalModule());
                AddRow("Firmware Module 1", _panelMeter.GetFirmwareNameModule1());
                AddRow("Firmware Module 2", _panelMeter.GetFirmwareNameModule2());
                AddRow("Metrological LED Pulse Rate", _panelMeter.GetLedPulseRate().ToString());

                // The name is rebuilt on every successful read, so a different meter's serial
                // number gives a different file.
                BuildFilename();
                toolTip.SetToolTip(saveSnapshotBtn, string.Format(Properties.Resources.SaveSnapshotTooltip, _fullPathFileName));
                // The same fading label carries the success message, in green, with the local time
                // of the read.
                readingErrorFLl.Text = Properties.Resources.MeterInfoReadSuccessful + " " + DateTime.Now;
                readingErrorFLl.ForeColor = Color.Green;
                readingErrorFLl.Visible = true;
                saveSnapshotBtn.Enabled = true;
            }
            catch (Exception exception)
            {
                readingErrorFLl.Text = exception.Message;
                readingErrorFLl.ForeColor = Color.Red;
                readingErrorFLl.Visible = true;
                saveSnapshotBtn.Enabled = false;
            }
            readValuesBtn.Enabled = true;
        }

        /// <summary>
        /// "MeterInfo.xml" with serial 1234 becomes "MeterInfo(1234).xml" in the plug-in directory;
        /// without a serial number the meter's caption is used.
        /// </summary>
        private void BuildFilename()
        {
            string serialNumber = _panelMeter.GetSerialNumber();
            // A null serial falls back to the caption of the meter frame that owns this page's
            // tree node.
            if (serialNumber == null)
            {
                serialNumber = MainFrame.GetMeterFrame(this.treeNode).Caption;
            }
            string baseName = Properties.Resources.MeterInfoFileName;
            // Insert puts the bracketed serial before the last dot, so only the final extension
            // stays after it.
            _fullPathFileName = Path.Combine(MainFrame.GetPlugInDirectory(),
                                             baseName.Insert(baseName.LastIndexOf('.'), string.Format("({0})", serialNumber)));
        }

        private void saveSnapshotBtn_Click(object sender, EventArgs e)
        {
            // Locking on the panel meter instance keeps this save apart from any other code that
            // locks the same object.
            lock (_panelMeter)
            {
                _panelMeter.SaveMetrInfoValues(XmlFileHelper.SaveMode.SnapShot, _fullPathFileName);
                saveSnapshotFLl.Text = string.Format(Properties.Resources.SaveSnapshotText, DateTime.Now.ToString());
                saveSnapshotFLl.Visible = true;
                // Switching the timer off and on restarts its ten-second interval, so each save
                // keeps the label up for the full time.
                saveSnapshotLabelTmr.Enabled = false;
                saveSnapshotLabelTmr.Enabled = true;
            }
        }

        private void saveSnapshotLabelTmr_Tick(object sender, EventArgs e)
        {
            // The timer acts once: it hides the label and then stops itself.
            saveSnapshotFLl.Visible = false;
            saveSnapshotLabelTmr.Enabled = false;
        }

        #region Designer Generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.selectionGbx = new System.Windows.Forms.GroupBox();
            this.readValuesBtn = new System.Windows.Forms.Button();
            this.saveSnapshotBtn = new System.Windows.Forms.Button();
            this.saveSnapshotFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.meterInfoLvw = new System.Windows.Forms.ListView();
            this.parameterCol = new System.Windows.Forms.ColumnHeader();
            this.valueCol = new System.Windows.Forms.ColumnHeader();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveSnapshotLabelTmr = new System.Windows.Forms.Timer(this.components);
            this.contentPanel.SuspendLayout();
            this.selectionGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.meterInfoLvw);
            this.contentPanel.Controls.Add(this.selectionGbx);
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
            this.selectionGbx.Size = new System.Drawing.Size(576, 83);
            this.selectionGbx.TabIndex = 0;
            this.selectionGbx.TabStop = false;
            // 
            // readValuesBtn
            // 
            this.readValuesBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.readValuesBtn.Location = new System.Drawing.Point(384, 11);
            this.readValuesBtn.Name = "readValuesBtn";
            this.readValuesBtn.Size = new System.Drawing.Size(90, 23);
            this.readValuesBtn.TabIndex = 0;
            this.readValuesBtn.Text = "&Read Values";
            this.toolTip.SetToolTip(this.readValuesBtn, "Read the information from the meter");
            this.readValuesBtn.UseVisualStyleBackColor = true;
            this.readValuesBtn.Click += new System.EventHandler(this.readValuesBtn_Click);
            // 
            // saveSnapshotBtn
            // 
            this.saveSnapshotBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotBtn.Enabled = false;
            this.saveSnapshotBtn.Location = new System.Drawing.Point(480, 11);
            this.saveSnapshotBtn.Name = "saveSnapshotBtn";
            this.saveSnapshotBtn.Size = new System.Drawing.Size(90, 23);
            this.saveSnapshotBtn.TabIndex = 1;
            this.saveSnapshotBtn.Text = "Save &Snapshot";
            this.saveSnapshotBtn.UseVisualStyleBackColor = true;
            this.saveSnapshotBtn.Click += new System.EventHandler(this.saveSnapshotBtn_Click);
            // 
            // saveSnapshotFLl
            // 
            this.saveSnapshotFLl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotFLl.BackColor = System.Drawing.Color.Transparent;
            this.saveSnapshotFLl.ChangeRate = 2;
            this.saveSnapshotFLl.FadingEnabled = true;
            this.saveSnapshotFLl.HeightAutoResize = true;
            this.saveSnapshotFLl.Interval = 16;
            this.saveSnapshotFLl.Location = new System.Drawing.Point(354, 37);
            this.saveSnapshotFLl.MinimumSize = new System.Drawing.Size(204, 13);
            this.saveSnapshotFLl.Name = "saveSnapshotFLl";
            this.saveSnapshotFLl.Size = new System.Drawing.Size(216, 13);
            this.saveSnapshotFLl.TabIndex = 2;
            this.saveSnapshotFLl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveSnapshotFLl.Visible = false;
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.ChangeRate = 2;
            this.readingErrorFLl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(3, 64);
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(570, 16);
            this.readingErrorFLl.TabIndex = 3;
            this.readingErrorFLl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // meterInfoLvw
            // 
            this.meterInfoLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.parameterCol,
            this.valueCol});
            this.meterInfoLvw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.meterInfoLvw.GridLines = true;
            this.meterInfoLvw.Location = new System.Drawing.Point(0, 83);
            this.meterInfoLvw.Name = "meterInfoLvw";
            this.meterInfoLvw.Size = new System.Drawing.Size(576, 325);
            this.meterInfoLvw.TabIndex = 1;
            this.meterInfoLvw.UseCompatibleStateImageBehavior = false;
            this.meterInfoLvw.View = System.Windows.Forms.View.Details;
            // 
            // parameterCol
            // 
            this.parameterCol.Text = "Parameter";
            this.parameterCol.Width = 250;
            // 
            // valueCol
            // 
            this.valueCol.Text = "Value";
            this.valueCol.Width = 250;
            // 
            // saveSnapshotLabelTmr
            // 
            this.saveSnapshotLabelTmr.Interval = 10000;
            this.saveSnapshotLabelTmr.Tick += new System.EventHandler(this.saveSnapshotLabelTmr_Tick);
            // 
            // PanelMeterInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Panel Meter Information";
            this.Name = "PanelMeterInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Reading_Child;
            this.VisibleChanged += new System.EventHandler(this.PanelMeterInformationFrame_VisibleChanged);
            this.contentPanel.ResumeLayout(false);
            this.selectionGbx.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
