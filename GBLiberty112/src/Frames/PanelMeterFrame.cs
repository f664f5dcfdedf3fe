/*
 * Builds a list-box frame that represents one meter and attaches its configuration child frames to
 * it. The constructor hands off to InitializeClass. That method stores the main frame, runs the
 * designer setup, reads the product's GlobalData entry and takes the caption from its selected
 * product version. It then adds a Remove Meter context item and creates each child frame, setting
 * its Parent to this frame and registering it with AddChildPlugIn. Some children are created only
 * under conditions read from the same GlobalData, so their fields stay null when a condition
 * fails; PrintWrapper applies matching conditions when choosing report sections.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JalnoDor;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Frames.Configuration;
using Spark.Extensions;
using GBLiberty112.Classes;




namespace GBLiberty112.Frames
{
    public class PanelMeterFrame : BaseListboxFrame
    {

        private System.Windows.Forms.ToolStripMenuItem _removeMeterContextTsmi;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// One frame per tariff, indexed from 0; it stays null unless a meter configuration exists
        /// and default-config mode is off.
        /// </summary>
        public Config_MeterTariffFrame[] _MeterTariffConfigFrame;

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
          
        #region FORM_OBJECTS
        public System.Windows.Forms.Form ActForm
        {
            get;
            set;
        }
        MainFrame _mainFrame;
        #endregion

        /// <summary>
        /// Exposes the PanelMeter created with this frame; the private setter lets outside code
        /// read it but not replace it.
        /// </summary>
        internal PanelMeter PanelMeter
        {
            private set { _panelMeter = value; }
            get { return _panelMeter; }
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

            // Reads the product entry directly by key, so the entry must already be in
            // GlobalDataDic before this frame is constructed.
            GlobalData selectedobj = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            this.Caption = selectedobj.selectedproductversion;

            try
            {

                this.CreateContextMenu();


                ////meter Tariff information
                if (selectedobj.MeterConfig != null && GlobalDataInfo.blnSetDefaultConfig == false)
                {
                    // The array length follows NoOfTariff and each frame receives its zero-based
                    // index: with NoOfTariff 3 the frames get 0, 1 and 2.
                    _MeterTariffConfigFrame = new Config_MeterTariffFrame[selectedobj.NoOfTariff];
                    for (int devicecount = 0; devicecount < selectedobj.NoOfTariff; devicecount++)
                    {
                        _MeterTariffConfigFrame[devicecount] = new Config_MeterTariffFrame(devicecount);

                        // Set parent frame to this PlugIn's parent
                        _MeterTariffConfigFrame[devicecount].Parent = this;

                        // Add PlugIn to child plugin list
                        AddChildPlugIn(_MeterTariffConfigFrame[devicecount]);
                    }
                }
                ////Set DefaultMeter Tariff
                _SetDefaultMeterTariffFrame = new Config_SetDefaultMeterTariffFrame();
                _SetDefaultMeterTariffFrame.Parent = this;
                // Every child follows the same three steps: construct it, set Parent to this
                // frame, then register it with AddChildPlugIn.
                AddChildPlugIn(_SetDefaultMeterTariffFrame);

                _PrepaymentFrame = new Config_PrepaymentFrame();
                _PrepaymentFrame.Parent = this;
                AddChildPlugIn(_PrepaymentFrame);

                //parameter profile information
                _ParameterProfileConfigFrame = new Config_ParameterProfileFrame();
                _ParameterProfileConfigFrame.Parent = this;
                AddChildPlugIn(_ParameterProfileConfigFrame);

                //DST_ SETTINGS Information
                _DSTConfigFrame = new Config_DSTFrame();
                _DSTConfigFrame.Parent = this;
                AddChildPlugIn(_DSTConfigFrame);


                //EVENT Information
                _EventsConfigFrame = new Config_EventsFrame();
                _EventsConfigFrame.Parent = this;
                AddChildPlugIn(_EventsConfigFrame);

                //DemandLimit and Power Threshold SETTINGS Information
                if(selectedobj.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg")==true)
                {
                    // Created only when the variable-file parameters contain the CnVaDmLmtCfg key;
                    // otherwise _DemandLimitFrame stays null, and PrintWrapper tests the same key
                    // before printing the demand limit section.
                    _DemandLimitFrame = new Config_DemandLimitFrame();
                    _DemandLimitFrame.Parent = this;
                    AddChildPlugIn(_DemandLimitFrame);
                }

                //Pesistence  Time and Limits Settings Information
                if (selectedobj.selectedproducttype  == 1)
                {

                    // Only product type 1 gets this frame; PrintWrapper's section 49 uses the same
                    // test.
                    _PesistanceTimeandLimitsFrame = new Config_PesistenceTimeandLimitsFrame();
                    _PesistanceTimeandLimitsFrame.Parent = this;
                    AddChildPlugIn(_PesistanceTimeandLimitsFrame);
                }

                //boost and diversity 
                _BoostnDiversityFrame = new Config_BoostnDiversityFrame();
                _BoostnDiversityFrame.Parent = this;
                AddChildPlugIn(_BoostnDiversityFrame);

                //TimeSyncronization SETTINGS Information
                _TimeSyncronizationFrame = new Config_TimeSyncronizationFrame();
                _TimeSyncronizationFrame.Parent = this;
                AddChildPlugIn(_TimeSyncronizationFrame);

                //MPAN and MPRN SETTINGS Information
                _MPANandMPRNFrame = new Config_MPANandMPRNFrame(_mainFrame);
                // The MPAN and MPRN frame is the only child whose constructor receives the main
                // frame.
                _MPANandMPRNFrame.Parent = this;
                AddChildPlugIn(_MPANandMPRNFrame);
            }
            catch
            {
                throw;
            }

        }
   
        private void CreateContextMenu()
        {
            // No menu item is added without a main frame, because the click handler is the main
            // frame's removeMeter_Click.
            if (_mainFrame != null)
            {
               _removeMeterContextTsmi = new ToolStripMenuItem("Remove Meter..", null, _mainFrame.removeMeter_Click);
                // Tag holds this frame instance, so the Remove Meter item carries a reference to
                // the panel it was built for.
                _removeMeterContextTsmi.Tag = this;
                _removeMeterContextTsmi.Name = "Remove";
                
                this.ContextMenuStripItem.Items.Add(_removeMeterContextTsmi);
                
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when one exists, then lets the base class finish
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
      
        }

        #region Component Designer generated code

      
        /// <summary>
        /// Loads the frame's plug-in image from the resource set for this type, with layout
        /// suspended while it is applied.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GBLiberty112.Frames.PanelMeterFrame));
            this.SuspendLayout();
            // 
            // PanelMeterFrame
            // 
            this.Name = "PanelMeterFrame";
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.ResumeLayout(false);

        }

        #endregion
    }
}
