/*
 * Sorts meter measurands into lettered groups and decides which groups to show for each measuring
 * method. The two GetMeasurementSystem overloads map a ModBus input register or an analogue-output
 * quantity to a MeasurementSystem group. ShouldShow pairs that group with a MeasuringMethod to
 * give a yes or no, so a measurand is mapped to a group first and then tested.
 * GetShortMeasurandCaption gives the short label for an analogue-output quantity, such as "P1" for
 * ActivePowerL1. The members keep no shared state, and an unmatched value becomes GroupA, an empty
 * caption or false.
 */
namespace Evnevio.EvviFen.Communication
{
	/// <summary>
	/// Has only static members and no fields, so every result depends solely on the arguments.
	/// </summary>
	public class MeasurementSystemHelper
	{
		/// <summary>
		/// Resolves a register to its group in one switch, with no other input or state. ShouldShow
		/// later tests the group, not the register, so the case list a register sits in decides
		/// which measuring methods show it.
		/// </summary>
		public static MeasurementSystem GetMeasurementSystem(ModBusInputRegister register)
		{
			switch (register)
			{
				// Registers with no phase suffix, including demand and maximum-demand values, form
				// GroupA. ShouldShow accepts GroupA for every listed method except SinglePhase and
				// Independent.
				case ModBusInputRegister.ActivePower:
				case ModBusInputRegister.ReactivePower:
				case ModBusInputRegister.ApparentPower:
				case ModBusInputRegister.ActivePowerFactor:
				case ModBusInputRegister.ReactivePowerFactor:
				case ModBusInputRegister.LFFactor:
				case ModBusInputRegister.Current:
				case ModBusInputRegister.PhaseAngleVoltageCurrent:
				case ModBusInputRegister.DCurrent:
				case ModBusInputRegister.MDCurrent:
				case ModBusInputRegister.DActivePower:
				case ModBusInputRegister.MDActivePowerImp:
				case ModBusInputRegister.MDActivePowerExp:
				case ModBusInputRegister.DReactivePower:
				case ModBusInputRegister.MDReactivePowerImp:
				case ModBusInputRegister.MDReactivePowerExp:
				case ModBusInputRegister.DApparentPower:
				case ModBusInputRegister.MDApparentPower:
					return MeasurementSystem.GroupA;

				// Phase L1 registers go to GroupB, which is shown only under SinglePhase,
				// ThreeElementAsymetricalY and ThreeElementBalanced. PhaseAngleCurrentL1 and the
				// L1 current THD and demand values are not here; they sit in GroupK below.
				case ModBusInputRegister.ActivePowerL1:
				case ModBusInputRegister.ReactivePowerL1:
				case ModBusInputRegister.ApparentPowerL1:
				case ModBusInputRegister.ActivePowerFactorL1:
				case ModBusInputRegister.ReactivePowerFactorL1:
				case ModBusInputRegister.LFFactorL1:
				case ModBusInputRegister.CurrentSignL1:
				case ModBusInputRegister.PhaseAngleVoltageCurrentL1:
				case ModBusInputRegister.PhaseAngleVoltageL1:
				case ModBusInputRegister.DActivePowerL1:
				case ModBusInputRegister.MDActivePowerImpL1:
				case ModBusInputRegister.MDActivePowerExpL1:
				case ModBusInputRegister.DReactivePowerL1:
				case ModBusInputRegister.MDReactivePowerImpL1:
				case ModBusInputRegister.MDReactivePowerExpL1:
				case ModBusInputRegister.DApparentPowerL1:
				case ModBusInputRegister.MDApparentPowerL1:
				case ModBusInputRegister.THDVoltageL1N:
					return MeasurementSystem.GroupB;

				// L2 and L3 registers share GroupC, which only ThreeElementAsymetricalY lists in
				// ShouldShow. CurrentL2 and CurrentL3 are kept out of this list, as are the L3
				// current angle, THD and demand values, so they can be shown under other methods.
				case ModBusInputRegister.ActivePowerL2:
				case ModBusInputRegister.ActivePowerL3:
				case ModBusInputRegister.ReactivePowerL2:
				case ModBusInputRegister.ReactivePowerL3:
				case ModBusInputRegister.ApparentPowerL2:
				case ModBusInputRegister.ApparentPowerL3:
				case ModBusInputRegister.ActivePowerFactorL2:
				case ModBusInputRegister.ActivePowerFactorL3:
				case ModBusInputRegister.ReactivePowerFactorL2:
				case ModBusInputRegister.ReactivePowerFactorL3:
				case ModBusInputRegister.LFFactorL2:
				case ModBusInputRegister.LFFactorL3:
				case ModBusInputRegister.CurrentSignL2:
				case ModBusInputRegister.CurrentSignL3:
				case ModBusInputRegister.PhaseAngleVoltageCurrentL2:
				case ModBusInputRegister.PhaseAngleVoltageCurrentL3:
				case ModBusInputRegister.PhaseAngleVoltageL2:
				case ModBusInputRegister.PhaseAngleVoltageL3:
				case ModBusInputRegister.PhaseAngleCurrentL2:
				case ModBusInputRegister.THDVoltageL2N:
				case ModBusInputRegister.THDVoltageL3N:
				case ModBusInputRegister.THDCurrentL2:
				case ModBusInputRegister.DCurrentL2:
				case ModBusInputRegister.MDCurrentL2:
				case ModBusInputRegister.DActivePowerL2:
				case ModBusInputRegister.DActivePowerL3:
				case ModBusInputRegister.MDActivePowerImpL2:
				case ModBusInputRegister.MDActivePowerImpL3:
				case ModBusInputRegister.MDActivePowerExpL2:
				case ModBusInputRegister.MDActivePowerExpL3:
				case ModBusInputRegister.DReactivePowerL2:
				case ModBusInputRegister.DReactivePowerL3:
				case ModBusInputRegister.MDReactivePowerImpL2:
				case ModBusInputRegister.MDReactivePowerImpL3:
				case ModBusInputRegister.MDReactivePowerExpL2:
				case ModBusInputRegister.MDReactivePowerExpL3:
				case ModBusInputRegister.DApparentPowerL2:
				case ModBusInputRegister.DApparentPowerL3:
				case ModBusInputRegister.MDApparentPowerL2:
				case ModBusInputRegister.MDApparentPowerL3:
					return MeasurementSystem.GroupC;

				// ShouldShow lists GroupK under every method except Independent. Example:
				// Frequency gives GroupK, and with TwoElementBalancedSystemLoadU23 the inner
				// switch matches GroupK and returns true.
				case ModBusInputRegister.Frequency:
				case ModBusInputRegister.PhaseAngleCurrentL1:
				case ModBusInputRegister.THDCurrentL1:
				case ModBusInputRegister.MDCurrentL1:
				case ModBusInputRegister.DCurrentL1:
					return MeasurementSystem.GroupK;

				// CurrentL1 sits in GroupN and CurrentL3 in its own GroupR, as in the analogue
				// output map.
				case ModBusInputRegister.CurrentL1:
					return MeasurementSystem.GroupN;

				case ModBusInputRegister.CurrentL3:
					return MeasurementSystem.GroupR;

				// GroupP holds only CurrentL2 and is listed under Independent and
				// ThreeElementAsymetricalY.
				case ModBusInputRegister.CurrentL2:
					return MeasurementSystem.GroupP;

				// The L3 current angle, THD and demand values use GroupD, not GroupC. ShouldShow
				// lists GroupD under TwoElementAsymetricalD and ThreeElementAsymetricalY, so these
				// values appear in one more method than the other L3 registers.
				case ModBusInputRegister.PhaseAngleCurrentL3:
				case ModBusInputRegister.THDCurrentL3:
				case ModBusInputRegister.DCurrentL3:
				case ModBusInputRegister.MDCurrentL3:
					return MeasurementSystem.GroupD;

				// GroupL, holding Voltage and CurrentSign, is shown only under
				// ThreeElementAsymetricalY and ThreeElementBalanced.
				case ModBusInputRegister.Voltage:
				case ModBusInputRegister.CurrentSign:
					return MeasurementSystem.GroupL;

				// GroupM holds only VoltageL1N and is listed under SinglePhase,
				// ThreeElementAsymetricalY and ThreeElementBalanced.
				case ModBusInputRegister.VoltageL1N:
					return MeasurementSystem.GroupM;

				// ShouldShow lists GroupO only under ThreeElementAsymetricalY. This overload
				// returns GroupQ for no register, yet the analogue overload's GroupQ for
				// VoltageL3N is also listed only there, so VoltageL3N shows under that one method
				// either way.
				case ModBusInputRegister.VoltageL2N:
				case ModBusInputRegister.VoltageL3N:
					return MeasurementSystem.GroupO;

				// Each line-to-line voltage gets its own group, E, F or G, so each
				// TwoElementBalancedSystemLoad method can show just its own pair: LoadU12 lists E,
				// LoadU23 lists F and LoadU31 lists G.
				case ModBusInputRegister.VoltageL1L2:
					return MeasurementSystem.GroupE;

				case ModBusInputRegister.VoltageL2L3:
					return MeasurementSystem.GroupF;

				case ModBusInputRegister.VoltageL3L1:
					return MeasurementSystem.GroupG;

				case ModBusInputRegister.PhaseAngleVoltageL1L2:
				case ModBusInputRegister.THDVoltageL1L2:
					return MeasurementSystem.GroupH;

				case ModBusInputRegister.PhaseAngleVoltageL2L3:
				case ModBusInputRegister.THDVoltageL2L3:
					return MeasurementSystem.GroupI;

				case ModBusInputRegister.PhaseAngleVoltageL3L1:
				case ModBusInputRegister.THDVoltageL3L1:
					return MeasurementSystem.GroupJ;

				// Any register not listed, such as a newly added enum member, returns GroupA and
				// so is shown for every method except SinglePhase and Independent. A new register
				// must be added to one of the lists to get any other visibility.
				default:
					return MeasurementSystem.GroupA;
			}
		}

		/// <summary>
		/// Same grouping idea as the register overload, but the two maps differ and must be kept
		/// apart: here VoltageL3N maps to GroupQ, while the register
		/// overload puts it in GroupO. PhaseAngleCurrentL1 lands in GroupB here but
		/// GroupK there, and PhaseAngleCurrentL3 in GroupC here but GroupD there.
		/// </summary>
		public static MeasurementSystem GetMeasurementSystem(AnalogueOutputQuantity quantity)
		{
			// Demand and maximum-demand quantities follow the same per-phase split as their
			// register counterparts: no suffix goes to GroupA, L1 to GroupB, and L2 and L3 to
			// GroupC. The L1 and L3 current demand values are the exception and go to GroupK and
			// GroupD.
			switch (quantity)
			{
				// Inactive is listed with GroupA, which is the same result the default gives, so
				// ShouldShow treats an inactive output like any whole-system measurand.
				case AnalogueOutputQuantity.Inactive:
				case AnalogueOutputQuantity.DemandCurrent:
				case AnalogueOutputQuantity.MaximumDemandCurrent:
				case AnalogueOutputQuantity.DemandActivePower:
				case AnalogueOutputQuantity.MaximumDemandActivePowerImp:
				case AnalogueOutputQuantity.MaximumDemandActivePowerExp:
				case AnalogueOutputQuantity.DemandReactivePower:
				case AnalogueOutputQuantity.MaximumDemandReactivePowerImp:
				case AnalogueOutputQuantity.MaximumDemandReactivePowerExp:
				case AnalogueOutputQuantity.DemandApparentPower:
				case AnalogueOutputQuantity.MaximumDemandApparentPower:
				case AnalogueOutputQuantity.ActivePower:
				case AnalogueOutputQuantity.ReactivePower:
				case AnalogueOutputQuantity.ApparentPower:
				case AnalogueOutputQuantity.ActivePowerFactor:
				case AnalogueOutputQuantity.ReactivePowerFactor:
				case AnalogueOutputQuantity.LFFactor:
				case AnalogueOutputQuantity.Current:
				case AnalogueOutputQuantity.PhaseAngleVoltageCurrent:
					return MeasurementSystem.GroupA;

				case AnalogueOutputQuantity.DemandActivePowerL1:
				case AnalogueOutputQuantity.MaximumDemandActivePowerImpL1:
				case AnalogueOutputQuantity.MaximumDemandActivePowerExpL1:
				case AnalogueOutputQuantity.DemandReactivePowerL1:
				case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL1:
				case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL1:
				case AnalogueOutputQuantity.DemandApparentPowerL1:
				case AnalogueOutputQuantity.MaximumDemandApparentPowerL1:
				case AnalogueOutputQuantity.ActivePowerL1:
				case AnalogueOutputQuantity.ReactivePowerL1:
				case AnalogueOutputQuantity.ApparentPowerL1:
				case AnalogueOutputQuantity.ActivePowerFactorL1:
				case AnalogueOutputQuantity.ReactivePowerFactorL1:
				case AnalogueOutputQuantity.LFFactorL1:
				case AnalogueOutputQuantity.CurrentSignL1:
				case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL1:
				case AnalogueOutputQuantity.PhaseAngleVoltageL1:
				// Through ShouldShow, GroupB shows this angle only under SinglePhase,
				// ThreeElementAsymetricalY and ThreeElementBalanced. The register's GroupK would
				// show it under every method except Independent.
				case AnalogueOutputQuantity.PhaseAngleCurrentL1:
				case AnalogueOutputQuantity.THDVoltageL1N:
					return MeasurementSystem.GroupB;

				case AnalogueOutputQuantity.DemandCurrentL2:
				case AnalogueOutputQuantity.MaximumDemandCurrentL2:
				case AnalogueOutputQuantity.DemandActivePowerL2:
				case AnalogueOutputQuantity.MaximumDemandActivePowerImpL2:
				case AnalogueOutputQuantity.MaximumDemandActivePowerExpL2:
				case AnalogueOutputQuantity.DemandReactivePowerL2:
				case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL2:
				case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL2:
				case AnalogueOutputQuantity.DemandApparentPowerL2:
				case AnalogueOutputQuantity.MaximumDemandApparentPowerL2:
				case AnalogueOutputQuantity.ActivePowerL2:
				case AnalogueOutputQuantity.DemandActivePowerL3:
				case AnalogueOutputQuantity.MaximumDemandActivePowerImpL3:
				case AnalogueOutputQuantity.MaximumDemandActivePowerExpL3:
				case AnalogueOutputQuantity.DemandReactivePowerL3:
				case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL3:
				case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL3:
				case AnalogueOutputQuantity.DemandApparentPowerL3:
				case AnalogueOutputQuantity.MaximumDemandApparentPowerL3:
				case AnalogueOutputQuantity.ActivePowerL3:
				case AnalogueOutputQuantity.ReactivePowerL2:
				case AnalogueOutputQuantity.ReactivePowerL3:
				case AnalogueOutputQuantity.ApparentPowerL2:
				case AnalogueOutputQuantity.ApparentPowerL3:
				case AnalogueOutputQuantity.ActivePowerFactorL2:
				case AnalogueOutputQuantity.ActivePowerFactorL3:
				case AnalogueOutputQuantity.ReactivePowerFactorL2:
				case AnalogueOutputQuantity.ReactivePowerFactorL3:
				case AnalogueOutputQuantity.LFFactorL2:
				case AnalogueOutputQuantity.LFFactorL3:
				case AnalogueOutputQuantity.CurrentSignL2:
				case AnalogueOutputQuantity.CurrentSignL3:
				case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL2:
				case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL3:
				case AnalogueOutputQuantity.PhaseAngleVoltageL2:
				case AnalogueOutputQuantity.PhaseAngleVoltageL3:
				case AnalogueOutputQuantity.PhaseAngleCurrentL2:
				// As GroupC, this angle is shown only under ThreeElementAsymetricalY, while the
				// register overload's GroupD also shows it under TwoElementAsymetricalD.
				case AnalogueOutputQuantity.PhaseAngleCurrentL3:
				case AnalogueOutputQuantity.THDVoltageL2N:
				case AnalogueOutputQuantity.THDVoltageL3N:
				case AnalogueOutputQuantity.THDCurrentL2:
					return MeasurementSystem.GroupC;
				case AnalogueOutputQuantity.Frequency:
				case AnalogueOutputQuantity.DemandCurrentL1:
				case AnalogueOutputQuantity.MaximumDemandCurrentL1:
				case AnalogueOutputQuantity.THDCurrentL1:
					return MeasurementSystem.GroupK;

				case AnalogueOutputQuantity.CurrentL1:
					return MeasurementSystem.GroupN;

				case AnalogueOutputQuantity.CurrentL2:
					return MeasurementSystem.GroupP;

				// GroupR holds CurrentL3 in both overloads. In ShouldShow it is listed for
				// Independent, TwoElementAsymetricalD and ThreeElementAsymetricalY.
				case AnalogueOutputQuantity.CurrentL3:
					return MeasurementSystem.GroupR;

				case AnalogueOutputQuantity.DemandCurrentL3:
				case AnalogueOutputQuantity.MaximumDemandCurrentL3:
				case AnalogueOutputQuantity.THDCurrentL3:
					return MeasurementSystem.GroupD;

				case AnalogueOutputQuantity.Voltage:
				case AnalogueOutputQuantity.CurrentSign:
					return MeasurementSystem.GroupL;

				case AnalogueOutputQuantity.VoltageL1L2:
					return MeasurementSystem.GroupE;

				case AnalogueOutputQuantity.VoltageL2L3:
					return MeasurementSystem.GroupF;

				case AnalogueOutputQuantity.VoltageL3L1:
					return MeasurementSystem.GroupG;

				case AnalogueOutputQuantity.PhaseAngleVoltageL1L2:
				case AnalogueOutputQuantity.THDVoltageL1L2:
					return MeasurementSystem.GroupH;

				case AnalogueOutputQuantity.PhaseAngleVoltageL2L3:
				case AnalogueOutputQuantity.THDVoltageL2L3:
					return MeasurementSystem.GroupI;

				case AnalogueOutputQuantity.PhaseAngleVoltageL3L1:
				case AnalogueOutputQuantity.THDVoltageL3L1:
					return MeasurementSystem.GroupJ;

				// The three line-to-neutral voltages get separate groups here: M, O and Q. M is
				// the only one of the three that SinglePhase and ThreeElementBalanced list, while
				// O and Q appear only under ThreeElementAsymetricalY.
				case AnalogueOutputQuantity.VoltageL1N:
					return MeasurementSystem.GroupM;
				case AnalogueOutputQuantity.VoltageL2N:
					return MeasurementSystem.GroupO;
				case AnalogueOutputQuantity.VoltageL3N:
					return MeasurementSystem.GroupQ;

				// Quantities not listed fall back to GroupA, as in the register overload.
				default:
					return MeasurementSystem.GroupA;
			}
		}

		/// <summary>
		/// Returns a fixed label for each quantity from one switch. A label joins a prefix for the
		/// kind (D for demand, MD for maximum demand), the measurand letters (P, Q, S, I, U, F, PF,
		/// QF, LF, IS, PA, THD), a phase digit or pair, and an Imp or Exp suffix for maximum-demand
		/// active and reactive power. Example: MaximumDemandActivePowerImpL2 gives "MD" + "P" + "2"
		/// + "Imp" = "MDP2Imp".
		/// </summary>
		public static string GetShortMeasurandCaption(AnalogueOutputQuantity quantity)
		{
			switch (quantity)
			{
			// Inactive and any quantity not listed both return string.Empty, so the caption alone
			// cannot tell the two apart.
			case AnalogueOutputQuantity.Inactive: return string.Empty;
			case AnalogueOutputQuantity.DemandCurrent: return "DI";
			case AnalogueOutputQuantity.DemandCurrentL1: return "DI1";
			case AnalogueOutputQuantity.DemandCurrentL2: return "DI2";
			case AnalogueOutputQuantity.DemandCurrentL3: return "DI3";
			case AnalogueOutputQuantity.MaximumDemandCurrent: return "MDI";
			case AnalogueOutputQuantity.MaximumDemandCurrentL1: return "MDI1";
			case AnalogueOutputQuantity.MaximumDemandCurrentL2: return "MDI2";
			case AnalogueOutputQuantity.MaximumDemandCurrentL3: return "MDI3";
			case AnalogueOutputQuantity.DemandActivePower: return "DP";
			case AnalogueOutputQuantity.DemandActivePowerL1: return "DP1";
			case AnalogueOutputQuantity.DemandActivePowerL2: return "DP2";
			case AnalogueOutputQuantity.DemandActivePowerL3: return "DP3";
			// The Imp or Exp suffix comes after the phase digit, so the L1 import label is
			// "MDP1Imp", not "MDPImp1".
			case AnalogueOutputQuantity.MaximumDemandActivePowerImp: return "MDPImp";
			case AnalogueOutputQuantity.MaximumDemandActivePowerImpL1: return "MDP1Imp";
			case AnalogueOutputQuantity.MaximumDemandActivePowerImpL2: return "MDP2Imp";
			case AnalogueOutputQuantity.MaximumDemandActivePowerImpL3: return "MDP3Imp";
			case AnalogueOutputQuantity.MaximumDemandActivePowerExp: return "MDPExp";
			case AnalogueOutputQuantity.MaximumDemandActivePowerExpL1: return "MDP1Exp";
			case AnalogueOutputQuantity.MaximumDemandActivePowerExpL2: return "MDP2Exp";
			case AnalogueOutputQuantity.MaximumDemandActivePowerExpL3: return "MDP3Exp";
			case AnalogueOutputQuantity.DemandReactivePower: return "DQ";
			case AnalogueOutputQuantity.DemandReactivePowerL1: return "DQ1";
			case AnalogueOutputQuantity.DemandReactivePowerL2: return "DQ2";
			case AnalogueOutputQuantity.DemandReactivePowerL3: return "DQ3";
			case AnalogueOutputQuantity.MaximumDemandReactivePowerImp: return "MDQImp";
			case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL1: return "MDQ1Imp";
			case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL2: return "MDQ2Imp";
			case AnalogueOutputQuantity.MaximumDemandReactivePowerImpL3: return "MDQ3Imp";
			case AnalogueOutputQuantity.MaximumDemandReactivePowerExp: return "MDQExp";
			case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL1: return "MDQ1Exp";
			case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL2: return "MDQ2Exp";
			case AnalogueOutputQuantity.MaximumDemandReactivePowerExpL3: return "MDQ3Exp";
			case AnalogueOutputQuantity.DemandApparentPower: return "DS";
			case AnalogueOutputQuantity.DemandApparentPowerL1: return "DS1";
			case AnalogueOutputQuantity.DemandApparentPowerL2: return "DS2";
			case AnalogueOutputQuantity.DemandApparentPowerL3: return "DS3";
			case AnalogueOutputQuantity.MaximumDemandApparentPower: return "MDS";
			case AnalogueOutputQuantity.MaximumDemandApparentPowerL1: return "MDS1";
			case AnalogueOutputQuantity.MaximumDemandApparentPowerL2: return "MDS2";
			case AnalogueOutputQuantity.MaximumDemandApparentPowerL3: return "MDS3";
			case AnalogueOutputQuantity.ActivePower: return "P";
			case AnalogueOutputQuantity.ActivePowerL1: return "P1";
			case AnalogueOutputQuantity.ActivePowerL2: return "P2";
			case AnalogueOutputQuantity.ActivePowerL3: return "P3";
			case AnalogueOutputQuantity.ReactivePower: return "Q";
			case AnalogueOutputQuantity.ReactivePowerL1: return "Q1";
			case AnalogueOutputQuantity.ReactivePowerL2: return "Q2";
			case AnalogueOutputQuantity.ReactivePowerL3: return "Q3";
			case AnalogueOutputQuantity.ApparentPower: return "S";
			case AnalogueOutputQuantity.ApparentPowerL1: return "S1";
			case AnalogueOutputQuantity.ApparentPowerL2: return "S2";
			case AnalogueOutputQuantity.ApparentPowerL3: return "S3";
			case AnalogueOutputQuantity.ActivePowerFactor: return "PF";
			case AnalogueOutputQuantity.ActivePowerFactorL1: return "PF1";
			case AnalogueOutputQuantity.ActivePowerFactorL2: return "PF2";
			case AnalogueOutputQuantity.ActivePowerFactorL3: return "PF3";
			case AnalogueOutputQuantity.ReactivePowerFactor: return "QF";
			case AnalogueOutputQuantity.ReactivePowerFactorL1: return "QF1";
			case AnalogueOutputQuantity.ReactivePowerFactorL2: return "QF2";
			case AnalogueOutputQuantity.ReactivePowerFactorL3: return "QF3";
			case AnalogueOutputQuantity.LFFactor: return "LF";
			case AnalogueOutputQuantity.LFFactorL1: return "LF1";
			case AnalogueOutputQuantity.LFFactorL2: return "LF2";
			case AnalogueOutputQuantity.LFFactorL3: return "LF3";
			case AnalogueOutputQuantity.Frequency: return "F";
			case AnalogueOutputQuantity.Current: return "I";
			case AnalogueOutputQuantity.CurrentL1: return "I1";
			case AnalogueOutputQuantity.CurrentL2: return "I2";
			case AnalogueOutputQuantity.CurrentL3: return "I3";
			case AnalogueOutputQuantity.CurrentSign: return "IS";
			case AnalogueOutputQuantity.CurrentSignL1: return "IS1";
			case AnalogueOutputQuantity.CurrentSignL2: return "IS2";
			case AnalogueOutputQuantity.CurrentSignL3: return "IS3";
			case AnalogueOutputQuantity.Voltage: return "U";
			// Line-to-neutral voltages take one digit and line-to-line voltages take two, so
			// VoltageL1N is "U1" and VoltageL1L2 is "U12". The angle and THD labels below follow
			// the same rule, for example "PAU12" and "THDU12".
			case AnalogueOutputQuantity.VoltageL1N: return "U1";
			case AnalogueOutputQuantity.VoltageL2N: return "U2";
			case AnalogueOutputQuantity.VoltageL3N: return "U3";
			case AnalogueOutputQuantity.VoltageL1L2: return "U12";
			case AnalogueOutputQuantity.VoltageL2L3: return "U23";
			case AnalogueOutputQuantity.VoltageL3L1: return "U31";
			case AnalogueOutputQuantity.PhaseAngleVoltageCurrent: return "PA";
			case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL1: return "PA1";
			case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL2: return "PA2";
			case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL3: return "PA3";
			// PAU and PAI label the angle of the voltage or of the current alone, while plain PA
			// labels the voltage-to-current angle.
			case AnalogueOutputQuantity.PhaseAngleVoltageL1: return "PAU1";
			case AnalogueOutputQuantity.PhaseAngleVoltageL2: return "PAU2";
			case AnalogueOutputQuantity.PhaseAngleVoltageL3: return "PAU3";
			case AnalogueOutputQuantity.PhaseAngleCurrentL1: return "PAI1";
			case AnalogueOutputQuantity.PhaseAngleCurrentL2: return "PAI2";
			case AnalogueOutputQuantity.PhaseAngleCurrentL3: return "PAI3";
			case AnalogueOutputQuantity.PhaseAngleVoltageL1L2: return "PAU12";
			case AnalogueOutputQuantity.PhaseAngleVoltageL2L3: return "PAU23";
			case AnalogueOutputQuantity.PhaseAngleVoltageL3L1: return "PAU31";
			case AnalogueOutputQuantity.THDVoltageL1N: return "THDU1";
			case AnalogueOutputQuantity.THDVoltageL2N: return "THDU2";
			case AnalogueOutputQuantity.THDVoltageL3N: return "THDU3";
			case AnalogueOutputQuantity.THDCurrentL1: return "THDI1";
			case AnalogueOutputQuantity.THDCurrentL2: return "THDI2";
			case AnalogueOutputQuantity.THDCurrentL3: return "THDI3";
			case AnalogueOutputQuantity.THDVoltageL1L2: return "THDU12";
			case AnalogueOutputQuantity.THDVoltageL2L3: return "THDU23";
			case AnalogueOutputQuantity.THDVoltageL3L1: return "THDU31";
			default: return string.Empty;
		}
	}

		/// <summary>
		/// Decides visibility from the group alone with a nested switch. The outer switch picks the
		/// method and the inner one lists its accepted groups, returning true on a match. Any group
		/// not listed breaks out to the final return false, and a method missing from the outer
		/// switch also ends in false.
		/// </summary>
		public static bool ShouldShow(MeasuringMethod measuringMethod, MeasurementSystem measurementSystem)
		{
			switch (measuringMethod)
			{
				// SinglePhase accepts B, K, M and N. Example: ActivePowerL1 maps to GroupB and is
				// shown, while ActivePower maps to GroupA and is hidden.
				case MeasuringMethod.SinglePhase:
					switch (measurementSystem)
					{
						case MeasurementSystem.GroupB:
						case MeasurementSystem.GroupK:
						case MeasurementSystem.GroupM:
						case MeasurementSystem.GroupN:
							return true;
					}

					break;

				// Independent accepts only N, P and R, and in both overloads each of these groups
				// holds exactly one quantity: CurrentL1, CurrentL2 and CurrentL3. Everything else,
				// even Frequency, returns false.
				case MeasuringMethod.Independent:
					switch (measurementSystem)
					{
						case MeasurementSystem.GroupN:
						case MeasurementSystem.GroupP:
						case MeasurementSystem.GroupR:
							return true;
					}

					break;

				// TwoElementBalanced shows GroupA and GroupK, all three line-to-line voltages with
				// their angle and THD groups, and CurrentL1. It shows none of the per-phase groups
				// B, C or D.
				case MeasuringMethod.TwoElementBalanced:
					switch (measurementSystem)
					{
						case MeasurementSystem.GroupA:
						case MeasurementSystem.GroupE:
						case MeasurementSystem.GroupF:
						case MeasurementSystem.GroupG:
						case MeasurementSystem.GroupH:
						case MeasurementSystem.GroupI:
						case MeasurementSystem.GroupJ:
						case MeasurementSystem.GroupK:
						case MeasurementSystem.GroupN:
							return true;
					}

					break;

				// TwoElementAsymetricalD is the TwoElementBalanced set plus GroupD and GroupR,
				// which adds CurrentL3 and the L3 current THD and demand values.
				case MeasuringMethod.TwoElementAsymetricalD:
					switch (measurementSystem)
					{
						case MeasurementSystem.GroupA:
						case MeasurementSystem.GroupD:
						case MeasurementSystem.GroupE:
						case MeasurementSystem.GroupF:
						case MeasurementSystem.GroupG:
						case MeasurementSystem.GroupH:
						case MeasurementSystem.GroupI:
						case MeasurementSystem.GroupJ:
						case MeasurementSystem.GroupK:
						case MeasurementSystem.GroupN:
						case MeasurementSystem.GroupR:
							return true;
					}

					break;

				// Each of the three LoadU methods takes A, K and N, plus one voltage pair with its
				// angle and THD group: U12 with E and H, U23 with F and I, and U31 with G and J.
				// Example: VoltageL2L3 maps to GroupF, so it is shown under LoadU23 but not under
				// LoadU12.
				case MeasuringMethod.TwoElementBalancedSystemLoadU12:
					switch (measurementSystem)
					{
						case MeasurementSystem.GroupA:
						case MeasurementSystem.GroupE:
						case MeasurementSystem.GroupH:
						case MeasurementSystem.GroupK:
						case MeasurementSystem.GroupN:
							return true;
					}

					break;

				case MeasuringMethod.TwoElementBalancedSystemLoadU23:
					switch (measurementSystem)
					{
						case MeasurementSystem.GroupA:
						case MeasurementSystem.GroupF:
						case MeasurementSystem.GroupI:
						case MeasurementSystem.GroupK:
						case MeasurementSystem.GroupN:
							return true;
					}

					break;

				case MeasuringMethod.TwoElementBalancedSystemLoadU31:
					switch (measurementSystem)
					{
						case MeasurementSystem.GroupA:
						case MeasurementSystem.GroupG:
						case MeasurementSystem.GroupJ:
						case MeasurementSystem.GroupK:
						case MeasurementSystem.GroupN:
							return true;
					}

					break;

				case MeasuringMethod.ThreeElementAsymetricalY:
					switch (measurementSystem)
					{
						case MeasurementSystem.GroupA:
						case MeasurementSystem.GroupB:
						case MeasurementSystem.GroupC:
						case MeasurementSystem.GroupD:
						case MeasurementSystem.GroupE:
						case MeasurementSystem.GroupF:
						case MeasurementSystem.GroupG:
						case MeasurementSystem.GroupK:
						case MeasurementSystem.GroupL:
						case MeasurementSystem.GroupM:
						case MeasurementSystem.GroupN:
						case MeasurementSystem.GroupO:
						case MeasurementSystem.GroupP:
						case MeasurementSystem.GroupQ:
						case MeasurementSystem.GroupR:
							return true;
					}

					break;

				// ThreeElementBalanced keeps A, B, K, L, M and N with the line-to-line voltages E,
				// F and G. It drops C, D, H, I, J, O, P, Q and R, so per-phase values appear only
				// for L1.
				case MeasuringMethod.ThreeElementBalanced:
					switch (measurementSystem)
					{
						case MeasurementSystem.GroupA:
						case MeasurementSystem.GroupB:
						case MeasurementSystem.GroupE:
						case MeasurementSystem.GroupF:
						case MeasurementSystem.GroupG:
						case MeasurementSystem.GroupK:
						case MeasurementSystem.GroupL:
						case MeasurementSystem.GroupM:
						case MeasurementSystem.GroupN:
							return true;
					}

					break;
			}

			// Reached when the method is not listed or when its inner switch matched no group.
			return false;
		}
	}
}
