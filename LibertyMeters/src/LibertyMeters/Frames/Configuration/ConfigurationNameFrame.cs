/*
 * Edits the configuration name, which the frame's note describes as the name of the saved output
 * file. Clear puts "DEFAULT" in the text box, caches the product GlobalData and caps the box
 * length from it. LoadConfig shows a stored name, and SaveConfig validates the text, pads it and
 * writes it into the product GlobalData's ConfigurationNameConfig. The constructor must call
 * Clear, because SaveConfig's first length check reads the cached globaldata before it reloads it.
 */
using JalnoDor;
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using LibertyMeters.ConfigurationData;
using LibertyMeters.Common;
using LibertyMeters.Frames.Configuration;
using VelriNex;
using ObteVan;

namespace LibertyMeters.Frames.Configuration
{
    public partial class ConfigurationNameFrame : BaseConfigFrame, ILiberty150ConfigurationNameFrame
    {
        private PanelMeter _panelMeter;
        private MainFrame _mainFrame;
        private GlobalData globaldata;
        private LibraryCommandLineArguments SetArguments = LibraryCommandLineArguments.Instance;
        public ConfigurationNameFrame(Config_CreditFrame panelMeterFrame, MainFrame mainFrame)
        {
            this._mainFrame = mainFrame;
            this._panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            // Without this call globaldata would be null when SaveConfig first compares against
            // MaxNameLength.
            Clear();
        }

        public void Clear()
        {
            // MaxLength limits typing but not text set in code, so "DEFAULT" stays even if
            // MaxNameLength is shorter; SaveConfig's length check still rejects it then.
            this.txtConfigName.Text = "DEFAULT";
            globaldata = LibertyMeters.Common.GlobalDataInfo.GlobalDataDic[LibertyMeters.Common.GlobalDataInfo.ProductInfoKey];
            this.txtConfigName.MaxLength = globaldata.MaxNameLength;
        }

        public void LoadConfig(ConfigurationName config)
        {
            try
            {
                // A null config resets the box to the default name and length limit.
                if (config == null)
                {
                    Clear();
                    return;
                }
                // Replace removes every occurrence and is case sensitive: "METER1.XML" becomes
                // "METER1", but "meter1.xml" is kept as is.
                if (SetArguments.FISPATLaunchCorrectly == true)
                {
                    string strTemp = config.configname;
                    strTemp = strTemp.Replace(".J2D", "");
                    strTemp = strTemp.Replace(".XML", "");
                    txtConfigName.Text = strTemp;
                }
                else
                {
                    txtConfigName.Text = config.configname;
                }
               
            }
            catch (Exception ex)
            {
                // Any failure, such as a null configname in the stripping branch, is shown in a
                // message box instead of propagating.
                MessageBox.Show("ConfigurationNameFrame: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The checks run in order, and the first that fails shows an error, puts focus back on the
        /// box and returns false without changing GlobalData.
        /// </summary>
        public bool SaveConfig(ConfigurationName config, DateTime activationTime, UInt32 issuerId)
        {
            if (string.IsNullOrEmpty(txtConfigName.Text))
            {
                MessageBox.Show(Properties.Resources.CNamenull.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtConfigName.Focus();
                return false;
            }
            else if (txtConfigName.Text.Length > globaldata.MaxNameLength)
            {
                // The message ends with the numeric limit appended to the resource text.
                MessageBox.Show(Properties.Resources.MaxNameLen.ToString() + globaldata.MaxNameLength, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtConfigName.Focus();
                return false;
            }
            else
            {
                // The anchored pattern accepts only letters, digits, underscores, whitespace and
                // commas across the whole text, so "A-1" fails on its hyphen.
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9_\s,]*$");
                if (!rx.IsMatch(this.txtConfigName.Text))
                {
                    MessageBox.Show(Properties.Resources.InvalidCName.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtConfigName.Focus();
                    return false;
                }
            }

            globaldata = LibertyMeters.Common.GlobalDataInfo.GlobalDataDic[LibertyMeters.Common.GlobalDataInfo.ProductInfoKey];

            // A shorter name is right-padded with '0' up to ConfigNamelength and written back so
            // the user sees it; with length 8, "ABC" becomes "ABC00000".
            if (txtConfigName.Text.Length < globaldata.ConfigNamelength && txtConfigName.Text.Length > 0)
            {
                string strConfigName = string.Empty;
                strConfigName = this.txtConfigName.Text;
                strConfigName = strConfigName.PadRight(globaldata.ConfigNamelength, '0');
                txtConfigName.Text = strConfigName;
            }
                // Storing into the shared product entry is how the accepted name leaves this
                // frame.
                globaldata.ConfigurationNameConfig.configname = txtConfigName.Text;
            return true;
        }


        
        private void previousBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.NextBtn_Click(sender, e, treeNode, this);
        }

    }
}
