/*
 * Builds the list of quantities an analogue output can be set to. Each quantity is paired with the
 * per-phase measurement entries that a given measuring method allows. CreateStructure reads the
 * measuring method from an AnalogueOutputControlConfig, decides which top-level quantities apply,
 * and pairs each one with a display string taken by index from displayValues. Each instance's
 * constructor then expands its quantity into MeasureTypeHelper entries. It asks
 * MeasurementSystemHelper.ShouldShow about each measurement group and steps through consecutive
 * enum values for the System, L1, L2 and L3 entries. The constructor is private, so in this class
 * only CreateStructure creates instances; each one exposes its original quantity, its entry list
 * and, through ToString, its display text.
 */
using System.Collections.Generic;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Configuration;

namespace ValneVik.Common
{
    /// <summary>
    /// One selectable top-level quantity plus the phase-specific variants that belong to it.
    /// Instances are built once by CreateStructure and not changed by this class afterwards.
    /// </summary>
    internal class AnalogueOutputQuantityHelper
    {
        /// <summary>
        /// Holds the quantity exactly as passed to the constructor. The enum is a value type, so
        /// the increments inside CreateMeasureTypes change only that method's parameter copy and
        /// never this field.
        /// </summary>
        private AnalogueOutputQuantity _quantity;
        public AnalogueOutputQuantity Quantity
        {
            get { return _quantity; }
        }

        /// <summary>
        /// The empty initial value is always replaced, because the only constructor assigns the
        /// caller's display string.
        /// </summary>
        private string _displayValue = string.Empty;

        /// <summary>
        /// Returns the same list instance that CreateMeasureTypes filled, not a copy, so a caller
        /// that changes it changes this helper's entries.
        /// </summary>
        internal List<MeasureTypeHelper> MeasureType
        {
            get { return _measureType; }
        }

        /// <summary>
        /// Filled once during construction. After construction it holds at least one entry for
        /// Inactive, RemoteControl, Frequency and any unlisted quantity; other quantities can end
        /// up empty when the measuring method hides every group they use.
        /// </summary>
        private List<MeasureTypeHelper> _measureType = new List<MeasureTypeHelper>();

        /// <summary>
        /// The quantity and display text are stored before the expansion, so Quantity and ToString
        /// work no matter what CreateMeasureTypes adds.
        /// </summary>
        private AnalogueOutputQuantityHelper(AnalogueOutputQuantity quantity, MeasuringMethod measuringMethod, string displayValue)
        {
            _quantity = quantity;
            _displayValue = displayValue;
            CreateMeasureTypes(quantity, measuringMethod);
        }

        /// <summary>
        /// Expands a base quantity into MeasureTypeHelper entries. The code treats the enum members
        /// after each base value as its phase variants: base for System, base+1 for L1, base+2 for
        /// L2, base+3 for L3. Each group check decides whether the variant at the current position
        /// is added. A hidden position still advances the counter, so later phases keep their
        /// offsets. Example for ActivePower with GroupA hidden and GroupB and GroupC shown: the
        /// System check fails and the counter moves to base+1. L1 is then added as base+1, L2 as
        /// base+2 and L3 as base+3, giving three entries.
        /// </summary>
        private void CreateMeasureTypes(AnalogueOutputQuantity quantity, MeasuringMethod measuringMethod)
        {
            switch (quantity)
            {
                // These six power-type quantities share one layout: GroupA controls System, GroupB
                // controls L1, and GroupC controls L2 and L3 together.
                case AnalogueOutputQuantity.ActivePower:
                case AnalogueOutputQuantity.ReactivePower:
                case AnalogueOutputQuantity.ApparentPower:
                case AnalogueOutputQuantity.ReactivePowerFactor:
                case AnalogueOutputQuantity.LFFactor:
                case AnalogueOutputQuantity.ActivePowerFactor:
                    // The post-increment passes the current value to the new entry and then moves
                    // the counter one step. The else branch makes the same step without adding
                    // anything.
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupA))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupB))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    // L2 and L3 are added or skipped as a pair. L3 uses the counter without
                    // incrementing it because nothing follows, so no else branch is needed here.
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC))
                    {
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    }
                    break;
                // Frequency is never filtered: it always yields exactly one System entry, whatever
                // the measuring method.
                case AnalogueOutputQuantity.Frequency:
                    _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.System));
                    break;
                // Current uses a separate group for each position: GroupA for System, GroupN for
                // L1, GroupP for L2 and GroupR for L3.
                case AnalogueOutputQuantity.Current:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupA))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupN))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupP))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupR))
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    break;
                // Both demand current quantities use GroupA for System, GroupK for L1, GroupC for
                // L2 and GroupD for L3, each checked separately.
                case AnalogueOutputQuantity.DemandCurrent:
                case AnalogueOutputQuantity.MaximumDemandCurrent:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupA))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupK))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupD))
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    break;
                // The System entry of CurrentSign depends on GroupL instead of GroupA. The L2 and
                // L3 entries are both tested against GroupC.
                case AnalogueOutputQuantity.CurrentSign:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupL))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupB))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC))
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    break;
                // Voltage first walks the four phase-to-neutral positions, using GroupL, GroupM,
                // GroupO and GroupQ. It then adds the line-to-line entries by naming their enum
                // members directly, so those values do not depend on the counter.
                case AnalogueOutputQuantity.Voltage:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupL))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupM))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupO))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupQ))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L3));
                    else
                        quantity++;
                    // The increments in the following else branches do not affect any entry,
                    // because the line-to-line entries added after them use fixed enum members.
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupE))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.VoltageL1L2, MeasurementPhase.L1L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupF))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.VoltageL2L3, MeasurementPhase.L2L3));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupG))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.VoltageL3L1, MeasurementPhase.L3L1));
                    break;
                // Uses the same layout as the power quantities: GroupA for System, GroupB for L1,
                // and GroupC for L2 and L3 as a pair.
                case AnalogueOutputQuantity.PhaseAngleVoltageCurrent:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupA))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupB))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC))
                    {
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    }
                    break;
                // This quantity has no System entry; the base value itself is the L1 entry. GroupB
                // controls it, and GroupC adds L2 and L3 as base+1 and base+2.
                case AnalogueOutputQuantity.PhaseAngleVoltageL1:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupB))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC))
                    {
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    }
                    // The three line-pair entries are named enum members, each controlled by its
                    // own group (H, I, J). Any combination of them can appear.
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupH))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.PhaseAngleVoltageL1L2, MeasurementPhase.L1L2));
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupI))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.PhaseAngleVoltageL2L3, MeasurementPhase.L2L3));
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupJ))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.PhaseAngleVoltageL3L1, MeasurementPhase.L3L1));
                    break;
                // Follows the same pattern as PhaseAngleVoltageL1: the base value is the L1 entry,
                // GroupC covers L2 and L3, and GroupH, GroupI and GroupJ add the named line-pair
                // entries.
                case AnalogueOutputQuantity.THDVoltageL1N:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupB))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC))
                    {
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    }
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupH))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.THDVoltageL1L2, MeasurementPhase.L1L2));
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupI))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.THDVoltageL2L3, MeasurementPhase.L2L3));
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupJ))
                        _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.THDVoltageL3L1, MeasurementPhase.L3L1));
                    break;
                // These two current quantities also start at L1 with no System entry. L1, L2 and
                // L3 are controlled by GroupK, GroupC and GroupD.
                case AnalogueOutputQuantity.PhaseAngleCurrentL1:
                case AnalogueOutputQuantity.THDCurrentL1:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupK))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupD))
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    break;
                // All eight demand power quantities share the GroupA, GroupB and GroupC layout
                // used by the instantaneous power quantities.
                case AnalogueOutputQuantity.DemandActivePower:
                case AnalogueOutputQuantity.MaximumDemandActivePowerImp:
                case AnalogueOutputQuantity.DemandReactivePower:
                case AnalogueOutputQuantity.MaximumDemandReactivePowerImp:
                case AnalogueOutputQuantity.DemandApparentPower:
                case AnalogueOutputQuantity.MaximumDemandApparentPower:
                case AnalogueOutputQuantity.MaximumDemandActivePowerExp:
                case AnalogueOutputQuantity.MaximumDemandReactivePowerExp:
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupA))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.System));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupB))
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L1));
                    else
                        quantity++;
                    if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC))
                    {
                        _measureType.Add(new MeasureTypeHelper(quantity++, MeasurementPhase.L2));
                        _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.L3));
                    }
                    break;
                // Inactive and RemoteControl have no phases. Each yields one entry with
                // MeasurementPhase.NA and no group check.
                case AnalogueOutputQuantity.Inactive:
                case AnalogueOutputQuantity.RemoteControl:
                    _measureType.Add(new MeasureTypeHelper(quantity, MeasurementPhase.NA));
                    break;
                // Any quantity not listed above is shown as a single Inactive entry, not under its
                // own value.
                default:
                    _measureType.Add(new MeasureTypeHelper(AnalogueOutputQuantity.Inactive, MeasurementPhase.NA));
                    break;
            }
        }

        /// <summary>
        /// Returns the display string given at construction, so the helper shows that text wherever
        /// its ToString is used.
        /// </summary>
        public override string ToString()
        {
            return _displayValue;
        }

        /// <summary>
        /// Builds the ordered list of selectable quantities for one configuration. displayValues is
        /// read by fixed indices: up to index 26 in the non-Independent branch and up to index 7 in
        /// the Independent branch. A shorter array throws IndexOutOfRangeException. The list order
        /// is not the index order: index 12 comes before 11, and 23 and 24 are placed between the
        /// demand entries.
        /// </summary>
        internal static List<AnalogueOutputQuantityHelper> CreateStructure(AnalogueOutputControlConfig config, string[] displayValues)
        {
            MeasuringMethod measuringMethod = config.MeasuringMethod;
            var analogueOutputs = new List<AnalogueOutputQuantityHelper>();
            // Any measuring method except Independent gets the full catalogue, with some
            // quantities filtered out below. Independent gets only three entries.
            if (measuringMethod != MeasuringMethod.Independent)
            {
                // Inactive and RemoteControl always take the first two places, with display
                // indices 0 and 1, in both branches.
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.Inactive, measuringMethod, displayValues[0]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.RemoteControl, measuringMethod, displayValues[1]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.ActivePower, measuringMethod, displayValues[2]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.ReactivePower, measuringMethod, displayValues[3]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.ApparentPower, measuringMethod, displayValues[4]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.ActivePowerFactor, measuringMethod, displayValues[5]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.Frequency, measuringMethod, displayValues[6]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.Current, measuringMethod, displayValues[7]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.Voltage, measuringMethod, displayValues[8]));
                // CurrentSign is listed only if at least one of the groups its entries depend on
                // (L, B, C) is shown. This avoids offering a quantity that would expand to no
                // entries.
                if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupL) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupB) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC))
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.CurrentSign, measuringMethod, displayValues[9]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PhaseAngleVoltageCurrent, measuringMethod, displayValues[10]));
                // PhaseAngleVoltageL1 is offered when any of its five groups would produce an
                // entry. It uses display index 12 although it is listed before the entry at index
                // 11.
                if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupB) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupH) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupI) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupJ))
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PhaseAngleVoltageL1, measuringMethod, displayValues[12]));
                // PhaseAngleCurrentL1 and the THD current entry below it are tested against the
                // same three groups, K, C and D, which match their L1, L2 and L3 checks in
                // CreateMeasureTypes.
                if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupK) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupD))
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.PhaseAngleCurrentL1, measuringMethod, displayValues[11]));
                if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupK) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupD))
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.THDCurrentL1, measuringMethod, displayValues[13]));
                // PiPe is shown when its L1 phase, its L2 and L3 phases or one of its line pair
                // entries would be shown.
                if (MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupB) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupC) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupH) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupI) ||
                    MeasurementSystemHelper.ShouldShow(measuringMethod, MeasurementSystem.GroupJ))
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.THDVoltageL1N, measuringMethod, displayValues[14]));
                // The demand entries are added without a visibility check, so under some measuring
                // methods their MeasureType lists may be empty.
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.DemandCurrent, measuringMethod, displayValues[15]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.MaximumDemandCurrent, measuringMethod, displayValues[16]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.DemandActivePower, measuringMethod, displayValues[17]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.MaximumDemandActivePowerImp, measuringMethod, displayValues[18]));
                // When Capabilities.MDExportImport is true, each export maximum demand entry is
                // placed right after its import counterpart, using display indices 23 and 24.
                if (Capabilities.MDExportImport)
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.MaximumDemandActivePowerExp, measuringMethod, displayValues[23]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.DemandReactivePower, measuringMethod, displayValues[19]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.MaximumDemandReactivePowerImp, measuringMethod, displayValues[20]));
                if (Capabilities.MDExportImport)
                    analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.MaximumDemandReactivePowerExp, measuringMethod, displayValues[24]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.DemandApparentPower, measuringMethod, displayValues[21]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.MaximumDemandApparentPower, measuringMethod, displayValues[22]));
                // The two factor quantities come last in the list even though they share a
                // CreateMeasureTypes case with the first power quantities.
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.ReactivePowerFactor, measuringMethod, displayValues[25]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.LFFactor, measuringMethod, displayValues[26]));
            }
            else
            {
                // For Independent, only Inactive, RemoteControl and Current are offered. Current's
                // entries are still filtered by ShouldShow using the Independent method.
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.Inactive, measuringMethod, displayValues[0]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.RemoteControl, measuringMethod, displayValues[1]));
                analogueOutputs.Add(new AnalogueOutputQuantityHelper(AnalogueOutputQuantity.Current, measuringMethod, displayValues[7]));
            }
            
            // The caller receives a new list on every call; the helpers in it are not shared with
            // earlier calls.
            return analogueOutputs;
        }
    }
}
