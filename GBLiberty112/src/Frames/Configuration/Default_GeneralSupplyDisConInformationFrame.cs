/*
 * Shows the meter's default supply disconnection control setting as a read-only page and writes it
 * into a meter configuration. The constructor binds the combo box to the supported options from
 * DataFilter. On Load the group box is disabled and the default from
 * SetDefaultConfigurationValues.MtrConfig is selected. SaveConfig reloads that default before
 * copying the selection into the configuration, so the saved value comes from the defaults.
 * Previous and Next pass treeNode to NavigationOfFrames.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalnoDor;
using System.Drawing.Printing;

using NorriLia.Interpretation.ZSep;
using GBLiberty112.Classes;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;

namespace GBLiberty112.Frames.Configuration
{
    public partial class Default_GeneralSupplyDisConInformationFrame : BaseConfigFrame, NorriLiaMeters.Common.SharedFunctions.IGbsmMeterConfigFrame
    {
        /// <summary>
        /// Source of the supported options; Clear replaces it with a fresh instance each time.
        /// </summary>
        DataFilter ObjDataFilter;
        /// <summary>
        /// Copy of the supported options, used as the combo box's data source.
        /// </summary>
        List<SupplyDisconnectionControl> sdclist;
        public Default_GeneralSupplyDisConInformationFrame()
        {
            InitializeComponent();
            // Clear must come after InitializeComponent, because it binds the combo box that
            // InitializeComponent creates.
            Clear();
        }

        #region IGbsmMeterConfigFrame Members

        public void Clear()
        {
            ObjDataFilter = new DataFilter();
            sdclist = new List<SupplyDisconnectionControl>(ObjDataFilter.GetGBSMSupplyDisControlSupported());

            // Display and value members are set before DataSource, so the binding uses them
            // straight away. SelectedValue 0 then selects the item whose SDCId is 0.
            cmbxSupplyDisControl.DisplayMember = "SDCDescription";
            cmbxSupplyDisControl.ValueMember = "SDCId";
            cmbxSupplyDisControl.DataSource = sdclist;
            cmbxSupplyDisControl.SelectedValue = 0;
        }

        public void LoadConfig(NorriLia.Interpretation.ZSep.MeterConfiguration config)
        {
            try
            {
                if (config == null || config.GeneralSection == null)
                {
                    Clear();
                    return;
                }

                // The enum is cast to int so it matches the SDCId values in the bound list.
                cmbxSupplyDisControl.SelectedValue = (int)config.GeneralSection.SupplyControlInfo.SupplyControl;
            }
            catch (Exception ex)
            {
                // Failures such as a null SupplyControlInfo are shown to the user rather than
                // thrown to the caller.
                MessageBox.Show("DEFAULT GENERAL SUPPLY : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(NorriLia.Interpretation.ZSep.MeterConfiguration config, DateTime activationTime, uint issuerId)
        {

            // Loading the defaults first overwrites the current selection, so the saved value is
            // always the default one.
            LoadConfig(SetDefaultConfigurationValues.MtrConfig);
            config.GeneralSection.SupplyControlInfo = new SupplyControlInformation();

            // SelectedValue is boxed, so it goes through int and then byte to reach the enum. For
            // example, SDCId 2 becomes byte 2 and then the enum member with value 2.
            config.GeneralSection.SupplyControlInfo.SupplyControl = (ZbSupplyDisconnectionControl)(byte)Convert.ToInt32(cmbxSupplyDisControl.SelectedValue);

            return true;

        }

        #endregion

        //Object initializing, UI disabling
        private void GeneralSupplyDisConInformationFrame_Load(object sender, EventArgs e)
        {
            //Disabling the UI.
            grpbxSupplyDisControlInfo.Enabled = false; 

            cmbxSupplyDisControl.SelectedValue = (int)SetDefaultConfigurationValues.MtrConfig.GeneralSection.SupplyControlInfo.SupplyControl;
        }

        //Navigating to previous tree nodes
        private void previousBtn_Click(object sender, EventArgs e)
        {
            GBLiberty112.Classes.NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        //Navigating to next tree nodes
        private void nextBtn_Click(object sender, EventArgs e)
        {
            GBLiberty112.Classes.NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this, 0);
        }

    }
}
