/*
 * A configuration page for boost and diversity settings: boost count per day, boost duration in
 * minutes, diversity period in seconds, diversity type and whether diversity applies on the main
 * element tariff. LoadConfig copies a BoostnDiversityConfiguration into the controls, converting
 * duration from seconds to minutes, and SaveConfig writes the controls back, converting minutes to
 * seconds. The constructor applies default radio choices through Clear, and the Load handler
 * applies them again only if LoadConfig has not already filled the page. Previous and Next hand
 * navigation to NavigationOfFrames together with the frame's tree node.
 */
using System;
using System.Windows.Forms;

using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;

namespace GBLiberty112.Frames.Configuration
{
    public partial class Config_BoostnDiversityFrame : JalnoDor.BaseConfigFrame, IGbsmBoostnDiversityConfigFrame
    {
        /// <summary>
        /// Looked up once when the frame is created; SaveConfig reads it to choose the element
        /// count.
        /// </summary>
        private GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
        /// <summary>
        /// Set by LoadConfig once a non-null configuration arrives, so the Load handler does not
        /// overwrite loaded values with defaults.
        /// </summary>
        private bool configLoaded = false;
        public Config_BoostnDiversityFrame()
        {
            InitializeComponent();
            Clear();
        }

        /// <summary>
        /// Each radio pair shares its own panel, so checking one button unchecks its partner,
        /// leaving Random and Yes selected.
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
        public void LoadConfig(BoostnDiversityConfiguration boostndiversityconfig)
        {
            try
            {

            if (boostndiversityconfig == null) { return; }
            // The flag is set before any control is written, so it stays true even if a later
            // assignment fails into the catch.
            configLoaded = true;
            // NumericUpDown rejects values outside its range (0 to 10, 0 to 120, 0 to 1800), which
            // lands in the catch and leaves earlier fields already updated.
            ntxtbxBoostCount.Value = boostndiversityconfig.boostcount;

            // seconds to minutes
            ntxtxbxBoostdur.Value = boostndiversityconfig.boostduration / 60;
            ntxtbxDeversityPeriod.Value = boostndiversityconfig.diversityperiod;
            // Any diversity type other than Fixed is shown as Random.
            if (boostndiversityconfig.featurecfgbitmask.diversitytype == BoostnDiversityConfiguration.DiversityType.Fixed)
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
        public bool SaveConfig(BoostnDiversityConfiguration boostndiversityconfig, DateTime activationTime, uint issuerId)
        {
            // Unlike LoadConfig, which returns quietly on null, saving without a target throws.
            if (boostndiversityconfig == null) { throw new ArgumentNullException("boostndiversityconfig"); }
            if (string.IsNullOrEmpty(ntxtbxBoostCount.Text) || string.IsNullOrEmpty(ntxtxbxBoostdur.Text) || string.IsNullOrEmpty(ntxtbxDeversityPeriod.Text))
            {
                MessageBox.Show("Please enter all fields in Boost and Diversity Configuration.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The configuration is left untouched when a field is empty.
                return false;
            }
            boostndiversityconfig.boostcount = (uint)ntxtbxBoostCount.Value;

            // minutes to seconds
            boostndiversityconfig.boostduration = (uint)(ntxtxbxBoostdur.Value * 60);

            boostndiversityconfig.diversityperiod = (uint)ntxtbxDeversityPeriod.Value;
            // A fresh bitmask means every flag is set below, not carried over.
            boostndiversityconfig.featurecfgbitmask = new BoostnDiversityConfiguration.featureConfigBitmask();

            if (!GlobalDataInfo.blnSetDefaultConfig)
            {
                // DefaultTariff counts from 1, so tariff 1 reads index 0; a multi-element tariff
                // selects Element2.
                if (globalData.IsMultiElement[globalData.DefaultTariff - 1])
                {
                    boostndiversityconfig.featurecfgbitmask.element = BoostnDiversityConfiguration.NumberOfElement.Element2;
                }
                else
                {
                    boostndiversityconfig.featurecfgbitmask.element = BoostnDiversityConfiguration.NumberOfElement.Element1;
                }
            }
            else
            {
                // In default-configuration mode the element count is Element1 whatever the tariff.
                boostndiversityconfig.featurecfgbitmask.element = BoostnDiversityConfiguration.NumberOfElement.Element1;
            }

            if (rdbtnFixed.Checked) { boostndiversityconfig.featurecfgbitmask.diversitytype = BoostnDiversityConfiguration.DiversityType.Fixed; }
            else { boostndiversityconfig.featurecfgbitmask.diversitytype = BoostnDiversityConfiguration.DiversityType.Random; }

            boostndiversityconfig.featurecfgbitmask.isDiversityonE1 = rdbtnYes.Checked;
            
            return true;
        }

        /// <summary>
        /// Previous Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
           
            // treeNode comes from the base frame and marks this page's place in the navigation
            // tree.
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        /// <summary>
        /// Next Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }

        /// <summary>
        /// LoadEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Config_BoostnDiversityFrame_Load(object sender, EventArgs e)
        {
            // Load fires on first display; defaults are applied here only when no LoadConfig
            // has been made before then.
            if (!configLoaded) { Clear(); }
        }
    }
}
