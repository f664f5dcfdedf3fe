/*
 * Sets up a list-box frame for a panel meter: it prepares a licensing agent, adds a "Remove
 * Meter.." context-menu item and attaches child plug-in frames. Which children are attached
 * depends on the base product code, the main frame's caption, a license feature flag, the DLMS
 * meter type, offline mode and the connection type. All of this runs once from the constructor
 * through InitializeClass. SetLanguage switches the thread cultures and relabels the controls,
 * while ChangeLanguage only looks up the localized caption.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using JalnoDor;
using EvreRia;

namespace IxraRen.Frames
{
    public partial class PanelMeterFrame : BaseListboxFrame
    {
        #region Fields

        /// <summary>
        /// Each child frame stays null when its condition in InitializeClass is not met; the config
        /// frame is created whenever setup gets that far.
        /// </summary>
        private Config.ConfigFrame _configFrame;
        private Factory.FactoryFrame _factoryFrame;
        private Reading.ReadingFrame _readingFrame;
        private Action.ActionFrame _actionFrame;

        private MainFrame _mainFrame;
        private ToolStripMenuItem _removeMeterContextTsmi;

        internal const string ProdName = "MCubed";

        /// <summary>
        /// Built during field initialization, before the constructor body runs; InitializeClass
        /// then limits it to evaluation.
        /// </summary>
        private ESL.Hawk.DesktopAgent _desktopAgent = new ESL.Hawk.DesktopAgent(2, ProdName, ESL.Hawk.Modes.Default, "");
        /// <summary>
        /// Assigned only when the product code is not SelectorMiniSEM. The factory-frame check
        /// tests the product code first, so Features is not read while this is null.
        /// </summary>
        private ESL.Hawk.LicenseInfo _licenseInfo;

        #endregion
        #region Properties

        public Form ActForm { get; set; }

        public bool isStandalone { get; set; }

        internal PanelMeter PanelMeter
        {
            get { return _panelMeter; }
            private set { _panelMeter = value; }
        }
        /// <summary>
        /// Created together with the frame, so PanelMeter is non-null before InitializeClass reads
        /// its controller.
        /// </summary>
        private PanelMeter _panelMeter = new PanelMeter();

        #endregion


        #region Constructor



        public PanelMeterFrame(MainFrame mainFrame)
        {
            InitializeClass(mainFrame);
        }


        #endregion
        #region Public methods

        public delegate void UpdateMeterStatusDetailFromControllerDelegate(string desc);

        /// <summary>
        /// Changes the cultures of the calling thread only, then passes this frame to the shared
        /// language changer.
        /// </summary>
        public override void SetLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            LanguageChangerSingleton.Instance.ChangeLanguage(this, cultureInfo);
        }

        /// <summary>
        /// Reads the "$this.Caption" resource for the given culture without touching thread
        /// cultures; GetString returns null when the key is absent.
        /// </summary>
        public string ChangeLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            var resources = new System.Resources.ResourceManager(GetType());
            return resources.GetString("$this.Caption", cultureInfo);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// _mainFrame is stored first because CreateContextMenu and the child frames read it.
        /// </summary>
        private void InitializeClass(MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            InitializeComponent();
            try
            {

                _desktopAgent.DefaultMethod = ESL.Hawk.Method.Evaluation;
                _desktopAgent.AvailableMethods = ESL.Hawk.Method.Evaluation;
                if (BaseProductCode != (int)MasterList.ProdCode.SelectorMiniSEM)
                {
                    // With the free-license flag set, the license runs without a GUI and Success
                    // is forced to true.
                    if (JalnoDor.BaseListboxFrame.FreeLicenseProductKey)
                    {
                        _licenseInfo = _desktopAgent.ExecuteWithoutGUI();
                        _licenseInfo.Success = true;
                    }
                    else
                    {
                        _licenseInfo = _desktopAgent.Execute();
                    }
                }
                CreateContextMenu();


               _configFrame = new Config.ConfigFrame(this, _mainFrame);
                _configFrame.Parent = this;
                AddChildPlugIn(_configFrame);
                // The caption test ignores case through ToUpper, so "ProQ 100" also skips the
                // factory frame; feature index 60 must be set.
                if (BaseProductCode != (int)MasterList.ProdCode.SelectorMiniSEM && _mainFrame.Caption.ToUpper() != "PROQ 100" && _licenseInfo.Features[60]==true)
                {
                    _factoryFrame = new Factory.FactoryFrame(this, _mainFrame);
                    
                    AddChildPlugIn(_factoryFrame);
                }

                // The reading frame is added only for SelectorMiniSEM, and only when the
                // controller is online and not in a load operation.
                if (BaseProductCode == (int)MasterList.ProdCode.SelectorMiniSEM)
                 {
                     if (PanelMeter.FObjController.IsOfflineMode == false
                         && PanelMeter.FObjController.IsOperationTypeLoad == false
                         )
                     {

                         _readingFrame = new Reading.ReadingFrame(this);
                         _readingFrame.Parent = this;
                         AddChildPlugIn(_readingFrame); 
                     }

                 }

                 // && binds tighter than ||. For SelectorMiniSEM, a ProQ meter always qualifies
                 // and a MiniSEM meter needs online mode. Other products need a ProQ meter that is
                 // offline or online over a network connection. For example, another product with
                 // an offline ProQ meter adds the frame, but with a MiniSEM meter it does not.
                 if ((PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)EvreRia.MasterList.SelDLMSMeterType.ProQ || PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)EvreRia.MasterList.SelDLMSMeterType.MiniSEM) && (
                     JalnoDor.BaseListboxFrame.BaseProductCode == (int)MasterList.ProdCode.SelectorMiniSEM && (
                     (PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)EvreRia.MasterList.SelDLMSMeterType.ProQ) ||
                     PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)EvreRia.MasterList.SelDLMSMeterType.MiniSEM
                     && PanelMeter.FObjController.IsOfflineMode == false
                     )
                     || (JalnoDor.BaseListboxFrame.BaseProductCode != (int)MasterList.ProdCode.SelectorMiniSEM
                     && PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)EvreRia.MasterList.SelDLMSMeterType.ProQ
                     &&
                     (PanelMeter.FObjController.IsOfflineMode == false &&
                     PanelMeter.FObjController.FObjConfigurationData.FObjComSettings.FConnectionType ==
                     VelriNex.ConfigurationData.eConnectionType.NetworkConnection
                     || PanelMeter.FObjController.IsOfflineMode == true))))
                 {
                     _actionFrame = new Action.ActionFrame(this);
                     _actionFrame.Parent = this;
                     AddChildPlugIn(_actionFrame);
                 }

                }
            catch (Exception)
            {
                // Rethrowing keeps the stack trace, and any setup failure aborts construction.
                throw;
            }
        }

        /// <summary>
        /// Nothing is added without a main frame. The item sends its clicks to the main frame's
        /// handler, uses the Ctrl+Alt+R shortcut and keeps this frame in Tag.
        /// </summary>
        private void CreateContextMenu()
        {
            if (_mainFrame != null)
            {
                _removeMeterContextTsmi = new ToolStripMenuItem(
                    "Remove Meter..", null,
                    _mainFrame.removeMeter_Click,
                    Keys.R | Keys.Control | Keys.Alt);
                _removeMeterContextTsmi.Tag = this;
                _removeMeterContextTsmi.Name = "Remove";
                ContextMenuStripItem.Items.Add(_removeMeterContextTsmi);
            }
        }

        #endregion
    }
}
