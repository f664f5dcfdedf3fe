/*
 * Configuration page for the test mode validity in days, edited in one numeric box whose range and
 * default come from the shared product data. LoadConfig copies a stored value into the box, and
 * SaveConfig copies the box back into a TestModeValidity object. Next moves on through the tree
 * and, when no prepay file name is set, also saves every configuration through the main frame.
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
    /// TEST MODE VALIDITY CONFIGURATION FRAME 
    /// </summary>
    public partial class Config_TestModeValidityFrame : BaseConfigFrame, ILiberty150TestModeValidityFrame
    {
        #region FIELDS

        private PanelMeter _panelMeter;
        private MainFrame _mainFrame;
        /// <summary>
        /// Product-info entry fetched in PopulateControls during construction; nextBtn_Click reads
        /// it.
        /// </summary>
        private GlobalData globaldata;

        #endregion

        #region CONSTRUCTOR

        //to get panel meter, to set mainframe
        public Config_TestModeValidityFrame(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            //to set mainframe
            _mainFrame = mainFrame;
            //to get panel meter
            _panelMeter = MeterTariffframe.PanelMeter;

            InitializeComponent();
            Clear();
            PopulateControls();
        }

        #endregion

        #region UI RELATED

        //to clear the controls in UI.
        public void Clear()
        {

        }

        //to load data to UI
        public void LoadConfig(TestModeValidity config)
        {
            try
            {
                if (config == null)
                {
                    Clear();
                    return;
                }

                // A value outside Minimum..Maximum throws, and the catch below shows the error in
                // a message box; for example, 90 days against a maximum of 60 leaves the box
                // unchanged.
                if (config != null)
                    numUpDnValidity.Value = config.ValidityInDays;                                     
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("TEST MODE VALIDITY : " + ex.Message.ToString());
            }
        }

        //to perform the save operation.
        public bool SaveConfig(TestModeValidity config, DateTime activationTime, uint issuerId)
        {
            // The text can be empty after the user deletes it even though Value still holds a
            // number; in that case false is returned and config is not touched.
            if (numUpDnValidity.Text == "")
            {
                MessageBox.Show(Resources.TimAdjNull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            else
                config.ValidityInDays = Convert.ToUInt16(numUpDnValidity.Value);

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
            CommonFunctions.NextBtn_Click(sender, e, treeNode, this);
            // This is the same test that renamed this button to Save in PopulateControls.
            if (globaldata.prepayFilename == null)
            {
                this._mainFrame.SaveAllConfig(sender, e);
            }
        }

        #endregion

        #region CONTROLS

        //POPULATE CONTROLS
        //display when screen loads
        private void PopulateControls()
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            if(globaldata.prepayFilename == null)
            {
                nextBtn.Text = "Save";
            }

            // The range is set before Value because a Value outside the current range throws;
            // these product values replace the designer's range of 1..60 and default of 45.
            numUpDnValidity.Maximum = globaldata.MaxTestModeValidity;
            numUpDnValidity.Minimum = globaldata.MinTestModeValidity;
            numUpDnValidity.Value = globaldata.DfTestModeValidity;
        }
        #endregion        
    }
}
