/*
 * Builds the configuration section of a panel meter as a list-box frame of child configuration
 * pages. The constructor finds the product entry whose Id equals the meter's ProductId, splits its
 * NotSupportedSection text on commas, and creates each child page only if that page's section code
 * is absent. For each page it creates, it first adds a false change flag to the meter's
 * ConfigurationHasChanged under a fixed key, then adds the page through AddChildPlugIn. The
 * remaining members set the wait cursor after a language change, dispose components and apply the
 * frame's caption and image.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using JalnoDor;
using System.Configuration;
using ConfigViewSPM;

namespace ConfigViewSPM.Frames.Config
{
    using System.Xml.Serialization;
    using System.Globalization;

    using System.Timers;
    using System.ComponentModel;

    using Common;
    using Config;


    public class ConfigFrame : BaseListboxFrame
    {
        private MainFrame _mainFrame = null;
        string _NotSupportedSection = String.Empty;
        EnergyDefinitionConfigFrame _energyDefinitionConfigFrame = null;
        MaximumDemandConfigFrame _maximumDemandConfigFrame = null;
        BillingDatesConfigFrame _billingDatesConfigFrame = null;
        EnergySnapshotConfigFrame _energySnapshotConfigFrame = null;
        DataLoggingConfigFrame _dataLoggingConfigFrame = null;
        DSTDefinitionConfigFrame _dSTDefinitionConfigFrame = null;
        MetrologicalLEDConfigFrame _metrologicalLEDConfigFrame = null;
        DisplayConfigurationFrame _displayConfigurationFrame = null;
        /// <summary>
        /// These two are public, unlike the other page fields; like all of them, each stays null
        /// when its section code is listed as not supported.
        /// </summary>
        public ModulesConfigFrame _modulesConfigFrame = null;
        public EthernetGatewayConfigFrame _ethernetGatewayConfigFrame = null;
        String[] words;
        private System.ComponentModel.IContainer components = null;

        public ConfigFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            PanelMeter panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();

            // Stops at the first product whose Id matches; if none matches, the section string
            // stays empty.
            for (int i = 0; i < panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
            {
                if (panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Id == panelMeterFrame.PanelMeter.ProductId)
                {
                    _NotSupportedSection = panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].NotSupportedSection.ToString();
                    break;
                }
            }
            // Splitting an empty string yields one empty token, so no code matches and every page
            // is created. Matching is by whole token: "33" excludes only the snapshot page, not
            // code "3", and a token with spaces such as " 3" matches nothing.
            words = _NotSupportedSection.Split(',');
            if (!words.Contains("2"))
            {
                // Pages are added in this order, which is not the numeric order of their codes.
                // Each flag key is a literal string, so any lookup of a flag needs exactly the
                // same text.
                panelMeter.ConfigurationHasChanged.Add("EnergyDefinitionConfigFrame", false);
                _energyDefinitionConfigFrame = new EnergyDefinitionConfigFrame(panelMeterFrame);
                AddChildPlugIn(_energyDefinitionConfigFrame);
            }
            if (!words.Contains("3"))
            {
                panelMeter.ConfigurationHasChanged.Add("MaximumDemandConfigFrame", false);
                _maximumDemandConfigFrame = new MaximumDemandConfigFrame(panelMeterFrame);
                AddChildPlugIn(_maximumDemandConfigFrame);
            }
            if (!words.Contains("33"))
            {
                panelMeter.ConfigurationHasChanged.Add("EnergySnapshotConfigFrame", false);
                _energySnapshotConfigFrame = new EnergySnapshotConfigFrame(panelMeterFrame);
                AddChildPlugIn(_energySnapshotConfigFrame);
            }
            if (!words.Contains("10"))
            {
                panelMeter.ConfigurationHasChanged.Add("DataLoggingConfigFrame", false);
                _dataLoggingConfigFrame = new DataLoggingConfigFrame(panelMeterFrame);
                AddChildPlugIn(_dataLoggingConfigFrame);
            }
            if (!words.Contains("17"))
            {
                panelMeter.ConfigurationHasChanged.Add("MetrologicalLEDConfigFrame", false);
                _metrologicalLEDConfigFrame = new MetrologicalLEDConfigFrame(panelMeterFrame);
                AddChildPlugIn(_metrologicalLEDConfigFrame);
            }
            if (!words.Contains("5"))
            {
                panelMeter.ConfigurationHasChanged.Add("BillingDatesConfigFrame", false);
                _billingDatesConfigFrame = new BillingDatesConfigFrame(panelMeterFrame);
                AddChildPlugIn(_billingDatesConfigFrame);
            }
            if (!words.Contains("6"))
            {
                panelMeter.ConfigurationHasChanged.Add("DSTDefinitionConfigFrame", false);
                _dSTDefinitionConfigFrame = new DSTDefinitionConfigFrame(panelMeterFrame);
                AddChildPlugIn(_dSTDefinitionConfigFrame);
            }
            if (!words.Contains("37"))
            {
                panelMeter.ConfigurationHasChanged.Add("DisplayConfigurationFrame", false);
                _displayConfigurationFrame = new DisplayConfigurationFrame(panelMeterFrame);
                AddChildPlugIn(_displayConfigurationFrame);
            }
            if (!words.Contains("38"))
            {
                panelMeter.ConfigurationHasChanged.Add("ModulesConfigFrame", false);
                _modulesConfigFrame = new ModulesConfigFrame(panelMeterFrame);
                AddChildPlugIn(_modulesConfigFrame);
            }
            if (!words.Contains("39"))
            {
                // This key is spelled differently from the class and field names, so a lookup must
                // use this literal as written.
                panelMeter.ConfigurationHasChanged.Add("EtternetGatewayFrame", false);
                _ethernetGatewayConfigFrame = new EthernetGatewayConfigFrame(panelMeterFrame);
                AddChildPlugIn(_ethernetGatewayConfigFrame);
            }
        }

        public override void SetLanguage(CultureInfo cultureInfo)
        {
            // The base applies the language first, and the wait cursor is then set while layout is
            // suspended.
            base.SetLanguage(cultureInfo);
            this.SuspendLayout();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so here only the base disposal does any
            // work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets fixed frame properties while layout is suspended: the inherited childFramesLB IME
        /// mode, font-based autoscaling, a transparent background, the caption and name, and the
        /// plug-in image taken from resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // childFramesLB
            // 
            this.childFramesLB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            // 
            // ConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Caption = "Configuration";
            this.Name = "ConfigFrame";
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Configuration;
            this.ResumeLayout(false);
        }
    }
}
