/*
 * Builds the meter configuration page by deciding, in the constructor, which configuration
 * sections to offer. It first gets licence information from a DesktopAgent unless BaseProductCode
 * is 12, then copies the customer id and free-licence flag onto the panel meter's controller. It
 * then walks a fixed list of configuration sections. For each section the meter's configuration
 * data reports as supported, it checks the licence features, or skips that check when
 * BaseProductCode is 12. It then creates the matching child frame, registers it with
 * AddChildPlugIn and sets the section's FIsSupported flag. The constructor reads the panel meter's
 * configuration data, so that data must already be in place when it runs.
 */
using System;
using JalnoDor;
using PririNo;
using ESL.Hawk;
using SEMComm;
using SEMComm.DLMS.Configuration;

namespace IxraRen.Frames.Config
{
    public class ConfigFrame : BaseListboxFrame
    {
        #region Constructor
        /// <summary>
        /// Takes the panel meter from panelMeterFrame and passes panelMeterFrame to every child
        /// frame it creates, so all pages work on one panel meter.
        /// </summary>
        public ConfigFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            // The default method and the available method are both set to hostname authentication
            // before Execute or ExecuteWithoutGUI is called, so the licence lookup below runs with
            // that method.
            _desktopAgent.DefaultMethod = Method.HostnameAuthentication;
            _desktopAgent.AvailableMethods = Method.HostnameAuthentication;
            // When BaseProductCode is 12, no licence lookup happens and _licenseInfo keeps its
            // default null. That is why every later read of _licenseInfo.Features sits behind a
            // BaseProductCode test that runs first.
            if (BaseProductCode != 12)
            {
                // With a free licence key the agent runs through ExecuteWithoutGUI. Otherwise
                // Execute is called and its result is stored as returned.
                if (FreeLicenseProductKey)
                {
                    _licenseInfo = _desktopAgent.ExecuteWithoutGUI();
                    // On the free-key path Success is forced to true whatever ExecuteWithoutGUI
                    // reported, so any later reader sees this result as successful.
                    _licenseInfo.Success = true;
                }
                else
                    _licenseInfo = _desktopAgent.Execute();
            }
            _mainFrame = mainFrame;
            // Replaces the PanelMeter made by the field initializer with the one owned by
            // panelMeterFrame. Every FIsSupported flag set below therefore lands on the
            // configuration data of that meter, the same frame each child is built from.
            panelMeter = panelMeterFrame.PanelMeter;
            if (BaseProductCode != 12)
            {
                // Copies the customer id and the free-licence feature onto the meter controller.
                // This is skipped for product code 12 because _licenseInfo is not assigned on that
                // path.
                panelMeter.FObjController.FCustomerCode= _licenseInfo.CustomerId;
                // Features is indexed by the integer constants declared below, and each entry is
                // read as a boolean.
                panelMeter.FObjController.FIsFreeLicense = _licenseInfo.Features[FeatureFreeLicence];
            }
            // InitializeComponent runs after licensing and before any child is added, so the
            // resources and PlugInImage are applied to this frame before AddChildPlugIn is first
            // called.
            InitializeComponent();
            // Each section below follows the same pattern. IsSectionSupported checks the meter's
            // configuration data for the named section, then a licence gate decides, then the
            // frame is created, registered and its FIsSupported flag set. When a gate fails, no
            // frame is created and the flag is left untouched. Children are added in the order of
            // these checks.
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.ConfigurationName))
            {
                _ConfigurationNameFrame = new ConfigurationNameFrame(panelMeterFrame);
                AddChildPlugIn(_ConfigurationNameFrame);
                // This section has no licence gate, so it is added whenever the meter supports it,
                // including for product code 12.
                panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FObjSectionInfo.FIsSupported = true;
               
            }
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.Summator))
            {
                // The product code test comes first in the OR, so the Features lookups, which need
                // a non-null _licenseInfo, are never reached when it is 12. Otherwise either
                // feature is enough: with free licence off and summator on, the frame is still
                // added.
                if (BaseProductCode == 12
                    || _licenseInfo.Features[FeatureFreeLicence] 
                    || _licenseInfo.Features[FeatureConfigSummator])
                {
                    _SummatorConfigFrame = new SummatorConfigFrame(panelMeterFrame);
                    AddChildPlugIn(_SummatorConfigFrame);
                    // The flag is set only in the branch where the frame was added, so flag and
                    // frame stay in step.
                    panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FObjSectionInfo.FIsSupported = true;
                }
            }
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.ScalingInfo))
            {
                // Most sections from here use the same split. A product code other than 12 needs
                // the free-licence feature or a section feature, while product code 12 adds the
                // section with no licence check.
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // Either feature alone suffices: a paid licence with only the scaling-info
                    // feature still gets this frame.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigScalingInfo])
                    {
                        _ScalingInfoFrame = new ScalingInformationFrame(panelMeterFrame);
                        AddChildPlugIn(_ScalingInfoFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    // The else branch repeats the frame creation with no licence check, so any
                    // change to how the frame is built has to be made in both branches.
                    _ScalingInfoFrame = new ScalingInformationFrame(panelMeterFrame);
                    AddChildPlugIn(_ScalingInfoFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsSupported = true;
                }
                
            }
            if(ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.MetrologicalLED))
            {
                // The metrological LED section is gated by FeatureConfigLED under the same product
                // code split.
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigLED])
                    {
                        _LEDFrame = new MetrologicalLEDFrame(panelMeterFrame);
                        AddChildPlugIn(_LEDFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjSectionInfo.FIsSupported = true;
                    } 
                }
                else
                {
                    _LEDFrame = new MetrologicalLEDFrame(panelMeterFrame);
                    AddChildPlugIn(_LEDFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjMetrologicalLED.FObjSectionInfo.FIsSupported = true;
                }
            }
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.GeneralComms))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // General comms accepts any one of three features: free licence, general comms
                    // or the 3G modem feature.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigGeneralComms] 
                        || _licenseInfo.Features[Feature3GModem])
                    {
                        _GeneralCommsFrame = new GeneralCommsFrame(panelMeterFrame);
                        AddChildPlugIn(_GeneralCommsFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _GeneralCommsFrame = new GeneralCommsFrame(panelMeterFrame);
                    AddChildPlugIn(_GeneralCommsFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FObjSectionInfo.FIsSupported = true;
                }
            }
           
            // Energy definition is gated by FeatureConfigEnergyDef, the same index later checked
            // for the STOD and energy snapshot sections, so that one feature controls all three.
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.EnergyDefinition))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigEnergyDef])
                    {
                        _EnergyDefinition = new EnergyDefintionFrame(panelMeterFrame);
                        AddChildPlugIn(_EnergyDefinition);
                        panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _EnergyDefinition = new EnergyDefintionFrame(panelMeterFrame);
                    AddChildPlugIn(_EnergyDefinition);
                    panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjSectionInfo.FIsSupported = true;
                }
            }
           
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.BillingDates))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // Billing dates are gated by FeatureConfigBilling.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigBilling])
                    {
                        _BillingDatesFrame = new BillingDatesFrame(panelMeterFrame);
                        AddChildPlugIn(_BillingDatesFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _BillingDatesFrame = new BillingDatesFrame(panelMeterFrame);
                    AddChildPlugIn(_BillingDatesFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjSectionInfo.FIsSupported = true;
                
                }
            }
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.StodData))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // STOD is checked against FeatureConfigEnergyDef rather than a feature of its
                    // own.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigEnergyDef])
                    {
                        _StodFrame = new STODFrame(panelMeterFrame);
                        AddChildPlugIn(_StodFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _StodFrame = new STODFrame(panelMeterFrame);
                    AddChildPlugIn(_StodFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjStodData.FObjSectionInfo.FIsSupported = true;
                }
            }
           
            // The holiday and DST date sections have no licence gate and no product code test.
            // They are added whenever IsSectionSupported reports them.
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData,
                SEMComm.DLMS.Configuration.ConfigSectionNames.HolidayDataSortedByMonth))
            {
               _HolidayDatesFrame = new HolidayDatesFrame(panelMeterFrame);
                AddChildPlugIn(_HolidayDatesFrame);
                panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjSectionInfo.FIsSupported = true;
            }
            // As with the holiday section, no licence check applies here.
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.DSTDates))
            {
                _DSTDatesFrame = new DSTDatesFrame(panelMeterFrame);
                AddChildPlugIn(_DSTDatesFrame);
                panelMeter.FObjController.FObjConfigurationData.FObjDSTDates.FObjSectionInfo.FIsSupported = true;
            }
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.LoadSurveyData))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // Load survey is gated by FeatureConfigLoadSurvey.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigLoadSurvey])
                    {
                        _LoadSurveyFrame = new LoadSurveyFrame(panelMeterFrame);
                        AddChildPlugIn(_LoadSurveyFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _LoadSurveyFrame = new LoadSurveyFrame(panelMeterFrame);
                    AddChildPlugIn(_LoadSurveyFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FIsSupported = true;
                }
            }
           
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.EnergySnap))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // The energy snapshot is gated by FeatureConfigEnergyDef, shared with energy
                    // definition and STOD.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigEnergyDef])
                    {
                        _EnergySnapFrame = new EnergySnapShotFrame(panelMeterFrame);
                        AddChildPlugIn(_EnergySnapFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _EnergySnapFrame = new EnergySnapShotFrame(panelMeterFrame);
                    AddChildPlugIn(_EnergySnapFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjSectionInfo.FIsSupported = true;
                }
            }
               
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.EventEnableDisable))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // Event enable accepts any of four features: free licence, general events, PQ
                    // events or timer events. The PTimeData and PowerQuality sections below use
                    // the same four-feature test.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigEvents] 
                        || _licenseInfo.Features[FeatureConfigPQevents] 
                        || _licenseInfo.Features[FeatureConfigTimerEvents])
                    {
                        _EventEnableFrame = new EventEnableFrame(panelMeterFrame);
                        AddChildPlugIn(_EventEnableFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _EventEnableFrame = new EventEnableFrame(panelMeterFrame);
                    AddChildPlugIn(_EventEnableFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsSupported = true;
                }
            }
            // PTimeData gets no child frame. Passing its gate only sets its FIsSupported flag, so
            // the section is marked as offered without a page of its own.
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.PTimeData))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigEvents] 
                        || _licenseInfo.Features[FeatureConfigPQevents] 
                        || _licenseInfo.Features[FeatureConfigTimerEvents])
                    {
                        panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    panelMeter.FObjController.FObjConfigurationData.FObjPtimeData.FObjSectionInfo.FIsSupported = true;
                }
            }
            // One display frame covers two sections. It is considered when either
            // DisplayInformation or DisplayScroll is supported, and the only flag set is the one
            // on FObjDisplayData.
            if ((ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.DisplayInformation)) 
                || (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData,
                SEMComm.DLMS.Configuration.ConfigSectionNames.DisplayScroll)))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigDisplay])
                    {
                        _DisplayFrame = new DisplayFrame(panelMeterFrame);
                        AddChildPlugIn(_DisplayFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _DisplayFrame = new DisplayFrame(panelMeterFrame);
                    AddChildPlugIn(_DisplayFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjDisplayData.FObjSectionInfo.FIsSupported = true;
                }
            }
            // As with PTimeData, passing this gate only sets the PowerQuality flag and adds no
            // frame.
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.PowerQuality))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigEvents] 
                        || _licenseInfo.Features[FeatureConfigPQevents] 
                        || _licenseInfo.Features[FeatureConfigTimerEvents])
                    {
                        panelMeter.FObjController.FObjConfigurationData.FObjPowerQuality.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    panelMeter.FObjController.FObjConfigurationData.FObjPowerQuality.FObjSectionInfo.FIsSupported = true;
                }
            }
                
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.IOTypeDefinition))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // Input/output type definition is gated by FeatureConfigIOTypeDef.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigIOTypeDef])
                    {
                        _InputOutPutFrame = new InputOutputFrame(panelMeterFrame);
                        AddChildPlugIn(_InputOutPutFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                     _InputOutPutFrame = new InputOutputFrame(panelMeterFrame);
                     AddChildPlugIn(_InputOutPutFrame);
                     panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjSectionInfo.FIsSupported = true;
                }
            }
               
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.DataCommunication))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // Data communication is offered for the free licence, the data comm feature or
                    // the optical feature.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigDataComm] 
                        || _licenseInfo.Features[FeatureConfigOptical]) 
                    {
                        _DataCommunicationFrame = new DataCommunicationFrame(panelMeterFrame);
                        AddChildPlugIn(_DataCommunicationFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _DataCommunicationFrame = new DataCommunicationFrame(panelMeterFrame);
                    AddChildPlugIn(_DataCommunicationFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjSectionInfo.FIsSupported = true;
                }
            }
                
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData, 
                SEMComm.DLMS.Configuration.ConfigSectionNames.TimeCorrectionParams))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // Time correction parameters are gated by FeatureConfigTimeAdjust.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigTimeAdjust])
                    {
                        _TimeAdjustmentFrame = new TimeAdjustmentFrame(panelMeterFrame);
                        AddChildPlugIn(_TimeAdjustmentFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _TimeAdjustmentFrame = new TimeAdjustmentFrame(panelMeterFrame);
                    AddChildPlugIn(_TimeAdjustmentFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FObjSectionInfo.FIsSupported = true;
                }
            }
            // The Button section is skipped outright when the meter's product name, upper-cased,
            // equals PROQ 100, whatever the configuration data or licence says. ToUpper makes the
            // test ignore case, so ProQ 100 is excluded as well.
            if (panelMeter.FObjController.MeterProductName.ToUpper() != "PROQ 100")
            {
                if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData,
                SEMComm.DLMS.Configuration.ConfigSectionNames.Button))
                {
                    if (BaseProductCode != 12)//for GUI 1.0
                    {
                        // The button gate checks FeatureConfigDataComm, the same feature data
                        // communication accepts.
                        if (_licenseInfo.Features[FeatureFreeLicence] 
                            || _licenseInfo.Features[FeatureConfigDataComm])
                        {
                            _ButtonFrame = new ButtonFrame(panelMeterFrame);
                            AddChildPlugIn(_ButtonFrame);
                            panelMeter.FObjController.FObjConfigurationData.FObjButton.FObjSectionInfo.FIsSupported = true;
                        }
                    }
                    else
                    {
                        _ButtonFrame = new ButtonFrame(panelMeterFrame);
                        AddChildPlugIn(_ButtonFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjButton.FObjSectionInfo.FIsSupported = true;
                    }
                }
            }
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData,
                SEMComm.DLMS.Configuration.ConfigSectionNames.IEC61850Data))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // IEC 61850 is gated by FeatureConfigSummator, the same index the summator
                    // section checks.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigSummator])
                    {
                        _IEC61850ConfigurationFrame = new IEC61850ConfigurationFrame(panelMeterFrame);
                        AddChildPlugIn(_IEC61850ConfigurationFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _IEC61850ConfigurationFrame = new IEC61850ConfigurationFrame(panelMeterFrame);
                    AddChildPlugIn(_IEC61850ConfigurationFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjSectionInfo.FIsSupported = true;
                }
            }
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData,
                ConfigSectionNames.PowerQualityEvents))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // Power quality events use FeatureConfigPowerQualityEvents, an index separate
                    // from the FeatureConfigPQevents checked by the event sections.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigPowerQualityEvents])
                    {
                        _PQeventFrame = new PQEventFrame(panelMeterFrame);
                        AddChildPlugIn(_PQeventFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjPowerQualityEvent.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _PQeventFrame = new PQEventFrame(panelMeterFrame);
                    AddChildPlugIn(_PQeventFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjPowerQualityEvent.FObjSectionInfo.FIsSupported = true;
                }
            }
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData,
              ConfigSectionNames.EN50160Report))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // The EN 50160 report is gated by FeatureConfigEN50160Report.
                    if (_licenseInfo.Features[FeatureFreeLicence]  
                        || _licenseInfo.Features[FeatureConfigEN50160Report])
                    {
                        _ComplianceReportFrame = new EN50160ReportFrame(panelMeterFrame);
                        AddChildPlugIn(_ComplianceReportFrame);
                        panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _ComplianceReportFrame = new EN50160ReportFrame(panelMeterFrame);
                    AddChildPlugIn(_ComplianceReportFrame);
                    panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjSectionInfo.FIsSupported = true;
                }
            }
            // This section works unlike the others: all three conditions must hold, the
            // free-licence feature does not count, and product code 12 never gets it. The product
            // code test sits before the Features lookup, so the && stops before _licenseInfo is
            // read when the code is 12.
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData,
                ConfigSectionNames.FactoryDataProQ)
                && BaseProductCode != 12 && _licenseInfo.Features[FeatureConfigGeneralComms])
            {
                // No else branch follows, so this frame exists only on the licensed,
                // product-code-not-12 path.
                _FactoryFrameProQ = new FactoryFrameProQ(panelMeterFrame);
                AddChildPlugIn(_FactoryFrameProQ);
                panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.FObjSectionInfo.FIsSupported = true;

            }
            if (ConfigurationUtility.IsSectionSupported(panelMeter.FObjController.FObjConfigurationData,
                ConfigSectionNames.IEEE519))
            {
                if (BaseProductCode != 12)//for GUI 1.0
                {
                    // IEEE 519 is gated by FeatureConfigIEEE519.
                    if (_licenseInfo.Features[FeatureFreeLicence] 
                        || _licenseInfo.Features[FeatureConfigIEEE519])
                    {
                        _IEEE519Frame = new IEEE519ConfigFrame(panelMeterFrame);
                        AddChildPlugIn(_IEEE519Frame);
                        panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FObjSectionInfo.FIsSupported = true;
                    }
                }
                else
                {
                    _IEEE519Frame = new IEEE519ConfigFrame(panelMeterFrame);
                    AddChildPlugIn(_IEEE519Frame);
                    panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FObjSectionInfo.FIsSupported = true;
                }
            }
        }
        #endregion Constructor

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called with disposing true and the
            // container exists. base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Product name given to the DesktopAgent constructor in the _desktopAgent field
        /// initializer.
        /// </summary>
        internal const string ProdName = "MCubed";

        #region License features
        /// <summary>
        /// Indices into _licenseInfo.Features. Each gates one or more sections in the constructor,
        /// and several sections share an index.
        /// </summary>
        private const int FeatureConfigBilling = 17;
        private const int FeatureConfigEnergyDef = 18;
        private const int FeatureConfigTimeAdjust = 19;
        private const int FeatureConfigLED = 21;
        private const int FeatureConfigTimerEvents = 25;
        private const int FeatureConfigLoadSurvey = 27;
        private const int FeatureConfigIOTypeDef = 28;
        private const int FeatureConfigDataComm = 42;
        private const int FeatureConfigOptical = 44;
        private const int FeatureConfigGeneralComms = 60;
        private const int FeatureConfigScalingInfo = 65;
        private const int FeatureConfigSummator = 66;
        private const int FeatureConfigEvents = 68;
        private const int FeatureConfigDisplay = 71;
        private const int FeatureConfigPQevents = 79;
        /// <summary>
        /// Checked in every licence gate except the factory ProQ one; being on alone is enough to
        /// show a section. It is also copied to the controller's FIsFreeLicense.
        /// </summary>
        private const int FeatureFreeLicence = 84;
        /// <summary>
        /// Used only as an extra accepted feature for the general comms section.
        /// </summary>
        private const int Feature3GModem = 89;
        private const int FeatureConfigEN50160Report = 90;
        private const int FeatureConfigPowerQualityEvents = 91;
        private const int FeatureConfigIEEE519 = 94;
        #endregion License features

        #region Code generated by the Component Designer
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigFrame));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigFrame";
            this.PlugInImage = IxraRen.Properties.Resources.Configuration;
            this.ResumeLayout(false);
        }
        #endregion Code generated by the Component Designer

        #endregion Dispose

        /// <summary>
        /// Created by a field initializer, so the agent exists before the constructor body sets its
        /// methods and calls Execute or ExecuteWithoutGUI.
        /// </summary>
        DesktopAgent _desktopAgent = new DesktopAgent(2, ProdName, Modes.Trial, "");
        /// <summary>
        /// Assigned only in the constructor and only when BaseProductCode is not 12; otherwise it
        /// stays null.
        /// </summary>
        ESL.Hawk.LicenseInfo _licenseInfo;
        #region variables
        /// <summary>
        /// _DataCommunicationFrame
        /// </summary>
        DataCommunicationFrame _DataCommunicationFrame;
        /// <summary>
        /// _LEDFrame
        /// </summary>
        MetrologicalLEDFrame _LEDFrame;
        /// <summary>
        /// _EnergySnapFrame
        /// </summary>
        EnergySnapShotFrame _EnergySnapFrame;
        /// <summary>
        /// _LoadSurveyFrame
        /// </summary>
        LoadSurveyFrame _LoadSurveyFrame;
        /// <summary>
        /// _GeneralCommsFrame
        /// </summary>
        GeneralCommsFrame _GeneralCommsFrame;


        /// <summary>
        /// _mainFrame
        /// </summary>
        MainFrame _mainFrame;
        /// <summary>
        /// _EventEnableFrame
        /// </summary>
        EventEnableFrame _EventEnableFrame;
        /// <summary>
        /// _PtimeEvtframe
        /// </summary>
        PTimeFrame _PtimeEvtframe;
        /// <summary>
        /// _TimeAdjustmentFrame
        /// </summary>
        TimeAdjustmentFrame _TimeAdjustmentFrame;
        /// <summary>
        /// _HolidayDatesFrame
        /// </summary>
        HolidayDatesFrame _HolidayDatesFrame;
        /// <summary>
        /// _DSTDatesFrame
        /// </summary>
        DSTDatesFrame _DSTDatesFrame;
        /// <summary>
        /// _BillingDatesFrame
        /// </summary>
        BillingDatesFrame _BillingDatesFrame;
        /// <summary>
        /// _DisplayFrame
        /// </summary>
        DisplayFrame _DisplayFrame;
        /// <summary>
        /// _StodFrame
        /// </summary>
        STODFrame _StodFrame;
        /// <summary>
        /// _EnergyDefinition
        /// </summary>
        EnergyDefintionFrame _EnergyDefinition;
        /// <summary>
        /// _IODefinitionFrame
        /// </summary>
        IODefinitionFrame _IODefinitionFrame;
        /// <summary>
        /// _ScalingInfoFrame
        /// </summary>
        ScalingInformationFrame _ScalingInfoFrame;
        /// <summary>
        /// _ConfigurationNameFrame
        /// </summary>
        ConfigurationNameFrame _ConfigurationNameFrame;
        /// <summary>
        /// _InputOutPutFrame
        /// </summary>
        InputOutputFrame _InputOutPutFrame;
        /// <summary>
        /// _ButtonFrame
        /// </summary>
        ButtonFrame _ButtonFrame;
        /// <summary>
        /// PowerQuality Event frame
        /// </summary>
        PowerQuality _PowerQuality;
        /// <summary>
        /// Assigned only when the IEC61850Data section is supported and passes its gate.
        /// </summary>
        IEC61850ConfigurationFrame _IEC61850ConfigurationFrame;

        /// <summary>
        /// Panel Meter
        /// </summary>
        PanelMeter panelMeter = new PanelMeter();
        /// <summary>
        /// PQeventFrame
        /// </summary>
        PQEventFrame _PQeventFrame;
        
        /// <summary>
        /// ComplianceReportFrame
        /// </summary>
        EN50160ReportFrame _ComplianceReportFrame;
        #endregion
        /// <summary>
        /// Assigned only when FactoryDataProQ is supported, BaseProductCode is not 12 and the
        /// general comms feature is on.
        /// </summary>
        FactoryFrameProQ _FactoryFrameProQ;
        /// <summary>
        /// IEEE519
        /// </summary>
        IEEE519ConfigFrame _IEEE519Frame;
        /// <summary>
        /// Assigned by the summator section, the one section that tests product code 12 inside the
        /// same condition as its licence features.
        /// </summary>
        SummatorConfigFrame _SummatorConfigFrame;
    }
}
