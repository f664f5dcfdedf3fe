using System.Collections.Generic;
using ZalviLin;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// Scaling information section: the commissioning parameters (CT/VT ratios, currents,
    /// voltages), linear and non linear adjustment, transformer compensation, the energy register
    /// format and the ProQ CT and VT harmonic adjustment tables. The lists and options stay null
    /// until assigned.
    /// </summary>
    public class Cfg_ScalingInformation
    {
        public StructSectionMaster FObjSectionInfo { get; set; }

        public ScalingInformation FObjOptions { get; set; }

        public bool FEnableLinearNonLinear { get; set; }

        public bool FApplyExCorrection { get; set; }

        public float Fsecondaryvoltage { get; set; }

        /// <summary>
        /// Set when the scaling screen has been shown (034's scaling frame sets it on load).
        /// </summary>
        public bool FSectionConfigured { get; set; }

        /// <summary>
        /// Non linear load points as configured and as entered by the user.
        /// </summary>
        public List<NonLinearLoadPoints> FNonLinearLoadPoints { get; set; }

        public List<NonLinearLoadPoints> FUInputNonLinearLoadPoints { get; set; }

        /// <summary>
        /// ProQ tables: the configured ones and the ones read from the meter.
        /// </summary>
        public List<CTAdjustmentProQ> FObjListCTAdjustmentProQ { get; set; }

        public List<CTAdjustmentProQ> FObjListCTAdjustmentProQRead { get; set; }

        public List<VTHarmonicsAdjustmentProQ> FObjListVTHarmonicAdjustmentProQ { get; set; }

        public List<VTHarmonicsAdjustmentProQ> FObjListVTHarmonicAdjustmentProQRead { get; set; }
    }

    /// <summary>
    /// Options and configured values of the scaling section. FCommissioningParameter holds what
    /// is to be written, FReadCommissioningParameter what was read from the meter.
    /// </summary>
    public class ScalingInformation
    {
        public List<int> FlistSubSecSupp { get; set; }

        public CommissioningParameter FCommissioningParameter { get; set; }

        public CommissioningParameter FReadCommissioningParameter { get; set; }

        public LinearAdjustmentOptions FObjLinearAdjustmentOptions { get; set; }

        public NonLinearAdjustmentOptions FObjNonLinearAdjustmentOptions { get; set; }

        public TransformerCompensationOptions FObjTransformerCompensationOptions { get; set; }

        public EnergyRegistersOptions FObjEnergyRegistersOptions { get; set; }

        public bool FIsScallingSupported { get; set; }
        public bool FIsScallingPageSupported { get; set; }
        public bool FIsCTPTPageSupported { get; set; }
        public bool FIsIMaxIBasicResolutionSupported { get; set; }
        public bool FIsOpenVoltageRangeSupported { get; set; }
        public bool FIsDIOneSupported { get; set; }
        public bool FIsLV4ForApex150Supported { get; set; }
        public bool FIsLinearSupported { get; set; }
        public bool FIsNonLinearSupported { get; set; }
        public bool FIsLinearNonLinearCorrectionSupported { get; set; }
        public bool FIsTransformerCompensationSupported { get; set; }
        public bool FIsCompensationDataSelected { get; set; }

        /// <summary>
        /// 1 when the ProQ CT/VT data is selected.
        /// </summary>
        public int FIsCTVTProQDataSelected { get; set; }

        public bool FLoadProQSecondarydata { get; set; }
        public bool FDisableCTNonLinearAdjustmentProQ { get; set; }
        public bool FDisableVTAdjustmentProQ { get; set; }
        public bool FDisableReadVTAdjustmentProQ { get; set; }
        public bool FDisableTransformationProQ { get; set; }
        public bool FDisableVTHarmonicsProQ { get; set; }

        /// <summary>
        /// The 7+1 secondary scaling option: the primary voltage and current follow the secondary ones (034's scaling
        /// frame locks both primary fields when this is set and the licence has the advanced secondary scaling feature).
        /// </summary>
        public bool FIs7Plus1SecondaryScalingEnabled { get; set; }
    }

    /// <summary>
    /// Commissioning inputs (wiring, primary and secondary voltages and currents) and the values
    /// derived from them for the meter (ratios, factors, limits, scaling constants). The Proq
    /// members are the ProQ meter's own set.
    /// </summary>
    public class CommissioningParameter
    {
        public ConstantDeclaration.MeterType Mtype { get; set; }
        public string MeterWireType { get; set; }
        public List<string> FMeterWireTypeList { get; set; }

        public double VoltagePrimary { get; set; }
        public float VoltageSecondary { get; set; }
        public float VoltageNominal { get; set; }
        public float VoltageLimit { get; set; }
        public float VoltageScaled { get; set; }
        public double CurrentPrimary { get; set; }
        public float CurrentSecondary { get; set; }
        public float CurrentMax { get; set; }
        public float Currentbasic { get; set; }
        public float CurrentNominal { get; set; }
        public float CurrentScaled { get; set; }
        public double RefrencePower { get; set; }

        public double Vp { get; set; }
        public float Vs { get; set; }
        public float Ibasic { get; set; }
        public float IMax { get; set; }
        public float ILimit { get; set; }
        public float VLimit { get; set; }
        public int IBasicResolution { get; set; }
        public int IMaxResolution { get; set; }

        public float PTRATIO { get; set; }
        public float CTRATIO { get; set; }
        public float VCOMC { get; set; }
        public float ICOMC { get; set; }
        public int FAC { get; set; }
        public int DI { get; set; }
        public byte FACDI { get; set; }
        public int PFAC { get; set; }
        public int VFAC { get; set; }
        public int IFAC { get; set; }
        public byte CS_IX { get; set; }
        public byte CS_VX { get; set; }
        public byte CS_PX { get; set; }
        public string PV { get; set; }
        public string PI { get; set; }
        public string PV_LOW { get; set; }
        public string PI_LOW { get; set; }

        public float VoltagePrimaryProq { get; set; }
        public float VoltageSecondaryProq { get; set; }
        public float VoltageNominalProq { get; set; }
        public float CurrentPrimaryProq { get; set; }
        public float CurrentSecondaryProq { get; set; }
        public float CurrentMaxProq { get; set; }
        public float CurrentbasicProq { get; set; }
        public float CurrentNominalProq { get; set; }
        public double NominalPowerProQ { get; set; }
        public double EnergyRollValueProq { get; set; }
        public bool ModeCheckProQ { get; set; }
        public int NominalFrequency { get; set; }

        /// <summary>
        /// The commissioning parameters in the form they are written to the meter.
        /// </summary>
        public List<Parameter> FParameters { get; set; }
    }

    /// <summary>
    /// One commissioning parameter as written to the meter: its value, address and size, and the
    /// bytes (and hex text) sent.
    /// </summary>
    public class Parameter
    {
        public string Name { get; set; }
        public double Value { get; set; }
        public string Address { get; set; }
        public byte Size { get; set; }
        public byte[] Data { get; set; }
        public string DataForMeter { get; set; }
        public ConstantDeclaration.ParameterDataType DataType { get; set; }
        public int RFAC { get; set; }
    }

    /// <summary>
    /// Linear ratio and phase adjustment per VT, CT and VT-CT phase.
    /// </summary>
    public class LinearAdjustmentOptions
    {
        public double FVT1LinearRatioAdjust { get; set; }
        public double FVT2LinearRatioAdjust { get; set; }
        public double FVT3LinearRatioAdjust { get; set; }
        public double FVT1LinearPhaseAdjust { get; set; }
        public double FVT2LinearPhaseAdjust { get; set; }
        public double FVT3LinearPhaseAdjust { get; set; }
        public double FCT1LinearRatioAdjust { get; set; }
        public double FCT2LinearRatioAdjust { get; set; }
        public double FCT3LinearRatioAdjust { get; set; }
        public double FVTCT1LinearPhaseAdjust { get; set; }
        public double FVTCT2LinearPhaseAdjust { get; set; }
        public double FVTCT3LinearPhaseAdjust { get; set; }
    }

    /// <summary>
    /// Non linear CT adjustment: ratio and phase per load point for each CT, and the basic
    /// current the load points are relative to.
    /// </summary>
    public class NonLinearAdjustmentOptions
    {
        public double FIBasicAmp { get; set; }
        public double[] FLoadpointPhaseCT1 { get; set; }
        public double[] FLoadpointRatioCT1 { get; set; }
        public double[] FLoadpointPhaseCT2 { get; set; }
        public double[] FLoadpointRatioCT2 { get; set; }
        public double[] FLoadpointPhaseCT3 { get; set; }
        public double[] FLoadpointRatioCT3 { get; set; }
    }

    /// <summary>
    /// One non linear load point (amperes) with the ratio and phase adjustment per phase.
    /// </summary>
    public class NonLinearLoadPoints
    {
        public double FLoadPoint { get; set; }
        public double FRatioPhase1 { get; set; }
        public double FPhasePhase1 { get; set; }
        public double FRatioPhase2 { get; set; }
        public double FPhasePhase2 { get; set; }
        public double FRatioPhase3 { get; set; }
        public double FPhasePhase3 { get; set; }
    }

    /// <summary>
    /// A configured load point as shown in the grid, every value as text.
    /// </summary>
    public class NonLinearConfiguredLoadPoints
    {
        public string LoadPoint { get; set; }
        public string RatioPhase1 { get; set; }
        public string PhasePhase1 { get; set; }
        public string RatioPhase2 { get; set; }
        public string PhasePhase2 { get; set; }
        public string RatioPhase3 { get; set; }
        public string PhasePhase3 { get; set; }
    }

    /// <summary>
    /// Transformer loss compensation factors: copper and iron losses for active and reactive,
    /// import and export.
    /// </summary>
    public class TransformerCompensationOptions
    {
        public bool FIsEnableLossCompensation { get; set; }
        public double FActCopperLossImpB { get; set; }
        public double FActIronLossImpA { get; set; }
        public double FReactCopperLossImpD { get; set; }
        public double FReactIronLossImpC { get; set; }
        public double FActCopperLossExpB { get; set; }
        public double FActIronLossExpA { get; set; }
        public double FReactCopperLossExpD { get; set; }
        public double FReactIronLossExpC { get; set; }
    }

    /// <summary>
    /// Energy register format: decimals and unit prefix, their limits, and the lists they are
    /// chosen from.
    /// </summary>
    public class EnergyRegistersOptions
    {
        public bool FIsEnergyRegistersSupported { get; set; }
        public int FDecimalValue { get; set; }
        public int FPrefixValue { get; set; }
        public LimitRecord DecimalValueLimit { get; set; }
        public LimitRecord BucketValueLimit { get; set; }
        public LimitRecord RolloverLimit { get; set; }
        public List<EnergyRegisterUnit> FObjPrefixUnitList { get; set; }
        public List<FACIDDerivedMapping> FObjFACIDMapping { get; set; }
    }

    /// <summary>
    /// One unit prefix of the energy registers (e.g. k, M) with its power of ten.
    /// </summary>
    public class EnergyRegisterUnit
    {
        public string UnitName { get; set; }
        public int UnitDivisor { get; set; }
        public int UnitID { get; set; }
    }

    /// <summary>
    /// The multiplier (power of ten) that belongs to a FAC id.
    /// </summary>
    public class FACIDDerivedMapping
    {
        public int FACID { get; set; }
        public int MultiplierValue { get; set; }
    }

    /// <summary>
    /// One row of the ProQ CT adjustment table.
    /// </summary>
    public class CTAdjustmentProQ
    {
        public float FIBasicAmpProQ { get; set; }
        public float FIBasicDecimalAmpProQ { get; set; }
        public float FLoadPointSorting { get; set; }
        public float FLoadpointPhaseCT1ProQ { get; set; }
        public float FLoadpointRatioCT1ProQ { get; set; }
        public float FLoadpointPhaseCT2ProQ { get; set; }
        public float FLoadpointRatioCT2ProQ { get; set; }
        public float FLoadpointPhaseCT3ProQ { get; set; }
        public float FLoadpointRatioCT3ProQ { get; set; }
    }

    /// <summary>
    /// One row of the ProQ VT harmonics adjustment table.
    /// </summary>
    public class VTHarmonicsAdjustmentProQ
    {
        public float FVTHarmonicIBasicAmpProQ { get; set; }
        public float FLoadpointPhaseVTHarmonic1ProQ { get; set; }
        public float FLoadpointRatioVTHarmonic1ProQ { get; set; }
        public float FLoadpointPhaseVTHarmonic2ProQ { get; set; }
        public float FLoadpointRatioVTHarmonic2ProQ { get; set; }
        public float FLoadpointPhaseVTHarmonic3ProQ { get; set; }
        public float FLoadpointRatioVTHarmonic3ProQ { get; set; }
    }
}
