/*
 * A list-box container frame that decides, once at construction, which configuration child frames
 * it hosts. It keeps the main frame and the panel meter taken from the given PanelMeterFrame,
 * builds its designer controls, then reads the product entry of GlobalDataInfo. Depending on that
 * entry's blnSwitchToFieldMode flag it adds either the full set of configuration frames or just
 * the billing-dates and DipSip field frames. Each child is built with this frame and the main
 * frame and registered through AddChildPlugIn in the order written. The public fields give other
 * code access to the children that were created.
 */
using JalnoDor;
using LibertyMeters.Common;
using System.Windows.Forms;
using System.Drawing.Imaging;
using LibertyMeters.ConfigurationData;
using VelriNex;
using ObteVan;


namespace LibertyMeters.Frames.Configuration
{
    public partial class Config_CreditFrame : BaseListboxFrame
    {
        private PanelMeter _panelMeter;
        private MainFrame _mainFrame;
        /// <summary>
        /// Child frames read the meter through this property, as ConfigurationNameFrame does with
        /// panelMeterFrame.PanelMeter, so it must be set before any child is constructed.
        /// </summary>
        internal PanelMeter PanelMeter
        {
            get { return _panelMeter; }
            private set { _panelMeter = value; }
        }
        /// <summary>
        /// Only one branch of the constructor fills these fields, so the frames of the other branch
        /// stay null, and _DefaultIndexFrame can be null even in the full branch.
        /// </summary>
        public ConfigurationNameFrame _ConfigurationNameFrame;
        public Config_EnergyDefintionFrame _EnergyDefintionFrame;
        public Config_LoadSurveyFrame _LoadSurveyFrame;
        public Config_MetroLEDFrame _MetroLEDFrame;
        public Config_PTimeFrame _PTimeFrame;
        public Config_DefaultIndexFrame _DefaultIndexFrame;
        public Config_DisplayFrame _DisplayFrame;
        public Config_EventsFrame _EventsFrame;
        public Config_AlarmsFrame _AlarmsFrame;
        public Config_SwitchOperationFrame _SwitchOperationFrame;
        public Config_TimeAdjustmentFrame _TimeAdjustmentFrame;
        public Config_TokenEntryFrame _TokenEntryFrame;
        public Config_ABCCodeFrame _ABCCodeFrame;
        public Config_TestModeValidityFrame _TestModeValidityFrame;
        public FieldConfig_BillingDates _BillingDates;
        public FieldConfig_DipSip _DipSip;
        public Config_CreditFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            // panelMeterFrame must not be null, and both fields are assigned before any child is
            // created, because each child reads them from this frame.
            this._mainFrame = mainFrame;
            this._panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();

            // When this argument equals "PP", no child frame is added and the frame shows only its
            // designer controls.
            if (LibraryCommandLineArguments.Instance.FPATSaveTariffFileName != "PP")
            {
                // The same product entry drives both the mode choice and the optional
                // default-index frame below.
                GlobalData Pdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                if (Pdata.blnSwitchToFieldMode == false)
                {
                    _ConfigurationNameFrame = new ConfigurationNameFrame(this, this._mainFrame);
                    this.AddChildPlugIn(_ConfigurationNameFrame);

                    this._EnergyDefintionFrame = new Config_EnergyDefintionFrame(this, this._mainFrame);
                    this.AddChildPlugIn(this._EnergyDefintionFrame);
                  
                    this._MetroLEDFrame = new Config_MetroLEDFrame(this, this._mainFrame);
                    this.AddChildPlugIn(this._MetroLEDFrame);


                    this._LoadSurveyFrame = new Config_LoadSurveyFrame(this, this._mainFrame);
                    this.AddChildPlugIn(this._LoadSurveyFrame);

                    this._EventsFrame = new Config_EventsFrame(this, this._mainFrame);
                    this.AddChildPlugIn(this._EventsFrame);

                    this._PTimeFrame = new Config_PTimeFrame(this, this._mainFrame);
                    this.AddChildPlugIn(this._PTimeFrame);

                    this._DisplayFrame = new Config_DisplayFrame(this, this._mainFrame);
                    this.AddChildPlugIn(this._DisplayFrame);

                    this._SwitchOperationFrame = new Config_SwitchOperationFrame(this, this._mainFrame);
                    this.AddChildPlugIn(this._SwitchOperationFrame);

                    this._TokenEntryFrame = new Config_TokenEntryFrame(this, this._mainFrame);
                    this.AddChildPlugIn(this._TokenEntryFrame);

                    this._ABCCodeFrame = new Config_ABCCodeFrame(this, this._mainFrame);
                    this.AddChildPlugIn(this._ABCCodeFrame);

                    this._AlarmsFrame = new Config_AlarmsFrame(this, this._mainFrame);
                    this.AddChildPlugIn(this._AlarmsFrame);

                    // The default-index frame is added only if at least one of prepayFilename or
                    // ConfigurationBitMask is non-null; with both null, _DefaultIndexFrame stays
                    // null and code that uses it must check.
                    if (Pdata.prepayFilename != null || Pdata.ConfigurationBitMask != null)
                    {
                        this._DefaultIndexFrame = new Config_DefaultIndexFrame(this, this._mainFrame);
                        this.AddChildPlugIn(this._DefaultIndexFrame);
                    }
                    this._TestModeValidityFrame = new Config_TestModeValidityFrame(this, this._mainFrame);
                    this.AddChildPlugIn(_TestModeValidityFrame);
                }else
                {
                    // In field mode only these two frames are created, so every configuration
                    // field above remains null.
                    this._BillingDates = new FieldConfig_BillingDates(this, this._mainFrame);
                    this.AddChildPlugIn(_BillingDates);

                    this._DipSip = new FieldConfig_DipSip(this, this._mainFrame);
                    this.AddChildPlugIn(_DipSip);
                }
               

            }
        }



    }
}
