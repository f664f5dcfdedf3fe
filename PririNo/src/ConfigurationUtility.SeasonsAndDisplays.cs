/*
 * Edits the in-memory configuration object in place: time-of-use segments per day type, season
 * start records, parameter selection flags from a bitmask, and the meter's display lists. Day-type
 * records are handled as minute ranges within a 0–1440 day. UpdateDayTypeRecord splits a segment
 * at a new end point, and DeleteDayTypeRecord merges a segment back into the one that precedes it.
 * MakeEnergyRegistersDisplays and MakeGraphicalParametersDisplays expand a display group's
 * template entries into one Display per channel and history slot, named from the
 * Get…DisplayNameByItemCode lookups plus a channel description, then replace the group's list. The
 * public display methods then add, insert, swap or remove entries in the per-parent lists of
 * FDicOfDisplayList. Every method catches its exceptions and only logs them, so a failed call
 * gives no signal beyond the log, and the getters fall back to null or an empty string.
 */
using Secure.Configuration;
using ObteVan;
using VelriNex;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VelriNex.ConfigurationData;

namespace PririNo
{
    /// <summary>
    /// Contains methods for modifying the configuration data objects
    /// </summary>
    public static partial class ConfigurationUtility
    {
        /// <summary>
        /// Update the DayTypeRecord for an import
        /// </summary>
        /// <param name="ObjRec">Record that will be updated</param>
        /// <param name="AObjCfgDate">Cfg_ConfigurationData</param>
        public static void UpdateDayTypeRecord(VelriNex.ConfigurationData.DayTypeRecord ObjRec, Cfg_ConfigurationData AObjCfgDate)
        {
            try
            {
                // Step one: the Update lambda copies ObjRec's FMDReg and FRateReg onto any segment
                // with the same day type, start and end minutes. When the segment already exists,
                // this is the only change made.
                AObjCfgDate.FObjStodData.FObjListDayTypeRecord.Where(dobj => dobj.FDayType == ObjRec.FDayType && dobj.FStartTimeMins == ObjRec.FStartTimeMins && dobj.FEndTimeMins == ObjRec.FEndTimeMins).AsEnumerable().Update(u =>
                                                                        {
                                                                            u.FMDReg = ObjRec.FMDReg;
                                                                            u.FRateReg = ObjRec.FRateReg;
                                                                        });
                // If a segment starts where ObjRec starts and ends at or before ObjRec's end,
                // ObjRec is not a narrower cut of it, so nothing is inserted. An exact match from
                // step one also lands here, which keeps an update from adding a duplicate segment.
                if (AObjCfgDate.FObjStodData.FObjListDayTypeRecord.Where(dobj => dobj.FDayType == ObjRec.FDayType && dobj.FStartTimeMins == ObjRec.FStartTimeMins && dobj.FEndTimeMins <= ObjRec.FEndTimeMins).AsEnumerable().ToList().Count() > 0)
                {
                    return;
                }

                // A day type with no segments yet can only be created with a segment spanning the
                // whole day, minutes 0 to 1440. Any other range for an unknown day type finds no
                // segment below and is dropped.
                if (AObjCfgDate.FObjStodData.FObjListDayTypeRecord.Where(row => row.FDayType == ObjRec.FDayType).AsEnumerable().Count() == 0 && ObjRec.FStartTimeMins == 0 && ObjRec.FEndTimeMins == 1440)
                {
                    // The full-day segment is appended at the end of the list.
                    AObjCfgDate.FObjStodData.FObjListDayTypeRecord.Add(ObjRec); return;
                }
                // What remains is the split case: a segment of this day type that shares ObjRec's
                // start and, given the check above, ends after ObjRec's end.
                var objListTOU = AObjCfgDate.FObjStodData.FObjListDayTypeRecord.Where(dobj => dobj.FDayType == ObjRec.FDayType && dobj.FStartTimeMins == ObjRec.FStartTimeMins);

                // No segment begins at ObjRec's start, so a range that starts inside an existing
                // segment is ignored rather than inserted.
                if (objListTOU.AsEnumerable().ToList().Count == 0) { return; }
                DayTypeRecord ObjTOUIndex = objListTOU.AsEnumerable().First();
                // Worked example: with one segment 0–1440 and ObjRec 0–600, the existing segment
                // is moved to start at 600 and ObjRec goes in front of it. The result is 0–600
                // then 600–1440 in list order. ObjRec itself is stored, not a copy.
                ObjTOUIndex.FStartTimeMins = ObjRec.FEndTimeMins;
                // The index is found after the start change; inserting there places the new
                // segment directly before the segment it was cut from.
                int AIndex = AObjCfgDate.FObjStodData.FObjListDayTypeRecord.IndexOf(ObjTOUIndex);
                AObjCfgDate.FObjStodData.FObjListDayTypeRecord.Insert(AIndex, ObjRec);
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the list may already hold the register values
                // written in step one.
                Logger.Log("ConfigurationUtility", "UpdateDayTypeRecord :" + ex.Message);
            }
        }

        /// <summary>
        /// Delete a specific day type record from the configuration data
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="AIndex">index of the day type record</param>
        public static void DeleteDayTypeRecord(Cfg_ConfigurationData AObjCfgData, int AIndex)
        {
            try
            {
                // An index outside the list throws here and is only logged.
                DayTypeRecord dr = AObjCfgData.FObjStodData.FObjListDayTypeRecord[AIndex];
                List<DayTypeRecord> objTOUList = AObjCfgData.FObjStodData.FObjListDayTypeRecord.Where(obj => obj.FDayType == dr.FDayType).AsEnumerable().ToList();
                // When dr is the only segment of its day type, it is kept if it sits at index 0 of
                // the whole list. It is removed only if it is the last entry of the whole list,
                // and kept anywhere else.
                if (objTOUList.Count == 1)
                {
                    if (AIndex == 0)
                        return;
                    if (AIndex + 1 == AObjCfgData.FObjStodData.FObjListDayTypeRecord.Count)
                        AObjCfgData.FObjStodData.FObjListDayTypeRecord.Remove(dr);
                    return;
                }
                // Otherwise the code looks for the segment of the same day type that ends where dr
                // starts, which is its predecessor in time.
                objTOUList = AObjCfgData.FObjStodData.FObjListDayTypeRecord.Where(obj => obj.FDayType == dr.FDayType && obj.FEndTimeMins == dr.FStartTimeMins).AsEnumerable().ToList();
                if (objTOUList.Count == 0)
                    return;
                // Merge: the predecessor absorbs dr's range before dr is removed, so the day stays
                // covered. Example: with 0–600 and 600–1440, deleting 600–1440 leaves a single
                // 0–1440 segment. Deleting 0–600 finds nothing ending at 0 and changes nothing.
                objTOUList[0].FEndTimeMins = dr.FEndTimeMins;
                AObjCfgData.FObjStodData.FObjListDayTypeRecord.Remove(dr);
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "DeleteDayTypeRecord :" + ex.Message);
            }
        }

        /// <summary>
        /// Selects the parameter in the list based on the mask value received from configuration file
        /// </summary>
        /// <param name="AListParam">Parameter list object</param>
        /// <param name="AMask">HistoryTypeMask,LSTypeMask and SnapshotTypeMask</param>
        public static void AssignSelectedParameterByMask(List<Cfg_Parameters> AListParam, uint AMask)
        {
            try
            {
                // Bit n of AMask selects the parameter whose FParameterCode is n. For example, a
                // mask of 5 (binary 101) selects codes 0 and 2. C# masks a uint shift count to its
                // low five bits, so only codes 0 to 31 map to distinct bits.
                AListParam.Where(d => ((AMask >> d.FParameterCode) & 1) == 1).AsEnumerable().Update(e =>
                {
                    e.FIsSelected = true;
                });
                // The second pass clears every parameter the first pass did not set, so earlier
                // selections never survive a new mask.
                AListParam.Where(d => !(((AMask >> d.FParameterCode) & 1) == 1)).AsEnumerable().Update(e =>
                {
                    e.FIsSelected = false;
                });
            }
            catch (Exception ex)
            {

                Spark.Extensions.Logger.Log("ConfigurationUtility", "AssignSelectedParameterByMask :" + ex.Message);
            }
        }

        /// <summary>
        /// Updates the season record,if no season record exists for the date then inserts the record into configurationdata
        /// </summary>
        /// <param name="ObjSeasonRecord">season Record</param>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="ADOWArray">DOWArray</param>
        public static void UpdateSeasonRecord(VelriNex.ConfigurationData.SeasonRecord ObjSeasonRecord, Cfg_ConfigurationData AObjCfgData,bool [] ADOWArray)
        {
            try
            {
                // Seasons are matched on day and month only; the year of FSeasonDate is ignored.
                // For example, a record for 1 April of any year updates an existing 1 April
                // season.
                IEnumerable<SeasonRecord> objSeason = AObjCfgData.FObjStodData.FObjListSeasonRecord.Where(obj => obj.FSeasonDate.Date.Day == ObjSeasonRecord.FSeasonDate.Day && obj.FSeasonDate.Date.Month == ObjSeasonRecord.FSeasonDate.Month);
                if (objSeason.AsEnumerable().Count() == 0)
                {
                    // For a new season date, the record is appended and the whole list is
                    // re-sorted by month and day. The fixed year 1988 is a leap year, so a 29
                    // February date still builds a valid DateTime for the sort key.
                    AObjCfgData.FObjStodData.FObjListSeasonRecord.Add(ObjSeasonRecord);
                    List<SeasonRecord> QAOBJSeason = AObjCfgData.FObjStodData.FObjListSeasonRecord.OrderBy(si => new DateTime(1988, (int)si.FSeasonDate.Month, (int)si.FSeasonDate.Day)).ToList<VelriNex.ConfigurationData.SeasonRecord>();
                    // The property receives a new list object, so a reference to the old list held
                    // elsewhere no longer reflects the season records.
                    AObjCfgData.FObjStodData.FObjListSeasonRecord = QAOBJSeason.AsEnumerable().ToList();
                }
                else
                {
                    // For an existing season, FDOWType is always copied, but each weekday's day
                    // type is copied only where its flag is set. ADOWArray is read Monday (0) to
                    // Sunday (6) and needs at least seven entries, since a shorter array throws
                    // and is only logged. On insertion, ADOWArray is not read at all.
                    objSeason.AsEnumerable().Update(u =>
                    {
                        u.FDOWType = ObjSeasonRecord.FDOWType;
                        if (ADOWArray[0])
                        {
                            u.FMonDayType = ObjSeasonRecord.FMonDayType;
                        }
                        if (ADOWArray[1])
                        {
                            u.FTueDayType = ObjSeasonRecord.FTueDayType;
                        }
                        if (ADOWArray[2])
                        {
                            u.FWedDayType = ObjSeasonRecord.FWedDayType;
                        }
                        if (ADOWArray[3])
                        {
                            u.FThuDayType = ObjSeasonRecord.FThuDayType;
                        }
                        if (ADOWArray[4])
                        {
                            u.FFriDayType = ObjSeasonRecord.FFriDayType;
                        }
                        if (ADOWArray[5])
                        {
                            u.FSatDayType = ObjSeasonRecord.FSatDayType;
                        }
                        if (ADOWArray[6])
                        {
                            u.FSunDayType = ObjSeasonRecord.FSunDayType;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "UpdateSeasonRecord :" + ex.Message);
            }
        }

        #region Code related to Display tab

        /// <summary>
        /// get display name
        /// </summary>
        /// <param name="AGroupNo">Display group number</param>
        /// <returns>returns the displayname based on groupno</returns>
        private static string GetInitDisplayName(int AGroupNo)
        {
            // Group numbers 4 to 8 map to a label prefix that ends in a space; any other group
            // number yields an empty string.
            string displayName = "";
            try
            {

                switch (AGroupNo)
                {
                    case 4://TOU Register
                        displayName = "TOU Reg ";
                        break;
                    case 5://MD Register
                        displayName = "MD Reg ";
                        break;
                    case 6://MD Time
                        displayName = "MD Time ";
                        break;
                    case 7://MD Date
                        displayName = "MD Date ";
                        break;
                    case 8://CMD Register
                        displayName = "CMD Reg ";
                        break;
                }
            }

            catch (Exception ex)
            {

                Spark.Extensions.Logger.Log("ConfigurationUtility", "GetInitDisplayName :" + ex.Message);
            }
            return displayName;
        }

        /// <summary>
        /// Get display name
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="AItemCode">display item code</param>
        /// <returns>Returns the display name based on Item Code</returns>
        private static string GetEnergyRegisterDisplayNameByItemCode(
                                                        Cfg_ConfigurationData AObjCfgData, int AItemCode)
        {
            string displayName = "";
            try
            {
                // Unlisted item codes yield an empty string. Code 5 depends on DLMSMeterType:
                // types 1 and 4 get the Logger 1 label, all others the plain SIP label.
                switch (AItemCode)
                {
                    case 0:
                        displayName = "Energy Reg";
                        break;
                    case 4:
                        displayName = "High Resolution Energy Reg";
                        break;
                    case 5:
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 1 ||
                            AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                        {
                            displayName = "SIP (Logger 1) Energy Reg";
                        }
                        else
                        {
                            displayName = "SIP Energy Reg";
                        }
                        break;
                    case 6:
                        displayName = "Snapshot Energy Reg";
                        break;
                    case 9:
                        displayName = "Consumption Energy Reg";
                        break;
                    case 10:
                        displayName = "SIP (Logger 2) Energy Reg";
                        break;
                }
            }
            catch (Exception ex)
            {

                Spark.Extensions.Logger.Log("ConfigurationUtility",  "GetEnergyRegisterDisplayNameByItemCode :" + ex.Message);
            }
            return displayName;
        }

        /// <summary>
        /// Make energy register displays like :Current Energy_Reg Rate4
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="Aindex">index of the display group</param>
        private static void MakeEnergyRegistersDisplays(Cfg_ConfigurationData AObjCfgData, int Aindex)
        {
            try
            {
                // The group's current entries act as templates. Each is expanded into concrete
                // displays in a new list, and the group's list is replaced only after the loop, so
                // an exception midway leaves the group unchanged.
                int ItemCode = 0;
                string displayName = "";
                string[] ArrExcludeChannels = null;
                string ChnlDescription=null;
                List<Display> CopyListCfgDisplay = new List<Display>();
                for (int i = 0; i < AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay.Count; i++)
                {
                    ItemCode = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay[i].FItemCode;

                    //SIP (Logger 2) registers are kept only for the CL meter variant
                    if (ItemCode == 10 &&
                       AObjCfgData.FObjHeaderData.FMeterVariantCode != MeterVariantCode.BM_CL)
                    {
                        continue;
                    }

                    // Only energy item codes 0, 4, 5, 6, 9 and 10 are expanded. Entries with any
                    // other item code are dropped from the rebuilt list, not carried over.
                    if (ItemCode != 0 && ItemCode !=  4 && ItemCode != 5 && ItemCode != 6 && ItemCode != 9
                        && ItemCode!= 10)
                    {
                        continue;
                    }

                    //High resolution energy registers are shown for the current values only
                    bool currentOnly = ItemCode == 4;

                    // FType1Code is used as the channel count and FType2Code as the number of
                    // history slots for this template entry.
                    int type1Code = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay[i].FType1Code;
                    int type2Code = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay[i].FType2Code;
                    int GrpNo = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FGroupNo;
                    int HistType = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay[i].FHistoryTypeCode;
                    
                    // The exclusion list is reset for every entry. FExcludeChnlCode holds
                    // comma-separated one-based channel numbers compared as exact strings, so an
                    // entry such as " 2" does not exclude channel 2.
                    ArrExcludeChannels = null;
                    if (!string.IsNullOrEmpty(AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay[i].FExcludeChnlCode))
                        ArrExcludeChannels = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay[i].FExcludeChnlCode.Split(',');


                    displayName = GetEnergyRegisterDisplayNameByItemCode(AObjCfgData, ItemCode);
                    // Channels are counted from 1 here, but each Display stores them zero-based as
                    // j - 1.
                    for (int j = 1; j <= type1Code; j++)
                    {
                        if (ArrExcludeChannels != null && ArrExcludeChannels.Contains(j.ToString()))
                            continue;

                        //logger part of SIP exception handling
                        if ((ItemCode == 5 || ItemCode == 6 || ItemCode == 9) &&
                             AObjCfgData.FObjMasterConfig.DLMSMeterType == 3 &&
                             AObjCfgData.FObjHeaderData.FSummationTypeID == 2)
                        {
                                //SIP logger description
                                ChnlDescription = (GetEnergyDescriptionOfChannelNo(AObjCfgData.FObjEnergySnapData.FObjListParameters, j));
                        }
                        else
                        {
                            //Energy register description
                            ChnlDescription = (GetEnergyDescriptionOfChannelNo(AObjCfgData.FObjDisplayData.FObjListEnergyRecord, j));
                        }
                        // A channel with no description is skipped entirely, so the description
                        // lists decide which channels appear.
                        if (!string.IsNullOrEmpty(ChnlDescription))
                        {
                            // Worked example: take item 0 with two channels, FType2Code 3, history
                            // type 0 and both channels described. Each channel gives one Current
                            // display plus Hist 1 to Hist 3, eight in all. With history type 1 the
                            // Current ones are left out, giving six. Item 4 gives only one Current
                            // display per channel, two in all.
                            if (currentOnly || HistType == 0 || HistType == -1)
                            {
                                // The third argument is 0 for the current value and k for history
                                // k; the fourth is the zero-based channel; the last is -1.
                                Display objDisp = new Display(GrpNo,
                                                                ItemCode,
                                                                0,
                                                                j - 1,
                                                                -1);
                                objDisp.FDisplayName = "Current, " + displayName + ", " + ChnlDescription;
                                CopyListCfgDisplay.Add(objDisp);
                            }

                            if (!currentOnly)
                            {
                                for (int k = 1; k <= type2Code; k++)
                                {
                                    Display objDisp = new Display(GrpNo,
                                                                    ItemCode,
                                                                    k,
                                                                    j - 1,
                                                                    -1);
                                    objDisp.FDisplayName = "Hist " + k.ToString() + ", " + displayName + ", " 
                                                            + ChnlDescription;
                                    CopyListCfgDisplay.Add(objDisp);
                                }
                            }
                        }
                    }
                }

                // The old list is cleared before the new one takes its place, so any other holder
                // of that list object sees it emptied.
                AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay.Clear();
                AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay = CopyListCfgDisplay;
            }
            catch (Exception ex)
            {

                Spark.Extensions.Logger.Log("ConfigurationUtility", "MakeEnergyRegistersDisplays :" + ex.Message);
            }

        }

        /// <summary>
        /// Make graphical parameters displays like :Current Export Energy
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="Aindex">index of the display group</param>
        private static void MakeGraphicalParametersDisplays(Cfg_ConfigurationData AObjCfgData, int Aindex)
        {
            try
            {
                // As in the energy builder, the group's entries are rebuilt into a new list that
                // replaces the old one only at the end. Entries whose item code is outside 0 to 4
                // match no case and are dropped.
                int ItemCode = 0;
                string[] ArrExcludeChannels = null;
                string displayName = "";
                string ChnlDescription="";
                List<Display> CopyListCfgDisplay = new List<Display>();
                for (int i = 0; i < AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay.Count; i++)
                {
                    ItemCode = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay[i].FItemCode;
                    
                    switch (ItemCode)
                    {
                        // Items 0 and 1 are bar graphs expanded per channel, honouring the
                        // exclusion list and skipping channels with no description.
                        case 0:
                        case 1:
                            ArrExcludeChannels = null;
                            if (!string.IsNullOrEmpty(AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay[i].FExcludeChnlCode))
                                ArrExcludeChannels = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay[i].FExcludeChnlCode.Split(',');


                            displayName = GetGraphicalParameterDisplayNameByItemCode(AObjCfgData, ItemCode);
                            int GrpNo = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FGroupNo;
                            // FType1Code again serves as the channel count for this entry.
                            int type1Code = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay[i].FType1Code;
                            for (int j = 1; j <= type1Code; j++)
                            {
                                if (ArrExcludeChannels != null && ArrExcludeChannels.Contains(j.ToString()))
                                    continue;
                                // With DLMSMeterType 3 and summation type 2, descriptions come
                                // from dicLoggerData[1]. If that entry is missing, the exception
                                // leaves the group's list untouched.
                                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 3 &&
                                    AObjCfgData.FObjHeaderData.FSummationTypeID==2)
                                {
                                    ChnlDescription = (GetEnergyDescriptionOfChannelNo(AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam, j));
                                }
                                else
                                {
                                    ChnlDescription = (GetEnergyDescriptionOfChannelNo(AObjCfgData.FObjDisplayData.FObjListEnergyRecord, j));
                                }
                                if (!string.IsNullOrEmpty(ChnlDescription))
                                {
                                    Display objDisp = new Display(GrpNo,
                                                                    ItemCode,
                                                                    0,
                                                                    j - 1,
                                                                    -1);
                                    objDisp.FDisplayName = displayName + ", " + ChnlDescription;
                                    CopyListCfgDisplay.Add(objDisp);
                                }
                            }
                            break;
                        // Items 2 and 3 become one display each, with both type codes 0 and no
                        // channel expansion.
                        case 2:
                        case 3:
                            displayName = GetGraphicalParameterDisplayNameByItemCode(AObjCfgData, ItemCode);
                            Display objDisp1 = new Display(AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FGroupNo,
                                                            ItemCode,
                                                            0,
                                                            0,
                                                            -1);
                            objDisp1.FDisplayName = displayName;
                            CopyListCfgDisplay.Add(objDisp1);

                            break;

                        case 4:
                            //SIP Logger: Instant Voltage & Current waveform Diagram
                            displayName = GetGraphicalParameterDisplayNameByItemCode(AObjCfgData, ItemCode);
                            int sipGrpNo = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FGroupNo;
                            int sipChannelCount = AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay[i].FType1Code;
                            // One display per line, counted from 1. Unlike the other items, the
                            // channel is stored one-based (j, not j - 1), and no exclusion list or
                            // description lookup is used.
                            for (int j = 1; j <= sipChannelCount; j++)
                            {
                                ChnlDescription = "L" + j.ToString();
                                Display objDisp = new Display(sipGrpNo,
                                                                ItemCode,
                                                                0,
                                                                j,
                                                                -1);
                                // The label is "L" plus the line number followed by the name,
                                // whose leading space gives, for example, "L2 Voltage & Current
                                // Waveform Diagram".
                                objDisp.FDisplayName = ChnlDescription + displayName;
                                CopyListCfgDisplay.Add(objDisp);
                            }
                            break;
                    }
                }

                AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay.Clear();
                AObjCfgData.FObjDisplayData.FListGroupMaster[Aindex].FListDisplay = CopyListCfgDisplay;
            }
            catch (Exception ex)
            {

                Spark.Extensions.Logger.Log("ConfigurationUtility", "MakeEnergyRegistersDisplays :" + ex.Message);
            }

        }

        /// <summary>
        /// Get Graphical PArameter Display
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="AItemCode">display item code</param>
        /// <returns>Returns the display name based on Item Code</returns>
        private static string GetGraphicalParameterDisplayNameByItemCode
                                        (Cfg_ConfigurationData AObjCfgData, int AItemCode)
        {
            string displayName = "";
            try
            {
                // Code 0 depends on DLMSMeterType: types 1 and 4 get the Logger 1 label. Unlisted
                // codes return an empty string.
                switch (AItemCode)
                {
                    case 0:
                        
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 1 ||
                            AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                        {
                            displayName = "Logger 1 Bar Graph";
                        }
                        else
                        {
                            displayName = "Logger Bar Graph";
                        }
                        break;
                    case 1:
                        displayName = "Logger 2 Bar Graph";
                        break;
                    case 2:
                        displayName = "All phase Voltage & Current Phasor Diagram";
                        break;
                    case 3:
                        displayName = "All phase Voltage Waveform Diagram";
                        break;
                    case 4:
                        displayName = " Voltage & Current Waveform Diagram";
                        break;
                }
            }
            catch (Exception ex)
            {

                Spark.Extensions.Logger.Log("ConfigurationUtility", "GetGraphicalParameterDisplayNameByItemCode :" + ex.Message);
            }

            return displayName;

        }

        /// <summary>
        /// Returns the Display object 
        /// </summary>
        /// <param name="AObjCfgData">Objcfgdata</param>
        /// <param name="ObjDisp">Dislay Object</param>
        /// <returns>returns the display object</returns>
        public static Display GetDisplayObject(Cfg_ConfigurationData AObjCfgData, Display ObjDisp)
        {
            Display objDisp1 = null;
            try
            {
                // Finds the first group with the display's group number, then the first display in
                // it matching group, item and all three type codes. Either First call throws when
                // nothing matches; the exception is logged and null is returned, so callers must
                // check for null.
                objDisp1 = AObjCfgData.FObjDisplayData.FListGroupMaster.Where(row => row.FGroupNo == ObjDisp.FGroupNo)
                                    .AsEnumerable().First().FListDisplay.Where(row => row.FGroupNo == ObjDisp.FGroupNo
                                                                                && row.FItemCode == ObjDisp.FItemCode
                                                                                && row.FType1Code == ObjDisp.FType1Code
                                                                                && row.FType2Code == ObjDisp.FType2Code
                                                                                && row.FType3Code == ObjDisp.FType3Code).AsEnumerable().First();
            }
            catch (Exception ex)
            {

                Spark.Extensions.Logger.Log("ConfigurationUtility", "GetDisplayObject :" + ex.Message);
            }

            return objDisp1;
        }

        /// <summary>
        /// Adds all the displays from a display group.
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="AGroupno">Display group number</param>
        /// <param name="ParentIndex">parent index</param>
        /// <param name="ChildIndex">Child Index</param>
        public static void AddAllDisplaysFromGroup(VelriNex.Cfg_ConfigurationData AObjCfgData, int AGroupno, int ParentIndex, int ChildIndex)
        {
            try
            {
                // FirstOrDefault gives null for an unknown group number. The access below then
                // throws and is only logged, so nothing is added.
                GroupDisplay objGrpDisplay = AObjCfgData.FObjDisplayData.FListGroupMaster.
                                            Where(row => row.FGroupNo == AGroupno).
                                            AsEnumerable().FirstOrDefault();
                // ChildIndex -1 appends the group's displays; any other value inserts them
                // starting at that position. The same Display instances as in the group list are
                // added, not copies, unlike AddDisplayRecord.
                if (ChildIndex == -1)
                {
                    AObjCfgData.FObjDisplayData.FDicOfDisplayList[ParentIndex].AddRange(objGrpDisplay.FListDisplay);
                }
                else
                {
                    AObjCfgData.FObjDisplayData.FDicOfDisplayList[ParentIndex].InsertRange(ChildIndex, objGrpDisplay.FListDisplay);
                }
            }
            catch (Exception ex)
            {

                Spark.Extensions.Logger.Log("ConfigurationUtility", "AddAllDisplaysFromGroup :" + ex.Message);
            }

        }

        /// <summary>
        /// Swap a Display already configured.
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="ParentIndex">parent index</param>
        /// <param name="ChildIndex">Child Index</param>
        /// <param name="SwapPos">position to swap with</param>
        public static void SwapDisplay(Cfg_ConfigurationData AObjCfgData, int ParentIndex, int ChildIndex, int SwapPos)
        {
            try
            {
                Display objDisp = null;
                // A three-step swap within one parent list. Both indexes are read before anything
                // is written, so an out-of-range index throws, is logged and leaves the list as it
                // was.
                objDisp = AObjCfgData.FObjDisplayData.FDicOfDisplayList[ParentIndex][ChildIndex];
                AObjCfgData.FObjDisplayData.FDicOfDisplayList[ParentIndex][ChildIndex] = AObjCfgData.FObjDisplayData.FDicOfDisplayList[ParentIndex][SwapPos];
                AObjCfgData.FObjDisplayData.FDicOfDisplayList[ParentIndex][SwapPos] = objDisp;
            }
            catch (Exception ex)
            {

                Spark.Extensions.Logger.Log("ConfigurationUtility", "SwapDisplay :" + ex.Message);
            }

        }

        /// <summary>
        /// Remove a display already configured.
        /// </summary>
        /// <param name="aObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="ParentIndex">parent index</param>
        /// <param name="ChildIndex">Child Index</param>
        public static void RemoveDisplay(Cfg_ConfigurationData aObjCfgData,int ParentIndex,int ChildIndex)
        {
            try
            {
                // ChildIndex -1 clears the whole list for ParentIndex instead of removing one
                // entry. An index out of range throws and is only logged.
                if (ChildIndex != -1)
                {
                    aObjCfgData.FObjDisplayData.FDicOfDisplayList[ParentIndex].RemoveAt(ChildIndex);
                }
                else
                {
                    aObjCfgData.FObjDisplayData.FDicOfDisplayList[ParentIndex].Clear();
                }
            }
            catch (Exception ex)
            {

                Spark.Extensions.Logger.Log("ConfigurationUtility", "RemoveDisplay :" + ex.Message);
            }
        }

        /// <summary>
        /// Adds the Display record at the specified index
        /// </summary>
        /// <param name="ObjRec">Display record object</param>
        /// <param name="index">parent index</param>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="childIndex">Child Index</param>
        public static void AddDisplayRecord(VelriNex.ConfigurationData.Display ObjRec, int index, Cfg_ConfigurationData AObjCfgData, int childIndex)
        {
            try
            {
                // The record is copied first, so later edits to the caller's ObjRec do not change
                // the stored display. childIndex -1 appends; otherwise the copy is inserted at
                // that position, and List.Insert also accepts the list count as the end position.
                Display objRec = Display.Copy(ObjRec);
                if (childIndex == -1)
                {
                    AObjCfgData.FObjDisplayData.FDicOfDisplayList[index].Add(objRec);
                }
                else
                {
                    AObjCfgData.FObjDisplayData.FDicOfDisplayList[index].Insert(childIndex, objRec);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "AddDisplayRecord" + ex.Message);
            }
        }

        #endregion
    }
}
