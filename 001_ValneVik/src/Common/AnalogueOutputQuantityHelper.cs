using System.Collections.Generic;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Configuration;

namespace ValneVik.Common
{
    /// <summary>
    /// One selectable quantity for an analogue output, together with the phase variants that the
    /// measuring method allows.
    /// </summary>
    internal class AnalogueOutputQuantityHelper
    {
        private AnalogueOutputQuantity _quantity;
        public AnalogueOutputQuantity Quantity
        {
            get { return _quantity; }
        }

        private string _displayValue = string.Empty;

        /// <summary>
        /// Never empty after construction, because every switch path adds at least one entry except
        /// where all phase conditions fail.
        /// </summary>
        internal List<MeasureTypeHelper> MeasureType
        {
            get { return _measureType; }
        }

        private List<MeasureTypeHelper> _measureType = new List<MeasureTypeHelper>();

        /// <summary>
        /// The phase variants are fixed at construction for the given measuring method. A change of
        /// method needs new instances.
        /// </summary>
        private AnalogueOutputQuantityHelper(AnalogueOutputQuantity quantity, MeasuringMethod measuringMethod, string displayValue)
        {
            _quantity = quantity;
            _displayValue = displayValue;
            CreateMeasureTypes(quantity, measuringMethod);
        }

        /// <summary>
        /// Relies on each base quantity being followed in the enum by its phase variants in the
        /// order System, L1, L2, L3. The post-increment adds the current value and then steps to
        /// the next, so the position in the enum picks the phase.
        /// </summary>
        private void CreateMeasureTypes(AnalogueOutputQuantity quantity, MeasuringMethod measuringMethod)
        {
            switch (quantity)
            {
                case AnalogueOutputQuantity.L1N:
                case AnalogueOutputQuantity.mA1L1N:
                case AnalogueOutputQuantity.PST100sL1N:
                case AnalogueOutputQuantity.l:
                case AnalogueOutputQuantity.h:
                case AnalogueOutputQuantity.PSTst1minL1:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.System))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmL1N))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    // L2 and L3 share one condition here, so both are listed or neither is.
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm))
                    {
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                        // The last variant takes quantity without stepping, because nothing after
                        // it reads the value.
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    }
                    break;
                case AnalogueOutputQuantity.PltL1:
                    // Only the System variant exists for this quantity, whatever the measuring
                    // method.
                    _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.System));
                    break;
                case AnalogueOutputQuantity.PLTL1:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.System))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmHL1N_3L1Nwith1E1SL1N))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm1E1SHL2))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmL1N_3L1Nwith1E1SL3N))
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    break;
                case AnalogueOutputQuantity.P1:
                case AnalogueOutputQuantity.hL1N:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.System))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmLm1N))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm1E1S))
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    break;
                case AnalogueOutputQuantity.PNLTL1:
                    // The System entry here depends on V_I_PST1MIN, not on the System measurement
                    // system used by most other cases.
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.V_I_PST1MIN))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmL1N))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm))
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    break;
                case AnalogueOutputQuantity.PNSTst1minL1:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.V_I_PST1MIN))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmH))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm1E1SL2))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmL3N))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L3));
                    else
                        quantity++;
                    // The line-pair variants are named as fixed enum members rather than taken
                    // from the running counter. Stepping the counter in the else branch only
                    // matters for the phases before it.
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm_4L1N))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.PNSTst1minL1L2, MeasurementPhase.L1L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm_5N1END))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.PNSTst1minL2L3, MeasurementPhase.L2L3));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm_6NND))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.PNSTst1minL3L1, MeasurementPhase.L3L1));
                    break;
                case AnalogueOutputQuantity.CMPLTL1:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.System))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmL1N))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm))
                    {
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    }
                    break;
                case AnalogueOutputQuantity.PdL1:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmL1N))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm))
                    {
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    }
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.ActivePowerForwardM1))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1L2));
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.ApparentPowerM4D))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2L3));
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.TotalReactivePowerM8N))
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3L1));
                    break;
                case AnalogueOutputQuantity.PiPe:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmL1N))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm))
                    {
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    }
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.ActivePowerForwardM1))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.QtL1L2, MeasurementPhase.L1L2));
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.ApparentPowerM4D))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.QtL2L3, MeasurementPhase.L2L3));
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.TotalReactivePowerM8N))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.QtL3L1, MeasurementPhase.L3L1));
                    break;
                case AnalogueOutputQuantity.PsL1:
                case AnalogueOutputQuantity.QtL1:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmLm1N))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm1E1S))
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    break;
                case AnalogueOutputQuantity.mA4hL1N:
                case AnalogueOutputQuantity.PST10s:
                case AnalogueOutputQuantity.PNST10s:
                case AnalogueOutputQuantity.PLT:
                case AnalogueOutputQuantity.PNLT:
                case AnalogueOutputQuantity.CMPLT:
                case AnalogueOutputQuantity.PNST10sL1N:
                case AnalogueOutputQuantity.PNLTL1N:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.System))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmL1N))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm))
                    {
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    }
                    break;
                case AnalogueOutputQuantity.NotUsed:
                case AnalogueOutputQuantity.Unknown:
                    // These carry no phase, so they get a single entry with NA.
                    _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.NA));
                    break;
                default:
                    // Any quantity without its own case is shown as one NotUsed entry, so an
                    // unhandled value never produces an empty list.
                    _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.NotUsed, MeasurementPhase.NA));
                    break;
            }
        }

        /// <summary>
        /// The display text is what a list control shows for this item.
        /// </summary>
        public override string ToString()
        {
            return _displayValue;
        }

        /// <summary>
        /// Builds the quantities offered for one analogue output, in display order. displayValues
        /// is indexed by a fixed slot per quantity, so it needs at least 27 entries even when
        /// optional entries are left out.
        /// </summary>
        internal static List<AnalogueOutputQuantityHelper> CreateStructure(AnalogueOutputControlConfig config, string[] displayValues)
        {
            MeasuringMethod measuringMethod = config.MeasuringMethod;
            var analogueOutputs = new List<AnalogueOutputQuantityHelper>();
            // PostAnalysisData offers only NotUsed, Unknown and PLTL1. Every other method gets the
            // full list below.
            if (measuringMethod != MeasuringMethod.PostAnalysisData)
            {
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.NotUsed, measuringMethod, displayValues[0]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.Unknown, measuringMethod, displayValues[1]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.L1N, measuringMethod, displayValues[2]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.mA1L1N, measuringMethod, displayValues[3]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PST100sL1N, measuringMethod, displayValues[4]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PSTst1minL1, measuringMethod, displayValues[5]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PltL1, measuringMethod, displayValues[6]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PLTL1, measuringMethod, displayValues[7]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PNSTst1minL1, measuringMethod, displayValues[8]));
                // The outer condition repeats the phase conditions used inside CreateMeasureTypes
                // for PNLTL1, so the quantity is listed only when at least one of its phase
                // variants would be shown.
                if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.V_I_PST1MIN) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmL1N) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm))
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PNLTL1, measuringMethod, displayValues[9]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.CMPLTL1, measuringMethod, displayValues[10]));
                // Same rule for PdL1: it is shown only if one of its conditions holds. Its display
                // text comes from slot 12, although it is added before the slot 11 entry.
                if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmL1N) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm_4L1N) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm_5N1END) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm_6NND))
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PdL1, measuringMethod, displayValues[12]));
                // PsL1 uses display slot 11 and is listed after PdL1, so list order and slot order
                // differ here.
                if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmLm1N) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm1E1S))
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PsL1, measuringMethod, displayValues[11]));
                // QtL1 uses the same three conditions as PsL1, because both share one case in
                // CreateMeasureTypes.
                if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmLm1N) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N3Arm1E1S))
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.QtL1, measuringMethod, displayValues[13]));
                // PiPe is shown when either its L1 phase or one of its line pair entries would be
                // shown.
                if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.L1N4ArmL1N) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.ActivePowerForwardM1) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.ApparentPowerM4D) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.TotalReactivePowerM8N))
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PiPe, measuringMethod, displayValues[14]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.P1, measuringMethod, displayValues[15]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.hL1N, measuringMethod, displayValues[16]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.mA4hL1N, measuringMethod, displayValues[17]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PST10s, measuringMethod, displayValues[18]));
                // PNST10sL1N exists only with the export/import capability. Its text sits in slot
                // 23 but it is placed before PNST10s in the list.
                if (Capabilities.MDExportImport)
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PNST10sL1N, measuringMethod, displayValues[23]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PNST10s, measuringMethod, displayValues[19]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PLT, measuringMethod, displayValues[20]));
                // Same rule as above for PNLTL1N, which uses slot 24 and is placed before PNLT.
                if (Capabilities.MDExportImport)
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PNLTL1N, measuringMethod, displayValues[24]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PNLT, measuringMethod, displayValues[21]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.CMPLT, measuringMethod, displayValues[22]));
                // l and h use slots 25 and 26, after the optional slots 23 and 24, so those slots
                // must exist even when the capability is absent.
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.l, measuringMethod, displayValues[25]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.h, measuringMethod, displayValues[26]));
            }
            else
            {
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.NotUsed, measuringMethod, displayValues[0]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.Unknown, measuringMethod, displayValues[1]));
                // PLTL1 reuses slot 7, the same text it has in the full list.
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PLTL1, measuringMethod, displayValues[7]));
            }
            
            return analogueOutputs;
        }
    }
}
