/*
 * Turns a Modbus driver energy mode into a display label taken from the project's string
 * resources. The static ToString maps each listed mode to its own resource string and falls back
 * to the enum name otherwise. The instance override passes the stored mode to that static method,
 * so printing a helper gives the same label.
 */
namespace ConfigViewSPM.Frames.Reading
{
    using System.Windows.Forms;

    using ESL.ModbusDriver;

    class EnergyModeHelper
    {
        internal MBS_o_GlobalDeclaration.EnergyMode EnergyMode
        {
            get { return _energyMode; }
            set { _energyMode = value; }
        }
        MBS_o_GlobalDeclaration.EnergyMode _energyMode = MBS_o_GlobalDeclaration.EnergyMode.Main;

        public EnergyModeHelper(MBS_o_GlobalDeclaration.EnergyMode energyMode)
        {
            _energyMode = energyMode;
        }

        public static string ToString(MBS_o_GlobalDeclaration.EnergyMode energyMode)
        {
            switch (energyMode)
            {
                case MBS_o_GlobalDeclaration.EnergyMode.CMD:
                    return Properties.Resources.CMD;
                case MBS_o_GlobalDeclaration.EnergyMode.CMDHistories:
                    return Properties.Resources.CMDHistories;
                case MBS_o_GlobalDeclaration.EnergyMode.EnergyHistories:
                    return Properties.Resources.EnergyHistories;
                case MBS_o_GlobalDeclaration.EnergyMode.Main:
                    return Properties.Resources.MainEnergy;
                case MBS_o_GlobalDeclaration.EnergyMode.MaximumDemand:
                    return Properties.Resources.MaximumDemandEnergy;
                case MBS_o_GlobalDeclaration.EnergyMode.MDHistories:
                    return Properties.Resources.MDHistories;
                case MBS_o_GlobalDeclaration.EnergyMode.MidNightSnapshot:
                    return Properties.Resources.MidNightSnapshotEnergy;
                // Any mode with no case here, such as an integer cast to the enum that matches no
                // member, yields the enum's own name, or its number when undefined.
                default:
                    return energyMode.ToString();
            }
        }

        /// <summary>
        /// A helper built with Main, for example, returns Properties.Resources.MainEnergy here.
        /// </summary>
        public override string ToString()
        {
            return ToString(_energyMode);
        }
    }
}
