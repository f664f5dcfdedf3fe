/*
 * Represents one panel meter in the project tree and owns the configuration pages shown beneath
 * it. On construction it reads the current product's global data, uses it as the caption and adds
 * a Remove Meter context-menu item. It then creates the configuration frames in a fixed order,
 * adding each one as a child plug-in. Several frames depend on the product data: tariff settings,
 * hardware type, currency code, product type and keys in the parameter dictionary. Each child
 * receives this frame, and the two child frames whose code is shown take the shared PanelMeter
 * from it in their constructors. Any exception during setup is passed on to the caller.
 */
#region Using Directive

using JalnoDor;
using System.Windows.Forms;
using NorriLia.Interpretation.ZSep;
using P2PSmartMetersMultiElement.Classes;
using P2PSmartMetersMultiElement.Frames.Configuration;

#endregion

namespace P2PSmartMetersMultiElement.Frames
{
    /// <summary>
    /// Creates Panel Meter in Project tree
    /// </summary>
    /// <returns>void</returns> 

    public partial class PanelMeterFrame : BaseListboxFrame
    {
        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <returns>void</returns> 

        public PanelMeterFrame(MainFrame mainFrame)
        {
            // All setup runs in InitializeClass, including creation of the child frames.
            InitializeClass(mainFrame);
        }

        #endregion

        #region Variables

        /// <summary>
        /// Must be assigned before CreateContextMenu runs, since the menu item is only added when
        /// it is set.
        /// </summary>
        private MainFrame _mainFrame = null;
        private ToolStripMenuItem _removeMeterContextTsmi;
        /// <summary>
        /// Define object for Meter Tariff config class
        /// </summary>

        public Config_MeterTariffFrame _MeterTariffConfigFrame;
        /// <summary>
        /// A frame field stays null when its creation condition fails, for example _PrepaymentFrame
        /// on Premier211 hardware or _MetroLEDFrame when its parameter key is absent.
        /// </summary>
        public Config_PrepaymentFrame _PrepaymentFrame;
        public Config_SetDefaultMeterTariffFrame _SetDefaultMeterTariffFrame;
        public PrepaymentInformationFrame _PrepaymentInformationFrame;
        public FCCalenderDefinitionsFrame _FCCalenderDefinitionsFrame;
        public Config_ParameterProfileFrame _ParameterProfileConfigFrame;
        public Config_EventsFrame _EventsConfigFrame;
        public Config_DSTFrame _DSTConfigFrame;
        public Config_DemandLimitFrame _DemandLimitFrame;
        public Config_PesistenceTimeandLimitsFrame _PesistanceTimeandLimitsFrame;
        public Config_TimeSyncronizationFrame _TimeSyncronizationFrame;
        public Config_MPANandMPRNFrame _MPANandMPRNFrame;
        public Config_BoostnDiversityFrame _BoostnDiversityFrame;
        public Config_MetroLEDFrame _MetroLEDFrame;
        public Config_SetPasswordFrame _SetPasswordFrame;
        public Config_SetDisplayConfigFrame _SetDisplayConfigFrame;
        #endregion Variables

        #region Public Properties

        public Form ActForm { get; set; }

        /// <summary>
        /// Shared meter object read by child frames in their constructors.
        /// </summary>
        private PanelMeter _panelMeter = new PanelMeter();
        /// <summary>
        /// PanelMeter
        /// </summary>
        /// <returns>PanelMeter</returns>
        internal PanelMeter PanelMeter
        {
            get { return _panelMeter; }
            // The setter is private, so only this class can replace the shared instance.
            private set { _panelMeter = value; }
        }

        #endregion

        #region Functions

        /// <summary>
        /// To Intialize objects of the class
        /// </summary>
        /// <returns>void</returns> 
        private void InitializeClass(MainFrame mainFrame)
        {
            // Stored before CreateContextMenu and before the children are built, because both use
            // it.
            _mainFrame = mainFrame;

            InitializeComponent();
           
            // Looked up with no ContainsKey check, unlike the children's Clear methods, so a
            // missing product key fails here rather than falling back to new data.
            GlobalData mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            this.Caption = mGlobalData.selectedproductversion;
            try
            {
                // The context menu is created before the children so the Remove item exists even
                // if a child constructor throws.
                CreateContextMenu();
                // The meter tariff page is added only when a meter configuration exists and the
                // default-configuration flag is off.
                if (mGlobalData.MeterConfig != null 
                    && !GlobalDataInfo.blnSetDefaultConfig)
                {
                   
                    _MeterTariffConfigFrame = new Config_MeterTariffFrame(this, _mainFrame);
                    _MeterTariffConfigFrame.Parent = this;
                    this.AddChildPlugIn(_MeterTariffConfigFrame);


                }
                // The default tariff page is always added.
                _SetDefaultMeterTariffFrame = new Config_SetDefaultMeterTariffFrame(this, _mainFrame);
                _SetDefaultMeterTariffFrame.Parent = this;
                this.AddChildPlugIn(_SetDefaultMeterTariffFrame);
                // Prepayment is left out on Premier211 hardware.
                if (mGlobalData.HardwareType != HardwareType.Premier211)
                {
                    _PrepaymentFrame = new Config_PrepaymentFrame(this, _mainFrame);
                    _PrepaymentFrame.Parent = this;
                    this.AddChildPlugIn(_PrepaymentFrame);  
                }

                _ParameterProfileConfigFrame = new Config_ParameterProfileFrame(this, _mainFrame);
                _ParameterProfileConfigFrame.Parent = this;
                this.AddChildPlugIn(_ParameterProfileConfigFrame);


                // The DST frame is always created and parented, but it is added to the tree only
                // when the currency code is not OMR, so the field is non-null even when the page
                // is hidden.
                _DSTConfigFrame = new Config_DSTFrame(this, _mainFrame);
                _DSTConfigFrame.Parent = this;
                if (mGlobalData.CurrConfig.CCode != ZbCurrencyCode.OMR)
                {
                    this.AddChildPlugIn(_DSTConfigFrame);
                }


                _EventsConfigFrame = new Config_EventsFrame(this, _mainFrame);
                _EventsConfigFrame.Parent = this;
                this.AddChildPlugIn(_EventsConfigFrame);


                // The demand limit page is added only when the parameter dictionary contains this
                // key.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
                {
                    _DemandLimitFrame = new Config_DemandLimitFrame(this, _mainFrame);
                    _DemandLimitFrame.Parent = this;
                    this.AddChildPlugIn(_DemandLimitFrame);
                }

                // Persistence time and limits appear only for product type 1.
                if (mGlobalData.selectedproducttype == 1)
                {
                    _PesistanceTimeandLimitsFrame = new Config_PesistenceTimeandLimitsFrame(this, _mainFrame);
                    _PesistanceTimeandLimitsFrame.Parent = this;
                    this.AddChildPlugIn(_PesistanceTimeandLimitsFrame);
                }

                _BoostnDiversityFrame = new Config_BoostnDiversityFrame(this, _mainFrame);
                _BoostnDiversityFrame.Parent = this;
                this.AddChildPlugIn(_BoostnDiversityFrame);

                // Only when this key is present is the Metro LED page built; otherwise
                // _MetroLEDFrame stays null.
                if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVaMetroLEDCfg"))
                {
                    _MetroLEDFrame = new Config_MetroLEDFrame(this, _mainFrame);
                    _MetroLEDFrame.Parent = this;
                    this.AddChildPlugIn(_MetroLEDFrame);
                }
                _TimeSyncronizationFrame = new Config_TimeSyncronizationFrame(this, _mainFrame);
                _TimeSyncronizationFrame.Parent = this;
                this.AddChildPlugIn(_TimeSyncronizationFrame);
                // The display configuration page is skipped for Sprint215WithAux hardware.
                if (mGlobalData.HardwareType != HardwareType.Sprint215WithAux)
                {
                    _SetDisplayConfigFrame = new Config_SetDisplayConfigFrame(this, _mainFrame);
                    _SetDisplayConfigFrame.Parent = this;
                    this.AddChildPlugIn(_SetDisplayConfigFrame);
                }

                // Added last; its Save button triggers SaveAllConfig on the main frame.
                _SetPasswordFrame = new Config_SetPasswordFrame(this, _mainFrame);
                _SetPasswordFrame.Parent = this;
                this.AddChildPlugIn(_SetPasswordFrame);

            }
            catch
            {
                // Rethrows the original exception unchanged, so it reaches the caller with its
                // stack intact.
                throw;
            }
        }
        

        private void CreateContextMenu()
        {
            // With no main frame there is no handler to attach, so no menu item is created.
            if (_mainFrame != null)
            {
                _removeMeterContextTsmi = new ToolStripMenuItem("Remove Meter..", null, _mainFrame.removeMeter_Click);
                // Tag holds this frame, so the meter can be reached from the menu item passed to
                // removeMeter_Click as sender.
                _removeMeterContextTsmi.Tag = this;
                _removeMeterContextTsmi.Name = "Remove";
                ContextMenuStripItem.Items.Add(_removeMeterContextTsmi);
            }
        }

        #endregion Functions
    }
}
