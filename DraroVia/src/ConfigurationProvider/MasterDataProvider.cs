/*
 * Turns master-data DataSets into lookup dictionaries and lists held on a Cfg_MasterData object.
 * Each public method reads only the first table of the DataSet it is given and maps every row
 * through Field<T>, using column names taken from RS_ConfigurationProvider. Most methods then
 * replace one or more members with a newly built dictionary or list. The rest add entries one by
 * one into dictionaries that must already exist on the object. No two methods write the same
 * member, so the order of calls between them does not matter. Every method catches all exceptions
 * and logs only the message through Logger.Log, so callers never learn that a member was left
 * stale or partly filled.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data;

using VelriNex.ConfigurationData;
using Spark.Extensions;
using DraroVia.ResourceString;
using System;

namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// This class helps to find master data properties by using the Data available in the dictionaries loaded while
    /// populating the config file, later we use this to find family name and class name
    /// </summary>
    public class MasterDataProvider
    {
        #region Family Name relates Functions

        /// <summary>
        /// Fetches the family type from master data
        /// Takes in a input data set and populates the dictionaries using the 
        /// Configuration Object.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchFamilyMasterDataFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            // The whole body sits in this try, so a null DataSet, a DataSet with no tables, a
            // missing column, a DBNull in an int column or a repeated key is logged and swallowed.
            // The caller gets neither an exception nor a return value showing that the
            // dictionaries were not filled.
            try
            {
                // The projection is lazy. Rows are not read here but each time one of the three
                // ToDictionary calls below enumerates it, so the table is walked three times. A
                // Field<int> cast error on a DBNull cell therefore surfaces at those calls, not on
                // this line.
                var dt = ds.Tables[0].AsEnumerable().Select(dr => new
                {
                    AFamilyName = dr.Field<string>(RS_ConfigurationProvider.COL_FamilyName),
                    AFamilyMstRefNo = dr.Field<int>(RS_ConfigurationProvider.COL_FamilyMstRefNo),
                    AProcesssorIdentifier = dr.Field<int>(RS_ConfigurationProvider.COL_ProcessorIdentifer),
                    AFamilyIdentifier = dr.Field<int>(RS_ConfigurationProvider.COL_FamilyIdentifier)
                });

                // Keyed by family name, so two rows with the same name make ToDictionary throw.
                // The property is assigned only after the whole dictionary is built, so on that
                // failure it keeps whatever value it held before.
                AObjMasterData.FdicFamilyTypeOption = dt.AsEnumerable().ToDictionary(key => key.AFamilyName, val => val.AFamilyMstRefNo);
                // Keyed by family identifier instead of name, and the three assignments run in
                // order. If this one throws on a repeated identifier, FdicFamilyTypeOption has
                // already been replaced while this property and the next keep their old values.
                // For example, two rows with identifier 5 and names A and B leave the name map
                // updated and both identifier maps unchanged.
                AObjMasterData.FdicFamilyIdentifierOption = dt.AsEnumerable().ToDictionary(key => key.AFamilyIdentifier, val => val.AFamilyName);
                // Uses the same family identifier key as the line above, so these two dictionaries
                // share their keys. The int processor identifier is stored as its decimal text, so
                // 12 becomes "12".
                AObjMasterData.FdicProcessorIdentifierOption = dt.AsEnumerable().ToDictionary(key => key.AFamilyIdentifier, val => val.AProcesssorIdentifier.ToString());
            }
            catch (Exception ex)
            {
                // Only ex.Message is written, so the log shows neither the stack trace nor which
                // row failed.
                Logger.Log("MasterDataProvider", "FetchFamilyMasterDataFromDataSet - On Exe: " + ex.Message);
            }
        }

        #endregion Family Name relates Functions

        #region Class Name relates Functions

        /// <summary>
        /// Fetches the Class type from master data
        /// Takes in a input data set and populates the dictionaries using the 
        /// Configuration Object.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchClassMasterDataFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            // Same pattern as the family method: a lazy projection, then one dictionary that is
            // assigned only if every row maps and every class name is unique.
            try
            {
                var dt = ds.Tables[0].AsEnumerable().Select(dr => new
                {
                    AClassName = dr.Field<string>(RS_ConfigurationProvider.COL_ClassName),
                    AClassID = dr.Field<int>(RS_ConfigurationProvider.COL_ClassID),
                });

                // Maps class name to class ID. A row whose name cell is DBNull yields a null key,
                // which ToDictionary rejects. Either that or a repeated name leaves the previous
                // FdicClassTypeOption in place.
                AObjMasterData.FdicClassTypeOption = dt.AsEnumerable().ToDictionary(key => key.AClassName, val => val.AClassID);
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchClassMasterDataFromDataSet - On Exe: " + ex.Message);
            }
        }

        #endregion Class Name relates Functions

        #region OBIS Code Info Related Functions

        /// <summary>
        /// Function to Fetch the Data
        /// to reference info related to OBISCode
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="AObjMasterData"></param>
        public void FetchOBISCodeMasterDataFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                // Only the first table is used; any further tables in the DataSet are ignored.
                DataTable dtOBISCodeInfo = ds.Tables[0];
                var listOBISCodeMaster = from obj in dtOBISCodeInfo.AsEnumerable()
                                         select new OBISCodeMaster()
                                         {
                                             // Each row becomes a new OBISCodeMaster. Field<int>
                                             // throws on a DBNull cell, so every int column must
                                             // be filled in every row. String columns such as
                                             // Description may be null.
                                             OBISCodeID = obj.Field<int>(RS_ConfigurationProvider.COL_OBISCodeID),
                                             OBISCode = obj.Field<string>(RS_ConfigurationProvider.COL_OBISCode),
                                             ClassID = obj.Field<int>(RS_ConfigurationProvider.COL_ClassID),
                                             AttributeID = obj.Field<int>(RS_ConfigurationProvider.COL_AttributeID),
                                             DataID = obj.Field<int>(RS_ConfigurationProvider.COL_DATAID),
                                             SectionID = obj.Field<int>(RS_ConfigurationProvider.COL_SectionID),
                                             OperationMode = obj.Field<int>(RS_ConfigurationProvider.COL_OperationMode),
                                             Description = obj.Field<string>(RS_ConfigurationProvider.COL_Description)
                                         };

                // ToList is what runs the query. If any row fails, no list is assigned and
                // FListOBISCodeMaster keeps its earlier contents. Duplicate rows are kept as they
                // are, since a list has no key.
                AObjMasterData.FListOBISCodeMaster = listOBISCodeMaster.AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchOBISCodeMasterDataFromDataSet - On Exe: " + ex.Message);
            }
        }



        /// <summary>
        /// Function to Fetch the Data to reference info related to OBISCode for reading configurations
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="AObjMasterData"></param>
        public void FetchReadingOBISCodeDataFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {

                DataTable dtReadingProfile = ds.Tables[0];
                // Description is read from COL_ProfileDescription and SessionID from
                // COL_SessionID, which differs from the OBIS master query above that reads
                // COL_Description.
                var listOBISCodeReading = from obj in dtReadingProfile.AsEnumerable()
                                          select new OBISCodeReading()
                                          {
                                              // Only this column is looked up by the table-name
                                              // constant, a dot and the ID column constant joined
                                              // together. The source table must therefore carry a
                                              // column whose name is exactly that combined text,
                                              // while the other columns are found by their plain
                                              // names.
                                              OBISCodeID = obj.Field<int>(RS_ConfigurationProvider.Tb_ObisCodeReading + "."
                                              + RS_ConfigurationProvider.COL_OBISCodeID),
                                              OBISCode = obj.Field<string>(RS_ConfigurationProvider.COL_OBISCode),
                                              ScalarOBISCode = obj.Field<string>(RS_ConfigurationProvider.COL_ScalarOBISCode),
                                              ClassID = obj.Field<int>(RS_ConfigurationProvider.COL_ClassID),
                                              AttributeID = obj.Field<int>(RS_ConfigurationProvider.COL_AttributeID),
                                              Description = obj.Field<string>(RS_ConfigurationProvider.COL_ProfileDescription),
                                              SessionID = obj.Field<int>(RS_ConfigurationProvider.COL_SessionID)
                                          };
                // The whole list is replaced only when every row maps; a failing row leaves
                // FListObisCodeReading as it was.
                AObjMasterData.FListObisCodeReading = listOBISCodeReading.AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchReadingOBISCodeDataFromDataSet - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// FetchReadingInstantaneousParameterlist Function
        /// to Fetch Instantaneous parameter data for particular session
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="AObjMasterData"></param>
        public void FetchReadingInstantaneousParameterlist(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {

                DataTable dtReadingInstantaneous = ds.Tables[0];
                var listreadingList = from obj in dtReadingInstantaneous.AsEnumerable()
                                      select new ReadingSessionInstantenousList()
                                      {
                                          // Only the reading ID and the parameter name are read,
                                          // and rows keep their table order in the resulting list.
                                          ID = obj.Field<int>(RS_ConfigurationProvider.COL_ReadingID),
                                          InstantParameterNameReading = obj.Field<string>(RS_ConfigurationProvider.COL_InstantParameterName)
                                      };
                // Replaces FListInstantaneousListReading wholesale; nothing from an earlier call
                // is merged or kept.
                AObjMasterData.FListInstantaneousListReading = listreadingList.AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchReadingInstantaneousParameterlist - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// FetchReadingEnergyParameterlist Function
        /// to Fetch Energy parameter data for particular session
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="AObjMasterData"></param>
        public void FetchReadingEnergyParameterlist(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {

                DataTable dtReadingEnergy = ds.Tables[0];
                var energyList = from obj in dtReadingEnergy.AsEnumerable()
                                 select new ReadingSessionEnergyList()
                                 {
                                     // Differs from the instantaneous list only in the name column
                                     // it reads and the list it fills; ID comes from the same
                                     // COL_ReadingID column.
                                     ID = obj.Field<int>(RS_ConfigurationProvider.COL_ReadingID),
                                     EnergyParameterNameReading = obj.Field<string>(RS_ConfigurationProvider.COL_ReadingEnergyParameterName)
                                 };
                // As with the other list builders, a failing row means the assignment never
                // happens and the previous list stays.
                AObjMasterData.FListEnergyReading = energyList.AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchReadingEnergyParameterlist - On Exe: " + ex.Message);
            }
        }

        #endregion OBIS Code Info Related Functions

        #region Event log Related functions

        /// <summary>
        ///  Function will be called while loading the master data list to fetch Event Log names.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchEventLogDic(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                // ToList here reads every row before the dictionary is built, so a cast error from
                // a DBNull event log ID surfaces on this statement rather than at ToDictionary.
                var TempFdicEventLog = ds.Tables[0].AsEnumerable().Select(dr => new
                {
                    AEventLogID = dr.Field<int>(RS_ConfigurationProvider.COL_EventLogEventLogID),
                    AEventLogDescription = dr.Field<string>(RS_ConfigurationProvider.Col_EventLogName)
                }).ToList();
                // Maps event log ID to its name. A repeated ID makes ToDictionary throw and leaves
                // FdicEventLog unchanged.
                AObjMasterData.FdicEventLog = TempFdicEventLog.AsEnumerable().ToDictionary(key => key.AEventLogID, val => val.AEventLogDescription);
            }
            catch (Exception ex)
            {
                // The logged label is "FetchEventLog", not the method name, so log searches for
                // this method must use that text.
                Logger.Log("MasterDataProvider", "FetchEventLog - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        ///  Function will be called while loading the master data list to fetch EventLogID.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchOBISToEventLogDic(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                // The event log ID is read through the same column constant that FetchEventLogDic
                // uses. An ID found here can therefore be looked up in FdicEventLog.
                var TempFdicOBIS = ds.Tables[0].AsEnumerable().Select(dr => new
                {
                    AOBISCode = dr.Field<string>(RS_ConfigurationProvider.COL_MeterDataOBISCode),
                    AEventLogID = dr.Field<int>(RS_ConfigurationProvider.COL_EventLogEventLogID)

                }).ToList();
                // Maps each OBIS code to one event log ID. Several codes may share an ID, but each
                // code may appear only once. Chaining the two lookups, a code mapped to 4 here
                // gives its log name through FdicEventLog[4].
                AObjMasterData.FdicOBISToEventLogId = TempFdicOBIS.AsEnumerable().ToDictionary(key => key.AOBISCode, val => val.AEventLogID);
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchOBISToEventLogDic - On Exe: " + ex.Message);
            }
        }

        #endregion Event log Related functions

        #region Reading event functions

        /// <summary>
        /// Function will be called while loading the master data list.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchReadingEvents(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                // The variable names speak of instantaneous data, but the rows are reading events
                // with an event code, a description and an event log ID.
                DataTable dtInstantaneous = ds.Tables[0];
                var listInstantaneous = from dr in dtInstantaneous.AsEnumerable()
                                        select new ReadingEvents()
                                        {
                                            EventCode = dr.Field<int>(RS_ConfigurationProvider.Col_EventCode),
                                            EventDescription = dr.Field<string>(RS_ConfigurationProvider.Col_EventDescription),
                                            EventLogID = dr.Field<int>(RS_ConfigurationProvider.Col_EventLogID)
                                        };

                // ToList alone runs the query, with the same effect as the AsEnumerable().ToList()
                // used elsewhere. A failing row leaves FListReadingEvent as it was.
                AObjMasterData.FListReadingEvent = listInstantaneous.ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchReadingEvents - On Exe: " + ex.Message);
            }
        }




        #endregion Reading event functions

        #region Instantaneous wattmeter functions



        /// <summary>
        /// function Fetches the Obis code And Parameter Information from the Data set
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchOBISCodeToParameterInfoFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                // The outer from ... select dr returns the projected sequence unchanged. Rows are
                // read lazily, one at a time, inside the foreach below.
                var collMeta = from dr in ds.Tables[0].AsEnumerable().Select(dr => new
                {
                    OBISCodeID = dr.Field<int>(RS_ConfigurationProvider.COL_MeterDataOBISCodeID),
                    OBISCode = dr.Field<string>(RS_ConfigurationProvider.COL_MeterDataOBISCode),
                    ParameterName = dr.Field<string>(RS_ConfigurationProvider.COL_MeterDataParameterName)
                }) select dr;
                /// loop readContents and add to the respective dictionaries
                foreach (var readContents in collMeta.AsEnumerable())
                {
                    // Unlike most methods here, this one adds into dictionaries already on
                    // AObjMasterData instead of replacing them. Both must be created beforehand
                    // and must not already hold these codes. A repeated OBIS code makes Add throw,
                    // which ends the loop with the earlier rows kept.
                    AObjMasterData.FdicOBISToParamater.Add(readContents.OBISCode, readContents.ParameterName);
                    // Runs after the parameter Add for the same row. If that Add succeeds and this
                    // one throws because the code is already present only here, the parameter map
                    // ends up one entry ahead of the ID map. Calling the method twice with the
                    // same data throws on the first row.
                    AObjMasterData.FdicOBISToOBISCodeID.Add(readContents.OBISCode, readContents.OBISCodeID);
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged under the label FetchReadingOBISCodeDataFromDataSet,
                // the same text that method logs, so one log entry can come from either method.
                Logger.Log("MasterDataProvider", "FetchReadingOBISCodeDataFromDataSet - On Exe: " + ex.Message);
            }
        }


        #endregion Instantaneous wattmeter functions

        #region Load Survey Load Status Flag Functions



        /// <summary>
        /// Function for fetching LoadSurveyLoadStatusFlag
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="AObjMasterData"></param>
        public void FetchLoadSurveyStatusFlagFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                // Lazy projection; rows are read and cast only as the foreach below reaches them.
                var FetchLoadSurveyStatus = ds.Tables[0].AsEnumerable().Select(obj => new
                {
                    FlgCode = obj.Field<int>(RS_ConfigurationProvider.COL_FlagCode),
                    FlagDesc = obj.Field<string>(RS_ConfigurationProvider.COL_FlagDescription),
                    Abber = obj.Field<string>(RS_ConfigurationProvider.COL_FlagAbbreviation)

                });
                int instanceCount = 0;
                LoadSurveyStatusFlag loadSurveyStatusFlag = null;
                foreach (var flgContent in FetchLoadSurveyStatus.AsEnumerable())
                {
                    // A fresh LoadSurveyStatusFlag is made for every row, so each flag code owns
                    // its own instance. Creating one object outside the loop would make every
                    // entry point to the same object, holding the last row's values.
                    loadSurveyStatusFlag = new LoadSurveyStatusFlag();
                    loadSurveyStatusFlag.FlagDescription = flgContent.FlagDesc;
                    loadSurveyStatusFlag.FlagAbberviation = flgContent.Abber;
                    // Adds into a dictionary that must already exist, keyed by flag code. A
                    // repeated code makes Add throw, so the rows before it stay added and the rest
                    // are skipped.
                    AObjMasterData.FdicLSFlagCodeToInfo.Add(flgContent.FlgCode,
                    loadSurveyStatusFlag);
                    instanceCount++;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchLoadSurveyStatusFlagFromDataSet - On Exe: " + ex.Message);
            }
        }

        #endregion Load Survey Load Status Flag Functions

        #region Billing Cause Functions


        /// <summary>
        /// Fetches the billing cause codes and their descriptions from master data
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="AObjMasterData"></param>
        public void FetchBillingCodeToDescription(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                // The outer query again passes the projected rows through unchanged. Each row is
                // read and cast as the foreach reaches it.
                var fetchBillingCodeDescritpion = from dr in ds.Tables[0].AsEnumerable().Select(dr => new
                {
                    Code = dr.Field<int>(RS_ConfigurationProvider.COL_BillingCauseCode),
                    Description = dr.Field<string>(RS_ConfigurationProvider.COL_BillingCauseDescription)
                }) select dr;
                /// loop readContents and add to the respective dictionaries
                foreach (var readContents in fetchBillingCodeDescritpion)
                {
                    // Adds into an existing dictionary keyed by billing cause code. A duplicate
                    // code, or a code already added by an earlier call, throws and stops the loop,
                    // leaving a partial fill.
                    AObjMasterData.FdicBillingCauseToDescription.Add(readContents.Code, readContents.Description);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under the label "FetchCodeToDescription" rather than this
                // method's own name.
                Logger.Log("MasterDataProvider", "FetchCodeToDescription - On Exe: " + ex.Message);
            }
        }


        #endregion Billing Cause Functions

        #region Data For Culture Parameters Functions



        /// <summary>
        /// Function for fetching LanguageWise Reading Parameter and Category
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="AObjMasterData"></param>
        public void FetchLanguageWiseReadingParamFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                // Lazy projection of OBIS code ID, parameter description and category; the rows
                // are read inside the loop.
                var langWiseReadParam = ds.Tables[0].AsEnumerable().Select(obj => new
                {
                    OBISCodeID = obj.Field<int>(RS_ConfigurationProvider.COL_OBISCodeID),
                    ParameterDesc = obj.Field<string>(RS_ConfigurationProvider.COL_ParameterDescription),
                    Categoty = obj.Field<string>(RS_ConfigurationProvider.COL_MeterDataParameterNameCategory)

                });
                int instanceCount = 0;
                ParameterDetail parameterDetail = null;
                foreach (var flgContent in langWiseReadParam.AsEnumerable())
                {
                    // A new ParameterDetail for every row keeps each OBIS code ID's entry
                    // independent of the others.
                    parameterDetail = new ParameterDetail();
                    parameterDetail.Category = flgContent.Categoty;
                    // Name is filled from the parameter description column, while Category takes
                    // the parameter category column.
                    parameterDetail.Name = flgContent.ParameterDesc;
                    // Adds into an existing dictionary keyed by OBIS code ID. An ID already
                    // present, from this table or an earlier call, makes Add throw and halts the
                    // loop with the earlier rows kept.
                    AObjMasterData.FdicOBISCodeIDToCultureParameter.Add(flgContent.OBISCodeID,
                    parameterDetail);
                    instanceCount++;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchLanguageWiseReadingParamFromDataSet - On Exe: " + ex.Message);
            }
        }



        #endregion Data For Culture Parameters Functions

        #region Meter Type Master Data

        /// <summary>
        /// Fetches the Meter type from master data
        /// Takes in a input data set and populates the dictionaries using the 
        /// Configuration Object.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchMeterTypeMasterDataFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                // Same lazy projection pattern as the family and class methods, reading a meter
                // type name and ID from each row.
                var dt = ds.Tables[0].AsEnumerable().Select(dr => new
                {
                    AMeterTypeName = dr.Field<string>(RS_ConfigurationProvider.COL_MeterTypeName),
                    AMeterTypeID = dr.Field<int>(RS_ConfigurationProvider.COL_MeterTypeID),
                });

                // Maps meter type name to ID. A repeated name throws and leaves
                // FdicMeterTypeOption unchanged.
                AObjMasterData.FdicMeterTypeOption = dt.AsEnumerable().ToDictionary(key => key.AMeterTypeName,
                    val => val.AMeterTypeID);

            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchMeterTypeMasterDataFromDataSet - On Exe: " + ex.Message);
            }
        }

        #endregion Meter Type Master Data

        #region Meter Version Type master data Related Fn

        /// <summary>
        /// Fetches the Meter Version Type from master data
        /// Takes in a input data set and populates the dictionaries using the 
        /// Configuration Object.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchVersionTypeInformationFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                // Reads a version name and version ID from each row; the rows are not read until
                // ToDictionary runs.
                var dt = ds.Tables[0].AsEnumerable().Select(dr => new
                {
                    AVersionName = dr.Field<string>(RS_ConfigurationProvider.COL_VersionName),
                    AVersionID = dr.Field<int>(RS_ConfigurationProvider.COL_VersionID),
                });

                // Keyed the other way round from the name-to-ID maps above, with ID as key and
                // name as value. So a repeated version ID throws, while repeated names are
                // allowed.
                AObjMasterData.FdicVersionTypeOption = dt.AsEnumerable().ToDictionary(key => key.AVersionID,
                    val => val.AVersionName);

            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchVersionTypeInformationFromDataSet - On Exe: " + ex.Message);
            }
        }

        #endregion Meter Version Type master data Related Fn

        #region Meter Variant master data Related Functions

        /// <summary>
        /// Fetches the Meter Variant Information from master data
        /// Takes in a input data set and populates the 
        /// Configuration Object.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchVariantInformationFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {

                // Only the first table of the DataSet is read.
                DataTable dtVariantInfo = ds.Tables[0];
                var listVariantDetail = from obj in dtVariantInfo.AsEnumerable()
                                        select new VariantListSupported()
                                        {
                                            // Each row yields a description and an int value. A
                                            // DBNull in the value column throws and stops the
                                            // whole list from being assigned.
                                            VariantDesc = obj.Field<string>(RS_ConfigurationProvider.COL_MVariantDesc),
                                            VariantValue = obj.Field<int>(RS_ConfigurationProvider.COL_MVariantVal),
                                        };

                // Replaces FListVariantMaster only when every row has mapped.
                AObjMasterData.FListVariantMaster = listVariantDetail.AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchVariantInformationFromDataSet - On Exe: " + ex.Message);
            }
        }

        #endregion Meter Variant master data Related Functions

        #region Clem master Data Functions

        /// <summary>
        /// Fetches the Clem  Information from master data
        /// Takes in a input data set and populates the 
        /// Configuration Object.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchClemInformationFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {

                // Only the first table is read. All int columns below must be non-null in every
                // row, or the cast throws.
                DataTable dtClemdetails = ds.Tables[0];
                var listVariantDetail = from obj in dtClemdetails.AsEnumerable()
                                        select new ClemListSupported()
                                        {
                                            
                                            // FamilyID is read through COL_FamilyMstRefNo, the
                                            // same column constant the family method stores as the
                                            // values of FdicFamilyTypeOption. A Clem entry's
                                            // FamilyID can therefore be matched against those
                                            // values.
                                            ClemMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_ClemMstRefNo),
                                            ClemName = obj.Field<string>(RS_ConfigurationProvider.COL_ClemName),
                                            VersionMstRefNo = obj.Field<int>(RS_ConfigurationProvider.COL_VersionMstRefNo),
                                            ClemID = obj.Field<int>(RS_ConfigurationProvider.COL_ClemID),
                                            ProductName = obj.Field<string>(RS_ConfigurationProvider.COL_ProductName),
                                            DLMSType = obj.Field<int>(RS_ConfigurationProvider.COL_DLMSType),
                                            CLEMVariantNo = obj.Field<int>(RS_ConfigurationProvider.COL_CLEMVariantNo),
                                            FamilyID = obj.Field<int>(RS_ConfigurationProvider.COL_FamilyMstRefNo),
                                            VersionTypeID = obj.Field<int>(RS_ConfigurationProvider.COL_VersionTypeID),
                                            SubProductSupported = obj.Field<int>(RS_ConfigurationProvider.COL_SubProductSupported),
                                            MeterVariantSupported = obj.Field<string>(RS_ConfigurationProvider.COL_MeterVariantSupported),

                                        };


                // The list is replaced in one step after every row has mapped; otherwise
                // FListClemDetailMaster keeps its earlier contents.
                AObjMasterData.FListClemDetailMaster = listVariantDetail.AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchClemInformationFromDataSet - On Exe: " + ex.Message);
            }
        }

        #endregion Clem master Data Functions

        #region SummationTypemaster Data Functions

        /// <summary>
        /// Fetches the SummationType Data from master data
        /// Takes in a input data set and populates the 
        /// Configuration Object.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchSummationTypeDataFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {

                // Only the first table of the DataSet is read.
                DataTable dtSummatinfo = ds.Tables[0];
                var listSumminfo = from dr in dtSummatinfo.AsEnumerable()
                                   select new SummationTypemaster()
                                    {
                                        // Every row needs non-null summation type ID and switch
                                        // type values, since both are read as int.
                                        SummationTypeID = dr.Field<int>(RS_ConfigurationProvider.COL_SumTypeID),
                                        SummationTypeName = dr.Field<string>(RS_ConfigurationProvider.COL_SumTypeName),
                                        SwitchSummationType = dr.Field<int>(RS_ConfigurationProvider.COL_SwitchSumType)
                                    };


                // A failing row means FListSummationType is not reassigned.
                AObjMasterData.FListSummationType = listSumminfo.AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchSummationTypeDataFromDataSet - On Exe: " + ex.Message);
            }
        }
        #endregion

        #region sub Product Name master data Related Fn

        /// <summary>
        /// Fetches the sub Product  from master data
        /// Takes in a input data set and populates the dictionaries using the 
        /// Configuration Object.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchSubProductMasterDataFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                // Reads a sub product name and ID from each row, lazily.
                var dt = ds.Tables[0].AsEnumerable().Select(dr => new
                {
                    ASubProductName = dr.Field<string>(RS_ConfigurationProvider.COL_SubProductName),
                    ASubProductID = dr.Field<int>(RS_ConfigurationProvider.COL_SubProductID),
                });


                // Maps sub product name to ID. A repeated or null name throws and leaves
                // FdicSubProductTypeOption unchanged.
                AObjMasterData.FdicSubProductTypeOption = dt.AsEnumerable().ToDictionary(key => key.ASubProductName, val => val.ASubProductID);

            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchSubProductMasterDataFromDataSet - On Exe: " + ex.Message);
            }
        }

        #endregion sub Product Name master data Related Fn

        #region Language Info master Data

        /// <summary>
        /// Fetches the Language Information from master data
        /// Takes in a input data set and populates the 
        /// Configuration Object.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchLanguageInfoFromDataSet(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {

                // Only the first table of the DataSet is read.
                DataTable dtLanguageInfo = ds.Tables[0];
                var listLangDetail = from obj in dtLanguageInfo.AsEnumerable()
                                     select new LanguageInfo()
                                     {
                                         // LanguageID must be non-null in every row; the name and
                                         // culture strings may be null.
                                         LanguageID = obj.Field<int>(RS_ConfigurationProvider.COL_LanguageID),
                                         LanguageName = obj.Field<string>(RS_ConfigurationProvider.COL_LanguageName),
                                         LanguageCulture = obj.Field<string>(RS_ConfigurationProvider.COL_LanguageCulture)

                                     };


                // Replaces FListLanguageInfo only after all rows have mapped.
                AObjMasterData.FListLanguageInfo = listLangDetail.AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("MasterDataProvider", "FetchLanguageInforFromDataSet - On Exe: " + ex.Message);
            }
        }

        #endregion Language Info master Data

        #region ReadingSIPParameterDaysDetail

        /// <summary>
        /// Fetches the ReadingSIPParameterDaysDetail Data from master data
        /// Takes in a input data set and populates the 
        /// Configuration Object.
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="AObjMasterData">Master Data Object</param>
        public void FetchRaedingLoadsurveyDays(DataSet ds, Cfg_MasterData AObjMasterData)
        {
            try
            {
                DataTable dtLSPDaysDTls = ds.Tables[0];
                // An empty list is set first. If the query on the next statement throws, that
                // assignment never happens, so the property is left as this empty list rather than
                // its previous contents or null.
                AObjMasterData.FListLoadsurveyDaysDetails = new List<ReadingSIPParameterDaysDetail>();
                AObjMasterData.FListLoadsurveyDaysDetails = (from res in dtLSPDaysDTls.AsEnumerable()
                                                             select new ReadingSIPParameterDaysDetail()
                                                             { 
                                                                // All three columns are read as int, so a DBNull in
                                                                // any of them fails the whole list.
                                                                FSIP= res.Field<int>(RS_ConfigurationProvider.COL_ReadingSIP),
                                                                FNoOfParameterDays= res.Field<int>(RS_ConfigurationProvider.COL_ReadingParameterDays),
                                                                FNoOfDays= res.Field<int>(RS_ConfigurationProvider.COL_Readingnoofdays),
                                                             }).AsEnumerable().ToList();

            }
            catch (Exception ex)
            {
                // Failures are logged with the source "LoadSurveyParameterDaysProvider" and the
                // label "FetchParameters". Log searches for this method need those texts instead
                // of MasterDataProvider.
                Logger.Log("LoadSurveyParameterDaysProvider", "FetchParameters - On Exe: " + ex.Message);
            }
        }

        #endregion
    }
}
