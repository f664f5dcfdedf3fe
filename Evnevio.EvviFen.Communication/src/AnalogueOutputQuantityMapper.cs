/*
 * Translates between two parallel enumerations, ModBusInputRegister and AnalogueOutputQuantity,
 * through two static switch lookups that hold no state and can be called in any order.
 * GetAnalogueOutputQuantity turns a register into a quantity, and GetModBusInputRegister turns a
 * quantity back into a register. The two switches list the same 102 pairs in the same order, so
 * for any listed member, calling one method and then the other gives back the starting value.
 * Values outside the table do not round-trip: an unlisted register becomes Inactive, and any
 * unlisted quantity, Inactive included, becomes ActivePower.
 */
namespace Evnevio.EvviFen.Communication
{
    /// <summary>
    /// Defines methods for mapping analogue output quantity enumeration to modbus input register enumeration and vice versa
    /// </summary>
    public class AnalogueOutputQuantityMapper
    {
        /// <summary>
        /// Gets analogue output quantity enumeration value from corresponding modbus input register enumeration value
        /// </summary>
        /// <param name="register">modbus input register enumeration value</param>
        /// <returns>analogue output quantity enumeration value</returns>
        public static AnalogueOutputQuantity GetAnalogueOutputQuantity(ModBusInputRegister register)
        {
            // The switch matches on the enum's underlying value, so an integer cast to
            // ModBusInputRegister that equals no listed member reaches the default branch rather
            // than throwing. C# rejects two case labels with the same constant, so every register
            // listed here must have its own underlying value; adding a member that shares a value
            // with one already listed will stop this switch from compiling.
            switch (register)
            {
                // Totals come first, each followed by its L1, L2 and L3 variants, and every case
                // in this block returns the member of the same name. For example, ActivePowerL2
                // gives ActivePowerL2, and GetModBusInputRegister maps ActivePowerL2 straight
                // back, which keeps the two methods inverse for this entry.
                case ModBusInputRegister.ActivePower:
                    return AnalogueOutputQuantity.ActivePower;

                case ModBusInputRegister.ActivePowerL1:
                    return AnalogueOutputQuantity.ActivePowerL1;

                case ModBusInputRegister.ActivePowerL2:
                    return AnalogueOutputQuantity.ActivePowerL2;

                case ModBusInputRegister.ActivePowerL3:
                    return AnalogueOutputQuantity.ActivePowerL3;

                // Reactive power follows the same four-member pattern as active power. Keep the
                // per-line order in step with the matching block in GetModBusInputRegister so that
                // an edit on one side is easy to mirror on the other.
                case ModBusInputRegister.ReactivePower:
                    return AnalogueOutputQuantity.ReactivePower;

                case ModBusInputRegister.ReactivePowerL1:
                    return AnalogueOutputQuantity.ReactivePowerL1;

                case ModBusInputRegister.ReactivePowerL2:
                    return AnalogueOutputQuantity.ReactivePowerL2;

                case ModBusInputRegister.ReactivePowerL3:
                    return AnalogueOutputQuantity.ReactivePowerL3;

                // Apparent power is the third four-member block. A mismatch here, such as
                // ApparentPowerL1 returning ApparentPowerL2, would still compile and would only
                // show up as a failed round trip.
                case ModBusInputRegister.ApparentPower:
                    return AnalogueOutputQuantity.ApparentPower;

                case ModBusInputRegister.ApparentPowerL1:
                    return AnalogueOutputQuantity.ApparentPowerL1;

                case ModBusInputRegister.ApparentPowerL2:
                    return AnalogueOutputQuantity.ApparentPowerL2;

                case ModBusInputRegister.ApparentPowerL3:
                    return AnalogueOutputQuantity.ApparentPowerL3;

                // The active and reactive power factor blocks, four cases each, pair by identical
                // names, with the total first and then L1 to L3.
                case ModBusInputRegister.ActivePowerFactor:
                    return AnalogueOutputQuantity.ActivePowerFactor;

                case ModBusInputRegister.ActivePowerFactorL1:
                    return AnalogueOutputQuantity.ActivePowerFactorL1;

                case ModBusInputRegister.ActivePowerFactorL2:
                    return AnalogueOutputQuantity.ActivePowerFactorL2;

                case ModBusInputRegister.ActivePowerFactorL3:
                    return AnalogueOutputQuantity.ActivePowerFactorL3;

                case ModBusInputRegister.ReactivePowerFactor:
                    return AnalogueOutputQuantity.ReactivePowerFactor;

                case ModBusInputRegister.ReactivePowerFactorL1:
                    return AnalogueOutputQuantity.ReactivePowerFactorL1;

                case ModBusInputRegister.ReactivePowerFactorL2:
                    return AnalogueOutputQuantity.ReactivePowerFactorL2;

                case ModBusInputRegister.ReactivePowerFactorL3:
                    return AnalogueOutputQuantity.ReactivePowerFactorL3;

                // LFFactor and its three per-line variants keep the same name on both sides. This
                // mapper only forwards the value and gives the names no further meaning.
                case ModBusInputRegister.LFFactor:
                    return AnalogueOutputQuantity.LFFactor;

                case ModBusInputRegister.LFFactorL1:
                    return AnalogueOutputQuantity.LFFactorL1;

                case ModBusInputRegister.LFFactorL2:
                    return AnalogueOutputQuantity.LFFactorL2;

                case ModBusInputRegister.LFFactorL3:
                    return AnalogueOutputQuantity.LFFactorL3;

                // Frequency has a single case with no per-line variants, so it is the only block
                // in the table with exactly one pair.
                case ModBusInputRegister.Frequency:
                    return AnalogueOutputQuantity.Frequency;

                // Current and its three per-line variants map by identical name. CurrentSign below
                // is a separate block of four, and this one does not feed into it.
                case ModBusInputRegister.Current:
                    return AnalogueOutputQuantity.Current;

                case ModBusInputRegister.CurrentL1:
                    return AnalogueOutputQuantity.CurrentL1;

                case ModBusInputRegister.CurrentL2:
                    return AnalogueOutputQuantity.CurrentL2;

                case ModBusInputRegister.CurrentL3:
                    return AnalogueOutputQuantity.CurrentL3;

                // CurrentSignL1 maps to CurrentSignL1, not to CurrentL1. The sign block and the
                // plain current block stay distinct all the way through both switches.
                case ModBusInputRegister.CurrentSign:
                    return AnalogueOutputQuantity.CurrentSign;

                case ModBusInputRegister.CurrentSignL1:
                    return AnalogueOutputQuantity.CurrentSignL1;

                case ModBusInputRegister.CurrentSignL2:
                    return AnalogueOutputQuantity.CurrentSignL2;

                case ModBusInputRegister.CurrentSignL3:
                    return AnalogueOutputQuantity.CurrentSignL3;

                // The voltage block has seven members: one total, three line-to-neutral values
                // (L1N, L2N, L3N) and three line-to-line values, all returned under the same name.
                case ModBusInputRegister.Voltage:
                    return AnalogueOutputQuantity.Voltage;

                case ModBusInputRegister.VoltageL1N:
                    return AnalogueOutputQuantity.VoltageL1N;

                case ModBusInputRegister.VoltageL2N:
                    return AnalogueOutputQuantity.VoltageL2N;

                case ModBusInputRegister.VoltageL3N:
                    return AnalogueOutputQuantity.VoltageL3N;

                // Line-to-line pairs follow the cycle L1L2, L2L3, L3L1 on both sides. Writing L1L3
                // or any other order would name a different member or one that does not exist.
                case ModBusInputRegister.VoltageL1L2:
                    return AnalogueOutputQuantity.VoltageL1L2;

                case ModBusInputRegister.VoltageL2L3:
                    return AnalogueOutputQuantity.VoltageL2L3;

                case ModBusInputRegister.VoltageL3L1:
                    return AnalogueOutputQuantity.VoltageL3L1;

                // The voltage-to-current phase angle has a total plus three per-line members, the
                // only phase-angle group here that has an un-suffixed total.
                case ModBusInputRegister.PhaseAngleVoltageCurrent:
                    return AnalogueOutputQuantity.PhaseAngleVoltageCurrent;

                case ModBusInputRegister.PhaseAngleVoltageCurrentL1:
                    return AnalogueOutputQuantity.PhaseAngleVoltageCurrentL1;

                case ModBusInputRegister.PhaseAngleVoltageCurrentL2:
                    return AnalogueOutputQuantity.PhaseAngleVoltageCurrentL2;

                case ModBusInputRegister.PhaseAngleVoltageCurrentL3:
                    return AnalogueOutputQuantity.PhaseAngleVoltageCurrentL3;

                // Voltage, current and line-to-line phase angles appear only as per-line members,
                // so nine of the thirteen phase-angle cases carry a line suffix with no total
                // alongside them.
                case ModBusInputRegister.PhaseAngleVoltageL1:
                    return AnalogueOutputQuantity.PhaseAngleVoltageL1;

                case ModBusInputRegister.PhaseAngleVoltageL2:
                    return AnalogueOutputQuantity.PhaseAngleVoltageL2;

                case ModBusInputRegister.PhaseAngleVoltageL3:
                    return AnalogueOutputQuantity.PhaseAngleVoltageL3;

                // The per-line current angles pair by identical names, L1 to L3.
                case ModBusInputRegister.PhaseAngleCurrentL1:
                    return AnalogueOutputQuantity.PhaseAngleCurrentL1;

                case ModBusInputRegister.PhaseAngleCurrentL2:
                    return AnalogueOutputQuantity.PhaseAngleCurrentL2;

                case ModBusInputRegister.PhaseAngleCurrentL3:
                    return AnalogueOutputQuantity.PhaseAngleCurrentL3;

                // Line-to-line voltage angles use the same L1L2, L2L3, L3L1 cycle as the
                // line-to-line voltages above.
                case ModBusInputRegister.PhaseAngleVoltageL1L2:
                    return AnalogueOutputQuantity.PhaseAngleVoltageL1L2;

                case ModBusInputRegister.PhaseAngleVoltageL2L3:
                    return AnalogueOutputQuantity.PhaseAngleVoltageL2L3;

                case ModBusInputRegister.PhaseAngleVoltageL3L1:
                    return AnalogueOutputQuantity.PhaseAngleVoltageL3L1;

                // The nine THD cases fall into three groups of three (line-to-neutral voltage,
                // per-line current, line-to-line voltage), and no un-suffixed THD member appears
                // in either switch.
                case ModBusInputRegister.THDVoltageL1N:
                    return AnalogueOutputQuantity.THDVoltageL1N;

                case ModBusInputRegister.THDVoltageL2N:
                    return AnalogueOutputQuantity.THDVoltageL2N;

                case ModBusInputRegister.THDVoltageL3N:
                    return AnalogueOutputQuantity.THDVoltageL3N;

                case ModBusInputRegister.THDCurrentL1:
                    return AnalogueOutputQuantity.THDCurrentL1;

                case ModBusInputRegister.THDCurrentL2:
                    return AnalogueOutputQuantity.THDCurrentL2;

                case ModBusInputRegister.THDCurrentL3:
                    return AnalogueOutputQuantity.THDCurrentL3;

                // The line-to-line THD voltages close the set of pairs whose names are identical
                // on both sides. Every case from here to the default pairs differently spelled
                // members.
                case ModBusInputRegister.THDVoltageL1L2:
                    return AnalogueOutputQuantity.THDVoltageL1L2;

                case ModBusInputRegister.THDVoltageL2L3:
                    return AnalogueOutputQuantity.THDVoltageL2L3;

                case ModBusInputRegister.THDVoltageL3L1:
                    return AnalogueOutputQuantity.THDVoltageL3L1;

                // From here the register names begin with D and the quantity names with Demand. A
                // conversion that copied the member name would not produce these pairs, so each
                // one must be spelled out. For example, DCurrentL1 returns DemandCurrentL1.
                case ModBusInputRegister.DCurrent:
                    return AnalogueOutputQuantity.DemandCurrent;

                case ModBusInputRegister.DCurrentL1:
                    return AnalogueOutputQuantity.DemandCurrentL1;

                case ModBusInputRegister.DCurrentL2:
                    return AnalogueOutputQuantity.DemandCurrentL2;

                case ModBusInputRegister.DCurrentL3:
                    return AnalogueOutputQuantity.DemandCurrentL3;

                // Registers beginning with MD pair with quantities beginning with MaximumDemand.
                // MDCurrent gives MaximumDemandCurrent, and the L1 to L3 variants follow the same
                // pattern.
                case ModBusInputRegister.MDCurrent:
                    return AnalogueOutputQuantity.MaximumDemandCurrent;

                case ModBusInputRegister.MDCurrentL1:
                    return AnalogueOutputQuantity.MaximumDemandCurrentL1;

                case ModBusInputRegister.MDCurrentL2:
                    return AnalogueOutputQuantity.MaximumDemandCurrentL2;

                case ModBusInputRegister.MDCurrentL3:
                    return AnalogueOutputQuantity.MaximumDemandCurrentL3;

                // Demand active power has four pairs with no Imp or Exp split. Only the MD active
                // power blocks below carry that split.
                case ModBusInputRegister.DActivePower:
                    return AnalogueOutputQuantity.DemandActivePower;

                case ModBusInputRegister.DActivePowerL1:
                    return AnalogueOutputQuantity.DemandActivePowerL1;

                case ModBusInputRegister.DActivePowerL2:
                    return AnalogueOutputQuantity.DemandActivePowerL2;

                case ModBusInputRegister.DActivePowerL3:
                    return AnalogueOutputQuantity.DemandActivePowerL3;

                // The Imp set of MD active power has four pairs. The suffix is kept unchanged in
                // the quantity name, e.g. MDActivePowerImpL3 returns
                // MaximumDemandActivePowerImpL3.
                case ModBusInputRegister.MDActivePowerImp:
                    return AnalogueOutputQuantity.MaximumDemandActivePowerImp;

                case ModBusInputRegister.MDActivePowerImpL1:
                    return AnalogueOutputQuantity.MaximumDemandActivePowerImpL1;

                case ModBusInputRegister.MDActivePowerImpL2:
                    return AnalogueOutputQuantity.MaximumDemandActivePowerImpL2;

                case ModBusInputRegister.MDActivePowerImpL3:
                    return AnalogueOutputQuantity.MaximumDemandActivePowerImpL3;

                // The Exp set is a separate four-pair block. Swapping an Imp and an Exp return
                // value would still compile, because both are valid members, so check these
                // suffixes when editing.
                case ModBusInputRegister.MDActivePowerExp:
                    return AnalogueOutputQuantity.MaximumDemandActivePowerExp;

                case ModBusInputRegister.MDActivePowerExpL1:
                    return AnalogueOutputQuantity.MaximumDemandActivePowerExpL1;

                case ModBusInputRegister.MDActivePowerExpL2:
                    return AnalogueOutputQuantity.MaximumDemandActivePowerExpL2;

                case ModBusInputRegister.MDActivePowerExpL3:
                    return AnalogueOutputQuantity.MaximumDemandActivePowerExpL3;

                // Demand reactive power mirrors demand active power: a D prefix on the register
                // side, four pairs, and no Imp or Exp split.
                case ModBusInputRegister.DReactivePower:
                    return AnalogueOutputQuantity.DemandReactivePower;

                case ModBusInputRegister.DReactivePowerL1:
                    return AnalogueOutputQuantity.DemandReactivePowerL1;

                case ModBusInputRegister.DReactivePowerL2:
                    return AnalogueOutputQuantity.DemandReactivePowerL2;

                case ModBusInputRegister.DReactivePowerL3:
                    return AnalogueOutputQuantity.DemandReactivePowerL3;

                // MD reactive power has Imp and Exp sets of four pairs each, laid out like the MD
                // active power blocks. This is the Imp set.
                case ModBusInputRegister.MDReactivePowerImp:
                    return AnalogueOutputQuantity.MaximumDemandReactivePowerImp;

                case ModBusInputRegister.MDReactivePowerImpL1:
                    return AnalogueOutputQuantity.MaximumDemandReactivePowerImpL1;

                case ModBusInputRegister.MDReactivePowerImpL2:
                    return AnalogueOutputQuantity.MaximumDemandReactivePowerImpL2;

                case ModBusInputRegister.MDReactivePowerImpL3:
                    return AnalogueOutputQuantity.MaximumDemandReactivePowerImpL3;

                // This is the Exp set of MD reactive power. It must stay distinct from the Imp set
                // above for the round trip through GetModBusInputRegister to hold.
                case ModBusInputRegister.MDReactivePowerExp:
                    return AnalogueOutputQuantity.MaximumDemandReactivePowerExp;

                case ModBusInputRegister.MDReactivePowerExpL1:
                    return AnalogueOutputQuantity.MaximumDemandReactivePowerExpL1;

                case ModBusInputRegister.MDReactivePowerExpL2:
                    return AnalogueOutputQuantity.MaximumDemandReactivePowerExpL2;

                case ModBusInputRegister.MDReactivePowerExpL3:
                    return AnalogueOutputQuantity.MaximumDemandReactivePowerExpL3;

                // Demand apparent power has the same four-pair shape as the other demand blocks.
                case ModBusInputRegister.DApparentPower:
                    return AnalogueOutputQuantity.DemandApparentPower;

                case ModBusInputRegister.DApparentPowerL1:
                    return AnalogueOutputQuantity.DemandApparentPowerL1;

                case ModBusInputRegister.DApparentPowerL2:
                    return AnalogueOutputQuantity.DemandApparentPowerL2;

                case ModBusInputRegister.DApparentPowerL3:
                    return AnalogueOutputQuantity.DemandApparentPowerL3;

                // MD apparent power has no Imp or Exp split, unlike active and reactive power, so
                // it adds four pairs instead of eight.
                case ModBusInputRegister.MDApparentPower:
                    return AnalogueOutputQuantity.MaximumDemandApparentPower;

                case ModBusInputRegister.MDApparentPowerL1:
                    return AnalogueOutputQuantity.MaximumDemandApparentPowerL1;

                case ModBusInputRegister.MDApparentPowerL2:
                    return AnalogueOutputQuantity.MaximumDemandApparentPowerL2;

                case ModBusInputRegister.MDApparentPowerL3:
                    return AnalogueOutputQuantity.MaximumDemandApparentPowerL3;

                // Any register not named above returns Inactive, including any enum member left
                // out of the table and any cast integer that matches no member. For example,
                // GetModBusInputRegister(GetAnalogueOutputQuantity(x)) for such an x yields
                // ActivePower, not x.
                default:
                    return AnalogueOutputQuantity.Inactive;
            }
        }

        /// <summary>
        /// Gets modbus input register enumeration value from corresponding analogue output quantity enumeration value
        /// </summary>
        /// <param name="quantity">analogue output quantity enumeration value</param>
        /// <returns>modbus input register enumeration value</returns>
        public static ModBusInputRegister GetModBusInputRegister(AnalogueOutputQuantity quantity)
        {
            // This switch is the exact inverse of the one in GetAnalogueOutputQuantity. Inactive
            // has no case here, so it reaches the default, and C# will not compile two case labels
            // that share a value.
            switch (quantity)
            {
                // Totals and their L1 to L3 variants map back by identical name. For example,
                // ReactivePowerL3 gives ReactivePowerL3, which GetAnalogueOutputQuantity turns
                // back into ReactivePowerL3.
                case AnalogueOutputQuantity.ActivePower:
                    return ModBusInputRegister.ActivePower;

                case AnalogueOutputQuantity.ActivePowerL1:
                    return ModBusInputRegister.ActivePowerL1;

                case AnalogueOutputQuantity.ActivePowerL2:
                    return ModBusInputRegister.ActivePowerL2;

                case AnalogueOutputQuantity.ActivePowerL3:
                    return ModBusInputRegister.ActivePowerL3;

                case AnalogueOutputQuantity.ReactivePower:
                    return ModBusInputRegister.ReactivePower;

                case AnalogueOutputQuantity.ReactivePowerL1:
                    return ModBusInputRegister.ReactivePowerL1;

                case AnalogueOutputQuantity.ReactivePowerL2:
                    return ModBusInputRegister.ReactivePowerL2;

                case AnalogueOutputQuantity.ReactivePowerL3:
                    return ModBusInputRegister.ReactivePowerL3;

                case AnalogueOutputQuantity.ApparentPower:
                    return ModBusInputRegister.ApparentPower;

                case AnalogueOutputQuantity.ApparentPowerL1:
                    return ModBusInputRegister.ApparentPowerL1;

                case AnalogueOutputQuantity.ApparentPowerL2:
                    return ModBusInputRegister.ApparentPowerL2;

                case AnalogueOutputQuantity.ApparentPowerL3:
                    return ModBusInputRegister.ApparentPowerL3;

                // The power factor blocks, eight cases in all, mirror the register-to-quantity
                // switch entry for entry.
                case AnalogueOutputQuantity.ActivePowerFactor:
                    return ModBusInputRegister.ActivePowerFactor;

                case AnalogueOutputQuantity.ActivePowerFactorL1:
                    return ModBusInputRegister.ActivePowerFactorL1;

                case AnalogueOutputQuantity.ActivePowerFactorL2:
                    return ModBusInputRegister.ActivePowerFactorL2;

                case AnalogueOutputQuantity.ActivePowerFactorL3:
                    return ModBusInputRegister.ActivePowerFactorL3;

                case AnalogueOutputQuantity.ReactivePowerFactor:
                    return ModBusInputRegister.ReactivePowerFactor;

                case AnalogueOutputQuantity.ReactivePowerFactorL1:
                    return ModBusInputRegister.ReactivePowerFactorL1;

                case AnalogueOutputQuantity.ReactivePowerFactorL2:
                    return ModBusInputRegister.ReactivePowerFactorL2;

                case AnalogueOutputQuantity.ReactivePowerFactorL3:
                    return ModBusInputRegister.ReactivePowerFactorL3;

                // The LFFactor members map back to the register of the same name.
                case AnalogueOutputQuantity.LFFactor:
                    return ModBusInputRegister.LFFactor;

                case AnalogueOutputQuantity.LFFactorL1:
                    return ModBusInputRegister.LFFactorL1;

                case AnalogueOutputQuantity.LFFactorL2:
                    return ModBusInputRegister.LFFactorL2;

                case AnalogueOutputQuantity.LFFactorL3:
                    return ModBusInputRegister.LFFactorL3;

                // Frequency is the single case with no per-line variants.
                case AnalogueOutputQuantity.Frequency:
                    return ModBusInputRegister.Frequency;

                // Current and CurrentSign map back as two separate blocks of four. A sign quantity
                // never returns a plain current register.
                case AnalogueOutputQuantity.Current:
                    return ModBusInputRegister.Current;

                case AnalogueOutputQuantity.CurrentL1:
                    return ModBusInputRegister.CurrentL1;

                case AnalogueOutputQuantity.CurrentL2:
                    return ModBusInputRegister.CurrentL2;

                case AnalogueOutputQuantity.CurrentL3:
                    return ModBusInputRegister.CurrentL3;

                case AnalogueOutputQuantity.CurrentSign:
                    return ModBusInputRegister.CurrentSign;

                case AnalogueOutputQuantity.CurrentSignL1:
                    return ModBusInputRegister.CurrentSignL1;

                case AnalogueOutputQuantity.CurrentSignL2:
                    return ModBusInputRegister.CurrentSignL2;

                case AnalogueOutputQuantity.CurrentSignL3:
                    return ModBusInputRegister.CurrentSignL3;

                // The voltage quantities map back to seven registers: one total, three
                // line-to-neutral and three line-to-line in the L1L2, L2L3, L3L1 cycle.
                case AnalogueOutputQuantity.Voltage:
                    return ModBusInputRegister.Voltage;

                case AnalogueOutputQuantity.VoltageL1N:
                    return ModBusInputRegister.VoltageL1N;

                case AnalogueOutputQuantity.VoltageL2N:
                    return ModBusInputRegister.VoltageL2N;

                case AnalogueOutputQuantity.VoltageL3N:
                    return ModBusInputRegister.VoltageL3N;

                case AnalogueOutputQuantity.VoltageL1L2:
                    return ModBusInputRegister.VoltageL1L2;

                case AnalogueOutputQuantity.VoltageL2L3:
                    return ModBusInputRegister.VoltageL2L3;

                case AnalogueOutputQuantity.VoltageL3L1:
                    return ModBusInputRegister.VoltageL3L1;

                // The thirteen phase-angle quantities map back one to one. Only the
                // voltage-to-current angle has a total; the rest are per-line or line-to-line.
                case AnalogueOutputQuantity.PhaseAngleVoltageCurrent:
                    return ModBusInputRegister.PhaseAngleVoltageCurrent;

                case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL1:
                    return ModBusInputRegister.PhaseAngleVoltageCurrentL1;

                case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL2:
                    return ModBusInputRegister.PhaseAngleVoltageCurrentL2;

                case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL3:
                    return ModBusInputRegister.PhaseAngleVoltageCurrentL3;

                case AnalogueOutputQuantity.PhaseAngleVoltageL1:
                    return ModBusInputRegister.PhaseAngleVoltageL1;

                case AnalogueOutputQuantity.PhaseAngleVoltageL2:
                    return ModBusInputRegister.PhaseAngleVoltageL2;

                case AnalogueOutputQuantity.PhaseAngleVoltageL3:
                    return ModBusInputRegister.PhaseAngleVoltageL3;

                case AnalogueOutputQuantity.PhaseAngleCurrentL1:
                    return ModBusInputRegister.PhaseAngleCurrentL1;

                case AnalogueOutputQuantity.PhaseAngleCurrentL2:
                    return ModBusInputRegister.PhaseAngleCurrentL2;

                case AnalogueOutputQuantity.PhaseAngleCurrentL3:
                    return ModBusInputRegister.PhaseAngleCurrentL3;

                case AnalogueOutputQuantity.PhaseAngleVoltageL1L2:
                    return ModBusInputRegister.PhaseAngleVoltageL1L2;

                case AnalogueOutputQuantity.PhaseAngleVoltageL2L3:
                    return ModBusInputRegister.PhaseAngleVoltageL2L3;

                case AnalogueOutputQuantity.PhaseAngleVoltageL3L1:
                    return ModBusInputRegister.PhaseAngleVoltageL3L1;

                // The nine THD quantities map back by identical name, with no total member,
                // matching the forward switch.
                case AnalogueOutputQuantity.THDVoltageL1N:
                    return ModBusInputRegister.THDVoltageL1N;

                case AnalogueOutputQuantity.THDVoltageL2N:
                    return ModBusInputRegister.THDVoltageL2N;

                case AnalogueOutputQuantity.THDVoltageL3N:
                    return ModBusInputRegister.THDVoltageL3N;

                case AnalogueOutputQuantity.THDCurrentL1:
                    return ModBusInputRegister.THDCurrentL1;

                case AnalogueOutputQuantity.THDCurrentL2:
                    return ModBusInputRegister.THDCurrentL2;

                case AnalogueOutputQuantity.THDCurrentL3:
                    return ModBusInputRegister.THDCurrentL3;

                case AnalogueOutputQuantity.THDVoltageL1L2:
                    return ModBusInputRegister.THDVoltageL1L2;

                case AnalogueOutputQuantity.THDVoltageL2L3:
                    return ModBusInputRegister.THDVoltageL2L3;

                case AnalogueOutputQuantity.THDVoltageL3L1:
                    return ModBusInputRegister.THDVoltageL3L1;

                // The names change again here, with Demand quantities mapping to D registers. For
                // example, DemandCurrentL3 returns DCurrentL3, which is the reverse of the forward
                // case for DCurrentL3.
                case AnalogueOutputQuantity.DemandCurrent:
                    return ModBusInputRegister.DCurrent;

                case AnalogueOutputQuantity.DemandCurrentL1:
                    return ModBusInputRegister.DCurrentL1;

                case AnalogueOutputQuantity.DemandCurrentL2:
                    return ModBusInputRegister.DCurrentL2;

                case AnalogueOutputQuantity.DemandCurrentL3:
                    return ModBusInputRegister.DCurrentL3;

                // MaximumDemand quantities map to MD registers. MaximumDemandCurrent returns
                // MDCurrent, and the per-line variants follow in L1 to L3 order.
                case AnalogueOutputQuantity.MaximumDemandCurrent:
                    return ModBusInputRegister.MDCurrent;

                case AnalogueOutputQuantity.MaximumDemandCurrentL1:
                    return ModBusInputRegister.MDCurrentL1;

                case AnalogueOutputQuantity.MaximumDemandCurrentL2:
                    return ModBusInputRegister.MDCurrentL2;

                case AnalogueOutputQuantity.MaximumDemandCurrentL3:
                    return ModBusInputRegister.MDCurrentL3;

                // Demand active power maps back to its D registers, four pairs with no Imp or Exp
                // split.
                case AnalogueOutputQuantity.DemandActivePower:
                    return ModBusInputRegister.DActivePower;

                case AnalogueOutputQuantity.DemandActivePowerL1:
                    return ModBusInputRegister.DActivePowerL1;

                case AnalogueOutputQuantity.DemandActivePowerL2:
                    return ModBusInputRegister.DActivePowerL2;

                case AnalogueOutputQuantity.DemandActivePowerL3:
                    return ModBusInputRegister.DActivePowerL3;

                // The Imp suffix carries over unchanged from quantity to register, e.g.
                // MaximumDemandActivePowerImpL2 returns MDActivePowerImpL2.
                case AnalogueOutputQuantity.MaximumDemandActivePowerImp:
                    return ModBusInputRegister.MDActivePowerImp;

                case AnalogueOutputQuantity.MaximumDemandActivePowerImpL1:
                    return ModBusInputRegister.MDActivePowerImpL1;

                case AnalogueOutputQuantity.MaximumDemandActivePowerImpL2:
                    return ModBusInputRegister.MDActivePowerImpL2;

                case AnalogueOutputQuantity.MaximumDemandActivePowerImpL3:
                    return ModBusInputRegister.MDActivePowerImpL3;

                // The Exp set of MD active power must stay separate from the Imp set; an exchanged
                // pair would compile but map a quantity to the wrong register.
                case AnalogueOutputQuantity.MaximumDemandActivePowerExp:
                    return ModBusInputRegister.MDActivePowerExp;

                case AnalogueOutputQuantity.MaximumDemandActivePowerExpL1:
                    return ModBusInputRegister.MDActivePowerExpL1;

                case AnalogueOutputQuantity.MaximumDemandActivePowerExpL2:
                    return ModBusInputRegister.MDActivePowerExpL2;

                case AnalogueOutputQuantity.MaximumDemandActivePowerExpL3:
                    return ModBusInputRegister.MDActivePowerExpL3;

                // Demand reactive power maps back to its four D registers.
                case AnalogueOutputQuantity.DemandReactivePower:
                    return ModBusInputRegister.DReactivePower;

                case AnalogueOutputQuantity.DemandReactivePowerL1:
                    return ModBusInputRegister.DReactivePowerL1;

                case AnalogueOutputQuantity.DemandReactivePowerL2:
                    return ModBusInputRegister.DReactivePowerL2;

                case AnalogueOutputQuantity.DemandReactivePowerL3:
                    return ModBusInputRegister.DReactivePowerL3;

                // This is the Imp set of MD reactive power, laid out like the active power Imp
                // set.
                case AnalogueOutputQuantity.MaximumDemandReactivePowerImp:
                    return ModBusInputRegister.MDReactivePowerImp;

                case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL1:
                    return ModBusInputRegister.MDReactivePowerImpL1;

                case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL2:
                    return ModBusInputRegister.MDReactivePowerImpL2;

                case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL3:
                    return ModBusInputRegister.MDReactivePowerImpL3;

                // This is the Exp set of MD reactive power, four pairs kept apart from the Imp set
                // above.
                case AnalogueOutputQuantity.MaximumDemandReactivePowerExp:
                    return ModBusInputRegister.MDReactivePowerExp;

                case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL1:
                    return ModBusInputRegister.MDReactivePowerExpL1;

                case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL2:
                    return ModBusInputRegister.MDReactivePowerExpL2;

                case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL3:
                    return ModBusInputRegister.MDReactivePowerExpL3;

                // Demand apparent power maps back to its four D registers.
                case AnalogueOutputQuantity.DemandApparentPower:
                    return ModBusInputRegister.DApparentPower;

                case AnalogueOutputQuantity.DemandApparentPowerL1:
                    return ModBusInputRegister.DApparentPowerL1;

                case AnalogueOutputQuantity.DemandApparentPowerL2:
                    return ModBusInputRegister.DApparentPowerL2;

                case AnalogueOutputQuantity.DemandApparentPowerL3:
                    return ModBusInputRegister.DApparentPowerL3;

                // MD apparent power has no Imp or Exp split, so this last block holds only the
                // total and L1 to L3.
                case AnalogueOutputQuantity.MaximumDemandApparentPower:
                    return ModBusInputRegister.MDApparentPower;

                case AnalogueOutputQuantity.MaximumDemandApparentPowerL1:
                    return ModBusInputRegister.MDApparentPowerL1;

                case AnalogueOutputQuantity.MaximumDemandApparentPowerL2:
                    return ModBusInputRegister.MDApparentPowerL2;

                case AnalogueOutputQuantity.MaximumDemandApparentPowerL3:
                    return ModBusInputRegister.MDApparentPowerL3;

                // Inactive and any quantity not listed above, including a cast integer that names
                // no member, return ActivePower. A returned ActivePower therefore does not on its
                // own show that the input was ActivePower.
                default:
                    return ModBusInputRegister.ActivePower;
            }
        }
    }
}
