/*
 * Field configuration page for the survey and demand integration periods, each picked in seconds
 * from a drop-down list filled from comma-separated strings in the shared product data. A checkbox
 * records in that shared data whether SIP and DIP should be saved. SaveConfig copies both
 * selections into a DipSip object and refuses when neither this flag nor the billing flag is set.
 * Next moves through the tree and then always calls the main frame's field save.
 */
using System;
using System.Windows.Forms;

using JalnoDor;

using LibertyMeters.ConfigurationData;
using LibertyMeters.Common;
using LibertyMeters.Properties;


namespace LibertyMeters.Frames.Configuration
{
    /// <summary>
    /// SIP AND DIP CONFIGURATION FRAME 
    /// </summary>
    public partial class FieldConfig_DipSip : BaseConfigFrame, ILiberty150DIPSIPFrame
    {
        #region FIELDS

        private PanelMeter _panelMeter;
        private MainFrame _mainFrame;
        /// <summary>
        /// Product-info entry set at construction; the checkbox handler writes its save flag, so
        /// PopulateControls must run before the user can tick the box.
        /// </summary>
        private GlobalData globaldata;

        #endregion

        #region CONSTRUCTOR

        //to get panel meter, to set mainframe   
        public FieldConfig_DipSip(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            //to set mainframe
            _mainFrame = mainFrame;
            //to get panel meter
            _panelMeter = MeterTariffframe.PanelMeter;

            InitializeComponent();
            //to clear controls
            Clear();
            //to populate controls
            PopulateControls();
        }

        #endregion

        #region UI RELATED

        //to clear the controls in UI.
        public void Clear()
        {

        }
    
        //to load data to UI
        public void LoadConfig(DipSip config)
        {
            try
            {
                if (config == null)
                {
                    Clear();
                    return;
                }

                // A stored SIP that is missing from the list leaves the page as it is, checkbox
                // included. DIP is not tested here, and a missing DIP gives index -1, which clears
                // that list's selection.
                if (cmbxSIP.Items.IndexOf(config.SIP.ToString()) == -1)
                {
                    
                    return;                    

                }

                // Ticking the box runs chkSaveBillDate_CheckedChanged, which marks SIP and DIP for
                // saving in the shared data.
                chkSaveBillDate.Checked = true;
                cmbxSIP.SelectedIndex = cmbxSIP.Items.IndexOf(config.SIP.ToString());
                cmbxDIP.SelectedIndex = cmbxDIP.Items.IndexOf(config.DIP.ToString());
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("DIP-SIP Configuration : " + ex.Message.ToString());
            }
        }

        //to perform the save operation.
        public bool SaveConfig(DipSip config, DateTime activationTime, uint issuerId)
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // Both values are written into config before the flag check, so config changes even
            // when false is returned. A selection such as "900" becomes 900, and no selection
            // gives 0.
            config.DIP = Convert.ToUInt16(cmbxDIP.SelectedValue);
            config.SIP = Convert.ToUInt16(cmbxSIP.SelectedValue);
            if (!globaldata.blnSaveDipSip && !globaldata.blnSaveBilling)
            {
                MessageBox.Show("Select At least One Parameter Configuration to Save");
                return false;
            }

            return true;
        }

        #endregion

        #region BUTTON CLICK EVENTS 

        //previous button click event
        private void previousBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.PreviousBtn_Click(sender, e, this.treeNode);
        }

        //next button click event
        private void nextBtn_Click(object sender, EventArgs e)
        {            
            CommonFunctions.NextBtn_Click(sender, e, this.treeNode, this);
            _mainFrame.SaveFieldConfig(sender, e);
        }

        #endregion

        #region CONTROLS

        //POPULATE CONTROLS
        //Display SIP and DIP values when first time load this control 
        private void PopulateControls()
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // Items must match the ToString of the current values exactly. For example, a list
            // "60, 300" yields " 300", so a current SIP of 300 finds index -1 and nothing is
            // selected.
            string[] ldp = globaldata.DIPValue.Split(new char[] { ',' });
            string[]  lsf =  globaldata.SIPValue.Split(new char[] { ',' });

            cmbxSIP.DataSource =  lsf;          
            cmbxDIP.DataSource = ldp;

            cmbxSIP.SelectedIndex = cmbxSIP.Items.IndexOf(globaldata.CurrentSIP.ToString());
            cmbxDIP.SelectedIndex = cmbxDIP.Items.IndexOf(globaldata.CurrentDIP.ToString());
               
        }
        #endregion

        private void chkSaveBillDate_CheckedChanged(object sender, EventArgs e)
        {
            globaldata.blnSaveDipSip = chkSaveBillDate.Checked;
        }       

        private void cmbxSIP_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Integer division truncates: 900 seconds shows "15 Min" and 90 shows "1 Min".
            lblSIPMin.Text = (Convert.ToInt32(cmbxSIP.SelectedValue) / 60) + " Min";
        }

        private void cmbxDIP_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblDIPMin.Text = (Convert.ToInt32(cmbxDIP.SelectedValue) / 60) + " Min";
            
        }
    }
}
