namespace ValneVik.Frames
{
    using ValneVik.Frames.Config;
    using ValneVik.Frames.RemoteControl_and_Simulation;
    using ValneVik.Frames.Reading;
    using ValneVik.Properties;
    using Evnevio.EvviFen;
    using ESL.Hawk;
    using Microsoft.Reporting.WinForms;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// This class represents a physical transducer.
    /// </summary>
    public partial class TransducerFrame : JalnoDor.BaseListboxFrame, IPrinting
    {
        /// <summary>
        /// Reference to the program's main frame.
        /// </summary>
        MainFrame _mainFrame;

        /// <summary>
        /// The config frame object.
        /// </summary>
        ConfigFrame _configFrame;

        /// <summary>
        /// The reading frame object.
        /// </summary>
        ReadingFrame _readingFrame;

        /// <summary>
        /// The remote control and simulation frame object.
        /// </summary>
        RemoteControlAndSimulationFrame _remoteControlAndSimulationFrame;

        /// <summary>
        /// Context menu for the listbox item - Remove transducer menu item.
        /// </summary>
        ToolStripMenuItem _removeTransducerContextTsmi;

        /// <summary>
        /// Context menu for the listbox item - Reset transducer menu item.
        /// </summary>
        ToolStripMenuItem _resetTransducerContextTsmi;

        /// <summary>
        /// Transducer object.
        /// </summary>
        ProTransducer _transducer;

        /// <summary>
        /// The visible connection status
        /// </summary>
        private VisibleConnectionStatus _visibleConnectionStatus = VisibleConnectionStatus.Disconnected;

        /// <summary>
        /// Gets the transducer object associated with this application.
        /// </summary>
        public ProTransducer Transducer
        {
            get { return _transducer; }
            internal set
            {
                _transducer = value;
                // Assigning a new transducer refreshes the config child frames. The reading and
                // remote control frames keep the instance they were built with.
                UpdateChildFrames();
            }
        }

        /// <summary>
        /// Gets or sets the visible status of the connection.
        /// </summary>
        /// <value>
        /// The visible status of the connection.
        /// </value>
        internal VisibleConnectionStatus VisibleConnectionStatus
        {
            get
            {
                return this._visibleConnectionStatus;
            }

            set
            {
                this._visibleConnectionStatus = value;
            }
        }

        /// <summary>
        /// Gets the unique transducer Id assigned to this object.
        /// </summary>
        public uint TransducerId
        {
            // The id is the transducer's Modbus address, so two frames on the same address would
            // share an id.
            get { return Transducer.ModBusAddress; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransducerFrame"/> class during runtime.
        /// </summary>
        /// <param name="transducerId">The transducer id.</param>
        /// <param name="mainFrame">The main frame.</param>
        public TransducerFrame(ushort transducerId, MainFrame mainFrame)
        {
            this.InitializeClass(transducerId, mainFrame);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransducerFrame"/> class during program initialization.
        /// </summary>
        /// <param name="node">The xml node.</param>
        /// <param name="mainFrame">The main frame.</param>
        public TransducerFrame(XmlNode node, MainFrame mainFrame)
        {
            node = node.SelectSingleNode("Port");
            XmlAttributeCollection attribColl = node.Attributes;
            // The id is read from the Port child element, so the node passed in must contain a
            // Port element with a TransducerId attribute. A missing attribute throws here, and
            // ushort.Parse throws on text outside 0 to 65535.
            ushort iD = ushort.Parse(attribColl[TransducerValue.ModBusAddress.ToString()].Value);
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Transducer object " + iD.ToString(), new StackFrame(true)));

            this.InitializeClass(iD, mainFrame);

            // Medium and port are upper-cased, so the USB check below matches regardless of how
            // the saved file spelled them.
            this._transducer.SetValue(TransducerValue.PortType, attribColl[TransducerValue.PortType.ToString()].Value.ToUpper());
            this._transducer.SetValue(TransducerValue.Port, attribColl[TransducerValue.Port.ToString()].Value.ToUpper());
            this._transducer.SetValue(TransducerValue.ModBusAddress, attribColl[TransducerValue.ModBusAddress.ToString()].Value);

            // For USB, the saved BaudRate attribute is ignored and the transducer's own USB baud
            // rate is used. For any other medium, the saved value is applied.
            if (this._transducer.GetValue(TransducerValue.PortType).Equals("USB"))
            {
                this._transducer.SetValue(TransducerValue.BaudRate, this._transducer.CommunicationConfig.BaudRateUSB.ToString());
            }
            else
            {
                this._transducer.SetValue(TransducerValue.BaudRate, attribColl[TransducerValue.BaudRate.ToString()].Value);
            }

            // Every attribute read here must be present in the saved Port element, or the indexer
            // returns null and .Value throws. These are the same attributes WritePersistData
            // writes.
            this._transducer.StopBits = attribColl[TransducerValue.StopBits.ToString()].Value;
            this._transducer.SetValue(TransducerValue.RTSOffDelay, attribColl[TransducerValue.RTSOffDelay.ToString()].Value);
            this._transducer.SetValue(TransducerValue.Parity, attribColl[TransducerValue.Parity.ToString()].Value);
            this._transducer.SetValue(TransducerValue.ExtraTimeout, attribColl[TransducerValue.ExtraTimeout.ToString()].Value);
            this._transducer.SetValue(TransducerValue.Trace, attribColl[TransducerValue.Trace.ToString()].Value);
            this._transducer.SetValue(TransducerValue.Tracefile, attribColl[TransducerValue.Tracefile.ToString()].Value);

            // The context menu is attached only when restoring from XML; the runtime constructor
            // leaves it unset.
            this.ContextMenuStrip = this.ContextMenuStripItem;

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Transducer object " + iD.ToString(), new StackFrame(true)));
        }

        /// <summary>
        /// Common code between the two constructors.
        /// </summary>
        /// <param name="transducerId">The transducer id.</param>
        /// <param name="mainFrame">The main frame.</param>
        private void InitializeClass(ushort transducerId, MainFrame mainFrame)
        {
            try
            {
                this._transducer = new ProTransducer(transducerId);
                this._mainFrame = mainFrame;

                this.InitializeComponent();
                this.CreateContextMenu();
                // The child frames are built after the transducer exists and all share that one
                // instance. Changing settings in any child affects the same object.
                this._configFrame = new ConfigFrame(this.Transducer);
                this._readingFrame = new ReadingFrame(this.Transducer);
                this._remoteControlAndSimulationFrame = new RemoteControlAndSimulationFrame(this.Transducer);

                this.AddChildPlugIn(this._configFrame);
                this.AddChildPlugIn(this._readingFrame);
                this.AddChildPlugIn(this._remoteControlAndSimulationFrame);
            }
            catch (Exception exc)
            {
                // Rethrowing with "throw exc" resets the stack trace to this line, so logs show
                // this method as the origin instead of the failing call.
                throw exc;
            }
        }

        /// <summary>
        /// Creates the context menu.
        /// </summary>
        private void CreateContextMenu()
        {
            // Without a main frame there are no click handlers to bind, so neither context menu
            // item is created. SetLanguage then dereferences those items, so it needs a non-null
            // main frame.
            if (this._mainFrame != null)
            {
                // ContextMenuStrip for the remove transducer command
                this._removeTransducerContextTsmi = new ToolStripMenuItem(
                    Resources.RemoveTransducer,
                    null,
                    this._mainFrame.removeTransducer_Click,
                    Keys.R | Keys.Control | Keys.Alt);
                // The Tag holds this frame, so the shared main frame handlers can tell which
                // transducer the menu was opened on.
                this._removeTransducerContextTsmi.Tag = this;
                this._removeTransducerContextTsmi.Name = "Remove";

                // ContextMenuStrip for the reset transducer command
                this._resetTransducerContextTsmi = new ToolStripMenuItem(
                    Resources.ResetTransducerConfiguration,
                    null,
                    this._mainFrame.resetTransducer_Click,
                    Keys.P | Keys.Control | Keys.Alt);
                this._resetTransducerContextTsmi.Tag = this;
                this._resetTransducerContextTsmi.Name = "Reset";

                this.ContextMenuStripItem.Items.Add(this._removeTransducerContextTsmi);
                this.ContextMenuStripItem.Items.Add(this._resetTransducerContextTsmi);
            }
        }

        #region ITalsaviaMCPlugIn Members

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        [Localizable(true)]
        public override string Caption
        {
            get
            {
                return base.Caption;
            }

            set
            {
                base.Caption = value;
            }
        }

        /// <summary>
        /// Writes the current state of the plug-in instance so that it can be recalled on demand.
        /// </summary>
        /// <param name="writer">The xml writer.</param>
        public override void WritePersistData(XmlWriter writer)
        {
            // The element and attribute names written here must match the names the XML
            // constructor reads. Renaming a TransducerValue member breaks loading of saved files.
            writer.WriteAttributeString("Caption", this.Caption);
            writer.WriteStartElement("Port");
            writer.WriteAttributeString(TransducerValue.PortType.ToString(), this.Transducer.GetValue(TransducerValue.PortType));
            writer.WriteAttributeString(TransducerValue.Port.ToString(), this.Transducer.GetValue(TransducerValue.Port));
            writer.WriteAttributeString(TransducerValue.ModBusAddress.ToString(), this.Transducer.GetValue(TransducerValue.ModBusAddress));
            writer.WriteAttributeString(TransducerValue.BaudRate.ToString(), this.Transducer.GetValue(TransducerValue.BaudRate));
            writer.WriteAttributeString(TransducerValue.ExtraTimeout.ToString(), this.Transducer.GetValue(TransducerValue.ExtraTimeout));
            writer.WriteAttributeString(TransducerValue.StopBits.ToString(), this.Transducer.GetValue(TransducerValue.StopBits));
            writer.WriteAttributeString(TransducerValue.RTSOffDelay.ToString(), this.Transducer.GetValue(TransducerValue.RTSOffDelay));
            writer.WriteAttributeString(TransducerValue.Parity.ToString(), this.Transducer.GetValue(TransducerValue.Parity));
            writer.WriteAttributeString(TransducerValue.Trace.ToString(), this.Transducer.GetValue(TransducerValue.Trace));
            writer.WriteAttributeString(TransducerValue.Tracefile.ToString(), this.Transducer.GetValue(TransducerValue.Tracefile));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Sets the data relevant to this object in the listbox.
        /// </summary>
        public override void SetInstanceParameters()
        {
            base.SetInstanceParameters();

            // Any status other than Connected or UnreliableConnection shows the disconnected LED.
            switch (this._visibleConnectionStatus)
            {
                case VisibleConnectionStatus.Connected:
                    base.SetPictureLabel(Resources.ConnectedLED);
                    break;

                case VisibleConnectionStatus.UnreliableConnection:
                    base.SetPictureLabel(Resources.UnreliableDataLED);
                    break;

                default:
                    base.SetPictureLabel(Resources.DisconnectedLED);
                    break;
            }

            // The firmware version and sticky error are read only while connected; when
            // disconnected, both labels are cleared.
            if (this._transducer.IsConnected)
            {
                // Listbox elements
                base.SetClingyErrorLabelText(base.ClingyErrorMessage);
                base.SetVersionLabelText(this._transducer.InternalsReader.FirmwareVersion.ToString());
            }
            else
            {
                base.ClearClingyErrorLabelText();
                base.ClearVersionLabelText();
            }

            ((MainFrame)this.treeNode.Parent.Tag).EnableMenuItems();
        }

        /// <summary>
        /// Sets the language.
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);

            this.SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;
            this._removeTransducerContextTsmi.Text = Resources.RemoveTransducer;
            this._resetTransducerContextTsmi.Text = Resources.ResetTransducerConfiguration;
            this.ResumeLayout();
        }

        #endregion

        /// <summary>
        /// Adds or removes conditional subframes.
        /// </summary>
        public void AddRemoveConditionalFrames()
        {
            this._configFrame.AddRemoveConditionalFrames();
        }

        /// <summary>
        /// Adds or removes internal child frames.
        /// </summary>
        public void AddRemoveInternalFrames()
        {
            this._configFrame.AddRemoveInternalFrames();
            this._readingFrame.AddRemoveInternalFrames();
            this._remoteControlAndSimulationFrame.AddRemoveInternalFrames();
        }

        /// <summary>
        /// Updates the child frames based on the transducer.
        /// </summary>
        internal void UpdateChildFrames()
        {
            this._configFrame.UpdateChildFrames(this._transducer);
        }

        /// <summary>
        /// Override the ToString defined in the listbox item
        /// </summary>
        /// <returns>The string representation of this item.</returns>
        public override string ToString()
        {
            StringBuilder strb = new StringBuilder();
            strb.Append(this.Caption);
            strb.Append(" [");
            // The caption is followed by the port in brackets, for example "Unit [COM3]", before
            // any serial number is added.
            strb.Append(this.Transducer.Port);
            strb.Append("]");

            if (this.Transducer.IsConnected)
            {
                // A customer serial number that starts with a NUL character counts as unset, so
                // the factory serial number is shown instead.
                if ((this.Transducer.GeneralConfig.CustomerSerialNumber.Length > 0) &&
                    (!this.Transducer.GeneralConfig.CustomerSerialNumber.StartsWith("\0")))
                {
                    // Print the customer serial number instead.
                    strb.Append(" - csn:");
                    strb.Append(this.Transducer.GeneralConfig.CustomerSerialNumber);
                }
                else
                {
                    // do not use the customer serial number
                    strb.Append(" - sn:");
                    strb.Append(this.Transducer.InternalsReader.GetFormattedSerialNumber());
                }
            }

            return strb.ToString();
        }

        /// <summary>
        /// Does add print parameters to the specified local report.
        /// This is an additive step.
        /// Different implementors of the IPrinting interface will add to the same local report.
        /// </summary>
        /// <param name="lp">The local report.</param>
        public void DoAddPrintParameters(LocalReport lp)
        {
            System.Collections.Generic.List<ReportParameter> list = new System.Collections.Generic.List<ReportParameter>();
            System.Collections.Generic.List<string> brandingImages = new System.Collections.Generic.List<string>();
            System.IO.Directory.GetCurrentDirectory();
            // Image paths are resolved against the folder of this assembly, not the working
            // directory, so the Images folder must sit beside the executable.
            Assembly entryAssembly = Assembly.GetExecutingAssembly();

            string logoPath;
            string logoRightPath = string.Empty;
            string supplierName = string.Empty;

            if (MainFrame.Brand == Brand.TALSAVIA)
            {
                // DPT and STK products get one logo and no right logo or supplier name. All other
                // product types get a left logo, a right logo and a supplier name. Which images
                // are used depends on the brand.
                if (this._transducer.InternalsReader.ProductType.ProductType == "DPT" || this._transducer.InternalsReader.ProductType.ProductType == "STK")
                {
                    logoPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(entryAssembly.Location), @"Images\PlugInLogo.gif");
                }
                else
                {
                    logoPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(entryAssembly.Location), @"Images\talsavia_DT.gif");

                    logoRightPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(entryAssembly.Location), @"Images\talsavia_DT.gif");
                    supplierName = "TALSAVIA";
                }
            }
            else
            {
                if (this._transducer.InternalsReader.ProductType.ProductType == "DPT" || this._transducer.InternalsReader.ProductType.ProductType == "STK")
                {
                    logoPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(entryAssembly.Location), @"Images\logo-secure-705px.gif");
                }
                else
                {
                    logoPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(entryAssembly.Location), @"Images\secure_DT.gif");

                    logoRightPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(entryAssembly.Location), @"Images\secure_MII.gif");
                    supplierName = "NORVALE";
                }
            }

            // The report reads BrandingValues by position: 0 is the left logo, 1 is the right logo
            // and 2 is the supplier name. Empty strings mark the entries that are absent for DPT
            // and STK.
            brandingImages.Add(logoPath); // 0
            brandingImages.Add(logoRightPath); // 1
            brandingImages.Add(supplierName); // 2

            list.Add(new ReportParameter("BrandingValues", brandingImages.ToArray()));

            // The branding parameter is set before the config frame adds its own parameters to the
            // same report, so this call has to come first.
            lp.SetParameters(list);

            this._configFrame.DoAddPrintParameters(lp);
        }
    }
}
