/*
 * Supplies the title, status and result strings that a progress display shows for a meter
 * operation, chosen by an integer operation code. SetUpProgress, SetUpSuccess and SetUpFailure
 * each take that code and three string variables by reference. A matching case writes into the
 * caller's variables directly, and a code a method does not list writes nothing. When the same
 * variables are passed phase after phase, each call either replaces all three texts or leaves the
 * earlier ones in place. The two enums and the two load survey constants take their values from
 * OperationTypeConstants, so once cast to int they select the same cases as the constants they
 * alias. Most texts come from the Rx_OperationTypeDescription resource class. The summator cases,
 * the file-open failure and one in-progress result are string literals. The class holds only
 * constants and no mutable state, so the three methods can be called in any order.
 */
using ZalviLin.ResourceFile;
using System.Linq;

namespace ZalviLin
{
    /// <summary>
    /// Maps an operation code to the three texts shown for it: the operation title, a short status
    /// and a longer result line. There is one method per phase: in progress, success and failure.
    /// The three switches are separate, and no code is shared between them. A new operation code
    /// therefore has to be added to every method whose phase it can reach. Any method that lacks
    /// the case simply leaves the caller's strings as they were. Case labels must be compile-time
    /// constants. If two constants in OperationTypeConstants share a value and both appear in one
    /// switch, the build fails with a duplicate-label error, so new codes need distinct values.
    /// </summary>
    public static class OperationTypeDescription
    {
        /// <summary>
        /// The energy definition screen's read and write operations.
        /// </summary>
        public enum OperationType
        {
            /// <summary>
            /// Each member takes its value from the constant it aliases, so
            /// (int)OperationType.GetConfiguration equals RC_GET_ENERGY_CONFIGURATION. Passed to
            /// SetUpProgress, it selects the energy GET case: the RC_GET_ENERGY_CONFIGURATION
            /// title, the shared progress status and RC_Reading_Result_Message. The explicit int
            /// cast is required because C# has no implicit conversion from an enum to int. If the
            /// constant's value changes, this member follows it at the next build.
            /// </summary>
            GetConfiguration = OperationTypeConstants.RC_GET_ENERGY_CONFIGURATION,
            /// <summary>
            /// SetConfiguration equals RC_SET_ENERGY_CONFIGURATION, so its cast value reaches the
            /// energy SET case in all three methods. The result line is
            /// RC_Configuring_Result_Message while running, RC_Configured_ResultMessage on success
            /// and RC_ConfiguringFailure_ResultMessage on failure, and the title stays the same
            /// throughout.
            /// </summary>
            SetConfiguration = OperationTypeConstants.RC_SET_ENERGY_CONFIGURATION
        }

        /// <summary>
        /// A second enum, separate from OperationType, with a single member. Its default underlying
        /// type is int, so the member's value has to be a compile-time constant that converts to
        /// int. Otherwise the enum does not compile.
        /// </summary>
        public enum OperationTypes
        {
            /// <summary>
            /// Cast to int, READ_INSTANT_PARAMETERS matches only the RC_READ_INSTANTANEOUSPROFILE
            /// case in SetUpFailure. That case gives the RC_Read_InstantaneousProfile title, the
            /// shared failure status and RC_ProfileReadingFailure_ResultMessage. SetUpProgress and
            /// SetUpSuccess have no label with this value, so for them the caller's strings stay as
            /// they were.
            /// </summary>
            READ_INSTANT_PARAMETERS = OperationTypeConstants.RC_READ_INSTANTANEOUSPROFILE
        }

        /// <summary>
        /// The load survey reading screen reads the profile and, before it, the logger's SIP
        /// interval; both report as the load survey profile read.
        /// </summary>
        public const int GetRl_LoadSurveyData = OperationTypeConstants.RC_READ_LOADSURVEYPROFILE;
        /// <summary>
        /// Both load survey constants equal RC_READ_LOADSURVEYPROFILE. Once passed as an int they
        /// cannot be told apart, and they could not both serve as case labels in one switch. Given
        /// to SetUpFailure, either one yields the RC_LoadSurveyProfile_Message title. Given to the
        /// other two methods, either one changes nothing. Because they are const, their value is
        /// compiled into each caller, so code in another assembly keeps the old value until it is
        /// rebuilt.
        /// </summary>
        public const int GetRl_LoadSurveySIPInterval = OperationTypeConstants.RC_READ_LOADSURVEYPROFILE;

        /// <summary>
        /// Sets the in-progress texts for aOpnModeCode. Because the parameters are ref, the
        /// caller's variables must be definitely assigned before the call, or the code does not
        /// compile. Every case writes all three strings, so after a matched code none of the
        /// incoming values survive. After an unmatched code all of them survive unchanged.
        /// </summary>
        public static void SetUpProgress(int aOpnModeCode, ref string aOpnMsg, ref string aStatusMsg, ref string aResultMsg)
        {
            // There is no default branch. A code with no case here writes nothing, and all three
            // ref strings keep whatever the caller passed in. A caller that reuses the same
            // variables across operations would then still hold the previous operation's texts.
            // The profile reads, RC_ACTION_TRANSACTION and RC_LOAD_FILE have cases only in
            // SetUpFailure, so they take this path here.
            switch (aOpnModeCode)
            {
                // Configuration codes come in GET and SET pairs that follow one pattern. In
                // progress, GET uses RC_Reading_Result_Message and SET uses
                // RC_Configuring_Result_Message. On success, GET uses RC_Completed_ResultMessage
                // and SET uses RC_Configured_ResultMessage. On failure, GET uses
                // RC_ReadingFailure_ResultMessage and SET uses
                // RC_ConfiguringFailure_ResultMessage. A new pair should follow the same split in
                // all three methods so read and write results stay distinguishable.
                case OperationTypeConstants.RC_GET_LED_CONFIGURATION:
                    // In most resource-backed cases the title key has exactly the same name as the
                    // code constant, for example RC_GET_LED_CONFIGURATION on both sides. The two
                    // names live in different classes, so a new code needs both a constant in
                    // OperationTypeConstants and an entry in the resource class. If the resource
                    // entry is missing, this line fails to compile rather than failing at run
                    // time.
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_LED_CONFIGURATION;
                    // RC_Progress_Status_Message is the status for nearly every code in this
                    // method. Editing that one resource changes the progress status of all
                    // operations except the summator codes and file validation.
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    // Trace for the start of an LED read: passing RC_GET_LED_CONFIGURATION sets
                    // the title to the LED GET text, the status to the shared progress text and
                    // the result to RC_Reading_Result_Message. Whatever the caller's three
                    // variables held before the call is replaced.
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    // Every case ends in break because C# does not allow control to fall from one
                    // non-empty case into the next. Leaving it out is a compile error, not a
                    // silent merge of two cases. Two codes that should share one set of texts can
                    // instead be written as stacked labels over a single body.
                    break;
                // The SET half of the LED pair differs from the GET half only in the title key and
                // in the result line, RC_Configuring_Result_Message. The status line is the same
                // progress text.
                case OperationTypeConstants.RC_SET_LED_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_LED_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                // The order of cases does not decide which one runs, because every label is a
                // distinct constant. Here SET is listed before GET, and a new pair can be placed
                // anywhere in the switch without changing behaviour.
                case OperationTypeConstants.RC_SET_MIDNIGHTSNAP_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_MIDNIGHTSNAP_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_MIDNIGHTSNAP_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_MIDNIGHTSNAP_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                // This configuration code has a different value from RC_READ_LOADSURVEYPROFILE,
                // which the load survey constants alias. SetUpFailure lists both as labels and
                // still compiles, which proves the values differ. As a result, the load survey
                // configuration has texts in all three phases, while the load survey profile read
                // has texts only on failure.
                case OperationTypeConstants.RC_SET_LOADSURVEY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_LOADSURVEY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_LOADSURVEY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_LOADSURVEY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                // While a GCOMMS read runs, its status and result are the same as those of any
                // other configuration read. Only the title taken from RC_GET_GCOMMS_CONFIGURATION
                // tells it apart from, say, a PTIME read shown at the same point.
                case OperationTypeConstants.RC_SET_GCOMMS_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_GCOMMS_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_GCOMMS_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_GCOMMS_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                // The method never reads the incoming values, only overwrites them. Null strings
                // are therefore fine as input. On an unmatched code they come back null, and on a
                // matched code they come back holding whatever the resource class returns. The
                // method does no null check or fallback of its own on the values it writes.
                case OperationTypeConstants.RC_SET_EVTENABLE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_EVTENABLE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_EVTENABLE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_EVTENABLE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                // Because the arguments are ref, the caller's variables change in place and
                // nothing is returned. If a caller passes the same variable for two parameters,
                // for example one string as both status and result, the assignments run in order
                // title, status, result. The variable ends up holding the last one written, the
                // result text.
                case OperationTypeConstants.RC_SET_PTIME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_PTIME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_PTIME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_PTIME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                // The combined holiday, DST and STOD code is separate from the individual
                // RC_*_HOLIDAY, RC_*_STOD and RC_*_DST codes. Each has its own case and title, so
                // a change to one does not carry over to the others.
                case OperationTypeConstants.RC_SET_HOLIDAY_DST_STOD_CONFIGURATION:
                    // The combined and the individual holiday codes share the progress status and
                    // the generic configuring result. While any of them runs, the title is the
                    // only line that says which tables are being written.
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_HOLIDAY_DST_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_HOLIDAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_HOLIDAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                // Reading the holiday table alone and reading it as part of the combined code end
                // with the same result lines: RC_Reading_Result_Message here,
                // RC_Completed_ResultMessage on success and RC_ReadingFailure_ResultMessage on
                // failure. Only the title key differs.
                case OperationTypeConstants.RC_GET_HOLIDAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_HOLIDAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_HOLIDAY_DST_STOD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_HOLIDAY_DST_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                // The combined datacomm, energy and billing code is likewise separate from the
                // individual DATACOMMUNICATION, ENERGY and BILLING codes and must be kept in step
                // with them by hand.
                case OperationTypeConstants.RC_SET_DATACOMM_ENERGY_BILLING_CONFIGURATION:
                    // Each call receives a single code, so a combined datacomm, energy and billing
                    // write shows one title for the whole write. The individual DATACOMMUNICATION,
                    // ENERGY and BILLING texts appear only if the caller makes separate calls with
                    // those codes.
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DATACOMM_ENERGY_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_DATACOMM_ENERGY_BILLING_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DATACOMM_ENERGY_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                // Time adjustment configuration is a separate code from the time set action
                // RC_ACTION_TIMESET. Both are labels in every switch, so their values must differ.
                // This one uses the generic configuring result, while the action shows its own
                // RC_TimeSet_Progress text.
                case OperationTypeConstants.RC_SET_TIMEADJSTMNT_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_TIMEADJSTMNT_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_TIMEADJSTMNT_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_TIMEADJSTMNT_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                // The class keeps no fields other than constants, and each call writes only to the
                // variables it was handed. Calls made with different variables, including calls
                // from different threads, therefore do not affect one another.
                case OperationTypeConstants.RC_SET_SCALINGINFO_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_SCALINGINFO_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_SCALINGINFO_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_SCALINGINFO_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                // From the IO definition pair onward, GET is listed before SET. This switch uses
                // both orders, and neither affects which case matches.
                case OperationTypeConstants.RC_GET_IODEFINITION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_IODEFINITION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_IODEFINITION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_IODEFINITION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_DISPLAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DISPLAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_DISPLAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DISPLAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_CONFIGNAME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_CONFIGNAME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_CONFIGNAME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_CONFIGNAME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_BUTTON_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_BUTTON_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_BUTTON_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_BUTTON_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                // Meter information uses the connection texts, not the generic reading result. The
                // matching success and failure cases use RC_OpenConnection_ResultMessage and
                // RC_OpenConnection_Fail_ResultMessage. Changing those connection resources
                // therefore changes what this operation shows.
                case OperationTypeConstants.RC_GET_METERINFORMATION:
                    // The in-progress result here reads RC_OpenConnection, a key without the
                    // _ResultMessage suffix that its success and failure counterparts carry. A
                    // search for the connection texts by that suffix misses this one. Across the
                    // phases the title stays RC_GET_METERINFORMATION, and no SET meter information
                    // code exists in any switch.
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_METERINFORMATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_OpenConnection;
                    break;
                // The individual datacomm, billing and energy codes that follow are complete GET
                // and SET pairs in all three methods. They are independent of the combined
                // datacomm, energy and billing code listed earlier.
                case OperationTypeConstants.RC_GET_DATACOMMUNICATION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DATACOMMUNICATION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_DATACOMMUNICATION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DATACOMMUNICATION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_BILLING_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_BILLING_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                // This GET case is the one reached through (int)OperationType.GetConfiguration.
                // The SET case below is reached through (int)OperationType.SetConfiguration,
                // because those enum members take these constants as their values.
                case OperationTypeConstants.RC_GET_ENERGY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_ENERGY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_ENERGY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_ENERGY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                // The PowerQuality pair and the PowerQualityEvent pair further down are different
                // codes with separate titles, but they share the generic reading and configuring
                // result texts.
                case OperationTypeConstants.RC_SET_PowerQuality_CONFIGURATION:
                    // The PowerQuality keys mix upper and lower case exactly as written in
                    // OperationTypeConstants and the resource class. C# names are case-sensitive,
                    // so a key typed as RC_SET_POWERQUALITY_CONFIGURATION would not resolve, and
                    // the build would fail.
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_PowerQuality_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_PowerQuality_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_PowerQuality_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_STOD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_STOD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                case OperationTypeConstants.RC_GET_DST_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DST_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_DST_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DST_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                // Reading all configuration has its own in-progress result,
                // RC_ReadingAllConfiguration. On success and failure it falls back to the generic
                // completed and reading-failure texts.
                case OperationTypeConstants.RC_GET_ALL_CONFIGURATION:
                    // A read of all configuration is one code with one title for the whole run.
                    // Its in-progress result, RC_ReadingAllConfiguration, is a key without a
                    // _Message or _ResultMessage suffix, unlike most result keys in this method.
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_ALL_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingAllConfiguration;
                    break;
                // Load configuration uses its own result resource in every phase. These are
                // RC_LoadConfig_Result_Message here, RC_LoadingConfiguration_ResultMessage on
                // success and RC_GET_LOAD_CONFIGURATION_Fail_ResultMessage on failure. None of
                // them is shared with the GET pattern.
                case OperationTypeConstants.RC_GET_LOAD_CONFIGURATION:
                    // None of the three switches has a SET load configuration code. Load
                    // configuration is handled as a GET only, with the RC_GET_LOAD_CONFIGURATION
                    // title in every phase.
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_LOAD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_LoadConfig_Result_Message;
                    break;
                // The IEC61850 pair follows the standard GET and SET texts. RC_GENERATE_CIDFILE is
                // a separate action code with its own result messages.
                case OperationTypeConstants.RC_GET_IEC61850_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_IEC61850_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_IEC61850_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_IEC61850_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                // For the MODBUS favorite write, the title and the status still come from the
                // resource class. Only the result line written a few lines below is a fixed
                // literal, so it does not follow a change of culture or resource text.
                case OperationTypeConstants.RC_SET_MODBUSFAVORITE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_MODBUSFAVORITE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    // This result text is a literal, not a resource lookup. Editing
                    // RC_Configuring_Result_Message does not change what this code shows while in
                    // progress. Its success and failure cases further down do read from the
                    // resource class.
                    aResultMsg = "Configuring Parameters in Meter....";
                    break;
                // The GET half of the MODBUS favorite pair uses the resource-backed
                // RC_Reading_Result_Message. Within this pair, only the SET progress result is a
                // literal.
                case OperationTypeConstants.RC_GET_MODBUSFAVORITE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_MODBUSFAVORITE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                // Uploading a firmware file has its own in-progress result,
                // RC_UploadFirmware_ResultMessage, with the shared progress status.
                case OperationTypeConstants.RC_UPLOAD_FIRMWAREFILE:
                    // Across its three phases, firmware file upload uses a dedicated status only
                    // on success, RC_UPLOAD_FIRMWAREFILE_StatusMessage. Here it uses the shared
                    // progress status, and on failure the shared failure status.
                    aOpnMsg = Rx_OperationTypeDescription.RC_UPLOAD_FIRMWAREFILE;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_UploadFirmware_ResultMessage;
                    break;
                // Generating a CID file shows RC_GenerateCID_ResultMessage while running, and its
                // success case uses RC_GENERATE_CIDFILE_ResultMessage.
                case OperationTypeConstants.RC_GENERATE_CIDFILE:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GENERATE_CIDFILE;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_GenerateCID_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_PowerQualityEvent_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_PowerQualityEvent_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_PowerQualityEvent_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_PowerQualityEvent_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                // The EN50160 and IEEE519 pairs follow the same GET and SET pattern as the other
                // configuration pairs, in all three methods.
                case OperationTypeConstants.RC_GET_EN50160_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_EN50160_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_EN50160_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_EN50160_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                // Time set is an action, not a GET or SET. Its result text, RC_TimeSet_Progress,
                // belongs to this code alone.
                case OperationTypeConstants.RC_ACTION_TIMESET:
                    // Trace for RC_ACTION_TIMESET across the phases: RC_TimeSet_Progress now, then
                    // RC_ACTION_TIMESET_ResultMessage with the completed status on success, or
                    // RC_ACTION_TIMESET_Failure_ResultMessage with the failure status. The
                    // RC_ACTION_TIMESET title is the same in all three.
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_TIMESET;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_TimeSet_Progress;
                    break;
                // RC_Firmware_Upgrade is a different code from RC_UPLOAD_FIRMWAREFILE and has its
                // own progress result.
                case OperationTypeConstants.RC_Firmware_Upgrade:
                    // Two success cases carry this title: this code and the offline-mode value
                    // from ConstantDeclaration.OperationType. Only this code has progress and
                    // failure cases. The offline value passed to this method or to SetUpFailure
                    // leaves the strings untouched.
                    aOpnMsg = Rx_OperationTypeDescription.RC_Firmware_Upgrade;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_FirmwareUpgradeProgress_ResultMessage;
                    break;
                // Ethernet configuration is handled as an action with its own result text in each
                // phase, not the SET pair texts.
                case OperationTypeConstants.RC_ACTION_EthernetConfiguration:
                    // Trace for RC_ACTION_EthernetConfiguration: RC_EthernetProgress_ResultMessage
                    // while running, RC_ACTION_EthernetConfiguration_ResultMessage with the
                    // completed status on success, and
                    // RC_ACTION_EthernetConfiguration_FailResultMessage with the failure status on
                    // failure. The title key is the same in all three phases.
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_EthernetConfiguration;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_EthernetProgress_ResultMessage;
                    break;
                // The FTP diagnostics log action has its own result resources in every phase
                // instead of the shared reading or configuring ones.
                case OperationTypeConstants.RC_ACTION_FTPDIAGNOSTICS_LOG:
                    // The title stays RC_ACTION_FTPDIAGNOSTICS_LOG in every phase. The progress
                    // result RC_Diagnostics_ResultMessage is used only here; the other two methods
                    // take their result from RC_ACTION_FTPDIAGNOSTICS_LOG_ResultMessage.
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_FTPDIAGNOSTICS_LOG;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Diagnostics_ResultMessage;
                    break;
                // The SSH password action uses RC_SSH_ResultMessage as its result in all three
                // methods. Only the status line, progress, completed or failure, shows how the
                // action ended. A change to that resource reaches all three phases at once.
                case OperationTypeConstants.RC_ACTION_FTPSSHPSW:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_FTPSSHPSW;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_SSH_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_Summator_CONFIGURATION:
                    // The summator cases take all three texts from literals, including the status.
                    // Changes to Rx_OperationTypeDescription have no effect on them. The same
                    // holds for their success and failure counterparts, which also use literals.
                    aOpnMsg = "Get Summator Configuration";
                    // The literal "In Process..." is used by the two summator cases alone. Every
                    // other progress case takes its status from the resource class, including the
                    // file validation case with its own RC_Progress_FWREcust_Validation. The
                    // summator status therefore does not change when the shared progress resource
                    // does.
                    aStatusMsg = "In Process...";
                    aResultMsg = "Reading Parameters from Meter...";
                    break;
                case OperationTypeConstants.RC_SET_Summator_CONFIGURATION:
                    // The SET summator literals mirror the GET ones: a title naming the write and
                    // a result describing configuring. Neither comes from
                    // RC_Configuring_Result_Message, and the string is separate from the MODBUS
                    // favorite literal, even though the two look alike.
                    aOpnMsg = "Set Summator Configuration";
                    aStatusMsg = "In Process...";
                    aResultMsg = "Configuring Parameters in Meter...";
                    break;
                case OperationTypeConstants.RC_GET_IEEE519_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_IEEE519_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Reading_Result_Message;
                    break;
                case OperationTypeConstants.RC_SET_IEEE519_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_IEEE519_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configuring_Result_Message;
                    break;
                // Meter unlock has a dedicated in-progress result, RC_Action_MeterUnlockResult.
                case OperationTypeConstants.RC_ACTION_METER_UNLOCK:
                    // Trace for unlock: RC_Action_MeterUnlockResult while running, then
                    // RC_ACTION_Meterulock_Success_Status with
                    // RC_ACTION_MeterUnlock_SuccessResultMessage on success. The keys use both
                    // RC_Action_ and RC_ACTION_ prefixes, and each one has to be written with
                    // exactly the casing it has in the resource class.
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_METER_UNLOCK;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_Action_MeterUnlockResult;
                    break;
                // Recustomization has its own result text, RC_ACTION_FWRECUST_ResultMessage. The
                // validation code below shares it.
                case OperationTypeConstants.RC_ACTION_FWRECUSTOMIZATION:
                    // Trace for recustomization: RC_ACTION_FWRECUST_ResultMessage while running,
                    // then RC_ACTION_FWRECUSTOMIZATION_Success_Status with
                    // RC_ACTION_FWRECUSTOMIZATION_ResultMessage on success. On failure the shared
                    // failure status is paired with RC_RecustomizeFailure. The title is
                    // RC_ACTION_FWRECUSTOMIZATION throughout.
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_FWRECUSTOMIZATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_Status_Message;
                    aResultMsg = Rx_OperationTypeDescription.RC_ACTION_FWRECUST_ResultMessage;
                    break;
                // File validation reuses the RC_ACTION_FWRECUSTOMIZATION title, so the user sees
                // the same operation name as the recustomization itself. Only the status,
                // RC_Progress_FWREcust_Validation, marks this as the validation step. The result
                // line is also shared with the recustomization case above.
                case OperationTypeConstants.RC_ACTION_FWRECUSTOMIZATION_FILE_VALIDATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_FWRECUSTOMIZATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Progress_FWREcust_Validation;
                    aResultMsg = Rx_OperationTypeDescription.RC_ACTION_FWRECUST_ResultMessage;
                    break;
            }

        }

        /// <summary>
        /// Sets the texts shown once the operation has finished successfully. The parameter rules
        /// are the same as in SetUpProgress: the arguments must be assigned first, a matched case
        /// overwrites all three, and an unmatched code changes none.
        /// </summary>
        public static void SetUpSuccess(int aOpnModeCode, ref string aOpnMsg, ref string aStatusMsg, ref string aResultMsg)
        {
            // There is no default branch here either, so unlisted codes leave the caller's strings
            // untouched. RC_ACTION_FWRECUSTOMIZATION_FILE_VALIDATION has a progress and a failure
            // case but none in this method. The same holds for the profile-read codes,
            // RC_ACTION_TRANSACTION and RC_LOAD_FILE. A success call for any of them leaves the
            // texts from the earlier phase in place.
            switch (aOpnModeCode)
            {
                // On success every case sets all three strings. The status is
                // RC_Completed_StatusMessage unless a case names a dedicated status: firmware
                // upgrade, meter unlock, recustomization, firmware file upload, and the summator
                // literals.
                case OperationTypeConstants.RC_GET_LED_CONFIGURATION:
                    // Success cases write the title again with the same key the progress case
                    // used. The caller's title is therefore correct even if SetUpProgress was
                    // never called for this code, or if the variable was changed in between.
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_LED_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_LED_CONFIGURATION:
                    // Trace for an LED write: progress left RC_Configuring_Result_Message and the
                    // shared progress status. This case replaces them with
                    // RC_Configured_ResultMessage and RC_Completed_StatusMessage, and the title
                    // keeps the same key.
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_LED_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_MIDNIGHTSNAP_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_MIDNIGHTSNAP_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_MIDNIGHTSNAP_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_MIDNIGHTSNAP_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_LOADSURVEY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_LOADSURVEY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_LOADSURVEY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_LOADSURVEY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_GCOMMS_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_GCOMMS_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_GCOMMS_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_GCOMMS_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_PTIME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_PTIME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_PTIME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_PTIME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_EVTENABLE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_EVTENABLE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_EVTENABLE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_EVTENABLE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                // Here the combined holiday, DST and STOD GET case comes before its SET case, the
                // reverse of SetUpProgress. The same order holds in SetUpFailure, and in none of
                // them does the order affect matching.
                case OperationTypeConstants.RC_GET_HOLIDAY_DST_STOD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_HOLIDAY_DST_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_HOLIDAY_DST_STOD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_HOLIDAY_DST_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_HOLIDAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_HOLIDAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_HOLIDAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_HOLIDAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_DATACOMM_ENERGY_BILLING_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DATACOMM_ENERGY_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_DATACOMM_ENERGY_BILLING_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DATACOMM_ENERGY_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_TIMEADJSTMNT_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_TIMEADJSTMNT_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_TIMEADJSTMNT_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_TIMEADJSTMNT_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_SCALINGINFO_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_SCALINGINFO_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_SCALINGINFO_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_SCALINGINFO_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_IODEFINITION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_IODEFINITION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_IODEFINITION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_IODEFINITION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_DISPLAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DISPLAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_DISPLAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DISPLAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_CONFIGNAME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_CONFIGNAME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_CONFIGNAME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_CONFIGNAME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_BUTTON_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_BUTTON_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_BUTTON_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_BUTTON_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                // This success result is the open-connection one, matching the progress text for
                // the same code.
                case OperationTypeConstants.RC_GET_METERINFORMATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_METERINFORMATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_OpenConnection_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_DATACOMMUNICATION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DATACOMMUNICATION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_DATACOMMUNICATION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DATACOMMUNICATION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_BILLING_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_BILLING_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_ENERGY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_ENERGY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_ENERGY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_ENERGY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_PowerQuality_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_PowerQuality_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_PowerQuality_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_PowerQuality_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_STOD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_STOD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_DST_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DST_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_DST_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DST_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                // Read-all success uses the same completed result as the single reads. Once it
                // finishes, the result line no longer shows that all configuration was read; only
                // the title still does.
                case OperationTypeConstants.RC_GET_ALL_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_ALL_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                // Load configuration success uses a dedicated result, not
                // RC_Completed_ResultMessage, so it does not track changes to the generic
                // completed text.
                case OperationTypeConstants.RC_GET_LOAD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_LOAD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_LoadingConfiguration_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_IEC61850_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_IEC61850_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_IEC61850_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_IEC61850_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_MODBUSFAVORITE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_MODBUSFAVORITE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_MODBUSFAVORITE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_MODBUSFAVORITE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_UPLOAD_FIRMWAREFILE:
                    // File upload success sets RC_UPLOAD_FIRMWAREFILE_StatusMessage. That status
                    // differs both from the shared completed status and from the firmware upgrade
                    // status set by the case for RC_Firmware_Upgrade.
                    aOpnMsg = Rx_OperationTypeDescription.RC_UPLOAD_FIRMWAREFILE;
                    aStatusMsg = Rx_OperationTypeDescription.RC_UPLOAD_FIRMWAREFILE_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_GENERATE_CIDFILE_ResultMessage;
                    break;
                // CID file success keeps the shared completed status but has its own result line.
                case OperationTypeConstants.RC_GENERATE_CIDFILE:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GENERATE_CIDFILE;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_GENERATE_CIDFILE_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_PowerQualityEvent_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_PowerQualityEvent_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_PowerQualityEvent_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_PowerQualityEvent_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;

                case OperationTypeConstants.RC_GET_EN50160_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_EN50160_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_EN50160_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_EN50160_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                // Firmware upgrade success uses its own status,
                // RC_UPLOAD_FIRMWARE_UPGRADE_StatusMessage, instead of RC_Completed_StatusMessage.
                // Editing the shared completed status therefore does not reach this case.
                case OperationTypeConstants.RC_Firmware_Upgrade:
                    aOpnMsg = Rx_OperationTypeDescription.RC_Firmware_Upgrade;
                    aStatusMsg = Rx_OperationTypeDescription.RC_UPLOAD_FIRMWARE_UPGRADE_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_UPLOAD_FIRMWARE_UPGRADE_ResultMessage;
                    break; 
                // Offline, the upgrade only prepares the file; it has its own status and result.
                case (int)ConstantDeclaration.OperationType.RC_UPLOAD_FIRMWARE_UPGRADE_InProgress_OfflineMode:
                    // The offline-mode value comes from ConstantDeclaration.OperationType, not
                    // from OperationTypeConstants. It needs the (int) cast to act as a label in a
                    // switch over int, and a cast enum member is still a compile-time constant.
                    // Its value must differ from every other label here, or the build fails. The
                    // title reuses RC_Firmware_Upgrade, so online and offline success show the
                    // same operation name with a different status and result.
                    aOpnMsg = Rx_OperationTypeDescription.RC_Firmware_Upgrade;
                    aStatusMsg = Rx_OperationTypeDescription.RC_UPLOAD_FIRMWARE_UPGRADE_StatusMessage_OfflineMode;
                    aResultMsg = Rx_OperationTypeDescription.RC_UPLOAD_FIRMWARE_UPGRADE_ResultMessage_OfflineMode;
                    break;
                // Time set success uses the shared completed status with its own result line.
                case OperationTypeConstants.RC_ACTION_TIMESET:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_TIMESET;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ACTION_TIMESET_ResultMessage;
                    break;
                // Ethernet success uses the shared completed status and a dedicated result line.
                case OperationTypeConstants.RC_ACTION_EthernetConfiguration:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_EthernetConfiguration;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ACTION_EthernetConfiguration_ResultMessage;
                    break;
                // Diagnostics log success pairs the shared completed status with
                // RC_ACTION_FTPDIAGNOSTICS_LOG_ResultMessage. The title key stays the one used
                // while the action ran.
                case OperationTypeConstants.RC_ACTION_FTPDIAGNOSTICS_LOG:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_FTPDIAGNOSTICS_LOG;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ACTION_FTPDIAGNOSTICS_LOG_ResultMessage;
                    break;
                // The result line here is the same one used while in progress and on failure. Only
                // the status distinguishes success.
                case OperationTypeConstants.RC_ACTION_FTPSSHPSW:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_FTPSSHPSW;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_SSH_ResultMessage; 
                    break;
                // Summator texts are literals in this phase as well. "Completed..." here stands in
                // for RC_Completed_StatusMessage and does not follow it if that resource changes.
                case OperationTypeConstants.RC_GET_Summator_CONFIGURATION:
                    // The summator result literals differ between read and write: "Parameters
                    // reading Completed Successfully" for GET and "Parameters configured
                    // successfully..." for SET. A change to RC_Completed_ResultMessage or
                    // RC_Configured_ResultMessage does not reach them.
                    aOpnMsg = "Get Summator Configuration";
                    aStatusMsg = "Completed...";
                    aResultMsg = "Parameters reading Completed Successfully";
                    break;
                case OperationTypeConstants.RC_SET_Summator_CONFIGURATION:
                    aOpnMsg = "Set Summator Configuration";
                    aStatusMsg = "Completed...";
                    aResultMsg = "Parameters configured successfully...";
                    break;
                case OperationTypeConstants.RC_GET_IEEE519_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_IEEE519_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Completed_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_IEEE519_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_IEEE519_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Completed_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_Configured_ResultMessage;
                    break;
                // Unlock success is one of the few cases with its own status,
                // RC_ACTION_Meterulock_Success_Status, instead of RC_Completed_StatusMessage. The
                // key name is used exactly as it exists in the resource class.
                case OperationTypeConstants.RC_ACTION_METER_UNLOCK:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_METER_UNLOCK;
                    aStatusMsg = Rx_OperationTypeDescription.RC_ACTION_Meterulock_Success_Status;
                    aResultMsg = Rx_OperationTypeDescription.RC_ACTION_MeterUnlock_SuccessResultMessage;
                    break;
                // Recustomization success has its own status and result resources rather than the
                // shared completed ones.
                case OperationTypeConstants.RC_ACTION_FWRECUSTOMIZATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_FWRECUSTOMIZATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_ACTION_FWRECUSTOMIZATION_Success_Status;
                    aResultMsg = Rx_OperationTypeDescription.RC_ACTION_FWRECUSTOMIZATION_ResultMessage;
                    break;
            }
        }

        /// <summary>
        /// Sets the texts shown when the operation failed. Every resource-backed case here uses
        /// RC_Failure_StatusMessage as the status, so the result line is the only place one failure
        /// is told apart from another. The literal-text cases carry their own "Failed..." status
        /// instead.
        /// </summary>
        public static void SetUpFailure(int aOpnModeCode, ref string aOpnMsg, ref string aStatusMsg, ref string aResultMsg)
        {
            // This switch lists more codes than the other two. The profile reads,
            // RC_ACTION_TRANSACTION and RC_LOAD_FILE appear only here. Because there is no
            // default, a failing operation whose code is missing still shows the progress or
            // earlier texts the caller last held, not a failure message.
            switch (aOpnModeCode)
            {
                // Each case writes a title, the shared failure status and a result line. For
                // configuration pairs, the result line is the reading or configuring failure,
                // chosen by the GET or SET half of the code.
                case OperationTypeConstants.RC_GET_LED_CONFIGURATION:
                    // Trace for a failed LED read: the title stays the LED GET text, the status
                    // becomes RC_Failure_StatusMessage and the result
                    // RC_ReadingFailure_ResultMessage. The method takes no error detail, so these
                    // three strings cannot say why the operation failed.
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_LED_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_LED_CONFIGURATION:
                    // A failed write shows RC_ConfiguringFailure_ResultMessage, the same text for
                    // every configuration write. The title is therefore the only line that names
                    // the area whose write failed.
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_LED_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_MIDNIGHTSNAP_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_MIDNIGHTSNAP_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_MIDNIGHTSNAP_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_MIDNIGHTSNAP_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_LOADSURVEY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_LOADSURVEY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_LOADSURVEY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_LOADSURVEY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_GCOMMS_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_GCOMMS_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_GCOMMS_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_GCOMMS_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_PTIME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_PTIME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_PTIME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_PTIME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_EVTENABLE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_EVTENABLE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_EVTENABLE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_EVTENABLE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_HOLIDAY_DST_STOD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_HOLIDAY_DST_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_HOLIDAY_DST_STOD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_HOLIDAY_DST_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_HOLIDAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_HOLIDAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_HOLIDAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_HOLIDAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_DATACOMM_ENERGY_BILLING_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DATACOMM_ENERGY_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_DATACOMM_ENERGY_BILLING_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DATACOMM_ENERGY_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_TIMEADJSTMNT_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_TIMEADJSTMNT_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_TIMEADJSTMNT_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_TIMEADJSTMNT_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_SCALINGINFO_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_SCALINGINFO_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_SCALINGINFO_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_SCALINGINFO_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_IODEFINITION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_IODEFINITION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_IODEFINITION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_IODEFINITION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_DISPLAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DISPLAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_DISPLAY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DISPLAY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_CONFIGNAME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_CONFIGNAME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_CONFIGNAME_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_CONFIGNAME_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_BUTTON_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_BUTTON_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_BUTTON_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_BUTTON_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                // This failure result is the open-connection failure text, not the generic reading
                // failure.
                case OperationTypeConstants.RC_GET_METERINFORMATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_METERINFORMATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_OpenConnection_Fail_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_DATACOMMUNICATION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DATACOMMUNICATION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_DATACOMMUNICATION_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DATACOMMUNICATION_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_BILLING_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_BILLING_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_BILLING_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_ENERGY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_ENERGY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_ENERGY_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_ENERGY_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_PowerQuality_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_PowerQuality_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_PowerQuality_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_PowerQuality_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_STOD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_STOD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_STOD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_DST_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_DST_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_DST_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_DST_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                // A failed read-all reports one failure for the whole run. The method receives one
                // code, so it cannot name which part of the configuration failed to read.
                case OperationTypeConstants.RC_GET_ALL_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_ALL_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                // Load configuration failure has a dedicated result line, unlike the other GET
                // codes, which share RC_ReadingFailure_ResultMessage.
                case OperationTypeConstants.RC_GET_LOAD_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_LOAD_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_GET_LOAD_CONFIGURATION_Fail_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_IEC61850_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_IEC61850_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_IEC61850_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_IEC61850_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_MODBUSFAVORITE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_MODBUSFAVORITE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_MODBUSFAVORITE_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_MODBUSFAVORITE_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                // This failure result is specific to the firmware file upload.
                case OperationTypeConstants.RC_UPLOAD_FIRMWAREFILE:
                    // The upload's failure uses the shared failure status, unlike its success
                    // case, which has a status of its own. After a failure, the result line
                    // RC_UploadFirmware_Fail_ResultMessage is what identifies the upload.
                    aOpnMsg = Rx_OperationTypeDescription.RC_UPLOAD_FIRMWAREFILE;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_UploadFirmware_Fail_ResultMessage;
                    break;
                // CID file failure has a dedicated result line rather than the generic reading or
                // configuring failure.
                case OperationTypeConstants.RC_GENERATE_CIDFILE:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GENERATE_CIDFILE;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_GENERATE_CIDFILE_Fail_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_PowerQualityEvent_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_PowerQualityEvent_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_PowerQualityEvent_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_PowerQualityEvent_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_GET_EN50160_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_EN50160_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_EN50160_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_EN50160_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                // The profile-read codes appear only in this method. Their titles come from
                // differently named resources, RC_Read_InstantaneousProfile, RC_Read_*_Message and
                // RC_*Profile_Message, so the key does not follow the code name. All five share
                // RC_ProfileReadingFailure_ResultMessage as the result line.
                case OperationTypeConstants.RC_READ_INSTANTANEOUSPROFILE:
                    // The title key RC_Read_InstantaneousProfile has no _Message suffix, unlike
                    // the energy and event profile keys that follow.
                    // (int)OperationTypes.READ_INSTANT_PARAMETERS selects this case, because that
                    // enum member takes this constant as its value.
                    aOpnMsg = Rx_OperationTypeDescription.RC_Read_InstantaneousProfile;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ProfileReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_READ_ENERGYPROFILE:
                    // RC_READ_ENERGYPROFILE is a different label from RC_GET_ENERGY_CONFIGURATION
                    // in this same switch, so the two values differ. A failed energy profile read
                    // shows the profile reading failure. A failed energy configuration read shows
                    // the generic reading failure.
                    aOpnMsg = Rx_OperationTypeDescription.RC_Read_EnergyProfile_Message;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ProfileReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_READ_EVENTPROFILE:
                    // The event profile read is a separate code from the event enable
                    // configuration pair. Its title key is RC_Read_EventProfile_Message, and its
                    // result is the profile reading failure shared by all five profile reads.
                    aOpnMsg = Rx_OperationTypeDescription.RC_Read_EventProfile_Message;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ProfileReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_READ_BILLINGPROFILE:
                    // The billing profile title key drops the Read_ part and is
                    // RC_BillingProfile_Message. RC_READ_BILLINGPROFILE and
                    // RC_GET_BILLING_CONFIGURATION are separate labels with separate texts.
                    aOpnMsg = Rx_OperationTypeDescription.RC_BillingProfile_Message;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ProfileReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_READ_LOADSURVEYPROFILE:
                    // This case also serves GetRl_LoadSurveyData and GetRl_LoadSurveySIPInterval,
                    // since both equal RC_READ_LOADSURVEYPROFILE. A failed SIP interval read
                    // therefore shows the load survey profile title and the profile reading
                    // failure, not a message about the interval.
                    aOpnMsg = Rx_OperationTypeDescription.RC_LoadSurveyProfile_Message;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ProfileReadingFailure_ResultMessage;
                    break;
                // Firmware upgrade failure keeps the shared failure status and uses
                // RC_UPLOAD_FIRMWARE_Failure_ResultMessage as its result.
                case OperationTypeConstants.RC_Firmware_Upgrade:
                    aOpnMsg = Rx_OperationTypeDescription.RC_Firmware_Upgrade;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_UPLOAD_FIRMWARE_Failure_ResultMessage;
                    break;
                // Time set failure uses RC_ACTION_TIMESET_Failure_ResultMessage.
                case OperationTypeConstants.RC_ACTION_TIMESET:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_TIMESET;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ACTION_TIMESET_Failure_ResultMessage;
                    break;
                // Ethernet failure result is RC_ACTION_EthernetConfiguration_FailResultMessage.
                case OperationTypeConstants.RC_ACTION_EthernetConfiguration:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_EthernetConfiguration;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ACTION_EthernetConfiguration_FailResultMessage;
                    break;
                case OperationTypeConstants.RC_ACTION_FTPDIAGNOSTICS_LOG:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_FTPDIAGNOSTICS_LOG;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ACTION_FTPDIAGNOSTICS_LOG_ResultMessage;
                    break;
                // The result line again matches progress and success. RC_Failure_StatusMessage is
                // the only sign of failure here.
                case OperationTypeConstants.RC_ACTION_FTPSSHPSW:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_FTPSSHPSW;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_SSH_ResultMessage;
                    break;
                case OperationTypeConstants.RC_ACTION_TRANSACTION:
                    // RC_ACTION_TRANSACTION takes its title from the resource class and has a case
                    // only in this method. While a transaction runs, and after it succeeds, the
                    // caller's strings stay as they were.
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_TRANSACTION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ACTION_TIMESET_Failure_ResultMessage;
                    break;
                // RC_LOAD_FILE has a case only in this method, so opening a file shows texts only
                // when it fails. Its texts are literals rather than resource entries.
                case OperationTypeConstants.RC_LOAD_FILE:
                    // "Open File" is a title used only here. The status literal "Failed..." is the
                    // same text the summator failure cases write, and it is separate from
                    // RC_Failure_StatusMessage.
                    aOpnMsg = "Open File";
                    aStatusMsg = "Failed...";
                    aResultMsg = "File open action failed...";
                    break;
                // The summator failure texts are literals, as in the other two methods. The status
                // "Failed..." is written out here and is separate from RC_Failure_StatusMessage.
                case OperationTypeConstants.RC_GET_Summator_CONFIGURATION:
                    // Trace for a failed summator read: "Get Summator Configuration", then
                    // "Failed...", then "Reading Parameters action failed...". The summator read
                    // and write share the status literal and differ in title and result.
                    aOpnMsg = "Get Summator Configuration";
                    aStatusMsg = "Failed...";
                    aResultMsg = "Reading Parameters action failed...";
                    break;
                case OperationTypeConstants.RC_SET_Summator_CONFIGURATION:
                    aOpnMsg = "Set Summator Configuration";
                    aStatusMsg = "Failed...";
                    aResultMsg = "Configuring Parameters action failed...";
                    break;
                case OperationTypeConstants.RC_GET_IEEE519_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_GET_IEEE519_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ReadingFailure_ResultMessage;
                    break;
                case OperationTypeConstants.RC_SET_IEEE519_CONFIGURATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_SET_IEEE519_CONFIGURATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
                // Both recustomization codes map to RC_RecustomizeFailure, so their failure texts
                // cannot differ unless one of these cases changes.
                case OperationTypeConstants.RC_ACTION_FWRECUSTOMIZATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_FWRECUSTOMIZATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_RecustomizeFailure;
                    break;
                // Validation failure reuses both the recustomization title and
                // RC_RecustomizeFailure. A failed validation and a failed recustomization
                // therefore look identical to the user, and changing either resource text changes
                // both.
                case OperationTypeConstants.RC_ACTION_FWRECUSTOMIZATION_FILE_VALIDATION:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_FWRECUSTOMIZATION;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_RecustomizeFailure;
                    break;
                // Unlock failure uses the shared failure status. Its result line is one of the
                // generic configuring texts, so editing that resource also changes the unlock
                // failure message.
                case OperationTypeConstants.RC_ACTION_METER_UNLOCK:
                    aOpnMsg = Rx_OperationTypeDescription.RC_ACTION_METER_UNLOCK;
                    aStatusMsg = Rx_OperationTypeDescription.RC_Failure_StatusMessage;
                    aResultMsg = Rx_OperationTypeDescription.RC_ConfiguringFailure_ResultMessage;
                    break;
            }
        }
    }
}
