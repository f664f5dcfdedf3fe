/*
 * Picks an option provider for a configuration section number and has it fill that section's
 * options in the shared configuration data. GetOptionsSupported runs a switch on the number,
 * stores the chosen provider in a field and then calls its AssignSectionOptions with the same data
 * object, so the provider's work happens inside this call. Each call creates a new provider
 * instance, and the field keeps only the one from the latest call.
 */
using VelriNex;
using BriviNex.OptionProvider.FieldOptionProvider;
using BriviNex.OptionProvider;
using BriviNex.OptionProvider.FactoryOptionProvider;

namespace BriviNex
{
    public class ConfigOptionProvider
    {
        /// <summary>
        /// Provider chosen by the most recent call. The default branch sets it to null, so a call
        /// with an unknown section number clears the previous provider rather than reusing it.
        /// </summary>
        private Interface.IOptionProvider IObj;

        /// <summary>
        /// Assigns the section options for the current section in the config data.
        /// </summary>
        /// <param name="AObjCfgData">Config data</param>
        /// <param name="ASectionNo">Current section no</param>
        public void GetOptionsSupported(Cfg_ConfigurationData AObjCfgData, int ASectionNo)
        {
            // Sections 9 and 40 share one provider. A section number with no case has no
            // provider, so no options are assigned for it.
            switch (ASectionNo)
            {
                // Cases are not in numeric order, but each number maps to exactly one provider, so
                // reordering them changes nothing; for example, section 14 selects
                // OptGCommsProvider.
                case 14:
                    IObj = new OptGCommsProvider();
                    break;
                case 10:
                    IObj = new OptLoadSurveyProvider();
                    break;
                case 33:
                    IObj = new OptEnergySnapProvider();
                    break;
                case 17:
                    IObj = new OptMetLEDProvider();
                    break;
                case 1:
                    IObj = new OptConfigNameProvider();
                    break;
                case 36:
                    IObj = new OptEvtEnableProvider();
                    break;
                case 30:
                    IObj = new OptPtimeProvider();
                    break;
                case 4:
                    IObj = new OptHolidayProvider();
                    break;
                case 13:
                    IObj = new OptDataCommunicationProvider();
                    break;
                case 18:
                    IObj = new OptTimeAdjustmentProvider();
                    break;
                case 6:
                    IObj = new OptDstDataProvider();
                    break;
                case 5:
                    IObj = new OptBillingDataProvider();
                    break;
                case 3:
                    IObj = new OptStodDataProvider();
                    break;
                case 2:
                    IObj = new OptEnergyChannelProvider();
                    break;
                case 7:
                    IObj = new OptIODefinitionProvider();
                    break;
                case 11:
                    IObj = new OptScalingInformationProvider();
                    break;
                case 9:
                case 40:
                    IObj = new OptDisplayInformationProvider();
                    break;
                // Sections 100 and 101 select providers whose AssignSectionOptions body is empty,
                // so choosing them leaves the configuration data as it was.
                case 100:
                    IObj = new OptFactoryModeDataProvider();
                    break;
                case 101:
                    IObj = new OptFactoryTamperLimitProvider();
                    break;
                case 8:
                    IObj = new OptButtonDataProvider();
                    break;
                case 12:
                    IObj = new OptPowerQuality();
                    break;
                case 42:
                    IObj = new OptIEC61850Provider();
                    break;
                case 43:
                    IObj = new OptPQEventDataProvider();
                    break;
                case 45:
                    IObj = new OptEN50160Provider();
                    break;
                // Section 126 uses a provider from the field namespace that only resolves section
                // info for the factory configuration section.
                case 126:
                    IObj = new OptFactoryConfigurationProvider();
                    break;
                case 47:
                    IObj = new OptSummatorConfigDataProvider();
                    break;
                case 46:
                    IObj = new OptIEEE519Provider();
                    break;
                default:
                    IObj = null;
                    break;


            }

            // The null check covers the default branch; without it an unknown section number would
            // raise a NullReferenceException here.
            if (IObj != null)
                IObj.AssignSectionOptions(AObjCfgData);

        }
    }

}
