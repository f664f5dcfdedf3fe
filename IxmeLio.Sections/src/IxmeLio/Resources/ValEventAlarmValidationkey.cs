using ZalviLin;

namespace IxmeLio.Resources
{
    /// <summary>
    /// Result codes of the event/alarm checks. The event screen shows them with
    /// ResultCodeDesc.GetResultCodeMessage, so a code whose meaning matches a
    /// ConstantDeclaration.ResultCodes member takes that member's value; the others have numbers of
    /// their own (3001 and up). SIM_PAS_VALIDATIONTRUE is 0, the validators' "valid".
    /// </summary>
    public enum ValEventAlarmValidationkey
    {
        SIM_PAS_VALIDATIONTRUE = (int)ConstantDeclaration.ResultCodes.RC_SUCCESS,

        SIM_PAS_ALARM_OCCVAL_NOT_CONFIGURED = (int)ConstantDeclaration.ResultCodes.RC_VALUE_REQUIRED,
        SIM_PAS_LESSTHAAN_MINRESOLUTION = (int)ConstantDeclaration.ResultCodes.RC_FACTLIMITMIN,
        SIM_PAS_MORETHAAN_MAXRESOLUTION = (int)ConstantDeclaration.ResultCodes.RC_FACTLIMITMAX,
        SIM_PAS_ALARM_TIME_EXCEEDS_MAX_LIMIT = (int)ConstantDeclaration.ResultCodes.RC_DELAY_MAX60,
        SIM_PAS_ALARM_TIME_LOWER_THAN_MIN_LIMIT = (int)ConstantDeclaration.ResultCodes.RC_DELAY_MIN,

        SIM_PAS_ERROR_OUTPUT_ALREADY_SELECTED = (int)ConstantDeclaration.ResultCodes.RC_ALARM_OUTPUT_PIN_ALREADY_DEFINED,
        SIM_PAS_ERROR_MULTIPLE_OUTPUTS_NOT_SUPPORTED = (int)ConstantDeclaration.ResultCodes.RC_ALARM_OUTPUT_PIN_MULTIPLE_NOT_SUPPORTED,
        SIM_PAS_ERROR_MULTIPLE_OUTPUT_ALREADY_SELECTED = (int)ConstantDeclaration.ResultCodes.RC_ALARM_OUTPUT_PIN_MULTIPLE_NOT_SAME,
        SEM_PAS_3PHASE_OUTPUTS_NOT_SELECTED = (int)ConstantDeclaration.ResultCodes.RC_EVENT_ALARMOUTPUT_PARAMETER_NOT_CONFIGURE,
        SEM_PAS_1PHASE_OUTPUTS_NOT_SELECTED = (int)ConstantDeclaration.ResultCodes.RC_EVENT_ALARM_PARAMETER_NOT_CONFIGURE,

        // Offline: alarm output pins set up in the IO section but used by no event, and the reverse.
        SIM_PAS_ERROR_TOO_FEW_OUTPUTS_SELECTED = (int)ConstantDeclaration.ResultCodes.RC_ALARM_OUTPUT_PIN_PARTIALLY_DEFINED_EVENT,
        SIM_PAS_ERROR_TOO_MANY_OUTPUTS_SELECTED = (int)ConstantDeclaration.ResultCodes.RC_ALARM_OUTPUT_PIN_PARTIALLY_DEFINED_IO,

        // Offline: alarm LEDs (LED1 status, LED2 comm) set up in the IO section but selected by no
        // event (..._EVENT), or selected by an event but not set up (..._IO).
        ERROR_LED1_ALARM_BOTH_STATUS_AND_COM_NOT_SELECTED = (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PINS_NOT_DEFINED_EVENT,
        ERROR_LED1_ALARM_STATUS_NOT_SELECTED = (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PIN1_NOT_DEFINED_EVENT,
        ERROR_LED2_ALARM_COM_NOT_SELECTED = (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PIN2_NOT_DEFINED_EVENT,
        ERROR_BOTH_STATUS_AND_COM_NOT_CONFIGURED = (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PINS_NOT_DEFINED_IO,
        ERROR_LED1_STATUS_SELECTED_NOT_CONFIGURED = (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PIN1_NOT_DEFINED_IO,
        SIM_PAS_ERROR_COMMLED_SELECTCED_NOT_CONFIGURED = (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PIN2_NOT_DEFINED_IO,

        SEM_PAS_EVENTGROUP_NOT_SUPPORTED = 3001,
        SIM_PAS_RESVAL_MORE_THAN_OCCVAL = 3002,
        SIM_PAS_RESVAL_LESS_THAN_OCCVAL = 3003
    }
}
