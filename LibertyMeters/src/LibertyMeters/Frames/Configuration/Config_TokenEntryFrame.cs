/*
 * Edits the keypad token-entry timeout as one frame of the meter configuration tree. The
 * constructor builds the designer controls and then replaces the spinner's designer range and
 * default with the product's limits from global data. LoadConfig copies a TokenEntry's timeout
 * into the spinner, and SaveConfig checks it and writes it back, returning false after showing an
 * error. Previous and Next hand navigation to CommonFunctions with this frame's tree node.
 */
using System;
using System.Windows.Forms;
using JalnoDor;
using LibertyMeters.Common;
using LibertyMeters.ConfigurationData;
using LibertyMeters.DataOperation;
using LibertyMeters.Properties;
using System.Data.SqlClient;

namespace LibertyMeters.Frames.Configuration
{
    public partial class Config_TokenEntryFrame : BaseConfigFrame, ILiberty150TokenEntryFrame
    {
        private PanelMeter _panelMeter;
        private MainFrame _mainFrame;
        DataFilter ObjDataFilter;
        GlobalData globaldata;
        public Config_TokenEntryFrame(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;            
            InitializeComponent();
            Clear();
            // PopulateControl has to follow InitializeComponent, because the spinner it sets up is
            // created there.
            PopulateControl();            
        }
        #region Event Handlers

        /// <summary>
        /// Move to previous frame
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.PreviousBtn_Click(sender, e, this.treeNode);

        }

        /// <summary>
        /// Move to next frame
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.NextBtn_Click(sender, e, this.treeNode, this);
        }
        #endregion

        public void Clear()
        {
        }


        #region ILiberty150TokenEntryFrame Implementation
        /// <summary>
        /// Load TokenEntry configuration
        /// </summary>
        /// <param name="config">source configuration</param>
        public void LoadConfig(TokenEntry config)
        {
            try
            {
                // Clear is empty, so a null config leaves the spinner showing its previous value.
                if (config == null)
                {
                    Clear();
                    return;
                }
                // Setting Value outside Minimum..Maximum throws ArgumentOutOfRangeException; it is
                // caught here and shown as a message, and the spinner keeps its old value.
                numUpDnTimeout.Value = config.KeyPadTimeOut;
            }
            catch (Exception ext)
            {
                MessageBox.Show(ext.Message.ToString()); 
            }
        }
        /// <summary>
        /// Save TokenEntry configuration
        /// </summary>
        /// <param name="config">target configuration</param>
        /// <param name="activationTime">activation date/time</param>
        public Boolean SaveConfig(TokenEntry config,  DateTime activationTime, UInt32 issuerId)
        {
            if (numUpDnTimeout.Text == "")
            {   
                 MessageBox.Show(Resources.TimeOutError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                 return false;
            }
            // Timeouts must be whole multiples of 5, matching the spinner's increment: for
            // example, 45 passes and 47 is rejected.
            if (numUpDnTimeout.Value % 5 != 0)
            {
                MessageBox.Show(Resources.TimeOutError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            config.KeyPadTimeOut = Convert.ToUInt16(numUpDnTimeout.Value);
            return true;
        }
        #endregion

        private void Config_TokenEntryFrame_Load(object sender, EventArgs e)
        {

        }

        private void PopulateControl()
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Maximum is set before Minimum, and Value comes last so it is checked against the new
            // range; Value outside that range throws here, because nothing catches it.
            numUpDnTimeout.Maximum = globaldata.MaxTokenTimeOut;
            numUpDnTimeout.Minimum = globaldata.MinTokenTimeOut;
            numUpDnTimeout.Value   = globaldata.DfTokenTimeOut;
        }
    }
}
