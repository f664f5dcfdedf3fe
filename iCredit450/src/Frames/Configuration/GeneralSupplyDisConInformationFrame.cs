/*
 * Lets the user pick a general supply disconnection control mode from a combo box and moves that
 * choice between the frame and a MeterConfiguration. Clear fills the combo from the supported list
 * that DataFilter returns and selects value 0. LoadConfig shows the stored mode, or falls back to
 * Clear when there is no general section or GlobalDataInfo.UpdatedOnLoad is set. SaveConfig writes
 * the selection back into a new SupplyControlInformation. The Previous and Next buttons hand
 * navigation to NavigationOfFrames, passing the frame's tree node.
 */
using JalnoDor;
using NorriLiaMeters.Common;
using NorriLia.Interpretation.ZSep;
using System;
using System.Windows.Forms;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using System.Collections.Generic;
using iCredit450.Classes;
using SupplyDisconnectionControl = NorriLiaMeters.Common.DataOperation.GBSMMasterData.SupplyDisconnectionControl;

namespace iCredit450.Frames.Configuration
{
    public partial class GeneralSupplyDisConInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        #region Constructor

        PanelMeter _panelMeter;
        Config_MeterTariffFrame _metertariffframe;
        MainFrame _mainFrame;
        DataFilter ObjDataFilter;
        List<SupplyDisconnectionControl> sdclist;

        public GeneralSupplyDisConInformationFrame(Config_MeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            InitializeComponent();
            // Clear has to run after InitializeComponent because it binds the combo box that
            // InitializeComponent creates.
            Clear();
        }

        #endregion

        #region Methods

        public void Clear()
        {          
            ObjDataFilter = new DataFilter();
            //Render Display Values
            sdclist = new List<SupplyDisconnectionControl>(ObjDataFilter.GetGBSMSupplyDisControlSupported());
            cmbxSupplyDisControl.DisplayMember = "SDCDescription";
            cmbxSupplyDisControl.ValueMember = "SDCId";
            // DisplayMember and ValueMember are set before DataSource, so the list binds with the
            // description shown and SDCId used as each item's value.
            cmbxSupplyDisControl.DataSource = sdclist;
            cmbxSupplyDisControl.SelectedValue = 0;
        }

        #endregion
        #region IGbsmMeterConfigFrame Members

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                if ((config == null) || (config.GeneralSection == null))
                {
                    this.Clear();
                }
                else
                {
                    // While UpdatedOnLoad is set, the stored mode is ignored and the combo goes
                    // back to its defaults.
                    if (GlobalDataInfo.UpdatedOnLoad)
                    {
                        Clear();
                        return;
                    }

                    // The enum is cast to int so that it compares with the integer SDCId values
                    // the combo uses as its ValueMember.
                    cmbxSupplyDisControl.SelectedValue = (int)config.GeneralSection.SupplyControlInfo.SupplyControl;
                }

            }
            catch (Exception ex)
            {

                // Any failure during loading, such as a null SupplyControlInfo, is shown in a
                // message box instead of being passed to the caller.
                MessageBox.Show("GENERAL SUPPLY : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(MeterConfiguration config,
                                     DateTime activationTime,
                                     uint issuerId)
        {
            //For General SDC configuration
            config.GeneralSection.SupplyControlInfo = new SupplyControlInformation();
            // The selected SDCId is narrowed to a byte before the enum cast, so an SDCId of 2 is
            // saved as enum value 2.
            config.GeneralSection.SupplyControlInfo.SupplyControl = (ZbSupplyDisconnectionControl)(byte)Convert.ToInt32(cmbxSupplyDisControl.SelectedValue);

            // No selection is rejected, so the method reports success whenever the assignment
            // above completes.
            return true;
        }       

        #endregion

        #region Events

        private void GeneralSupplyDisConInformationFrame_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Used to move to previous frame in the configuration session
        /// </summary>
        /// <param name="sender">Contains sender details</param>
        /// <param name="e">Contains event arguments</param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        /// <summary>
        /// Used to move to next frame in the configuration session
        /// </summary>
        /// <param name="sender">Contains sender details</param>
        /// <param name="e">Contains event arguments</param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode,this);
        }

        #endregion
    }
}
