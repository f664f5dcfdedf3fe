/*
 * Maps measured quantities to the unit symbols shown beside their values. Two static overloads of
 * GetUnit cover Modbus input registers and analogue-output quantities. Each is a single switch
 * that groups related members under one return, so per-phase, demand and maximum-demand variants
 * share the unit of their base quantity. Neither method holds state or depends on call order. The
 * overloads agree on power, current, voltage, frequency and THD but differ on phase angles: the
 * register overload returns an empty string, while the analogue-output overload returns rad.
 */
namespace Evnevio.EvviFen.Communication
{
    /// <summary>
    /// Only static members are shown here, so calls go through the type name and creating an
    /// instance gains nothing.
    /// </summary>
    public class UnitHelper
    {
        /// <summary>
        /// Returns the unit symbol for a Modbus input register by switching on its enum value. The
        /// register's content is never read, so the unit depends only on which register is asked
        /// for.
        /// </summary>
        public static string GetUnit(ModBusInputRegister register)
        {
            // Cases fall through in groups: every label stacked above a return shares that return,
            // so adding a register to a group means placing its case label anywhere inside that
            // block.
            switch (register)
            {
                // Active power in watts, covering the total, the three phase values, the
                // D-prefixed variants and the MD import and export variants, sixteen labels in
                // all.
                case ModBusInputRegister.ActivePower:
                case ModBusInputRegister.ActivePowerL1:
                case ModBusInputRegister.ActivePowerL2:
                case ModBusInputRegister.ActivePowerL3:
                case ModBusInputRegister.DActivePower:
                case ModBusInputRegister.DActivePowerL1:
                case ModBusInputRegister.DActivePowerL2:
                case ModBusInputRegister.DActivePowerL3:
                case ModBusInputRegister.MDActivePowerImp:
                case ModBusInputRegister.MDActivePowerImpL1:
                case ModBusInputRegister.MDActivePowerImpL2:
                case ModBusInputRegister.MDActivePowerImpL3:
                case ModBusInputRegister.MDActivePowerExp:
                case ModBusInputRegister.MDActivePowerExpL1:
                case ModBusInputRegister.MDActivePowerExpL2:
                case ModBusInputRegister.MDActivePowerExpL3:
                    return "W";
                // Reactive power uses the lower-case symbol var, so a caller comparing unit
                // strings case-sensitively must match that exact spelling.
                case ModBusInputRegister.ReactivePower:
                case ModBusInputRegister.ReactivePowerL1:
                case ModBusInputRegister.ReactivePowerL2:
                case ModBusInputRegister.ReactivePowerL3:
                case ModBusInputRegister.DReactivePower:
                case ModBusInputRegister.DReactivePowerL1:
                case ModBusInputRegister.DReactivePowerL2:
                case ModBusInputRegister.DReactivePowerL3:
                case ModBusInputRegister.MDReactivePowerImp:
                case ModBusInputRegister.MDReactivePowerImpL1:
                case ModBusInputRegister.MDReactivePowerImpL2:
                case ModBusInputRegister.MDReactivePowerImpL3:
                case ModBusInputRegister.MDReactivePowerExp:
                case ModBusInputRegister.MDReactivePowerExpL1:
                case ModBusInputRegister.MDReactivePowerExpL2:
                case ModBusInputRegister.MDReactivePowerExpL3:
                    return "var";
                // Apparent power in VA. Unlike the active and reactive groups, the MD entries here
                // have no Imp and Exp split, so this group has twelve labels instead of sixteen.
                case ModBusInputRegister.ApparentPower:
                case ModBusInputRegister.ApparentPowerL1:
                case ModBusInputRegister.ApparentPowerL2:
                case ModBusInputRegister.ApparentPowerL3:
                case ModBusInputRegister.DApparentPower:
                case ModBusInputRegister.DApparentPowerL1:
                case ModBusInputRegister.DApparentPowerL2:
                case ModBusInputRegister.DApparentPowerL3:
                case ModBusInputRegister.MDApparentPower:
                case ModBusInputRegister.MDApparentPowerL1:
                case ModBusInputRegister.MDApparentPowerL2:
                case ModBusInputRegister.MDApparentPowerL3:
                    return "VA";
                // Frequency is the only register that yields Hz, and it has no per-phase variants
                // in this switch.
                case ModBusInputRegister.Frequency:
                    return "Hz";
                // Current in amperes, including the CurrentSign registers, so a signed reading and
                // its unsigned counterpart display the same unit.
                case ModBusInputRegister.Current:
                case ModBusInputRegister.CurrentL1:
                case ModBusInputRegister.CurrentL2:
                case ModBusInputRegister.CurrentL3:
                case ModBusInputRegister.CurrentSign:
                case ModBusInputRegister.CurrentSignL1:
                case ModBusInputRegister.CurrentSignL2:
                case ModBusInputRegister.CurrentSignL3:
                case ModBusInputRegister.DCurrent:
                case ModBusInputRegister.DCurrentL1:
                case ModBusInputRegister.DCurrentL2:
                case ModBusInputRegister.DCurrentL3:
                case ModBusInputRegister.MDCurrent:
                case ModBusInputRegister.MDCurrentL1:
                case ModBusInputRegister.MDCurrentL2:
                case ModBusInputRegister.MDCurrentL3:
                    return "A";
                // Volts for the total, three phase-to-neutral and three phase-to-phase registers.
                // Only these seven are listed, so any other voltage-related register falls to the
                // default empty string.
                case ModBusInputRegister.Voltage:
                case ModBusInputRegister.VoltageL1N:
                case ModBusInputRegister.VoltageL2N:
                case ModBusInputRegister.VoltageL3N:
                case ModBusInputRegister.VoltageL1L2:
                case ModBusInputRegister.VoltageL2L3:
                case ModBusInputRegister.VoltageL3L1:
                    return "V";
                // Phase-angle registers return an empty string, the same as an unlisted register,
                // so the result alone does not tell a caller whether the quantity is unitless or
                // unmapped. The analogue-output overload reports these angles as rad.
                case ModBusInputRegister.PhaseAngleVoltageCurrent:
                case ModBusInputRegister.PhaseAngleVoltageCurrentL1:
                case ModBusInputRegister.PhaseAngleVoltageCurrentL2:
                case ModBusInputRegister.PhaseAngleVoltageCurrentL3:
                case ModBusInputRegister.PhaseAngleVoltageL1:
                case ModBusInputRegister.PhaseAngleVoltageL2:
                case ModBusInputRegister.PhaseAngleVoltageL3:
                case ModBusInputRegister.PhaseAngleCurrentL1:
                case ModBusInputRegister.PhaseAngleCurrentL2:
                case ModBusInputRegister.PhaseAngleCurrentL3:
                case ModBusInputRegister.PhaseAngleVoltageL1L2:
                case ModBusInputRegister.PhaseAngleVoltageL2L3:
                case ModBusInputRegister.PhaseAngleVoltageL3L1:
                    return "";
                // Total harmonic distortion is given in percent for the three phase-to-neutral
                // voltages, the three phase currents and the three line voltages.
                case ModBusInputRegister.THDVoltageL1N:
                case ModBusInputRegister.THDVoltageL2N:
                case ModBusInputRegister.THDVoltageL3N:
                case ModBusInputRegister.THDCurrentL1:
                case ModBusInputRegister.THDCurrentL2:
                case ModBusInputRegister.THDCurrentL3:
                case ModBusInputRegister.THDVoltageL1L2:
                case ModBusInputRegister.THDVoltageL2L3:
                case ModBusInputRegister.THDVoltageL3L1:
                    return "%";
                // Any register not named above returns string.Empty rather than throwing, so a
                // register without a mapping shows up only as a blank unit.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same lookup for an analogue-output quantity. Its groups match the register overload
        /// except for phase angles, with Demand and MaximumDemand spelled out where the register
        /// enum uses D and MD.
        /// </summary>
        public static string GetUnit(AnalogueOutputQuantity quantity)
        {
            // Grouped fall-through as in the register overload: every stacked label shares the
            // return below it.
            switch (quantity)
            {
                // Watts for total, per-phase, demand and maximum-demand import and export active
                // power. For example, MaximumDemandActivePowerExpL2 falls through to the W return.
                case AnalogueOutputQuantity.ActivePower:
                case AnalogueOutputQuantity.ActivePowerL1:
                case AnalogueOutputQuantity.ActivePowerL2:
                case AnalogueOutputQuantity.ActivePowerL3:
                case AnalogueOutputQuantity.DemandActivePower:
                case AnalogueOutputQuantity.DemandActivePowerL1:
                case AnalogueOutputQuantity.DemandActivePowerL2:
                case AnalogueOutputQuantity.DemandActivePowerL3:
                case AnalogueOutputQuantity.MaximumDemandActivePowerImp:
                case AnalogueOutputQuantity.MaximumDemandActivePowerImpL1:
                case AnalogueOutputQuantity.MaximumDemandActivePowerImpL2:
                case AnalogueOutputQuantity.MaximumDemandActivePowerImpL3:
                case AnalogueOutputQuantity.MaximumDemandActivePowerExp:
                case AnalogueOutputQuantity.MaximumDemandActivePowerExpL1:
                case AnalogueOutputQuantity.MaximumDemandActivePowerExpL2:
                case AnalogueOutputQuantity.MaximumDemandActivePowerExpL3:
                    return "W";
                // Reactive power maps to lower-case var, the same string the register overload
                // returns, so both sources label this quantity identically.
                case AnalogueOutputQuantity.ReactivePower:
                case AnalogueOutputQuantity.ReactivePowerL1:
                case AnalogueOutputQuantity.ReactivePowerL2:
                case AnalogueOutputQuantity.ReactivePowerL3:
                case AnalogueOutputQuantity.DemandReactivePower:
                case AnalogueOutputQuantity.DemandReactivePowerL1:
                case AnalogueOutputQuantity.DemandReactivePowerL2:
                case AnalogueOutputQuantity.DemandReactivePowerL3:
                case AnalogueOutputQuantity.MaximumDemandReactivePowerImp:
                case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL1:
                case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL2:
                case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL3:
                case AnalogueOutputQuantity.MaximumDemandReactivePowerExp:
                case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL1:
                case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL2:
                case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL3:
                    return "var";
                // Apparent-power maximum demand has no import/export split here either, keeping
                // this group at twelve labels.
                case AnalogueOutputQuantity.ApparentPower:
                case AnalogueOutputQuantity.ApparentPowerL1:
                case AnalogueOutputQuantity.ApparentPowerL2:
                case AnalogueOutputQuantity.ApparentPowerL3:
                case AnalogueOutputQuantity.DemandApparentPower:
                case AnalogueOutputQuantity.DemandApparentPowerL1:
                case AnalogueOutputQuantity.DemandApparentPowerL2:
                case AnalogueOutputQuantity.DemandApparentPowerL3:
                case AnalogueOutputQuantity.MaximumDemandApparentPower:
                case AnalogueOutputQuantity.MaximumDemandApparentPowerL1:
                case AnalogueOutputQuantity.MaximumDemandApparentPowerL2:
                case AnalogueOutputQuantity.MaximumDemandApparentPowerL3:
                    return "VA";
                // Frequency alone maps to Hz.
                case AnalogueOutputQuantity.Frequency:
                    return "Hz";
                // Amperes for every current variant, the CurrentSign ones included.
                case AnalogueOutputQuantity.Current:
                case AnalogueOutputQuantity.CurrentL1:
                case AnalogueOutputQuantity.CurrentL2:
                case AnalogueOutputQuantity.CurrentL3:
                case AnalogueOutputQuantity.CurrentSign:
                case AnalogueOutputQuantity.CurrentSignL1:
                case AnalogueOutputQuantity.CurrentSignL2:
                case AnalogueOutputQuantity.CurrentSignL3:
                case AnalogueOutputQuantity.DemandCurrent:
                case AnalogueOutputQuantity.DemandCurrentL1:
                case AnalogueOutputQuantity.DemandCurrentL2:
                case AnalogueOutputQuantity.DemandCurrentL3:
                case AnalogueOutputQuantity.MaximumDemandCurrent:
                case AnalogueOutputQuantity.MaximumDemandCurrentL1:
                case AnalogueOutputQuantity.MaximumDemandCurrentL2:
                case AnalogueOutputQuantity.MaximumDemandCurrentL3:
                    return "A";
                // Volts for the total, three phase-to-neutral and three phase-to-phase voltages;
                // no demand voltage quantity is listed.
                case AnalogueOutputQuantity.Voltage:
                case AnalogueOutputQuantity.VoltageL1N:
                case AnalogueOutputQuantity.VoltageL2N:
                case AnalogueOutputQuantity.VoltageL3N:
                case AnalogueOutputQuantity.VoltageL1L2:
                case AnalogueOutputQuantity.VoltageL2L3:
                case AnalogueOutputQuantity.VoltageL3L1:
                    return "V";
                // Phase angles are labelled rad here, whereas the register overload gives an empty
                // string for the matching registers. Code that shows an angle from both sources
                // side by side therefore gets different unit text.
                case AnalogueOutputQuantity.PhaseAngleVoltageCurrent:
                case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL1:
                case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL2:
                case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL3:
                case AnalogueOutputQuantity.PhaseAngleVoltageL1:
                case AnalogueOutputQuantity.PhaseAngleVoltageL2:
                case AnalogueOutputQuantity.PhaseAngleVoltageL3:
                case AnalogueOutputQuantity.PhaseAngleCurrentL1:
                case AnalogueOutputQuantity.PhaseAngleCurrentL2:
                case AnalogueOutputQuantity.PhaseAngleCurrentL3:
                case AnalogueOutputQuantity.PhaseAngleVoltageL1L2:
                case AnalogueOutputQuantity.PhaseAngleVoltageL2L3:
                case AnalogueOutputQuantity.PhaseAngleVoltageL3L1:
                    return "rad";
                // Percent for the nine THD quantities, one each per phase voltage, phase current
                // and line voltage.
                case AnalogueOutputQuantity.THDVoltageL1N:
                case AnalogueOutputQuantity.THDVoltageL2N:
                case AnalogueOutputQuantity.THDVoltageL3N:
                case AnalogueOutputQuantity.THDCurrentL1:
                case AnalogueOutputQuantity.THDCurrentL2:
                case AnalogueOutputQuantity.THDCurrentL3:
                case AnalogueOutputQuantity.THDVoltageL1L2:
                case AnalogueOutputQuantity.THDVoltageL2L3:
                case AnalogueOutputQuantity.THDVoltageL3L1:
                    return "%";
                // Inactive is named explicitly but shares the default branch, so both an inactive
                // output and any unlisted quantity give string.Empty.
                case AnalogueOutputQuantity.Inactive:
                default:
                    return string.Empty;
            }
        }
    }
}
