/*
 * Shows a single drop-down for choosing an energy type and copies that choice to and from a Metro
 * LED configuration object. The constructor takes the panel meter from the owning frame and builds
 * the controls. It then calls Clear, which binds the drop-down to a master parameter list and
 * preselects a default entry. LoadConfig sets the selection from a stored code, and SaveConfig
 * writes the selected code back as a byte. The Previous and Next buttons pass control to the
 * shared frame navigation, using the tree node that the base frame holds.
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
    public partial class Config_MetroLEDFrame : BaseConfigFrame,IGbsmMetroLedConfigFrame
    {
        #region Variables
        private MainFrame _mainFrame = null;
        private DataFilter ObjDataFilter;
        private GlobalData mGlobalData;
        private PanelMeter panelMeter = new PanelMeter();
        /// <summary>
        /// Copy of the master Metro LED parameter list that serves as the drop-down's data source;
        /// it is rebuilt on every Clear.
        /// </summary>
        List<GBSMMasterData.MetroLedParameter> MLedParamList;

        #endregion Variables

    #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainFrame"></param>
        /// <returns>void</returns>
        public Config_MetroLEDFrame(PanelMeterFrame panelMeterFrame,MainFrame mainFrame)
        {
            _mainFrame = mainFrame;

            // Replaces the PanelMeter created by the field initializer with the owner's instance.
            panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            // Must follow InitializeComponent, because Clear binds cmbxEnergyType and that control
            // is created there.
            Clear();

            
          
        }

    #endregion Constructor

    #region Functions


        public void Clear()
        {
            // Falls back to a new GlobalData when no product key is set or the dictionary has no
            // entry for it.
            if (GlobalDataInfo.ProductInfoKey != null && GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
            {
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            }
            else
            {
                mGlobalData = new GlobalData();
            }
            ObjDataFilter = new DataFilter();
            MLedParamList = new List<GBSMMasterData.MetroLedParameter>(ObjDataFilter.GetGBSMMetroLedMasterList());

            // Display and value members are set before DataSource so that the binding picks them
            // up when the list is attached.
            cmbxEnergyType.DisplayMember = "ParameterName";
            cmbxEnergyType.ValueMember = "ParameterCode";
            cmbxEnergyType.DataSource = MLedParamList;
            // FindString matches the first item whose display text starts with the given text; if
            // none matches it returns -1 and the drop-down is left with no selection.
            cmbxEnergyType.SelectedIndex = cmbxEnergyType.FindString("Active Energy Export");
        }

        /// <summary>
        /// To Laod the configuration Variables
        /// </summary>
        /// <returns>void</returns>
        public void LoadConfig(MetroLedConfiguration MetroLedCfg)
        {
            try
            {
                if (MetroLedCfg == null)
                    return;

                // The code is cast to int because SelectedValue matching compares boxed values,
                // and SaveConfig unboxes SelectedValue as int; a boxed byte would not equal an int
                // code.
                cmbxEnergyType.SelectedValue = (int)MetroLedCfg.EnergyType;


            }
            catch (Exception ex)
            {
                // Errors are reported in a message box and not rethrown, so the caller carries on.
                System.Windows.Forms.MessageBox.Show("Metro Led  : " + ex.Message.ToString());
            }


        }

        /// <summary>
        /// To Save the configuration
        /// </summary>
        /// <returns>void</returns>
        public bool SaveConfig(NorriLiaMeters.Common.ConfigurationData.MetroLedConfiguration MetroLedCfg, DateTime activationTime, UInt32 issuerId)
        {
            // Unlike LoadConfig, which quietly returns on null, saving requires a target object.
            if (MetroLedCfg == null)
            {
                throw new ArgumentNullException("MetroLedCfg");
            }

            // SelectedValue must unbox as int before it is narrowed to byte; a direct byte cast of
            // the boxed int would throw.
            MetroLedCfg.EnergyType = (byte)(int)cmbxEnergyType.SelectedValue;     

            return true;
        }

    #endregion Functions
     
    #region Events

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Moves to the previous page in the tree through the shared navigation helper.
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Passes this frame along with the tree node so the helper can act on the current
            // page.
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
              

    #endregion Events

    }
}
