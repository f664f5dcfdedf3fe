/*
 * Acts as the parent node for one meter and builds its configuration frames in a fixed order. Each
 * frame is given this frame and the main frame, then added with AddChildPlugIn. Some frames depend
 * on the product: the tariff frame needs a loaded meter configuration outside set-default mode,
 * demand limit needs the CnVaDmLmtCfg parameter, and persistence needs product type 1. The same
 * parameter and product-type checks decide which sections PrintWrapper prints. A context menu item
 * hands removal of the meter to the main frame.
 */
using System;
using System.Windows.Forms;
using NorriLiaMeters.Common.DataOperation;
using JalnoDor;
using iCredit450.Classes;
using NorriLiaMeters.Common.ConfigurationData;
using iCredit450.Frames.Configuration;

namespace iCredit450.Frames
{
    public class PanelMeterFrame : BaseListboxFrame
    {
        /// <summary>
        /// Public handles to the child frames; any frame whose condition fails stays null.
        /// </summary>
        public Config_MeterTariffFrame _MeterTariffConfigFrame;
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
        private MainFrame _mainFrame;
        private ToolStripMenuItem _removeMeterContextTsmi;
        private System.ComponentModel.IContainer components = null;
        public Form ActForm { get; set; }
        /// <summary>
        /// Child frames read this in their constructors, for example Config_MPANandMPRNFrame. The
        /// field initializer has already set it before the constructor body builds them.
        /// </summary>
        internal PanelMeter PanelMeter
        {
            get { return _panelMeter; }
            private set { _panelMeter = value; }
        }
        private PanelMeter _panelMeter = new PanelMeter();

        public PanelMeterFrame(MainFrame mainFrame)
        {
            InitializeClass(mainFrame);
        }

        private void InitializeClass(MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            InitializeComponent();
            // Unlike the lookup in Config_MPANandMPRNFrame.Clear, this one has no guard, so the
            // current product key must already be in GlobalDataDic.
            GlobalData findkey = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Caption = findkey.selectedproductversion;
            
            try
            {
                CreateContextMenu();
                // The tariff frame is skipped in set-default mode even when a meter configuration
                // exists. The default tariff frame below is added in every case.
                if (findkey.MeterConfig != null && !GlobalDataInfo.blnSetDefaultConfig)
                {
                    _MeterTariffConfigFrame = new Config_MeterTariffFrame(this, _mainFrame);
                    _MeterTariffConfigFrame.Parent = this;
                    AddChildPlugIn(_MeterTariffConfigFrame);
                }
                _SetDefaultMeterTariffFrame = new Config_SetDefaultMeterTariffFrame(this, _mainFrame);
                _SetDefaultMeterTariffFrame.Parent = this;
                AddChildPlugIn(_SetDefaultMeterTariffFrame);

              
                _PrepaymentFrame = new Config_PrepaymentFrame(this, _mainFrame);
                _PrepaymentFrame.Parent = this;
                AddChildPlugIn(_PrepaymentFrame);

                _ParameterProfileConfigFrame = new Config_ParameterProfileFrame(this, _mainFrame);
                _ParameterProfileConfigFrame.Parent = this;
                AddChildPlugIn(_ParameterProfileConfigFrame);

                _DSTConfigFrame = new Config_DSTFrame(this, _mainFrame);
                _DSTConfigFrame.Parent = this;
                AddChildPlugIn(_DSTConfigFrame);

                _EventsConfigFrame = new Config_EventsFrame(this, _mainFrame);
                _EventsConfigFrame.Parent = this;
                AddChildPlugIn(_EventsConfigFrame);

                // Same parameter PrintWrapper checks before printing the demand limit section.
                if (findkey.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
                {
                    _DemandLimitFrame = new Config_DemandLimitFrame(this, _mainFrame);
                    _DemandLimitFrame.Parent = this;
                    AddChildPlugIn(_DemandLimitFrame);

                }
                // Same product-type check PrintWrapper uses for the persistence section.
                if (findkey.selectedproducttype == 1)
                {
                    _PesistanceTimeandLimitsFrame = new Config_PesistenceTimeandLimitsFrame(this, _mainFrame);
                    _PesistanceTimeandLimitsFrame.Parent = this;
                    AddChildPlugIn(_PesistanceTimeandLimitsFrame);
                }

                _TimeSyncronizationFrame = new Config_TimeSyncronizationFrame(this, _mainFrame);
                _TimeSyncronizationFrame.Parent = this;
                AddChildPlugIn(_TimeSyncronizationFrame);

                // The validity-check frame is created after all the others. Its constructor fills
                // its drop-down straight away from the product's global data.
                _MPANandMPRNFrame = new Config_MPANandMPRNFrame(this, _mainFrame);
                _MPANandMPRNFrame.Parent = this;
                AddChildPlugIn(_MPANandMPRNFrame);
      
            }
            catch
            {
                // The bare rethrow keeps the original stack trace, and any failure aborts
                // construction of this frame.
                throw;
            }
        }
        /// <summary>
        /// Adds nothing when no main frame was given.
        /// </summary>
        private void CreateContextMenu()
        {
            if (_mainFrame != null)
            {
                _removeMeterContextTsmi = new ToolStripMenuItem("Remove Meter..", null, new EventHandler(_mainFrame.removeMeter_Click));
                // Tag carries this frame, so the main frame's removeMeter_Click handler receives
                // it through the menu item.
                _removeMeterContextTsmi.Tag = this;
                _removeMeterContextTsmi.Name = "Remove";
                ContextMenuStripItem.Items.Add(_removeMeterContextTsmi);
            }
        }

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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PanelMeterFrame";
            this.PlugInImage = global::iCredit450.Properties.Resources.configuration_settings;
            this.ResumeLayout(false);
        }
    }
}
