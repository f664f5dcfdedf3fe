/*
 * Builds the scaling-information options of a configuration with no exception handling, so
 * failures reach the caller. AssignSectionOptions replaces the options object and its
 * commissioning parameter objects, writes fixed commissioning defaults chosen by DLMSMeterType,
 * and allocates the non-linear load point arrays. It then resolves the section structure and the
 * supported subsection list, and reads flags from subsections 1, 2 and 3. The meter wire type list
 * is built afterwards because it depends on the LV4 flag from subsection 1, and energy register
 * limits are fetched only when subsection 1 reports energy registers. MaxCurrent is an instance
 * field rewritten on every call.
 */
#region Using directives

using System;
using System.Collections.Generic;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using BriviNex.Interface;
using PririNo;
using ZalviLin;

#endregion

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    /// <summary>
    /// This class will assign all option available with Configuration Data 
    /// </summary>
    public class OptScalingInformationProvider : IOptionProvider
    {
        #region Private Constants

        /// <summary>
        /// Subsection numbers matched against FlistSubSecSupp.
        /// </summary>
        private const int SS1 = 1;
        private const int SS2 = 2;
        private const int SS3 = 3;
        private const int SS4 = 4;
        /// <summary>
        /// Fixed commissioning defaults, written on every call before any subsection is read.
        /// </summary>
        private const double PrimaryVoltage = 110;
        private const double PrimaryCurrent = 1;
        private const float SecondaryVoltage = 110;
        private const float SecodaryCurrent = 1;
        /// <summary>
        /// Not const: FillCommissioningParameters overwrites it on each call from DLMSMeterType, so
        /// the initial 10 is only a starting value and the field holds the figure for the last
        /// meter type processed.
        /// </summary>
        private float MaxCurrent = 10;
        /// <summary>
        /// Always the first entry in the wire type list and the selected default.
        /// </summary>
        private const string MeterWireType = "HV (3P4W)";
        /// <summary>
        /// Length of each of the six CT phase and ratio arrays allocated in AssignSectionOptions.
        /// </summary>
        private const int LoadPoints = 12;

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Requires FCommissioningParameter to exist; AssignSectionOptions creates it just before
        /// calling. Example: DLMSMeterType 2 or 3 gives CurrentMax 1.2, type 1 gives 2, and type 4
        /// or any other value gives 10.
        /// </summary>
        private void FillCommissioningParameters(Cfg_ConfigurationData AObjCfgData)
        {
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary = PrimaryVoltage;
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary = PrimaryCurrent;
            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                    MaxCurrent = 2;
                    break;
                case 4:
                    MaxCurrent = 10;
                    break;
                case 2:
                case 3:
                    MaxCurrent = 1.2f;
                    break;
                default:
                    MaxCurrent = 10;
                    break;
            }
            
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax = MaxCurrent;
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic = 1;

            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary = SecondaryVoltage;
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = MeterWireType;
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary = SecodaryCurrent;

            // Only meter type 4 also gets the Proq set of values; for other types those fields
            // keep what the fresh CommissioningParameter holds.
            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq = 1;
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq = 110;
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq = 10;
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq = 110;
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq = 1;
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentbasicProq = 1;
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentNominalProq = 1;
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageNominalProq = 110;
            }
        }

        /// <summary>
        /// Assign the options from Subsection one to the corresponding variable
        /// </summary>
        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            // Called only when SS1 is present, so the position is valid for FlistSubSecSupp; the
            // same position indexes FObjListStructSubSectionMaster, so the two lists must share
            // order.
            int LIntSubSection = AObjCfgData.FObjScalingInfo.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
            List<ConfigurationData.OptionMaster> LObjListOptionDef = AObjCfgData.FObjScalingInfo.
                FObjSectionInfo.FObjListStructSubSectionMaster[LIntSubSection].FObjListOptionMaster;

            AObjCfgData.FObjScalingInfo.FObjOptions.FIsScallingSupported =
                ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.SCALINGINFOOPTIONS.SCALING);

            AObjCfgData.FObjScalingInfo.FObjOptions.FIsIMaxIBasicResolutionSupported =
                ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.SCALINGINFOOPTIONS.IMAXBASICRESOLUTION);

            AObjCfgData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported =
                ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.SCALINGINFOOPTIONS.OPENVOLTAGERANGEOPTION);

            AObjCfgData.FObjScalingInfo.FObjOptions.FIsDIOneSupported =
                ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.SCALINGINFOOPTIONS.DIONEOPTION);

            // AssignMeterTypeValues reads this flag, which is why subsection 1 is processed before
            // the wire type list is built.
            AObjCfgData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported =
                ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.SCALINGINFOOPTIONS.LV4ForApex150);
        }
        
        /// <summary>
        /// Assign the options from Subsection Two to the corresponding variable
        /// </summary>
        private void AssignSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            // With FlistSubSecSupp = [1, 2], the position here is 1, so the second subsection
            // master entry supplies the linear adjustment options.
            int LIntSubSection = AObjCfgData.FObjScalingInfo.FObjOptions.FlistSubSecSupp.IndexOf(SS2);
            List<ConfigurationData.OptionMaster> LObjListOptionDef = AObjCfgData.FObjScalingInfo.
                FObjSectionInfo.FObjListStructSubSectionMaster[LIntSubSection].FObjListOptionMaster;

            AObjCfgData.FObjScalingInfo.FObjOptions.FIsLinearSupported =
                ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.SCALINGINFOOPTIONS.LINEARADJUST);

            AObjCfgData.FObjScalingInfo.FObjOptions.FIsNonLinearSupported =
                ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.SCALINGINFOOPTIONS.NONLINEARADJUST);

            AObjCfgData.FObjScalingInfo.FObjOptions.FIsLinearNonLinearCorrectionSupported =
                ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.SCALINGINFOOPTIONS.LINEARNONLINEARCORRECTION);
        }

        /// <summary>
        /// Assign the options from Subsection Three to the corresponding variable
        /// </summary>
        private void AssignThirdSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            int LIntSubSection = AObjCfgData.FObjScalingInfo.FObjOptions.FlistSubSecSupp.IndexOf(SS3);
            List<ConfigurationData.OptionMaster> LObjListOptionDef = AObjCfgData.FObjScalingInfo.
                FObjSectionInfo.FObjListStructSubSectionMaster[LIntSubSection].FObjListOptionMaster;

            // The flag is stored on FObjOptions, not on the TransformerCompensationOptions object
            // the caller creates.
            AObjCfgData.FObjScalingInfo.FObjOptions.FIsTransformerCompensationSupported =
                ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.SCALINGINFOOPTIONS.TRANSFORMERCOMPENSATION);
        }

        /// <summary>
        /// Assign all values to the meter type dropdown
        /// based on device.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void AssignMeterTypeValues(Cfg_ConfigurationData AObjCfgData)
        {
            // A new list on each call, so entries from a previous call do not accumulate.
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList = new List<string>();

            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList.Add(MeterWireType);

            // Worked case: type 1 with both version ids 0 gives [HV (3P4W), LV (3P4W)]; type 3
            // with a nonzero version id and LV4 supported gives [HV (3P4W), HV (3P3W), LV4].
            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 4:
                    // 3P3W is offered only when either header version id is nonzero.
                    if (AObjCfgData.FObjHeaderData.FVersionTypeID != 0 ||
                        AObjCfgData.FObjHeaderData.FMeterVersionId != 0)
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList.Add("3P3W");
                    }

                    // Resets the selection to the first list entry, the same value
                    // FillCommissioningParameters already set.
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = MeterWireType;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList.Add("LV (3P4W)");

                    break;
                default:
                    if (AObjCfgData.FObjHeaderData.FVersionTypeID != 0 ||
                        AObjCfgData.FObjHeaderData.FMeterVersionId != 0)
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList.Add("HV (3P3W)");
                    }

                    // Depends on AssignFirstSubSection having run; without subsection 1 the flag
                    // keeps the value the fresh options object gave it.
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported)
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList.Add("LV4");
                    }

                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = MeterWireType;
                    break;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Assign all the Scaling Information option available with configuration file
        /// </summary>
        /// <param name="AObjCfgData"></param>
        void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            
            // Replacing these objects discards flags and parameters left by a previous call;
            // FReadCommissioningParameter is only created here, not filled.
            AObjCfgData.FObjScalingInfo.FObjOptions = new ConfigurationData.ScalingInformation();
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter = new ConfigurationData.CommissioningParameter();
            AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter = new ConfigurationData.CommissioningParameter();

            FillCommissioningParameters(AObjCfgData);

            AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions = new ConfigurationData.LinearAdjustmentOptions();

            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions = new ConfigurationData.NonLinearAdjustmentOptions();

            // Three pairs of phase and ratio arrays, one pair per CT, each holding 12 zeros.
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT1 = new double[LoadPoints];
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT1 = new double[LoadPoints];

            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT2 = new double[LoadPoints];
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT2 = new double[LoadPoints];

            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT3 = new double[LoadPoints];
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT3 = new double[LoadPoints];

            // The section info must exist before the supported list is derived from it, and that
            // list must exist before any IndexOf check below.
            AObjCfgData.FObjScalingInfo.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData,
                (int)ConstantDeclaration.LogicalSectionOrder.SCALINGINFO, (int)ConstantDeclaration.SectionNames.SCALINGINFO);

            AObjCfgData.FObjScalingInfo.FObjOptions.FlistSubSecSupp = ConfigurationUtility.
                GetSupportedSubSectionList(AObjCfgData.FObjScalingInfo.FObjSectionInfo);

            if (AObjCfgData.FObjScalingInfo.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
            {
                AssignFirstSubSection(AObjCfgData);
            }

            if (AObjCfgData.FObjScalingInfo.FObjOptions.FlistSubSecSupp.IndexOf(SS2) >= 0)
            {
                AssignSecondSubSection(AObjCfgData);
            }

            // The compensation selection is cleared and its options object replaced whether or not
            // subsection 3 is supported.
            AObjCfgData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected = false;

            AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions = new ConfigurationData.TransformerCompensationOptions();

            if (AObjCfgData.FObjScalingInfo.FObjOptions.FlistSubSecSupp.IndexOf(SS3) >= 0)
            {
                AssignThirdSubSection(AObjCfgData);
            }

            // Runs after the subsection 1 flags are read, because the LV4 entry depends on them.
            AssignMeterTypeValues(AObjCfgData);

            // Must be created before AssignEnergyRegisterOption, which writes into it.
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions = new ConfigurationData.EnergyRegistersOptions();

            // Unlike the other subsection helpers, this one is called unconditionally and does its
            // own presence check.
            AssignEnergyRegisterOption(AObjCfgData);

            if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FIsEnergyRegistersSupported)
            {

			// The three limit ranges are fetched only when energy registers are supported;
			// otherwise DecimalValueLimit, BucketValueLimit and RolloverLimit keep what the new
			// EnergyRegistersOptions holds.
			AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.DecimalValueLimit = ConfigurationUtility.GetLimitValues(AObjCfgData,
                    64);


                AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.BucketValueLimit = ConfigurationUtility.GetLimitValues(AObjCfgData,
                     65);

                AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.RolloverLimit = ConfigurationUtility.GetLimitValues(AObjCfgData,
                            66);

                // The working decimal value starts at the fetched range's default, and the prefix
                // starts at 1.
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FDecimalValue = AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.DecimalValueLimit.FDefault;
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FPrefixValue = 1;
            }
        }

        /// <summary>
        /// AssignEnergyRegisterOptions
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void AssignEnergyRegisterOption(Cfg_ConfigurationData AObjCfgData)
        {
            int LIntSubSection = AObjCfgData.FObjScalingInfo.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
            // Needed because this helper is called without a prior SS1 check; otherwise the -1
            // from IndexOf would be used as a list index and throw.
            if (LIntSubSection < 0)
            {
                return;
            }

            // The energy register flag comes from the same subsection 1 option list that
            // AssignFirstSubSection reads.
            List<ConfigurationData.OptionMaster> LObjListOptionDef = AObjCfgData.FObjScalingInfo.
                FObjSectionInfo.FObjListStructSubSectionMaster[LIntSubSection].FObjListOptionMaster;

            AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FIsEnergyRegistersSupported =
                ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.SCALINGINFOOPTIONS.ENERGYREGISTEROPTION);
        }
        #endregion
    }
}
