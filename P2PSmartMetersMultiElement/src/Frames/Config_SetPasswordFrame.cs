/*
 * Edits two settings on one page: the meter password and the display resolution. The constructor
 * calls Clear to create the data filter and then fills the resolution drop-down from it, so the
 * two steps must run in that order. Each setting has its own LoadConfig and SaveConfig overload,
 * chosen by the configuration type passed in. Typed password input is limited to letters, digits
 * and backspace. SaveConfig rejects a blank password or one shorter than 8 characters before it
 * writes anything. The last button, labelled Save, runs the shared navigation; only if that
 * returns true does it ask the main frame to save every configuration.
 */
#region Using Directive

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common;
using NorriLiaMeters.Common.DataOperation;
using P2PSmartMetersMultiElement.Classes;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
#endregion

namespace P2PSmartMetersMultiElement.Frames
{
    /// <summary>
    /// Frame managing all the Plug-in’s configuration
    /// </summary>
    /// <returns>void</returns>
    public partial class Config_SetPasswordFrame : BaseConfigFrame, IGbsmSetPasswordFrame
    {
        #region Variables
        private MainFrame _mainFrame = null;
        private DataFilter ObjDataFilter;
        private GlobalData mGlobalData;
        private PanelMeter panelMeter = new PanelMeter();

        #endregion Variables
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainFrame"></param>
        /// <returns>void</returns>
        public Config_SetPasswordFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;

            // Replaces the field's default PanelMeter with the owning frame's instance.
            panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            Clear();

            // ObjDataFilter is only assigned in Clear, so this line has to come after the call
            // above.
            List<GBSMMasterData.DisplayResolutionParameters> objDisplayResolutionDataListArray = new List<GBSMMasterData.DisplayResolutionParameters>(ObjDataFilter.GetDisplayResolutionListMultiElement());
            // Display and value members are set before DataSource so the binding uses them.
            cmbxDispRes.DisplayMember = "ResolutionName";
            cmbxDispRes.ValueMember = "ResolutionCode";
            cmbxDispRes.DataSource = objDisplayResolutionDataListArray;
            // Starts on the entry whose code equals 0 until LoadConfig supplies a stored value.
            cmbxDispRes.SelectedValue = 0;
        }

        #endregion Constructor

        #region Functions


        public void Clear()
        {
            if (GlobalDataInfo.ProductInfoKey != null && GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
            {
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            }
            else
            {
                mGlobalData = new GlobalData();
            }
            ObjDataFilter = new DataFilter();
        }

        /// <summary>
        /// To Laod the configuration Variables
        /// </summary>
        /// <returns>void</returns>
        public void LoadConfig(NorriLiaMeters.Common.ConfigurationData.SetPasswordConfiguration passwordConfig)
        {
            try
            {
                if (passwordConfig == null)
                    return;

                // The stored password is copied as it is; the KeyPress filter only acts on
                // keyboard input, so it does not check this text.
                txtPassword.Text = passwordConfig.meterPassword;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Load SetPassword : " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// To Save the configuration
        /// </summary>
        /// <returns>void</returns>
        public bool SaveConfig(NorriLiaMeters.Common.ConfigurationData.SetPasswordConfiguration passwordConfig, DateTime activationTime, UInt32 issuerId)
        {
            // The blank check trims the text, so a password made only of spaces counts as empty.
            if (string.IsNullOrEmpty(txtPassword.Text.Trim()))
            {
                System.Windows.Forms.MessageBox.Show("Please enter a valid password.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            // The length test uses the untrimmed text. For example, the designer default
            // "ABCD0001" has 8 characters and passes, while "ABC1234" has 7 and is rejected.
            if (txtPassword.Text.Length < 8)
            {
                System.Windows.Forms.MessageBox.Show("Minimum length of password should be 8 characters.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
               return false;
            }
            

            // Validation runs first, so invalid input returns false even when passwordConfig is
            // null.
            if (passwordConfig == null)
            {
                throw new ArgumentNullException("passwordConfig");
            }

            // The trimmed text is stored, not the raw text that was measured above.
            passwordConfig.meterPassword = txtPassword.Text.Trim();
            
            return true;
        }
        #endregion Functions

        #region Events

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // SaveAllConfig runs only when navigation reports success.
            if (NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this))
            {
                _mainFrame.SaveAllConfig(sender,e);

            }
            
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 8 is backspace, which is let through so the user can still delete.
            if (Char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }
            else
            {
                // Setting Handled to true stops the character from reaching the text box.
                e.Handled = true;
            }
        }
       
        #endregion Events

        #region Displayresulotion

        /// <summary>
        /// Loads the display resolution; the code is cast to int so it matches the bound
        /// ResolutionCode values.
        /// </summary>
        public void LoadConfig(NorriLiaMeters.Common.ConfigurationData.DisplayResolutionConfiguration dispResConfig)
        {
            try
            {
                if (dispResConfig == null)
                    return;
                cmbxDispRes.SelectedValue = (int)dispResConfig.DispRes;


            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Display Resolution Config : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Overload for display resolution; it has no validation because the drop-down only offers
        /// listed entries.
        /// </summary>
        public bool SaveConfig(NorriLiaMeters.Common.ConfigurationData.DisplayResolutionConfiguration dispResConfig, DateTime activationTime, UInt32 issuerId)
        {
            if (dispResConfig == null)
            {
                throw new ArgumentNullException("dispResConfig");
            }


            // Convert.ToByte turns a null SelectedValue into 0 and throws OverflowException for
            // codes above 255; for example, code 3 becomes 3.
            dispResConfig.DispRes = Convert.ToByte(cmbxDispRes.SelectedValue);

            return true;
        }
        #endregion
    }
}
