/*
 * Gives each help topic a fixed numeric context id; values are set explicitly, so reordering
 * members does not change them.
 */
namespace ConfigViewPT.Enumerations
{
    public enum Enum_HelpContextId
    {
        Configuration_single_phase_transducer = 27,
        Configuration_three_phase_transducer = 35,
        Configuration_resistance_transducer = 56,
        How_to_use_configurations = 6,
        Print_or_export_configuration_label = 46,
        Read_measurands_in_real_time = 47
    }
}
