/*
 * Shows a transducer's event log in a list and saves it as an XML file. Each time the frame
 * becomes visible, it builds the file name from the device serial number, sets which panel is
 * shown, and runs the same read as the update button. A successful ReadConfiguration fills the
 * list through UpdateParameters and enables saving when at least one record exists. Saving writes
 * the current EventLogReader.Events to that file name, not the list contents. The transducer comes
 * from the constructor and is shared with the base class through _transducer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ValneVik;
using ValneVik.Properties;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Readers;

namespace ValneVik.Frames.Reading
{
    /// <summary>
    /// Reading frame for the event log; it relies on inherited members such as _transducer,
    /// NoConnectionPanelVisible, noConnectionPnl, blackInfoLbl, ReadConfiguration and
    /// CheckReadSuccess.
    /// </summary>
    public class EventLogReadingFrame : BasePTReadingFrame
    {
        // Other/private variables to this class.
        private string _fileName = "Events.xml";

        #region --[ Public methods ]--

        /// <summary>
        /// Class constructor.
        /// </summary>
        public EventLogReadingFrame(ProTransducer transducer)
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Event log reader frame.", new StackFrame(true)));
            // Controls are built before the transducer is stored; nothing in InitializeComponent
            // reads _transducer, so this order holds.
            this.InitializeComponent();

            // Set modules current PT Reference ("transducer" is in base class).
            _transducer = transducer;
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Event log reader frame.", new StackFrame(true)));
        }

        #endregion

        #region --[ Private methods ]--

        /// <summary>
        /// Wired to VisibleChanged in InitializeComponent. On becoming visible it refreshes the
        /// save file name and runs a read; on becoming hidden it only suspends and resumes layout.
        /// </summary>
        private void InstantValuesReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            if (this.Visible == true)
            {
                StringBuilder fileNameBuilder = new StringBuilder("Events (");
                // A serial number that is empty or starts with a NUL character is not used, and
                // the formatted serial from InternalsReader takes its place. Example: customer
                // serial "A17" gives "Events (A17).xml".
                if (_transducer.GeneralConfig.CustomerSerialNumber.Length > 0 && _transducer.GeneralConfig.CustomerSerialNumber.StartsWith("\0") == false)
                {
                    fileNameBuilder.Append(_transducer.GeneralConfig.CustomerSerialNumber);
                }
                else
                {
                    fileNameBuilder.Append(_transducer.InternalsReader.GetFormattedSerialNumber());
                }
                fileNameBuilder.Append(").xml");
                _fileName = fileNameBuilder.ToString();
                // Panel state is first set from the connection flag; updateBtn_Click then
                // overrides it according to the read outcome.
                NoConnectionPanelVisible = !this._transducer.IsConnected;
                panel1.Visible = !NoConnectionPanelVisible;
                // Passing null event args works because the handler never reads them.
                this.updateBtn_Click(this, null);
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Tells the PT to read its internals and shows a message that some data are shown from a file and not from actual PT (if we are not connected). 
        /// </summary>
        private void updateBtn_Click(object sender, EventArgs e)
        {
            // In bootloader mode no read happens: the no-connection panel shows the second
            // connection message and the method returns before logging or reading.
            if (_transducer.IsConnected == true && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
            {
                NoConnectionPanelVisible = true;
                panel1.Visible = !NoConnectionPanelVisible;
                blackInfoLbl.Text = Resources.ConnectionMessage2;
                return;
            }
            else if (_transducer.IsConnected == false)
            {
                // When disconnected, the panel is shown but the method still goes on to the read
                // below; a success there hides the panel again.
                NoConnectionPanelVisible = true;
                panel1.Visible = !NoConnectionPanelVisible;
                blackInfoLbl.Text = Resources.ConnectionMessage1;
            }
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Reading new events at " + DateTime.Now.ToString() + ".", new StackFrame(true)));
            TransmitResult transmitResult;
            // The TransmitResult is checked both for overall success and for the specific
            // not-connected flag.
            transmitResult = ReadConfiguration(this._transducer.EventLogReader);
            if (transmitResult.Success() == true)
            {
                NoConnectionPanelVisible = false;
                panel1.Visible = !NoConnectionPanelVisible;
                // Saving is enabled only when the device reports at least one record; a failed
                // read leaves the button as it was.
                saveBtn.Enabled = (_transducer.EventLogReader.EventLogRecordCount > 0);
                UpdateParameters();
            }
            else
            {
                // Other failure kinds leave the panels and message unchanged; CheckReadSuccess
                // below still runs after either branch.
                if (transmitResult.Includes(TransmitResults.trNotConnected))
                {
                    NoConnectionPanelVisible = true;
                    panel1.Visible = !NoConnectionPanelVisible;
                    blackInfoLbl.Text = Resources.ConnectionMessage1;
                }
            }
            this.CheckReadSuccess();
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished reading new events at " + DateTime.Now.ToString() + ".", new StackFrame(true)));
        }

        /// <summary>
        /// Inherited from base implementation.
        /// </summary>
        protected override void UpdateParameters()
        {
            this.panel1.SuspendLayout();
            // Rebuilds the list from scratch on each call, taking EventLogRecordCount entries from
            // Events.
            this.eventCountLbl.Text = this._transducer.EventLogReader.EventLogRecordCount.ToString();
            this.eventsLvw.Items.Clear();
            for (int i = 0; i < this._transducer.EventLogReader.EventLogRecordCount; i++)
            {
                ListViewItem item = new ListViewItem(this._transducer.EventLogReader.Events[i].TickCount.ToString());
                // Turning off the item style lets the light-yellow background set next apply to
                // the first column only.
                item.UseItemStyleForSubItems = false;
                item.BackColor = Color.FromArgb(0xff, 0xff, 210);
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem(item, this._transducer.EventLogReader.Events[i].Id.ToString());
                item.SubItems.Add(subItem);
                StringBuilder dataString = new StringBuilder();
                foreach (ushort data in this._transducer.EventLogReader.Events[i].Data)
                {
                    // Each 16-bit word becomes two hex bytes, high byte first. On a little-endian
                    // machine GetBytes puts the low byte at index 0, so 0x1234 prints as "12 34",
                    // and the words 0x1234, 0x00AB give "12 34 00 AB".
                    byte[] byteData = BitConverter.GetBytes(data);
                    dataString.Append(byteData[1].ToString("X2"));
                    dataString.Append(" ");
                    dataString.Append(byteData[0].ToString("X2"));
                    dataString.Append(" ");
                }
                // Drops the trailing space. If the entry has no data the builder is empty and
                // nothing is removed.
                if (dataString.Length > 0)
                    dataString.Remove(dataString.Length - 1, 1);
                // The third column holds the hex string.
                subItem = new ListViewItem.ListViewSubItem(item, dataString.ToString());
                item.SubItems.Add(subItem);
                this.eventsLvw.Items.Add(item);
            }
            this.panel1.ResumeLayout();
        }

        /// <summary>
        /// Saves the event log to an XML file.
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.NewLineOnAttributes = false;
            // _fileName is a bare name, so the file is created relative to the process's current
            // directory and replaces any existing file of that name.
            XmlWriter writer = XmlWriter.Create(this._fileName, settings);
            // Passing true marks the XML declaration standalone="yes".
            writer.WriteStartDocument(true);
            writer.WriteStartElement("Events");
            writer.WriteAttributeString("SaveTime", DateTime.Now.ToString());
            writer.WriteAttributeString("EventCount", this._transducer.EventLogReader.Events.Count.ToString());
            // Each event becomes one Event element whose TimeStamp, Code and Data attributes match
            // the list columns; Data uses the same high-byte-first hex format as UpdateParameters.
            foreach (Evnevio.EvviFen.Readers.EventLogEntry entry in this._transducer.EventLogReader.Events)
            {
                writer.WriteStartElement("Event");
                writer.WriteAttributeString("TimeStamp", entry.TickCount.ToString());
                writer.WriteAttributeString("Code", entry.Id.ToString());
                StringBuilder dataString = new StringBuilder();
                foreach (ushort data in entry.Data)
                {
                    byte[] byteData = BitConverter.GetBytes(data);
                    dataString.Append(byteData[1].ToString("X2"));
                    dataString.Append(" ");
                    dataString.Append(byteData[0].ToString("X2"));
                    dataString.Append(" ");
                }
                if (dataString.Length > 0)
                    dataString.Remove(dataString.Length - 1, 1);
                writer.WriteAttributeString("Data", dataString.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }

        #endregion

        #region
        /// <summary>
        /// Disposes the designer components when called with disposing true, then lets the base
        /// class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from resources. noConnectionPnl is inherited and only gets resources
        /// and child order here; panel1 is moved to index 0 after it, so it sits in front.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventLogReadingFrame));
            this.panel1 = new System.Windows.Forms.Panel();
            this.saveBtn = new System.Windows.Forms.Button();
            this.eventsLvw = new System.Windows.Forms.ListView();
            this.timeStampColHead = new System.Windows.Forms.ColumnHeader();
            this.codeColHead = new System.Windows.Forms.ColumnHeader();
            this.descriptionColHead = new System.Windows.Forms.ColumnHeader();
            this.eventCountLbl = new System.Windows.Forms.Label();
            this.numEventsLbl = new System.Windows.Forms.Label();
            this.updateBtn = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.eventLogTtp = new System.Windows.Forms.ToolTip(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");

            this.panel1.Controls.Add(this.saveBtn);
            this.panel1.Controls.Add(this.eventsLvw);
            this.panel1.Controls.Add(this.eventCountLbl);
            this.panel1.Controls.Add(this.numEventsLbl);
            this.panel1.Controls.Add(this.updateBtn);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // saveBtn
            // 
            resources.ApplyResources(this.saveBtn, "saveBtn");
            this.saveBtn.Name = "saveBtn";
            this.eventLogTtp.SetToolTip(this.saveBtn, resources.GetString("saveBtn.ToolTip"));
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // eventsLvw
            // 
            resources.ApplyResources(this.eventsLvw, "eventsLvw");
            this.eventsLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.timeStampColHead,
            this.codeColHead,
            this.descriptionColHead});
            this.eventsLvw.GridLines = true;
            this.eventsLvw.Name = "eventsLvw";
            this.eventsLvw.TabStop = false;
            this.eventsLvw.UseCompatibleStateImageBehavior = false;
            this.eventsLvw.View = System.Windows.Forms.View.Details;
            // 
            // timeStampColHead
            // 
            resources.ApplyResources(this.timeStampColHead, "timeStampColHead");
            // 
            // codeColHead
            // 
            resources.ApplyResources(this.codeColHead, "codeColHead");
            // 
            // descriptionColHead
            // 
            resources.ApplyResources(this.descriptionColHead, "descriptionColHead");
            // 
            // eventCountLbl
            // 
            resources.ApplyResources(this.eventCountLbl, "eventCountLbl");
            this.eventCountLbl.Name = "eventCountLbl";
            // 
            // numEventsLbl
            // 
            resources.ApplyResources(this.numEventsLbl, "numEventsLbl");
            this.numEventsLbl.Name = "numEventsLbl";
            // 
            // updateBtn
            // 
            resources.ApplyResources(this.updateBtn, "updateBtn");
            this.updateBtn.Name = "updateBtn";
            this.updateBtn.UseVisualStyleBackColor = true;
            this.updateBtn.Click += new System.EventHandler(this.updateBtn_Click);
            // 
            // EventLogReadingFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "EventLogReadingFrame";
            base.NoConnectionPanelVisible = false;
            this.VisibleChanged += new System.EventHandler(this.InstantValuesReadingFrame_VisibleChanged);
            base.Controls.SetChildIndex(this.noConnectionPnl, 0);
            base.Controls.SetChildIndex(this.panel1, 0);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls. panel1 holds the list, the count labels and both buttons, and
        /// is shown whenever the no-connection panel is hidden.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label numEventsLbl;
        private System.Windows.Forms.Button updateBtn;
        private System.Windows.Forms.ListView eventsLvw;
        private System.Windows.Forms.Label eventCountLbl;
        private System.Windows.Forms.ColumnHeader timeStampColHead;
        private System.Windows.Forms.ColumnHeader codeColHead;
        private System.Windows.Forms.ColumnHeader descriptionColHead;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolTip eventLogTtp;
        #endregion
    }
}
