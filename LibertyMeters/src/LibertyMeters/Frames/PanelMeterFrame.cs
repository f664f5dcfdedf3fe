/*
 * Builds a configuration panel frame whose caption and child plug-in frames depend on the shared
 * product GlobalData entry and on the command-line singleton. The constructor hands the owning
 * MainFrame to InitializeClass, which lays out the frame first. Unless FPATSaveTariffFileName is
 * "PP", it then limits the DesktopAgent to reading, adds a Remove Meter context menu wired to
 * MainFrame and attaches a Config_CreditFrame. Separately, a Config_GeneralFrame is attached
 * outside field mode when prepayment or configuration-bitmask data is present or the argument is
 * "PP".
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalnoDor;
using ESL.Hawk;
using LibertyMeters.Frames.Configuration;
using ObteVan;
using VelriNex;

namespace LibertyMeters.Frames
{
    public class PanelMeterFrame : BaseListboxFrame
    {
        private readonly DesktopAgent _desktopAgent = new DesktopAgent(12, ProdName, Modes.NonDegradedMode, "");
        private MainFrame _mainFrame;
        private ToolStripMenuItem _removeMeterContextTsmi;
        public Config_CreditFrame _CreditFrame;
        public Config_GeneralFrame _GeneralFrame;
        internal const string ProdName = "ConfigView";

        private ESL.Hawk.LicenseInfo _licenseInfo;
        private IContainer components;

        public Form ActForm { get; set; }

        internal PanelMeter PanelMeter
        {
            get { return _panelMeter; } private set { _panelMeter = value; }
        }

        private PanelMeter _panelMeter = new PanelMeter();

        public PanelMeterFrame(MainFrame mainFrame)
        {
            InitializeClass(mainFrame);
        }

        private void InitializeClass(MainFrame mainFrame)
        {
            // _mainFrame is stored first because CreateContextMenu and both Config frames read it;
            // with a null MainFrame the context menu is left out.
            _mainFrame = mainFrame;
            InitializeComponent();
            LibraryCommandLineArguments cla = VelriNex.GenricClass.Singleton<LibraryCommandLineArguments>.Instance;

            try
            {
                //Setting whether a config or panel meter list, from the config frame
                LibertyMeters.Common.GlobalData mGlobalData = LibertyMeters.Common.GlobalDataInfo.GlobalDataDic[LibertyMeters.Common.GlobalDataInfo.ProductInfoKey];
                
                // Any value other than "PP", null included, takes this branch.
                if(cla.FPATSaveTariffFileName!="PP")
                {
                    
                    this.Caption = mGlobalData.selectedproductclem;
                    // Field mode overrides the product caption set just above.
                    if (mGlobalData.blnSwitchToFieldMode)
                    {
                        this.Caption = "Field Mode";
                    }
                    
                
                    // Both the default method and the available methods are limited to readMethod.
                    _desktopAgent.DefaultMethod = Method.readMethod;
                    _desktopAgent.AvailableMethods = Method.readMethod;

                    CreateContextMenu();
                    _CreditFrame = new Config_CreditFrame(this, _mainFrame);
                    // The credit frame is parented to this frame before being registered as a
                    // child plug-in.
                    _CreditFrame.Parent = this;

                    AddChildPlugIn(_CreditFrame);
                }
                else
                {
                    this.Caption = "Prepayment Information";
                }

                // In field mode no general frame is added, whatever the other flags; otherwise
                // this is the same prepayment and bitmask test PrintWrapper applies to its
                // prepayment sections, widened by the "PP" argument.
                if (!mGlobalData.blnSwitchToFieldMode)
                {
                    if (mGlobalData.prepayFilename != null || mGlobalData.ConfigurationBitMask != null||cla.FPATSaveTariffFileName=="PP")
                    {
                        _GeneralFrame = new Config_GeneralFrame(this, _mainFrame);
                        _GeneralFrame.Parent = this;
                        AddChildPlugIn(_GeneralFrame);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void CreateContextMenu()
        {
            if (_mainFrame != null)
            {
                // The item's Tag refers back to this frame, its click goes to MainFrame's
                // removeMeter_Click, and its shortcut is Ctrl+Alt+R.
                _removeMeterContextTsmi = new ToolStripMenuItem{
                    Tag = this,
                    Name = "Remove",
                    Text = "Remove Meter..",
                    ShortcutKeys = Keys.R | Keys.Control | Keys.Alt,
                    };
                _removeMeterContextTsmi.Click += _mainFrame.removeMeter_Click;

                ContextMenuStripItem.Items.Add(_removeMeterContextTsmi);
            }
        }

        /// <summary>
        /// Releases the designer container, if there is one, then lets the base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "PanelMeterFrame";
            PlugInImage = global::LibertyMeters.Properties.Resources.configuration_settings;
            ResumeLayout(false);
        }
    }
}
