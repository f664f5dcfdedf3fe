using System;
using System.Windows.Forms;

using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    /// <summary>
    /// Boost count, boost duration, diversity period and the feature configuration bits (element
    /// count, diversity type, diversity on element 1) of the meter. The switch states at power
    /// down are not edited here and keep the values of the configuration given.
    /// </summary>
    public partial class Config_BoostnDiversityFrame : JalnoDor.BaseConfigFrame, IGbsmBoostConfigurationnSwitchStatusAtPDD
    {
        private PanelMeterFrame _panelMeterFrame;
        private MainFrame _mainFrame;

        /// <summary>
        /// Read once at construction; a missing product key throws here, before the frame exists.
        /// </summary>
        private GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

        public Config_BoostnDiversityFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _panelMeterFrame = panelMeterFrame;
            _mainFrame = mainFrame;
            InitializeComponent();
            Clear();
        }

        /// <summary>
        /// Random and Yes replace the designer's Fixed and Yes defaults.
        /// </summary>
        public void Clear()
        {
            rdbtnRandom.Checked = true;
            rdbtnYes.Checked = true;
        }

        /// <summary>
        /// load the configuration of session
        /// </summary>
        /// <param name="boostndiversityconfig"></param>
        public void LoadConfig(BoostConfigurationnSwitchStatusAtPDD boostndiversityconfig)
        {
            try
            {
                // A null configuration leaves the page unchanged.
                if (boostndiversityconfig == null) { return; }
                ntxtbxBoostCount.Value = boostndiversityconfig.boostcount;

                // seconds to minutes
                ntxtxbxBoostdur.Value = boostndiversityconfig.boostduration / 60;
                ntxtbxDeversityPeriod.Value = boostndiversityconfig.diversityperiod;
                if (boostndiversityconfig.featurecfgbitmask == null) { return; }
                if (boostndiversityconfig.featurecfgbitmask.diversitytype == BoostConfigurationnSwitchStatusAtPDD.DiversityType.Fixed)
                { rdbtnFixed.Checked = true; }
                else { rdbtnRandom.Checked = true; }

                if (boostndiversityconfig.featurecfgbitmask.isDiversityonE1)
                { rdbtnYes.Checked = true; }
                else { rdbtnNo.Checked = true; }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Boost & Diversity Configuration : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// to save the data from the screen to the configuration 
        /// </summary>
        /// <param name="boostndiversityconfig"></param>
        public bool SaveConfig(BoostConfigurationnSwitchStatusAtPDD boostndiversityconfig, DateTime activationTime, uint issuerId)
        {
            if (boostndiversityconfig == null) { throw new ArgumentNullException("boostndiversityconfig"); }
            // A cleared NumericUpDown has empty Text while Value still holds the last number, so
            // the text is checked instead.
            if (string.IsNullOrEmpty(ntxtbxBoostCount.Text) || string.IsNullOrEmpty(ntxtxbxBoostdur.Text) || string.IsNullOrEmpty(ntxtbxDeversityPeriod.Text))
            {
                MessageBox.Show("Please enter all fields in Boost and Diversity Configuration.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            boostndiversityconfig.boostcount = (uint)ntxtbxBoostCount.Value;

            // minutes to seconds
            boostndiversityconfig.boostduration = (uint)(ntxtxbxBoostdur.Value * 60);

            boostndiversityconfig.diversityperiod = (uint)ntxtbxDeversityPeriod.Value;

            // The switch states at power down are carried over from the configuration given.
            BoostConfigurationnSwitchStatusAtPDD.featureConfigBitmask oldmask = boostndiversityconfig.featurecfgbitmask;
            boostndiversityconfig.featurecfgbitmask = new BoostConfigurationnSwitchStatusAtPDD.featureConfigBitmask();
            if (oldmask != null)
            {
                boostndiversityconfig.featurecfgbitmask.isMainSwitchOpen = oldmask.isMainSwitchOpen;
                boostndiversityconfig.featurecfgbitmask.isAuxSwitchOpen = oldmask.isAuxSwitchOpen;
            }

            // A multi-element meter has two elements, three for meter type 4; with the
            // default-config flag set the element is always single.
            if (!GlobalDataInfo.blnSetDefaultConfig && globalData.IsMultiElement)
            {
                boostndiversityconfig.featurecfgbitmask.element = globalData.MeterType == 4
                    ? BoostConfigurationnSwitchStatusAtPDD.NumberOfElement.Element3
                    : BoostConfigurationnSwitchStatusAtPDD.NumberOfElement.Element2;
            }
            else
            {
                boostndiversityconfig.featurecfgbitmask.element = BoostConfigurationnSwitchStatusAtPDD.NumberOfElement.Element1;
            }

            if (rdbtnFixed.Checked) { boostndiversityconfig.featurecfgbitmask.diversitytype = BoostConfigurationnSwitchStatusAtPDD.DiversityType.Fixed; }
            else { boostndiversityconfig.featurecfgbitmask.diversitytype = BoostConfigurationnSwitchStatusAtPDD.DiversityType.Random; }

            boostndiversityconfig.featurecfgbitmask.isDiversityonE1 = rdbtnYes.Checked;

            return true;
        }

        /// <summary>
        /// Previous Button Click Event
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        /// <summary>
        /// Next Button Click Event
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
    }
}
