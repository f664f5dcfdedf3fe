/*
 * Acts as the parent page of the meter tariff configuration section and adds no settings of its
 * own. The constructor looks up the active product's global data and creates each child
 * information frame, passing it this frame and the main frame. It then registers each child with
 * AddChildPlugIn, adding the gas CV/CF frame only for product type 2. The Next and Previous
 * buttons pass navigation to NavigationOfFrames along with the inherited tree node.
 */
using JalnoDor;
using System;
using System.Windows.Forms;
using P2PSmartMetersMultiElement.Classes;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    public partial class Config_MeterTariffFrame : BaseConfigFrame
    {
        /// <summary>
        /// Main frame of the plug-in
        /// </summary>
        private MainFrame _mainFrame;

        /*Config Value Settings*/
        internal PanelMeter PanelMeter { get; private set; } = new PanelMeter();
        /*-----------------------------------------------------*/

        //Child Frame Instances
        public SupplierInformationFrame _SupplierInformationFrame;
        public TariffInformationFrame _TariffInformationFrame;
        public TariffBlockHybidTiersFrame _TariffBlockHybidTiersFrame;
        public PriceTaxInformationFrame _PriceTaxInformationFrame;
        public BillingInformationFrame _BillingInformationFrame;
        public PrepaymentInformationFrame _PrepaymentInformationFrame;
        public FCCalenderDefinitionsFrame _FCCalenderDefinitionsFrame;
        /// <summary>
        /// This field stays null unless the selected product type is 2, so code that reads it must
        /// check for null first.
        /// </summary>
        public GasMeterCVCFInformationFrame _GasMeterCVCFInformation;
        public CO2InformationFrame _CO2InformationFrame;
        public GeneralSupplyDisConInformationFrame _GeneralSupplyDisConInformationFrame;
        /// <summary>
        /// panelMeterFrame must be non-null, because its PanelMeter is read before
        /// InitializeComponent runs.
        /// </summary>
        public Config_MeterTariffFrame(PanelMeterFrame panelMeterFrame,MainFrame mainFrame)
        {
            _mainFrame = mainFrame;            
            this.PanelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();

            // Unlike Clear in the validity check frame, this has no fallback: ProductInfoKey must
            // already be a key of GlobalDataDic, or the indexer throws.
            GlobalData objGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            var ImportScheme = objGlobalData.MeterConfig.TariffSection.ImportTariffScheme;
            var ExportScheme = objGlobalData.MeterConfig.TariffSection.ExportTariffScheme;
            var BiDirectionalScheme = objGlobalData.MeterConfig.TariffSection.TariffInfo;

            // Children are registered in this order: supplier, tariff, tariff block tiers, price
            // and tax, billing, then gas CV/CF when present, CO2 and general supply disconnection.
            _SupplierInformationFrame = new SupplierInformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_SupplierInformationFrame);

            _TariffInformationFrame = new TariffInformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_TariffInformationFrame);

            _TariffBlockHybidTiersFrame = new TariffBlockHybidTiersFrame(this, _mainFrame);
            this.AddChildPlugIn(_TariffBlockHybidTiersFrame);

            _PriceTaxInformationFrame = new PriceTaxInformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_PriceTaxInformationFrame);

            _BillingInformationFrame = new BillingInformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_BillingInformationFrame);
            // Any product type other than 2 skips this frame entirely.
            if (objGlobalData.selectedproducttype == 2)
            {
                _GasMeterCVCFInformation = new GasMeterCVCFInformationFrame(this, _mainFrame);
                this.AddChildPlugIn(_GasMeterCVCFInformation);
            }
            _CO2InformationFrame = new CO2InformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_CO2InformationFrame);

            _GeneralSupplyDisConInformationFrame = new GeneralSupplyDisConInformationFrame(this, _mainFrame);
            this.AddChildPlugIn(_GeneralSupplyDisConInformationFrame);
        }
       

        #region Button Events

        /// <summary>
        /// Event executes at intial loading of tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeterTariffConfigFrame_Load(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Event to open previous Tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            // The designer creates previousBtn disabled, so this handler runs only after the
            // button has been enabled.
            P2PSmartMetersMultiElement.Classes.NavigationOfFrames.PreviousBtn_Click(sender, e,treeNode);
        }

        /// <summary>
        /// Event to Open Next Tab 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Unlike the validity check frame, this passes no frame instance and calls no save on
            // the main frame.
            P2PSmartMetersMultiElement.Classes.NavigationOfFrames.NextBtn_Click(sender, e, treeNode);
        }
        #endregion

       
    }
}
