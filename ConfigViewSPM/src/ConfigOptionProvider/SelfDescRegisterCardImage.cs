/*
 * Declares the kinds of module card and the numeric identifiers of configuration sections, given
 * as hexadecimal codes.
 */
using System.Security.Cryptography;

namespace ConfigViewSPM.ConfigOptionProvider
{
    enum CardType
    {
        NoCard = 0,
        TwoPulseInputTwoPulseOutput = 1,
        TwoPulseInputTwoControlOutput = 2,
        /// <summary>
        /// Values do not follow declaration order: FourAnalogOutput is 4, while the card listed
        /// after it is 3.
        /// </summary>
        FourAnalogOutput = 4,
        OneAlarmOutputThreeControlOutput = 3,
    }

    enum SectionNumber
    {
        EnergyRegister = 0x0002,
        MaximumDemand = 0x0003,
        BillingDates = 0x0005,
        DSTDates = 0x0006,
        SurveyDefinition = 0x000A,
        GeneralCommunication = 0x000E,
        MetrologicalLED = 0x0011,
        EnergyChannelSnapshots = 0x0021,
        MultiLineDisplay = 0x0025,
        ModuleCardsInformation = 0x0026
    }
}
