/*
 * Fills the persistent-time section of the configuration data. AssignSectionOptions creates a new
 * options object, resolves the section info and supported sub-section list, reads the limits and
 * starting times, then calls the sub-section helpers only for sub-sections that are listed. Last
 * it builds one default record per persistent-time event already held in the data. Each helper has
 * its own try block, so a failure in one is logged and the rest of the section still gets filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using PririNo;
using Spark.Extensions;
using ZalviLin;

namespace BriviNex.OptionProvider
{
    public class OptPtimeProvider : Interface.IOptionProvider
    {
        private const int SS1 = 1;
        private const int SS2 = 2;

        /// <summary>
        /// Assigns the first sub section options from the sub section master
        /// </summary>
        /// <param name="AObjCfgData">Config data</param>
        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The position of 1 in the supported list is used to index the sub-section master
                // list, so both must be in the same order; the caller only calls this when 1 is
                // listed.
                int LSubSec1Index = AObjCfgData.FObjPtimeData.FObjOptions.FlistSubSecSupp.IndexOf(1);
                List<ConfigurationData.OptionMaster> LObjListOptionMaster = AObjCfgData.FObjPtimeData.FObjSectionInfo.FObjListStructSubSectionMaster[LSubSec1Index].FObjListOptionMaster;
                AObjCfgData.FObjPtimeData.FObjOptions.FSS1EventMaskSup = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.PTIMEOPTIONS.PTIME_BITMSK_SS1);
                AObjCfgData.FObjPtimeData.FObjOptions.FSS1PtimeTypeSup = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.PTIMEOPTIONS.PTIME_PTYPE_SS1);
                // The three sub-section 1 flags are read by their option constants from that
                // sub-section's option master.
                AObjCfgData.FObjPtimeData.FObjOptions.FSS1PtimeAlarmSup = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.PTIMEOPTIONS.PTIME_ALARM_EVT_SS1); ;
            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptPtimeProvider", "AssignFirstSubSection - On Exe: " + LObjECp.Message);
            }

        }

        /// <summary>
        /// Assigns the second sub section options from the sub section master
        /// </summary>
        /// <param name="AObjCfgData">Config data</param>
        private void AssignSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Same position mapping as for sub-section 1, here for sub-section 2.
                int LSubSec2Index = AObjCfgData.FObjPtimeData.FObjOptions.FlistSubSecSupp.IndexOf(2);
                List<ConfigurationData.OptionMaster> LObjListOptionMaster = AObjCfgData.FObjPtimeData.FObjSectionInfo.FObjListStructSubSectionMaster[LSubSec2Index].FObjListOptionMaster;

                // Occurrence and restoration support flags come from sub-section 2.
                AObjCfgData.FObjPtimeData.FObjOptions.FSS2PtimeOcc = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.PTIMEOPTIONS.PTIME_OCCURRENCE_SS2);
                AObjCfgData.FObjPtimeData.FObjOptions.FSS2RtimeOcc = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.PTIMEOPTIONS.PTIME_RESTORATION_SS2);

            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptPtimeProvider", "AssignSecondSubSection - On Exe: " + LObjECp.Message);
            }
        }

        /// <summary>
        /// Assigns the section options for this section
        /// </summary>
        /// <param name="AObjCfgData">Config data</param>
        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {

                // The options object is created first because the next steps and both helpers
                // write into it.
                AObjCfgData.FObjPtimeData.FObjOptions = new ConfigurationData.PtimeOptions();
                AObjCfgData.FObjPtimeData.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.EVENTS, (int)ConstantDeclaration.SectionNames.PERSISTENTTIME);
                AObjCfgData.FObjPtimeData.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjPtimeData.FObjSectionInfo);

                AObjCfgData.FObjPtimeData.ObjPTimeEventLimits = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.PersistentTimeEvent);
                // Persistent and restoration time use the same PTIMELIMIT definition, read twice
                // into separate fields.
                AObjCfgData.FObjPtimeData.FLimRecPTime = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.PTIMELIMIT);
                // Persistent and restoration time both start from the same fixed DateTime value.
                AObjCfgData.FObjPtimeData.FPersistentTime = new DateTime(2011, 1, 1, 1, 0, 5);

                AObjCfgData.FObjPtimeData.FLimRecRTime = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.PTIMELIMIT);
                AObjCfgData.FObjPtimeData.FRestorationTime = new DateTime(2011, 1, 1, 1, 0, 5);

                // Each sub-section is assigned only when its number is listed; the checks run
                // after the list is set, and sub-section 1 is handled before 2.
                if (AObjCfgData.FObjPtimeData.FObjOptions.FlistSubSecSupp.IndexOf(1) >= 0)
                    AssignFirstSubSection(AObjCfgData);

                if (AObjCfgData.FObjPtimeData.FObjOptions.FlistSubSecSupp.IndexOf(2) >= 0)
                    AssignSecondSubSection(AObjCfgData);

                // Replaces the record list with one record per entry in FObjListPtimeEvts, named
                // from its FParameterName, with both times set to 10, the non-cumulative type text
                // and not selected. An empty event list gives an empty record list; a null one
                // makes Select throw, and the catch below logs it, leaving the old records in
                // place.
                AObjCfgData.FObjPtimeData.FObjPtimeRecord = (from obj in AObjCfgData.FObjPtimeData.FObjListPtimeEvts
                                                             select new ConfigurationData.PtimeRecord()
                                                             {
                                                                 FPtimeEvtName = obj.FParameterName,
                                                                 PTimeValue = 10,
                                                                 RTimeValue = 10,
                                                                 FPtimetypeinfo = "Non Cumulative Type",
                                                                 FIsSelected = false
                                                             }
                    ).AsEnumerable().ToList();
            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptPtimeProvider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }
        }
    }
}
