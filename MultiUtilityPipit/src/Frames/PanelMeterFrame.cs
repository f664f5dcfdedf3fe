using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using JalnoDor;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using Spark.Extensions;
using MultiUtilityPipit.ConfigurationData;
using MultiUtilityPipit.Frames.Configuration;
using MultiUtilityPipit.Common;
using MultiUtilityPipit.PrintConfiguration;

namespace MultiUtilityPipit.Frames
{
    /// <summary>
    /// Each meter (IHD) of a project will be displayed as PanelMeter in the list. 
    /// </summary>
    public class PanelMeterFrame : BaseListboxFrame
    {
        

        /// <summary>
        /// Control to display content info
        /// </summary>
        public MultiUtilityPipit.Frames.Configuration. Config_IHDFrame _IHDConfigFrame;

        public Form ActForm { get; set; }

        /// <summary>
        /// holds information about the removeMeter context menu item
        /// </summary>
        private ToolStripMenuItem _removeMeterContextTsmi;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Meter info displayed in panel
        /// </summary>
        internal PanelMeter PanelMeter
        {
            get { return _panelMeter; }
            private set { _panelMeter = value; }
        }
        private PanelMeter _panelMeter = new PanelMeter();

        private MainFrame _mainFrame;
        public PanelMeterFrame(MainFrame mainFrame)
        {
            InitializeClass(mainFrame);
        }

        private void InitializeClass(MainFrame mainFrame)
        {
            _mainFrame = mainFrame;

            InitializeComponent();

            // The caption is the product version selected when the frame is created. It does not
            // change afterwards.
            Caption = GlobalData.selectedproductversion;

            try
            {
                //Create conext menu
                CreateContextMenu();

                // IHD Configuration
                if (ConfigurationUtility.IsSectionSupported(ConfigurationData.ConfigSection.ConfigSectionIhd))
                {
                    _IHDConfigFrame = new MultiUtilityPipit.Frames.Configuration.Config_IHDFrame(this, _mainFrame);
                    _IHDConfigFrame.Parent = this;
                    AddChildPlugIn(_IHDConfigFrame);
                }
            }
            catch
            {
                // Rethrows with the original stack trace, so construction fails if any part of the
                // setup fails.
                throw;
            }
        }

        /// <summary>
        /// Initialize the context menu and add entries
        /// </summary>
        void CreateContextMenu()
        {
            // With no main frame there is no Remove entry, since its click handler is defined on
            // the main frame.
            if (_mainFrame != null)
            {
                _removeMeterContextTsmi = new ToolStripMenuItem("Remove IHD..", null, new EventHandler(_mainFrame.removeMeter_Click));
                // The Tag lets the shared removeMeter_Click handler tell which frame is to be
                // removed.
                _removeMeterContextTsmi.Tag = this;
                _removeMeterContextTsmi.Name = "Remove";
                //add handled events for context menu
                ContextMenuStripItem.Items.Add(_removeMeterContextTsmi);
            }
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so only the base class disposal does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize components
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PanelMeterFrame";
            this.PlugInImage = MultiUtilityPipit.Properties.Resources.configuration_settings;
            this.ResumeLayout(false);

        }


    }
}
