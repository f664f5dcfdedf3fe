/*
 * Represents one panel meter in the list-box view and holds its PanelMeter connection model. The
 * model comes either from a product ID or from persisted XML, and WritePersistData writes it back
 * using the same attribute names that the XML constructor reads. On creation, a context menu is
 * built with rename and remove items handled by the main frame. When the licence check succeeds,
 * reading and actions child frames are attached, and a config frame is added only for certain
 * product-code and feature combinations.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using JalnoDor;


using ConfigViewSPM.Frames.Actions;
using ConfigViewSPM.Frames.Config;
using ConfigViewSPM.Frames.Reading;
using Evnevio.Common;
using ESL.EliteConfigLibrary;

namespace ConfigViewSPM.Frames
{
    /// <summary>
    /// A list-box frame for one meter; the child frames it creates share its single PanelMeter
    /// instance.
    /// </summary>
    public class PanelMeterFrame : BaseListboxFrame
    {

        internal PanelMeter PanelMeter
        {
            get { return _panelMeter; }
            private set { _panelMeter = value; }
        }

        internal MainFrame MainFrame
        {
            get { return _mainFrame; }
        }

        /// <summary>
        /// Initialized inline so each constructor can set ProductId before InitializeClass runs and
        /// hands this same object to the reading and actions frames.
        /// </summary>
        private PanelMeter _panelMeter = new PanelMeter();
        private MainFrame _mainFrame = null;

        public ConfigFrame _configFrame = null;

        private ReadingFrame _readingFrame = null;
        public ActionsFrame _actionFrame = null;

        private ToolStripMenuItem _renameMeterContextTsmi = null;
        private ToolStripMenuItem _removeMeterContextTsmi = null;

        System.ComponentModel.IContainer components = null;



        public PanelMeterFrame(MainFrame mainFrame, string ID)
        {
            this._panelMeter.ProductId = ID;
            InitializeClass(mainFrame);
        }

        /// <summary>
        /// Reads ProductCode first so the model has it before InitializeClass builds the child
        /// frames; a missing Connection node or attribute just leaves the default.
        /// </summary>
        public PanelMeterFrame(XmlNode node, MainFrame mainFrame)
        {
            // RESTORE PERSISTED DATA
            try
            {
                XmlNode n = node.SelectSingleNode("Connection");
                XmlAttributeCollection collection = n.Attributes;
                _panelMeter.ProductId = collection["ProductCode"].Value;
            }
            catch { }
            InitializeClass(mainFrame);
            // Any missing attribute or failed parse stops the restore at that point and is
            // swallowed, so fields read earlier keep their values and later ones keep defaults.
            try
            {
                XmlAttributeCollection collection = node.Attributes;
                Caption = collection["Caption"].Value;

                node = node.SelectSingleNode("Connection");
                collection = node.Attributes;

                _panelMeter.CommunicationMode = collection["Mode"].Value;

                if (string.Equals(_panelMeter.CommunicationMode, "Serial"))
                {
                    _panelMeter.PortName = collection["PortName"].Value;
                    _panelMeter.ModbusID = int.Parse(collection["ModbusID"].Value);
                    _panelMeter.BaudRate = int.Parse(collection["BaudRate"].Value);
                    _panelMeter.TimeOut = int.Parse(collection["TimeOut"].Value);
                }
                else if (string.Equals(_panelMeter.CommunicationMode, "TCP/IP"))
                {
                    int port = 0;
                    // A non-numeric TCPPort leaves iPEnd unset but still reads ModbusID, while an
                    // unparsable IPAddress throws and skips the rest of this block.
                    if (int.TryParse(collection["TCPPort"].Value, out port))
                    {
                        _panelMeter.iPEnd = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(collection["IPAddress"].Value), port);
                    }
                    _panelMeter.ModbusID = int.Parse(collection["ModbusID"].Value);
                }
                // ProductCode is read again here, and this is reached only if nothing above threw.
                _panelMeter.ProductId = collection["ProductCode"].Value;

            }
            catch { }
        }

        /// <summary>
        /// The main frame must be stored before CreateContextMenu, which skips building the menu
        /// when it is null. If the licence check fails, no child frames are added at all.
        /// </summary>
        void InitializeClass(MainFrame mainFrame)
        {
            this._mainFrame = mainFrame;
            InitializeComponent();
            try
            {
                CreateContextMenu();

                if (_mainFrame.LicenseInfo.Success)
                {
                    // Product code 12 also enables the config frame whenever a debugger is
                    // attached; product code 2 depends only on the two feature flags.
                    if ((BaseProductCode == 12 && (_mainFrame.LicenseInfo.Features[1] || _mainFrame.LicenseInfo.Features[0] || Debugger.IsAttached)) ||
                        (BaseProductCode == 2 && (_mainFrame.LicenseInfo.Features[60] || _mainFrame.LicenseInfo.Features[10])))
                    {
                        _configFrame = new ConfigFrame(this, _mainFrame);
                        _configFrame.Parent = this;
                        AddChildPlugIn(_configFrame);
                    }

                    _readingFrame = new ReadingFrame(this, _panelMeter, _mainFrame);
                    _readingFrame.Parent = this;
                    AddChildPlugIn(_readingFrame);

                    _actionFrame = new ActionsFrame(this, _panelMeter, _mainFrame);
                    _actionFrame.Parent = this;
                    AddChildPlugIn(_actionFrame);
                    
                }
                
            }
            catch
            {
                // Rethrows the original exception unchanged, so a failure while building frames
                // reaches the constructor's caller.
                throw;
            }
        }

        /// <summary>
        /// Both items get this frame as their Tag, which gives the handlers shared on the main
        /// frame a way to tell which meter's item was clicked.
        /// </summary>
        void CreateContextMenu()
        {
            if (this._mainFrame != null)
            {
                this._renameMeterContextTsmi = new ToolStripMenuItem(Properties.Resources.RenameMeter, null, _mainFrame.renameMeter_Click);
                this._renameMeterContextTsmi.Tag = this;
                this._renameMeterContextTsmi.Name = "Rename";
                this._removeMeterContextTsmi = new ToolStripMenuItem(Properties.Resources.RemoveMeter, null, _mainFrame.removeMeter_Click);
                this._removeMeterContextTsmi.Tag = this;
                this._removeMeterContextTsmi.Name = "Remove";

                this.ContextMenuStripItem.Items.Add(this._renameMeterContextTsmi);                
                this.ContextMenuStripItem.Items.Add(this._removeMeterContextTsmi);
            }
        }


        /// <summary>
        /// Writes Caption onto the element the caller has already opened, then a Connection child
        /// element. ProductCode is written for every mode, and the mode-specific attributes are
        /// written only for "Serial" or "TCP/IP".
        /// </summary>
        public override void WritePersistData(XmlWriter writer)
        {
            writer.WriteAttributeString("Caption", Caption);
            writer.WriteStartElement("Connection");
            writer.WriteAttributeString("Mode", _panelMeter.CommunicationMode.ToString());
            if (string.Equals(_panelMeter.CommunicationMode, "Serial"))
            {
                writer.WriteAttributeString("PortName", _panelMeter.PortName);
                writer.WriteAttributeString("ModbusID", _panelMeter.ModbusID.ToString());
                writer.WriteAttributeString("BaudRate", _panelMeter.BaudRate.ToString());
                writer.WriteAttributeString("TimeOut", _panelMeter.TimeOut.ToString());
            }
            else if (string.Equals(_panelMeter.CommunicationMode, "TCP/IP"))
            {
                writer.WriteAttributeString("IPAddress", _panelMeter.iPEnd.Address.ToString());
                writer.WriteAttributeString("TCPPort", _panelMeter.iPEnd.Port.ToString());
                writer.WriteAttributeString("ModbusID", _panelMeter.ModbusID.ToString());
            }
            writer.WriteAttributeString("ProductCode", _panelMeter.ProductId);
            writer.WriteEndElement();
        }



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit dispose; the base
            // class always runs afterwards.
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
            this.SuspendLayout();
            // 
            // PanelMeterFrame 
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Panel Meter";
            this.Name = "PanelMeterFrame";
            this.PlugInImage = ConfigViewSPM.Properties.Resources.Variant;
            this.ResumeLayout(false);

        }
        #endregion

    }
}
