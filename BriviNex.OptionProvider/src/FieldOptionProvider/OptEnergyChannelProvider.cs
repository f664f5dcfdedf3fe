/*
 * Fills the energy-channel options of a configuration. AssignSectionOptions, reached through
 * IOptionProvider, replaces the options object, resolves the energy section structure and its
 * limit ranges, and gets the list of supported subsection numbers. For each of subsections 1, 2,
 * 4, 5 and 7 found in that list, it then sets flags from that subsection's option definitions.
 * Each private helper finds its subsection's position in FlistSubSecSupp and uses that same
 * position to index FObjListStructSubSectionMaster, so the two lists must share order.
 * FlistSubSecSupp must be filled before any helper runs, and errors are logged rather than
 * rethrown, both in the helpers and in the outer method.
 */
#region Using directives

using System;
using System.Collections.Generic;
using Spark.Extensions;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using BriviNex.Interface;
using PririNo;
using ZalviLin;

#endregion

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    /// <summary>
    /// This class will assign all option available with energy channels
    /// </summary>
    public class OptEnergyChannelProvider : IOptionProvider
    {
        #region Private Constants

        /// <summary>
        /// Subsection numbers as they appear in FlistSubSecSupp; 3 and 6 have no constant and are
        /// not examined by this class.
        /// </summary>
        private const int SS1 = 1;
        private const int SS2 = 2;
        private const int SS4 = 4;
        private const int SS5 = 5;
        private const int SS7 = 7;

        #endregion

        #region Private Methods

        /// <summary>
        /// Assign the options from Subsection one to the corresponding variable
        /// </summary>
        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            // A failure here is logged and swallowed, so the caller moves on to the next
            // subsection and FIsEnergyChannelSupported keeps the value the fresh options object
            // gave it.
            try
            {
                // This is a position, not the subsection number: with FlistSubSecSupp = [1, 4, 7]
                // it is 0. The caller only calls in when 1 is present, so from that path -1 does
                // not reach the indexer below.
                int LIntSubSection = AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
                List<ConfigurationData.OptionMaster> LObjListOptionDef = AObjCfgData.FObjEnergyData.
                    FObjSectionInfo.FObjListStructSubSectionMaster[LIntSubSection].FObjListOptionMaster;

                AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyChannelSupported =
                    ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.ENERGYDEFOPTIONS.ENERGYCHN);
            }
            catch (Exception LObjException)
            {
                Logger.Log("OptEnergyChannelProvider", "AssignSectionOptions - On Exe: " + LObjException.Message);
            }
        }

        /// <summary>
        /// Assign the options from Subsection Two to the corresponding variable
        /// </summary>
        private void AssignSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Same lookup as for subsection 1; with FlistSubSecSupp = [1, 2, 7], SS2 gives
                // position 1, which selects the second subsection master entry.
                int LIntSubSection = AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(SS2);
                List<ConfigurationData.OptionMaster> LObjListOptionDef = AObjCfgData.FObjEnergyData.
                    FObjSectionInfo.FObjListStructSubSectionMaster[LIntSubSection].FObjListOptionMaster;

                // Each flag is looked up independently in the same option list; an exception
                // partway through keeps the flags already set and leaves the later ones at their
                // defaults.
                AObjCfgData.FObjEnergyData.FObjOptions.FIsActiveOptionSupported =
                    ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.ENERGYDEFOPTIONS.ACTIVEENENERGYQUAD);

                AObjCfgData.FObjEnergyData.FObjOptions.FIsApparentOptionSupported =
                    ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.ENERGYDEFOPTIONS.APPARENTENERGYQUAD);

                AObjCfgData.FObjEnergyData.FObjOptions.FIsNetActiveOptionSupported =
                    ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.ENERGYDEFOPTIONS.NETACTIVEENENERGYQUAD);

                AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveOptionSupported =
                    ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.ENERGYDEFOPTIONS.NETREACTIVEENENERGYQUAD);

                AObjCfgData.FObjEnergyData.FObjOptions.FIsApparentEnergyBifurcateExportImportSupported =
                    ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.ENERGYDEFOPTIONS.APPARENTENERGYEXPORT);

                AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveHighOptionSupported =
                    ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.ENERGYDEFOPTIONS.NETREACTIVEHIGHENERGY);

                AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveLowOptionSupported =
                    ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.ENERGYDEFOPTIONS.NETREACTIVELOWENERGY);
            }
            catch (Exception LObjException)
            {
                Logger.Log("OptEnergyChannelProvider", "AssignSectionOptions - On Exe: " + LObjException.Message);
            }
        }

        /// <summary>
        /// Assign the options from Subsection Four to the corresponding variable
        /// </summary>
        private void AssignFourthSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // With FlistSubSecSupp = [1, 4, 7], SS4 gives position 1, so
                // FObjListStructSubSectionMaster[1] supplies the option list.
                int LIntSubSection = AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(SS4);
                List<ConfigurationData.OptionMaster> LObjListOptionDef = AObjCfgData.FObjEnergyData.
                    FObjSectionInfo.FObjListStructSubSectionMaster[LIntSubSection].FObjListOptionMaster;

                AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingExtendedSupported =
                    ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.ENERGYDEFOPTIONS.ENERGYBILLINGEXTENDEDBITMASK);

            }
            catch (Exception LObjException)
            {
                Logger.Log("OptEnergyChannelProvider", "AssignFourthSubSection - On Exe: " + LObjException.Message);
            }
        }

        /// <summary>
        /// Assign the options from Subsection Seven to the corresponding variable
        /// </summary>
        private void AssignSeventhSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int LIntSubSection = AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(SS7);
                List<ConfigurationData.OptionMaster> LObjListOptionDef = AObjCfgData.FObjEnergyData.
                    FObjSectionInfo.FObjListStructSubSectionMaster[LIntSubSection].FObjListOptionMaster;

                AObjCfgData.FObjEnergyData.FObjOptions.FIsMDCSupported =
                    ConfigurationUtility.GetOptionSupported(LObjListOptionDef, (int)ConstantDeclaration.ENERGYDEFOPTIONS.MDCCONFIGURATION);
            }
            catch (Exception LObjException)
            {
                Logger.Log("OptEnergyChannelProvider", "AssignSeventhSubSection - On Exe: " + LObjException.Message);
            }
        }
        #endregion

        /// <summary>
        /// Assign all the option available with energy channels
        /// </summary>
        /// <param name="AObjCfgData"></param>
        void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            // Order matters here: the options object is recreated first so flags from any previous
            // call are cleared, the section info must exist before the supported list is derived
            // from it, and that list must exist before the subsection checks.
            try
            {
                AObjCfgData.FObjEnergyData.FObjOptions = new ConfigurationData.EnergyOptions();

                AObjCfgData.FObjEnergyData.FObjSectionInfo =
                    ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.ENERGYCHANNEL, (int)ConstantDeclaration.SectionNames.ENERGYCHANNEL);

                // Both the channel and billing limit ranges are read whichever subsections turn
                // out to be supported.
                AObjCfgData.FObjEnergyData.FSelEnergyLimits =
                    ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.EnergyDefChannelDef);

                AObjCfgData.FObjEnergyData.FSelEnergyBillingLimits =
                    ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.EnergyDefChannelforBilling);

                AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp =
                    ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjEnergyData.FObjSectionInfo);

                // IndexOf returns -1 when the subsection is absent, so each block runs only for
                // subsections that are listed.
                if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
                {
                    AssignFirstSubSection(AObjCfgData);
                }

                if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(SS2) >= 0)
                {
                    AssignSecondSubSection(AObjCfgData);
                }

                if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(SS4) >= 0)
                {
                    // Set before the helper runs, so it stays true even if the helper logs a
                    // failure.
                    AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected = true;
                    AssignFourthSubSection(AObjCfgData);
                }

                // Subsection 5 has no helper; it reads FObjListEnergyLimitsDef as already held in
                // the configuration data, rather than an option list from the subsection master.
                if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(SS5) >= 0)
                {
                    AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyLimitSelected = true;

                    AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyZeroVoltageLimitSupported =
                        ConfigurationUtility.GetLimitSupported(AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef, (int)ConstantDeclaration.ENERGYLIMITTYPE.Zero_Voltage_Limit);
                }

                if (AObjCfgData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf(SS7) >= 0)
                {
                    AssignSeventhSubSection(AObjCfgData);

                    // The MDC range is fetched only when subsection 7 is present, and the working
                    // MDC value starts at that range's default.
                    AObjCfgData.FObjEnergyData.FMDCLimitRange =
                        ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.ENERGYCHANNELMDCLIMIT);

                    AObjCfgData.FObjEnergyData.FMDCLimitValue = AObjCfgData.FObjEnergyData.FMDCLimitRange.FDefault;
                }
            }
            catch (Exception LObjException)
            {
                // Any exception here stops the remaining steps and only its message is logged; the
                // caller sees no error, and fields not yet assigned keep whatever they held.
                Logger.Log("OptEnergyChannelProvider", "AssignSectionOptions - On Exe: " + LObjException.Message);
            }
        }
    }
}
