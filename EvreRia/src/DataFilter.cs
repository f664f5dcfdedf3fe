/*
 * Builds SQL text for one meter and returns the raw results as DataSets (one method returns a
 * DataTable). A single DataStore holds two connections: a configuration database and a meter
 * security database. The constructor opens the configuration connection. The security connection
 * has to be opened through OpenConnectionToMeterSecurityDB before the key and password lookups.
 * Most configuration queries join a master table to a detail table, and often a language table,
 * then keep only rows whose support columns admit the class, meter type, version and CLEM held in
 * FMeterInformation, so those IDs must be set before the queries are called. Every query method
 * catches its own exceptions, logs them and returns null, except GetFactoryMiscOptions, which
 * returns a possibly empty DataSet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ObvaLio;

using EvreRia.ResourceFile;

using Spark.Extensions;
using System.Threading;
using System.Globalization;

namespace EvreRia
{
    /// <summary>
    /// This class is used to filter the configuration data for a particular meter 
    /// based upon the family, category, meter type, version, clem and other parameters.
    /// </summary>
    /// The filtering will be done based upon the serial number information obtained while reading the version info 
    /// and the database presence and the basic information will be taken from the configuration database.
    public class DataFilter
    {
        /// <summary>
        /// The one DataStore behind every method in this class. Opening, closing and querying both
        /// databases all go through this object, so the connection state is shared by every call
        /// made on this DataFilter instance.
        /// </summary>
        DataStore ObjDataStore;
        /// <summary>
        /// Settable flag exposed to callers. The constructor's parameter of the same name is handed
        /// only to the DataStore and is not copied here, so this property stays false until a
        /// caller assigns it.
        /// </summary>
        public bool StandaloneConfigview { get; set; }

        /// <summary>
        /// Constructor.
        /// This will initialize the datastore object and generate a new MeterInformation object.
        /// </summary>
        public DataFilter(bool StandaloneConfigview)
        {
          
            // The flag is passed to DataStore unchanged. How it alters the store's behaviour is
            // decided inside DataStore, not in this class.
            ObjDataStore = new DataStore(StandaloneConfigview);
            // This call is not wrapped in try/catch, so a failure to open the configuration
            // database leaves the constructor with an exception. OpenConnectionToConfigViewDB, by
            // contrast, only logs such a failure.
            ObjDataStore.OpenConfigurationConnection();
            // A fresh MeterInformation is created so the filter methods never dereference null.
            // Its class, meter type, version and CLEM IDs still have to be filled in from the
            // meter before the filtered queries return rows meant for that meter.
            FMeterInformation = new MeterInformation();
                     
        }

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a quoted SQL literal.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value stays one SQL string literal: AB'12 becomes
            // AB''12 and is sent as 'AB''12'. A null input returns null, and null concatenated
            // into the query text becomes nothing, which yields the empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Open the connection to the configuration view database.
        /// It calls the DataStore's object method to open configuration connection method.
        /// </summary>
        public void OpenConnectionToConfigViewDB()
        {
            // Failures are logged and swallowed. The only trace of a failed open is the log entry,
            // after which the configuration query methods are left to fail and return null on
            // their own.
            try
            {
                ObjDataStore.OpenConfigurationConnection();
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "OpenConnectionToConfigViewDB :" + Ex.Message);
            }
        }

        /// <summary>
        /// Open the connection to the meter security database.
        /// It calls the DataStore's object method to open meter security connection method.
        /// </summary>
        /// <param name="ADatabasePwd">Sring, database password</param>
        public void OpenConnectionToMeterSecurityDB(string ADatabasePwd)
        {
            try
            {
                // The password is handed to DataStore for the meter security database.
                // GetMeterkeyInformation, GetDLMSkeyInformation and GetDLMSPasswordInformation all
                // run on that connection, so this call precedes them.
                ObjDataStore.OpenMeterSecurityConnection(ADatabasePwd);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "OpenConnectionToMeterSecurityDB :" + Ex.Message);
            }
        }

        /// <summary>
        /// Close the connection to the configuration view database.
        /// It calls the DataStore's object method to close configuration connection method.
        /// </summary>
        public void CloseConnectionToConfigViewDB()
        {
            try
            {
                // Closing errors are swallowed the same way. Every configuration query in this
                // class uses this connection, so queries made after closing it depend on
                // OpenConnectionToConfigViewDB being called again.
                ObjDataStore.CloseConfigurationConnection();
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "CloseConnection :" + Ex.Message);
            }
        }

        /// <summary>
        /// Close the connection to the meter security view database.
        /// It calls the DataStore's object method to close meter security connection method.
        /// </summary>
        public void CloseConnectionToMeterSecurityDB()
        {
            try
            {
                // Closes only the security connection. The configuration connection stays as it
                // was, so the filtered queries keep working after this call.
                ObjDataStore.CloseMeterSecurityConnection();
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "CloseConnection :" + Ex.Message);
            }
        }



        /// <summary>
        /// Meter Information object.
        /// This will contain the meter information after it is initialized
        /// </summary>
        public MeterInformation FMeterInformation { get; set; }
       
        /// <summary>
        ///     This method will get key information from database declared at its base
        /// </summary>
		public DataSet GetMeterkeyInformation(string SerialNumber)
        {
            DataSet returnResult = null;
            
            try
            {
                // The key index is fixed at 1, so this lookup only ever returns rows for index 1
                // of the serial number. GetDLMSkeyInformation takes the index from its caller
                // instead.
                int keyIndex = 1;
                string sqlQuery = "";
                // The serial number is escaped and quoted, while KeyIndex is numeric and goes in
                // bare. For example, serial AB'7 produces SerialNumber = 'AB''7' and KeyIndex = 1.
                sqlQuery = "Select * from " + RxDataFilter.TableMeterkey + " where SerialNumber = '" + EscapeSqlLiteral(SerialNumber) + "' and KeyIndex = " + keyIndex;
                // Runs on the meter security connection, not the configuration one, so that
                // connection has to be open first.
                returnResult = ObjDataStore.ExecuteSQLQueryForMeterSecurityData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMeterKeyInformation :" + Ex.Message);
            }
            // Null here means the query threw and the error was logged. Callers must check for
            // null before touching Tables.
            return returnResult;
        }


        #region GENERAL
        /// <summary>
        ///     This method will get list of all energy channels supported in db
        /// </summary>
        public DataSet GetEnergyChannelsSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                string sqlQuery = "";
                // Returns every energy master row, with no join and no FMeterInformation filter.
                // GetEnergyDefinitionSupported narrows the same master table to one meter and one
                // language.
                sqlQuery = "Select * from " + RxDataFilter.TableEnergyMaster;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergyChannelsSupported()" + Ex.Message);
            }
            return returnResult;
        }

        /// <summary>
        ///     This method will get energy definition supported
        /// </summary>
        public DataSet GetEnergyDefinitionSupported(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Joins the energy master, detail and language tables on the energy master ref no,
                // then applies the meter filter used across this class. "\" is integer division
                // and mod is the remainder, so (ClassTypeSupported \ 2^ClassID) mod 2 = 1 tests
                // bit ClassID. With ClassTypeSupported 10 (binary 1010) and ClassID 3: 10\8 = 1, 1
                // mod 2 = 1, so the row is kept. With ClassID 2: 10\4 = 2, 2 mod 2 = 0, so the row
                // is dropped. Math.Pow returns a double, which is pasted as its text, for example
                // 8.
                string sqlQuery = "Select * from " + RxDataFilter.TableEnergyMaster + "," + RxDataFilter.TableEnergyDetail + "," + RxDataFilter.TableEnergyLangMaster + " where (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableEnergyDetail + "." + RxDataFilter.FEnergymstrefno + ") and (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableEnergyLangMaster + "." + RxDataFilter.FEnergymstrefno + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                
                // The query goes to the configuration connection. All the filter values are read
                // from FMeterInformation at this moment, so a later change to the meter's IDs
                // affects only later calls.
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergyDefinitionSupported() " + Ex.Message);
            }
            return returnResult;
        }

        /// <summary>
        ///     This method will get the quadrant supported by meter
        /// </summary>
        public DataSet GetQuadrantSupported(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Uses the same filter with only two joined tables, but FLanguageID is still
                // applied, so one of the quadrant tables must carry that column for the query to
                // run. Meter type and CLEM are divided by the ID itself, not by a power of two.
                // MeterTypeSupported 6 with MeterTypeID 2 gives 6\2 = 3, which is odd, so the row
                // is kept. With MeterTypeID 3 it gives 6\3 = 2, which is even, so the row is
                // dropped.
                string sqlQuery = "Select * from " + RxDataFilter.TableQuadrantMaster + "," + RxDataFilter.TableQuadrantDetail + " where (" + RxDataFilter.TableQuadrantMaster + "." + RxDataFilter.FQuadrantMstRefNo + "=" + RxDataFilter.TableQuadrantDetail + "." + RxDataFilter.FQuadrantMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetQuadrantSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        /// <summary>
        ///     This method will get the limits definition supported
        /// </summary>
        public DataSet GetLimitsDefinition()
        {
            DataSet returnResult = null;
            

            try
            {

                // No language condition is applied here. The version test is textual: VersionID 5
                // turns into Like '%,5,%', which matches ',3,5,7,' but not ',15,' because the
                // commas surround each entry. A list stored without its leading or trailing comma
                // would therefore miss its first or last version.
                string sqlQuery = "Select * from " + RxDataFilter.TableLimitsMaster + "," + RxDataFilter.TableLimitsDetail + " where (" + RxDataFilter.TableLimitsMaster + "." + RxDataFilter.FLimitsMstRefNo + "=" + RxDataFilter.TableLimitsDetail + "." + RxDataFilter.FLimitsMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetLimitsDefinition() :" + Ex.Message);
            }
            return returnResult;
        }

        /// <summary>
        ///     This method will get the Meter types supported - gets the list of meter types 
        /// </summary>
        public DataSet GetMeterTypeOptionsSuppported()
        {
            DataSet returnResult = null;
            
            try
            {
                string sqlQuery = "";
                // Unfiltered meter type master. GetMeterTypeMasterData runs the same select.
                sqlQuery = "Select * from " + RxDataFilter.TableMeterTypeMaster;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMeterTypeOptionsSuppported() :" + Ex.Message);
            }
            return returnResult;
        }

        /// <summary>
        ///     This method will get the Family types supported - gets the list of family types
        /// </summary>
        public DataSet GetFamilyTypeOptionSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                string sqlQuery = "";
                // Unfiltered family master. GetFamilyMasterData runs the same select.
                sqlQuery = "Select * from " + RxDataFilter.TableFamilyMaster;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetFamilyTypeOptionSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        /// <summary>
        ///     This method will get the category types supported through the ClemRefNo
        /// </summary>
        public DataSet GetClassTypeOptionSupported(int AClemRefNo)
        {
            DataSet returnResult = null;
            
            try
            {
                string sqlQuery = "";
                // Classes are tied to CLEMs through the class detail table. The inner join means a
                // class with no detail row for AClemRefNo is left out. The ref no is an int and is
                // pasted unquoted, for example ClemMstRefNo = 4.
                sqlQuery = "Select * from " + RxDataFilter.TableClassMaster + " Inner Join " + RxDataFilter.TableClassDetail + " on " + RxDataFilter.TableClassMaster + "." + RxDataFilter.FClassMstRefNo + " = " + RxDataFilter.TableClassDetail + "." + RxDataFilter.FClassMstRefNo + " Where " + RxDataFilter.TableClassDetail + "." + RxDataFilter.FClemMstRefNo + " = " + AClemRefNo;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetClassTypeOptionSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetOBISCodeDetailSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                string sqlQuery = "";
                // Whole OBIS code master table, with no meter or language filter.
                sqlQuery = "Select * from " + RxDataFilter.TableOBISCodeMaster;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetClassTypeOptionSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetReadingOBISCodeDetailSupported(int aLangID, int ProductDLMSType)
        {
            // 50188: Changes for supporting non english version of configview.
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;

            DataSet returnResult = null;
            
            try
            {

                string sqlQuery = "";
                // Joins the reading OBIS codes to their per-language text and keeps the rows whose
                // ProductDLMSType list contains the given type. It uses the same comma-bracketed
                // Like as versions: type 2 matches ',1,2,' but not ',12,'. The language ID comes
                // from the caller rather than from the thread culture.
                sqlQuery = "Select * from " + RxDataFilter.TableObisCodeReading + " Inner Join " + RxDataFilter.Table_ObisCodeReadingLanguageWiseDetail + " on " + RxDataFilter.TableObisCodeReading + "." + RxDataFilter.FOBISCodeID + "=" + RxDataFilter.Table_ObisCodeReadingLanguageWiseDetail + "." + RxDataFilter.FOBISCodeID + " where " + RxDataFilter.Table_ObisCodeReadingLanguageWiseDetail + "." + RxDataFilter.FLanguageID + "=" + aLangID + " and " + RxDataFilter.FProductDLMSType + " Like '%," + ProductDLMSType.ToString() + ",%'";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetReadingOBISCodeDetailSupported() :" + Ex.Message);
            }
            return returnResult;
        }
		
		public DataSet GetOBISToParameterMapping()
        {
            DataSet returnResult = null;
            
            try
            {
                StringBuilder sqlQuery = new StringBuilder();
                // Whole OBIS-to-parameter mapping table, unfiltered. The StringBuilder holds a
                // single append, so the text equals a plain concatenation.
                sqlQuery.Append("Select * from " + RxDataFilter.TableOBISToParamaterMapping);
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery.ToString());
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetOBISToParameterMapping() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetLanguageInfo()
        {
            DataSet returnResult = null;
            
            try
            {
                StringBuilder sqlQuery = new StringBuilder();
                // Returns every row of the supported languages table. MultiLanguageData does not
                // read this table, because its culture-to-ID mapping is fixed in code.
                sqlQuery.Append("Select * from " + RxDataFilter.TableSupportedLanguages);
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery.ToString());
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSupportedLanguage() :" + Ex.Message);
            }
            return returnResult;
        }

        /// <summary>
        /// Maps a culture name to the numeric LanguageID used in the language columns: en-GB 1,
        /// sv-SE 2, de-DE 3, fr-FR 4, es-ES 5, and anything else 1. Matching is exact and case
        /// sensitive, so en-US, a neutral "de" or an invariant culture's empty name all get 1.
        /// </summary>
        private int MultiLanguageData(string languagename)
        {
            // Starts at 1 so the method returns that ID on every path, including the catch.
            int languageId = 1;
            try
            {

                // A switch on a string accepts null without throwing and sends it to the default
                // case, so a null name also yields 1.
                switch (languagename)
                {
                    case "en-GB":
                        languageId = 1; // English is set as default language if user selects languange other than the consecutively mentioned languages
                        break;
                    case "sv-SE":
                        languageId = 2;
                        break;
                    case "de-DE":
                        languageId = 3;
                        break;
                    case "fr-FR":
                        languageId = 4;
                        break;
                    case "es-ES":
                        languageId = 5;
                        break;
                    default:
                        languageId = 1; // English is set as default language if user selects languange other than the consecutively mentioned languages
                        break;

                }
            }

            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "MultiLanguageData- On Exe: " + ex.Message);
            }

            return languageId;
        }
        #endregion


        #region ASSOCIATION PROFILE MODULE

        public DataSet GetInstantaneousListParameterReading()
        {
            DataSet returnResult = null;
            
            #region MultiLanguagSetup
            // 50188: Changes for supporting non english version of configview.
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            // The language is taken from the calling thread's culture at call time. A thread
            // running de-DE gets the LanguageID 3 rows, while it-IT falls back to the LanguageID 1
            // rows.
            int languageId = MultiLanguageData(ci.Name);
            #endregion MultiLanguagSetup
            try
            {
                StringBuilder sqlQuery = new StringBuilder();
                // No meter filter: the instantaneous list rows are chosen by language alone,
                // whatever FMeterInformation holds.
                sqlQuery.Append("Select * from " + RxDataFilter.TableInstantaneousListParameter + " where " + RxDataFilter.FLanguageID + " =" + languageId);
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery.ToString());
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetInstantaneousListParameterReading() :" + Ex.Message);
            }
            return returnResult;
        }
        public DataSet GetEnergyListParameterReading()
        {
            DataSet returnResult = null;
            
            #region MultiLanguageSetup
            // 50188: Changes for supporting non english version of configview.
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            // The culture is read before the try here and inside it in the event methods below.
            // MultiLanguageData catches its own errors, so the two placements give the same
            // result.
            int languageId = MultiLanguageData(ci.Name);
            #endregion MultiLanguageSetup
            try
            {
                StringBuilder sqlQuery = new StringBuilder();
                // Energy reading parameters for the thread-culture language, with no meter filter.
                sqlQuery.Append("Select * from " + RxDataFilter.TableReadingEnergyParameter + " where " + RxDataFilter.FLanguageID + " =" + languageId);
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery.ToString());
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergyListParameterReading() :" + Ex.Message);
            }
            return returnResult;
        }
        public DataSet GetEventLogList()
        {
            DataSet returnResult = null;
            
            try
            {
                #region MultiLanguageSetup
                // 50188: Changes for supporting non english version of configview.
                CultureInfo ci = Thread.CurrentThread.CurrentCulture;
                int languageId = MultiLanguageData(ci.Name);
                #endregion MultiLanguageSetup


                StringBuilder sqlQuery = new StringBuilder();
                // Event log rows for the thread-culture language only.
                sqlQuery.Append("Select * from " + RxDataFilter.TableEventLog + " where " + RxDataFilter.FLanguageID + " =" + languageId);
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery.ToString());
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEventLogList() :" + Ex.Message);
            }
            return returnResult;
        }
        public DataSet GetOBISCodeToEventLogIDList()
        {
            DataSet returnResult = null;
            
            try
            {
                #region MultiLanguageSetup
                // 50188: Changes for supporting non english version of configview.
                CultureInfo ci = Thread.CurrentThread.CurrentCulture;
                int languageId = MultiLanguageData(ci.Name);
                #endregion MultiLanguageSetup

                StringBuilder sqlQuery = new StringBuilder();
                // A comma join whose where clause acts as an inner join on the OBIS code ID, so
                // only event log rows that have a matching reading OBIS code come back. The
                // language test is qualified to the event log table. Because Select * returns both
                // tables, columns present in both come back prefixed with their table name.
                sqlQuery.Append("select * from " + RxDataFilter.TableObisCodeReading + "," + RxDataFilter.TableEventLog + " Where " + RxDataFilter.TableEventLog + "." + RxDataFilter.FOBISCodeID + "=" + RxDataFilter.TableObisCodeReading + "." + RxDataFilter.FOBISCodeID + " and " + RxDataFilter.TableEventLog + "." + RxDataFilter.FLanguageID + "=" + languageId);
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery.ToString());
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetOBISCodeToEventLogIDList() :" + Ex.Message);
            }
            return returnResult;
        }
        public DataSet GetDLMSReadingEventsList()
        {
            DataSet returnResult = null;
            
            try
            {
                #region MultiLanguageSetup
                // 50188: Changes for supporting non english version of configview.
                CultureInfo ci = Thread.CurrentThread.CurrentCulture;
                int languageId = MultiLanguageData(ci.Name);
                #endregion MultiLanguageSetup

                StringBuilder sqlQuery = new StringBuilder();
                // Events table filtered only by the thread-culture language.
                sqlQuery.Append("Select * from " + RxDataFilter.TableEvents + " where " + RxDataFilter.FLanguageID + " =" + languageId);
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery.ToString());
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEventsList() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetLanguageWiseReadingParameter(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                StringBuilder sqlQuery = new StringBuilder();
                // Unlike the four methods above, the language ID here is a parameter, so the
                // caller decides it rather than the thread culture.
                sqlQuery.Append("Select * from " + RxDataFilter.TableLanguageWiseReadingParameterMapping + " where " + RxDataFilter.FLanguageID + " =" + languageID);
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery.ToString());
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetLanguageWiseReadingParameter() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetBillingCause(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                StringBuilder sqlQuery = new StringBuilder();
                // Billing causes in the given language, with no meter filter.
                sqlQuery.Append("Select * from " + RxDataFilter.TableCauseOfBilling + " where " + RxDataFilter.FLanguageID + " =" + languageID);
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery.ToString());
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetBillingCause() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetLoadSurveyStatusFlag(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                StringBuilder sqlQuery = new StringBuilder();
                // Load survey status flags in the given language, with no meter filter.
                sqlQuery.Append("Select * from " + RxDataFilter.TableLoadSurveyStatusFlag + " where " + RxDataFilter.FLanguageID + " =" + languageID);
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery.ToString());
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetLoadSurveyStatusFlag() :" + Ex.Message);
            }
            return returnResult;
        }

        #endregion ASSOCIATION PROFILE MODULE

        #region CLEM
        /// <summary>
        ///     This method will get the CLEM supported by meter for the specific product/projects
        /// </summary>
        public DataSet GetClemListSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Uses an explicit column list instead of *, so each unqualified name such as
                // ClemName must exist in only one of the two tables. ClemMstRefNo, present in
                // both, is qualified as A1. Every product and CLEM pair is listed, highest CLEM
                // ref no first, with no meter filter.
                string sqlQuery = "Select ProductName,A1.ClemMstRefNo,VersionMstRefNo,ClemID,ClemName,DLMSType,CLEMVariantNo,FamilyMstRefNo,VersionTypeID,SubProductSupported,MeterVariantSupported from " + RxDataFilter.TableProductTypeMaster + " A1," + RxDataFilter.TableClemMaster + " A2 where A1.ClemMstRefNo = A2.ClemMstRefNo order by A1.CLEMMstRefNo desc";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetClemListSupported() :" + Ex.Message);
            }
            return returnResult;
        }
        // TIL-004337: START - Method to get the clem list supported is modified to  restrict the clem list to the product name selected by the user.
        /// <summary>
        /// This method will get the clem list based on the product name selected by the user
        /// </summary>
        /// <param name="AProductName">Product name selected by the user</param>
        public DataSet GetClemListSupportedByProductName(string AProductName)
        {
            DataSet returnResult = null;

            try
            {

                // The same query narrowed to one product name. The name is escaped, so a product
                // X'Y is sent as 'X''Y'. A null name becomes '' and matches only an empty
                // ProductName.
                string sqlQuery = "Select ProductName,A1.ClemMstRefNo,VersionMstRefNo,ClemID,ClemName,DLMSType,CLEMVariantNo,FamilyMstRefNo,VersionTypeID,SubProductSupported,MeterVariantSupported from " + RxDataFilter.TableProductTypeMaster + " A1," + RxDataFilter.TableClemMaster + " A2 where A1.ClemMstRefNo = A2.ClemMstRefNo and ProductName ='" + EscapeSqlLiteral(AProductName) + "' order by A1.CLEMMstRefNo desc";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetClemListSupported() :" + Ex.Message);
            }
            return returnResult;
        }
        // TIL-004337: END - Method to get the clem list supported is modified to  restrict the clem list to the product name selected by the user.

        /// <summary>
        /// Gets the Variant List.
        /// </summary>
        public DataSet GetVariantListInformation()
        {
            DataSet returnResult = null;
            
            try
            {
                // Whole variant master table, unfiltered.
                string sqlQuery = "Select * from " + RxDataFilter.TableVariantMaster;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetVariantListInformation() :" + Ex.Message);
            }
            return returnResult;
        }


        /// <summary>
        ///     This method will get the sub Product Type type supported through the ClemRefNo
        /// </summary>
        public DataSet GetSubProductTypeOptionSupported(int AClemRefNo)
        {
            DataSet returnResult = null;
            
            try
            {
                string sqlQuery = "";
                // Same shape as GetClassTypeOptionSupported, over the sub product master and
                // detail pair. Only sub products with a detail row for this CLEM ref no appear.
                sqlQuery = "Select * from " + RxDataFilter.TableClemSubProductMaster + " Inner Join " + RxDataFilter.TableClemSubProductDetail + " on " + RxDataFilter.TableClemSubProductMaster + "." + RxDataFilter.FSubProductMstRefNo + " = " + RxDataFilter.TableClemSubProductDetail + "." + RxDataFilter.FSubProductMstRefNo + " Where " + RxDataFilter.TableClemSubProductDetail + "." + RxDataFilter.FClemMstRefNo + " = " + AClemRefNo;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSubProductTypeOptionSupported() :" + Ex.Message);
            }
            return returnResult;
        }
        #endregion CLEM

        #region SECTION

        /// <summary>
        ///     This method will get the sectiontype supported
        /// </summary>
        public DataSet GetSupportedSectionList()
        {
            DataSet returnResult = null;
            
            try
            {
                // Section master joined to section detail and passed through the meter filter,
                // with no language or variant condition.
                string sqlQuery = "Select * from " + RxDataFilter.TableSectionMaster + "," + RxDataFilter.TableSectionDetail + " where (" + RxDataFilter.TableSectionMaster + "." + RxDataFilter.FSectionMstRefNo + "=" + RxDataFilter.TableSectionDetail + "." + RxDataFilter.FSectionMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSupportedSectionList() :" + Ex.Message);
            }
            return returnResult;
        }

        /// <summary>
        ///     This method will get the SubSectiontype supported
        /// </summary>
        public DataSet GetSupportedSubSectionList()
        {
            DataSet returnResult = null;
            
            try
            {
                // Sub section master and detail with the standard meter filter. The join key is
                // the sub section master ref no, not the section one.
                string sqlQuery = "Select * from " + RxDataFilter.TableSubSectionMaster + "," + RxDataFilter.TableSubSectionDetail + " where (" + RxDataFilter.TableSubSectionMaster + "." + RxDataFilter.FSectionSubMstRefNo + "=" + RxDataFilter.TableSubSectionDetail + "." + RxDataFilter.FSectionSubMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSupportedSubSectionList :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetMetrologicalLEDSection(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Adds the metrological LED language table as a third join. FLanguageID and the
                // support columns are written without a table name, so each must exist in exactly
                // one of the three tables, or the engine cannot tell which one is meant.
                string sqlQuery = "Select * from " + RxDataFilter.TableMetrologicalMaster + "," + RxDataFilter.TableMetrologicalDetail + "," + RxDataFilter.TableMetrologicalLangMaster + " where (" + RxDataFilter.TableMetrologicalMaster + "." + RxDataFilter.FMetLEDMstRefNo + "=" + RxDataFilter.TableMetrologicalDetail + "." + RxDataFilter.FMetLEDMstRefNo + ") and (" + RxDataFilter.TableMetrologicalMaster + "." + RxDataFilter.FMetLEDMstRefNo + "=" + RxDataFilter.TableMetrologicalLangMaster + "." + RxDataFilter.FMetLEDMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMetrologicalLEDSection :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetAllChannel(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Returns only three columns. ChannelBitMaskMstRefNo is aliased from A1 so the
                // result column keeps its plain name instead of a table-prefixed one. The language
                // and support conditions carry no alias and apply to whichever table holds those
                // columns.
                string sqlQuery = "Select A1.ChannelBitMaskMstRefNo as ChannelBitMaskMstRefNo,ChannelName,ParameterCode from " + RxDataFilter.TableChannelBitMask + " A1," + RxDataFilter.TableChannelBitMaskDetail + " A2 where ( A1." + RxDataFilter.FChannelBitMaskMstRefNo + "= A2." + RxDataFilter.FChannelBitMaskMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMetrologicalLEDSection :" + Ex.Message);
            }
            return returnResult;
        }


        public DataSet GetPowerQualityEventName(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Event bit masks joined only to their language rows, with no meter filter, so
                // every event name in the requested language is returned.
                string sqlQuery = "Select * from " + RxDataFilter.TableEventBitMask + "," + RxDataFilter.Table_EventBitMaskLangMaster + " where (" + RxDataFilter.TableEventBitMask + "." + RxDataFilter.FEventBitMaskMstRefNo + "=" + RxDataFilter.Table_EventBitMaskLangMaster + "." + RxDataFilter.FEventBitMaskMstRefNo + ") and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMetrologicalLEDSection :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetEnergySnapShotSectionData(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Same energy master and language join as GetEnergyDefinitionSupported, but
                // support is decided by the snapshot detail table. An energy is listed here only
                // if that table admits it for this meter.
                string sqlQuery = "Select * from " + RxDataFilter.TableEnergyMaster + "," + RxDataFilter.TableEnergySnapDetail + "," + RxDataFilter.TableEnergyLangMaster + " where (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableEnergySnapDetail + "." + RxDataFilter.FEnergymstrefno + ") and (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableEnergyLangMaster + "." + RxDataFilter.FEnergymstrefno + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID; 
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergySnapShotSectionData :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetEnergyBillingChannelData(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Energy master and language rows where the billing detail table admits the meter,
                // in the given language.
                string sqlQuery = "Select * from " + RxDataFilter.TableEnergyMaster + "," + RxDataFilter.TableEnergyBillingDetail + "," + RxDataFilter.TableEnergyLangMaster + " where (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableEnergyBillingDetail + "." + RxDataFilter.FEnergymstrefno + ") and (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableEnergyLangMaster + "." + RxDataFilter.FEnergymstrefno + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergyBillingChannelData :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetLogicalSectionSupported(int MeterVariantCode)
        {
            DataSet returnResult = null;
            
            try
            {
                // Adds a variant condition: MeterVariantSupported must contain the code in its
                // comma list, so code 2 matches ',1,2,3,'. That column name is typed literally
                // rather than taken from RxDataFilter, so it must exist in the joined tables. No
                // language condition is applied.
                string sqlQuery = "Select * from " + RxDataFilter.TableLogicalSectionMaster + "," + RxDataFilter.TableLogicalSectionDetail + "," + RxDataFilter.TableLogicalSectionLangMaster + " where (" + RxDataFilter.TableLogicalSectionMaster + "." + RxDataFilter.FLogicalSectionMstRefNo + "=" + RxDataFilter.TableLogicalSectionDetail + "." + RxDataFilter.FLogicalSectionMstRefNo + ") and (" + RxDataFilter.TableLogicalSectionMaster + "." + RxDataFilter.FLogicalSectionMstRefNo + "=" + RxDataFilter.TableLogicalSectionLangMaster + "." + RxDataFilter.FLogicalSectionMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and MeterVariantSupported Like '%," + MeterVariantCode + ",%'";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetLogicalSectionSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetAllChanelwithCycleData()
        {
            DataSet returnResult = null;
            
            try
            {
                // Whole channel cycle table, unfiltered.
                string sqlQuery = "Select * from " + RxDataFilter.TableChanelCycle;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMetrologicalLEDSection :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetAllEvent()
        {
            DataSet returnResult = null;
            
            try
            {
                // Event counterpart of GetAllChannel. It returns three columns, with
                // EventBitMaskMstRefNo aliased from A1 so the name comes back without a table
                // prefix. No language filter is applied.
                string sqlQuery = "Select A1.EventBitMaskMstRefNo as EventBitMaskMstRefNo,EventName,ParameterCode from " + RxDataFilter.TableEventBitMask + " A1," + RxDataFilter.TableEventBitMaskDetail + " A2 where ( A1." + RxDataFilter.FEventBitMaskMstRefNo + "= A2." + RxDataFilter.FEventBitMaskMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMetrologicalLEDSection :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetAllEventListwithLimit(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Three-table event join with the meter filter and a language. It uses
                // TableEventBitMaskLangMst, a different RxDataFilter constant from the
                // Table_EventBitMaskLangMaster used by GetPowerQualityEventName.
                string sqlQuery = "Select * from " + RxDataFilter.TableEventBitMask + "," + RxDataFilter.TableEventBitMaskDetail + "," + RxDataFilter.TableEventBitMaskLangMst + " where (" + RxDataFilter.TableEventBitMask + "." + RxDataFilter.FEventBitMaskMstRefNo + "=" + RxDataFilter.TableEventBitMaskDetail + "." + RxDataFilter.FEventBitMaskMstRefNo + ") and (" + RxDataFilter.TableEventBitMask + "." + RxDataFilter.FEventBitMaskMstRefNo + "=" + RxDataFilter.TableEventBitMaskLangMst + "." + RxDataFilter.FEventBitMaskMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;

                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSupportedSubSectionList :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetReportTypeSection()
        {
            DataSet returnResult = null;
            
            try
            {
                // Report codes from the master and detail pair that pass the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableEN50160ReportCodeMaster + "," + RxDataFilter.TableEN50160ReportCodeDetail + " where (" + RxDataFilter.TableEN50160ReportCodeMaster + "." + RxDataFilter.FReoprtMstrefNo + "=" + RxDataFilter.TableEN50160ReportCodeDetail + "." + RxDataFilter.FReoprtMstrefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMetrologicalLEDSection :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetAllAmplitudeSection()
        {
            DataSet returnResult = null;
            
            try
            {
                // A single table, so no join condition is needed. The support columns are read
                // straight from the harmonic voltage table.
                string sqlQuery = "Select * from " + RxDataFilter.TableEN50160HarmonicVoltage + " where (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMetrologicalLEDSection :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetSupplyCharacteristic()
        {
            DataSet returnResult = null;
            
            try
            {
                // Single supply characteristic table, filtered by the meter's class, meter type,
                // version and CLEM.
                string sqlQuery = "Select * from " + RxDataFilter.TableEN50160SupplyCharacteristic + " where (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSupplyCharacteristic :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetWeekDayType(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Week day rows chosen by language only, with no meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableEN50160WeekDay + " where " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMetrologicalLEDSection :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetSectionSupported(int languageID, int MeterVariantCode)
        {
            DataSet returnResult = null;
            
            try
            {
                // Combines the language and variant conditions with the meter filter, so a
                // structure section is returned only when all six conditions hold.
                string sqlQuery = "Select * from " + RxDataFilter.TableStructSectionMaster + "," + RxDataFilter.TableStructSectionDetail + "," + RxDataFilter.TableStructSectionLangMaster + " where (" + RxDataFilter.TableStructSectionMaster + "." + RxDataFilter.FStructSectionMstRefNo + "=" + RxDataFilter.TableStructSectionDetail + "." + RxDataFilter.FStructSectionMstRefNo + ") and (" + RxDataFilter.TableStructSectionMaster + "." + RxDataFilter.FStructSectionMstRefNo + "=" + RxDataFilter.TableStructSectionLangMaster + "." + RxDataFilter.FStructSectionMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID + " and MeterVariantSupported Like '%," + MeterVariantCode + ",%'";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSectionSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetStructSubSectionSupported(int MeterVariantCode)
        {
            DataSet returnResult = null;
            
            try
            {
                // Struct sub sections filtered by the meter and the variant code. No language
                // table or language condition is used.
                string sqlQuery = "Select * from " + RxDataFilter.TableStructSubSectionMaster + "," + RxDataFilter.TableStructSubSectionDetail + " where (" + RxDataFilter.TableStructSubSectionMaster + "." + RxDataFilter.FStructSubSecMstRefNo + "=" + RxDataFilter.TableStructSubSectionDetail + "." + RxDataFilter.FStructSubSecMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and MeterVariantSupported Like '%," + MeterVariantCode + ",%'";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetStructSubSectionSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetSubSectionOptionsSupported(int MeterVariantCode)
        {

            DataSet returnResult = null;            
            try
            {
                // Option master and detail rows that pass both the meter filter and the variant
                // list test.
                string sqlQuery = "Select * from " + RxDataFilter.TableOptionMaster + "," + RxDataFilter.TableOptionDetail + " where (" + RxDataFilter.TableOptionMaster + "." + RxDataFilter.FOptionMstRefNo + "=" + RxDataFilter.TableOptionDetail + "." + RxDataFilter.FOptionMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and MeterVariantSupported Like '%," + MeterVariantCode + ",%'";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSubSectionOptionsSupported() :" + Ex.Message);
            }
            return returnResult;
        }


        public DataSet GetMasterInfoOfSecAndSubSection()
        {
            DataSet returnResult = null;
            
            try
            {
                // No meter filter: pairs every struct section master row with the sub section data
                // master rows that share its section ref no.
                string sqlQuery = "select * from " + RxDataFilter.TableStructSectionMaster + "," + RxDataFilter.TableSubSectionDataMaster + " where " + RxDataFilter.TableStructSectionMaster + "." + RxDataFilter.FStructSectionMstRefNo + "=" + RxDataFilter.TableSubSectionDataMaster + "." + RxDataFilter.FStructSectionMstRefNo + "";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMasterInfoOfSecAndSubSection() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetSurveyChannelsSupported(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Energy master and language rows whose survey channel detail admits the meter.
                string sqlQuery = "Select * from " + RxDataFilter.TableEnergyMaster + "," + RxDataFilter.TableSurveyChannelDetail + "," + RxDataFilter.TableEnergyLangMaster + " where (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableSurveyChannelDetail + "." + RxDataFilter.FEnergymstrefno + ") and (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableEnergyLangMaster + "." + RxDataFilter.FEnergymstrefno + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSurveyChannelsSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetLoggerParameterDaysSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Only the version list is tested here, so class, meter type and CLEM do not
                // restrict the logger day rows.
                string sqlQuery = "select * from " + RxDataFilter.TableLoggerParameterDays + " where (" + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%')";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetLoggerParameterDaysSupported() :" + Ex.Message);
            }
            return returnResult;
        }
        public DataSet GetLoggerReadingParameterDaysSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Whole reading logger days table, with no version test and no other filter.
                string sqlQuery = "select * from " + RxDataFilter.TableLoggerParameterDaysReading;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetLoggerParameterDaysSupported() :" + Ex.Message);
            }
            return returnResult;
        }
        #endregion SECTION

        #region INSTANTANEOUS
        /// <summary>
        ///     This method will get the instantaneous parameter supported
        /// </summary>
        public DataSet GetInstantaneousParamSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Ordered by FOrderByID with the engine's default ascending sort, so the caller
                // receives the parameters in that stored order.
                string sqlQuery = "Select * from " + RxDataFilter.TableInstParamDetail + "," + RxDataFilter.TableInstParamMaster + " where (" + RxDataFilter.TableInstParamMaster + "." + RxDataFilter.FInstParamMstRefNo + "=" + RxDataFilter.TableInstParamDetail + "." + RxDataFilter.FInstParamMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) order by " + RxDataFilter.FOrderByID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetInstantaneousParamSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetInstantaneousParamGlobalSupported(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Two subqueries are unioned. The standard half fills HarmonicNo and HarmonicType
                // with 0, and the harmonic half takes real values, so both halves return the same
                // thirteen columns in the same order, as UNION requires. Each half cross-joins
                // InstantTypeMaster (A2) and keeps a pair when bit A2.InstantTypeMstRefNo of
                // InstantTypeSupported is set: with 5, ref 2 gives Int(5/4) = 1, which is odd, so
                // the pair is kept; ref 1 gives Int(5/2) = 2, which is even, so it is dropped.
                // UNION also removes duplicate rows.
                string sqlQuery = "select X1.* from (select A1." + RxDataFilter.FInstParamMstRefNo + ",A1." + RxDataFilter.FInstParamName + ",A1." + RxDataFilter.FInstParamCode + ",A2." + RxDataFilter.FInstantTypeMstRefNo + ",A2." + RxDataFilter.FInstantType + ",A2." + RxDataFilter.FInstantTypeValue + ",A1." + RxDataFilter.FPhaseTypeMstRefNo + ",A1." + RxDataFilter.FPhaseType + ",A1." + RxDataFilter.FDefaultBehaviour + ",0 as " + RxDataFilter.FHarmonicNo + ",A1." + RxDataFilter.FOrderByID + ",0 as " + RxDataFilter.FHarmonicType + ",A1." + RxDataFilter.FSubSectionNumber + " from (Select T3.*,T4." + RxDataFilter.FInstParamName + ",T1." + RxDataFilter.FInstParamCode + ", T2." + RxDataFilter.FPhaseTypeMstRefNo + ",T2." + RxDataFilter.FPhaseType + " from " + RxDataFilter.TableInstParamMasterGlobal + " T1, " + RxDataFilter.TablePhasetypeMaster + " T2, " + RxDataFilter.TableInstParamDetailGlobal + " T3, " + RxDataFilter.TableInstParamLangMasterGlobal + " T4 where (T1." + RxDataFilter.FInstParamMstRefNo + " = T3." + RxDataFilter.FInstParamMstRefNo + ") and (T1." + RxDataFilter.FInstParamMstRefNo + " = T4." + RxDataFilter.FInstParamMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and (T2." + RxDataFilter.FPhaseTypeMstRefNo + " = T1." + RxDataFilter.FPhaseTypeMstRefNo + " and T1." + RxDataFilter.FInstParamMstRefNo + " = T3." + RxDataFilter.FInstParamMstRefNo + ")  and (T4.LanguageID=" + languageID + " ) ) A1, " + RxDataFilter.TableInstantTypeMaster + " A2 where (Int(A1." + RxDataFilter.FInstantTypeSupported + " / (2^A2." + RxDataFilter.FInstantTypeMstRefNo + ")) mod 2) = 1) X1 union select X2.* from (select A1." + RxDataFilter.FInstParamMstRefNo + ",A1." + RxDataFilter.FInstParamName + ",A1." + RxDataFilter.FInstParamCode + ",A2." + RxDataFilter.FInstantTypeMstRefNo + ",A2." + RxDataFilter.FInstantType + ",A2." + RxDataFilter.FInstantTypeValue + ",A1." + RxDataFilter.FPhaseTypeMstRefNo + ",A1." + RxDataFilter.FPhaseType + ",A1." + RxDataFilter.FDefaultBehaviour + ",A1." + RxDataFilter.FHarmonicNo + ",A1." + RxDataFilter.FOrderByID + ",A1." + RxDataFilter.FHarmonicType + ",A1." + RxDataFilter.FSubSectionNumber + " from (Select T3.*,T4." + RxDataFilter.FInstParamName + ",T1." + RxDataFilter.FInstParamCode + ", T2." + RxDataFilter.FPhaseTypeMstRefNo + ",T2." + RxDataFilter.FPhaseType + " from " + RxDataFilter.TableInstHarmonicParamMasterGlobal + " T1, " + RxDataFilter.TablePhasetypeMaster + " T2, " + RxDataFilter.TableInstHarmonicParamDetailGlobal + " T3, " + RxDataFilter.TableInstHarmonicParamLangMasterGlobal + " T4 where (T1." + RxDataFilter.FInstParamMstRefNo + " = T3." + RxDataFilter.FInstParamMstRefNo + ") and (T1." + RxDataFilter.FInstParamMstRefNo + "= T4." + RxDataFilter.FInstParamMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and (T2." + RxDataFilter.FPhaseTypeMstRefNo + " = T1." + RxDataFilter.FPhaseTypeMstRefNo + " and T1." + RxDataFilter.FInstParamMstRefNo + " = T3." + RxDataFilter.FInstParamMstRefNo + ")  and (T4.LanguageID=" + languageID + ") ) A1, " + RxDataFilter.TableInstantTypeMaster + " A2 where (Int(A1." + RxDataFilter.FInstantTypeSupported + " / (2^A2." + RxDataFilter.FInstantTypeMstRefNo + ")) mod 2) = 1) X2 order by " + RxDataFilter.FOrderByID + "";
                // T4.LanguageID is written literally in both halves, so each language table
                // aliased T4 must carry that column. The combined result is sorted once by
                // FOrderByID.
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetInstantaneousParamSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        /// <summary>
        ///     This method will get the SIP details supported
        /// </summary>
        public DataSet GetSIPInformationSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Sorted by FSIPValue, so the SIP rows come back in ascending value order.
                string sqlQuery = "Select * from " + RxDataFilter.TableSIPMaster + "," + RxDataFilter.TableSIPDetail + " where (" + RxDataFilter.TableSIPMaster + "." + RxDataFilter.FSIPMstRefNo + "=" + RxDataFilter.TableSIPDetail + "." + RxDataFilter.FSIPMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) order by " + RxDataFilter.FSIPValue;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSIPInformationSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetSIPValidationInformation()
        {
            DataSet returnResult = null;
            
            try
            {
                // The single LS SIP validation table is filtered by the meter's four IDs.
                string sqlQuery = "Select * from " + RxDataFilter.TableLSSIPValidation + " where (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSIPValidationInformation() :" + Ex.Message);
            }
            return returnResult;
        }

        #endregion INSTANTANEOUS

        #region GCOMMS
        public DataSet GetGCommsBaudRateSupportedProQ()
        {
            DataSet returnResult = null;
            
            try
            {
                // Same query as GetGCommsBaudRateSupported, but over the ProQ pair of baud rate
                // tables.
                string sqlQuery = "Select * from " + RxDataFilter.TableBaudRateMasterProQ + "," + RxDataFilter.TableBaudRateDetailProQ + " where (" + RxDataFilter.TableBaudRateMasterProQ + "." + RxDataFilter.FBdRtMstRefNo + "=" + RxDataFilter.TableBaudRateDetailProQ + "." + RxDataFilter.FBdRtMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetGCommsBaudRateSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetGCommsBaudRateSupported()
        {
            DataSet returnResult = null;

            try
            {
                // Standard baud rate master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableBaudRateMaster + "," + RxDataFilter.TableBaudRateDetail + " where (" + RxDataFilter.TableBaudRateMaster + "." + RxDataFilter.FBdRtMstRefNo + "=" + RxDataFilter.TableBaudRateDetail + "." + RxDataFilter.FBdRtMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetGCommsBaudRateSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetGCommsProtocolModeSupported(int languageID)
        {
            DataSet returnResult = null;

            try
            {
                // Protocol master, detail and language join for the meter, sorted by protocol
                // detail ref no.
                string sqlQuery = "Select * from " + RxDataFilter.TableProtocolMaster + "," + RxDataFilter.TableProtocolDetail + "," + RxDataFilter.TableProtocolLangMaster + " where (" + RxDataFilter.TableProtocolMaster + "." + RxDataFilter.FProtMstRefNo + "=" + RxDataFilter.TableProtocolDetail + "." + RxDataFilter.FProtMstRefNo + ") and (" + RxDataFilter.TableProtocolMaster + "." + RxDataFilter.FProtMstRefNo + "=" + RxDataFilter.TableProtocolLangMaster + "." + RxDataFilter.FProtMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID + " order by " + RxDataFilter.FProtDetRefNo;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", " GetGCommsProtocolModeSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetGCommsProtocolMasterListProQ(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Builds exactly the same query text as GetGCommsProtocolModeSupported, so both
                // methods return the same rows for the same meter and language.
                string sqlQuery = "Select * from " + RxDataFilter.TableProtocolMaster + "," + RxDataFilter.TableProtocolDetail + "," + RxDataFilter.TableProtocolLangMaster + " where (" + RxDataFilter.TableProtocolMaster + "." + RxDataFilter.FProtMstRefNo + "=" + RxDataFilter.TableProtocolDetail + "." + RxDataFilter.FProtMstRefNo + ") and (" + RxDataFilter.TableProtocolMaster + "." + RxDataFilter.FProtMstRefNo + "=" + RxDataFilter.TableProtocolLangMaster + "." + RxDataFilter.FProtMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID + " order by " + RxDataFilter.FProtDetRefNo;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", " GetGCommsProtocolModeSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetGCommsProtocolMasterList(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Master and language tables only, with no detail table, so every protocol in the
                // language is listed whatever the meter supports. The sort column is qualified
                // because both tables carry the protocol master ref no.
                string sqlQuery = "Select * from " + RxDataFilter.TableProtocolMaster + "," + RxDataFilter.TableProtocolLangMaster + " where " + RxDataFilter.TableProtocolMaster + "." + RxDataFilter.FProtMstRefNo + "= " + RxDataFilter.TableProtocolLangMaster + "." + RxDataFilter.FProtMstRefNo + " and " + RxDataFilter.FLanguageID + "=" + languageID + " order by " + RxDataFilter.TableProtocolLangMaster + "." + RxDataFilter.FProtMstRefNo;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", " GetGCommsProtocolMasterList() :" + Ex.Message);
            }
            return returnResult;
        }



        public DataSet GetGCommsTCPProtocolMappingDetail(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // A four-table join returning the protocol ref no, its localized name and the TCP
                // mapping code. Only protocols with a TCP mapping row that pass the meter filter
                // appear, sorted by FSubOptionOrder.
                string sqlQuery = "Select " + RxDataFilter.TableProtocolTCPMappingMaster + "." + RxDataFilter.FProtMstRefNo + "," + RxDataFilter.TableProtocolLangMaster + "." + RxDataFilter.FProtocolName + "," + RxDataFilter.TableProtocolTCPMappingMaster + "." + RxDataFilter.FTCPMappingCode + " from " + RxDataFilter.TableProtocolMaster + "," + RxDataFilter.TableProtocolDetail + "," + RxDataFilter.TableProtocolLangMaster + "," + RxDataFilter.TableProtocolTCPMappingMaster + " where (" + RxDataFilter.TableProtocolMaster + "." + RxDataFilter.FProtMstRefNo + "=" + RxDataFilter.TableProtocolDetail + "." + RxDataFilter.FProtMstRefNo + ") and (" + RxDataFilter.TableProtocolMaster + "." + RxDataFilter.FProtMstRefNo + "=" + RxDataFilter.TableProtocolLangMaster + "." + RxDataFilter.FProtMstRefNo + ") and (" + RxDataFilter.TableProtocolTCPMappingMaster + "." + RxDataFilter.FProtMstRefNo + "=" + RxDataFilter.TableProtocolMaster + "." + RxDataFilter.FProtMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID + " order by " + RxDataFilter.FSubOptionOrder;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", " GetGCommsTCPProtocolMappingDetail() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetEventEnableEventsSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Event enable master and detail rows that pass the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableEventEnableMaster + "," + RxDataFilter.TableEventEnableDetail + " where (" + RxDataFilter.TableEventEnableMaster + "." + RxDataFilter.FEvtMstRefNo + "=" + RxDataFilter.TableEventEnableDetail + "." + RxDataFilter.FEvtMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", " GetEventEnableEventsSupported() :" + Ex.Message);
            }
            return returnResult;
        }
        public DataSet PersistentTimeEventsSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Names come from the event enable master, while support is decided by the
                // persistent time detail table. The rows can therefore differ from
                // GetEventEnableEventsSupported.
                string sqlQuery = "Select * from " + RxDataFilter.TableEventEnableMaster + "," + RxDataFilter.TablePtimeDetail + " where (" + RxDataFilter.TableEventEnableMaster + "." + RxDataFilter.FEvtMstRefNo + "=" + RxDataFilter.TablePtimeDetail + "." + RxDataFilter.FEvtMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "PersistentTimeEventsSupported() :" + Ex.Message);
            }
            return returnResult;
        }
        public DataSet GetPersistentTimeTypeSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Persistent time type master and detail, filtered for the meter.
                string sqlQuery = "Select * from " + RxDataFilter.TablePTimeTypeMaster + "," + RxDataFilter.TablePTimeTypeDetail + " where (" + RxDataFilter.TablePTimeTypeMaster + "." + RxDataFilter.FPTimeTypeMstRefNo + "=" + RxDataFilter.TablePTimeTypeDetail + "." + RxDataFilter.FPTimeTypeMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetPersistentTimeTypeSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetBillingDatesOptionSupported(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Shares the holiday master and language tables with GetHolidayDatesSupported.
                // Here the billing detail table decides which entries the meter supports.
                string sqlQuery = "Select * from " + RxDataFilter.TableHolidayMaster + "," + RxDataFilter.TableBillingDetail + "," + RxDataFilter.TableHolidayLangMaster + " where (" + RxDataFilter.TableHolidayMaster + "." + RxDataFilter.FHoliMstRefNo + "=" + RxDataFilter.TableBillingDetail + "." + RxDataFilter.FHoliMstRefNo + ") and (" + RxDataFilter.TableHolidayMaster + "." + RxDataFilter.FHoliMstRefNo + "=" + RxDataFilter.TableHolidayLangMaster + "." + RxDataFilter.FHoliMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetBillingDatesOptionSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetHolidayDatesSupported(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Holiday master, holiday detail and language join for the meter in the given
                // language.
                string sqlQuery = "Select * from " + RxDataFilter.TableHolidayMaster + "," + RxDataFilter.TableHolidayDetail + "," + RxDataFilter.TableHolidayLangMaster + " where (" + RxDataFilter.TableHolidayMaster + "." + RxDataFilter.FHoliMstRefNo + "=" + RxDataFilter.TableHolidayDetail + "." + RxDataFilter.FHoliMstRefNo + ") and (" + RxDataFilter.TableHolidayMaster + "." + RxDataFilter.FHoliMstRefNo + "=" + RxDataFilter.TableHolidayLangMaster + "." + RxDataFilter.FHoliMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetHolidayDatesSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetDataCommunicationFlagsSupported(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Data communication flags for the meter and language, sorted by FDisplayOrder.
                string sqlQuery = "Select * from " + RxDataFilter.TableDataCommunicationMaster + "," + RxDataFilter.TableDataCommunicationDetail + "," + RxDataFilter.TableDataCommunicationLangMaster + " where (" + RxDataFilter.TableDataCommunicationMaster + "." + RxDataFilter.FDataCommunicationMstRefNo + "=" + RxDataFilter.TableDataCommunicationDetail + "." + RxDataFilter.FDataCommunicationMstRefNo + ") and (" + RxDataFilter.TableDataCommunicationMaster + "." + RxDataFilter.FDataCommunicationMstRefNo + "=" + RxDataFilter.TableDataCommunicationLangMaster + "." + RxDataFilter.FDataCommunicationMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID + " order by " + RxDataFilter.FDisplayOrder;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetDataCommunicationFlagsSupported :" + Ex.Message);
            }
            return returnResult;
        }
        #endregion GCOMMS

        #region EVENTS

        public DataSet GetDSTDatesOptionsSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // DST master and detail rows that pass the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableDstMaster + "," + RxDataFilter.TableDstDetail + " where (" + RxDataFilter.TableDstMaster + "." + RxDataFilter.FDstMstRefNo + "=" + RxDataFilter.TableDstDetail + "." + RxDataFilter.FDstMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetDSTDatesOptionsSupported :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetSTODChannelsSupported(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Energy master and language rows whose STOD energy detail admits the meter.
                string sqlQuery = "Select * from " + RxDataFilter.TableEnergyMaster + "," + RxDataFilter.TableSTODGenEnergyDetail + "," + RxDataFilter.TableEnergyLangMaster + " where (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableSTODGenEnergyDetail + "." + RxDataFilter.FEnergymstrefno + ") and (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableEnergyLangMaster + "." + RxDataFilter.FEnergymstrefno + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSTODChannelsSupported :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetSTODGeneralInfoSupported(int languageID)
        {
            DataSet returnResult = null;

            try
            {
                // STOD master and detail with the meter filter. No language condition is added to
                // the query.
                string sqlQuery = "Select * from " + RxDataFilter.TableStodMaster + "," + RxDataFilter.TableStodDetail + " where (" + RxDataFilter.TableStodMaster + "." + RxDataFilter.FStodMstRefNo + "=" + RxDataFilter.TableStodDetail + "." + RxDataFilter.FStodMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetSTODGeneralInfoSupported :" + Ex.Message);
            }
            return returnResult;
        }

        #endregion EVENTS

        #region IO DEFINITION

        public DataSet GetIODefinitionSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // IO definition master and detail for the meter. GetIODefaultVariantCode reads a
                // single column from the same pair.
                string sqlQuery = "Select * from " + RxDataFilter.TableIODefinitionMaster + "," + RxDataFilter.TableIODefinitionDetail + " where (" + RxDataFilter.TableIODefinitionMaster + "." + RxDataFilter.FIODefinitionMstRefNo + "=" + RxDataFilter.TableIODefinitionDetail + "." + RxDataFilter.FIODefinitionMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetIODefinitionSupported :" + Ex.Message);
            }
            return returnResult;
        }
        #endregion  IO DEFINITION

        #region DISPLAY MODULE
        public DataSet GetDisplayDefSupported(int MeterVariantCode)
        {
            DataSet returnResult = null;
            
            try
            {
                // Joins display entries to their group and applies the meter and variant filters.
                // The rows are sorted by group code, so the entries of one group come back
                // together.
                string sqlQuery = "Select * from " + RxDataFilter.TableDisplayMaster + "," + RxDataFilter.TableDisplayDetail + "," + RxDataFilter.TableGroupMaster + " where (" + RxDataFilter.TableGroupMaster + "." + RxDataFilter.FGroupMstRefNo + "=" + RxDataFilter.TableDisplayMaster + "." + RxDataFilter.FGroupMstRefNo + ") and (" + RxDataFilter.TableDisplayMaster + "." + RxDataFilter.FDisplayMstRefNo + "=" + RxDataFilter.TableDisplayDetail + "." + RxDataFilter.FDisplayMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and MeterVariantSupported Like '%," + MeterVariantCode + ",%' Order By " + RxDataFilter.TableGroupMaster + "." + RxDataFilter.FGroupCode + "";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetDisplayDefSupported :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetLanguageListSupported(int languageID)
        {
            DataSet returnResult = null;

            try
            {
                // Language master and detail for the meter, restricted to the given language ID.
                string sqlQuery = "Select * from " + RxDataFilter.TableLanguageMaster + "," + RxDataFilter.TableLanguageDetail + " where (" + RxDataFilter.TableLanguageMaster + "." + RxDataFilter.FLanguageMstRefNo + "=" + RxDataFilter.TableLanguageDetail + "." + RxDataFilter.FLanguageMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetLanguageListSupported :" + Ex.Message);
            }
            return returnResult;
        }
        #endregion DISPLAY MODULE

        #region FACTORY MODULE

        public DataSet GetFactoryMasterSections()
        {
            DataSet returnResult = null;

            try
            {
                // Factory section master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableFactorySectionMaster + "," + RxDataFilter.TableFactorySectionDetail + " where (" + RxDataFilter.TableFactorySectionMaster + "." + RxDataFilter.FFctSecMstRefNo + "=" + RxDataFilter.TableFactorySectionDetail + "." + RxDataFilter.FFctSecMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetFactoryMasterSections :-" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetFactoryTamperLimitList()
        {
            DataSet returnResult = null;
            
            try
            {
                // Factory tamper limit master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableFactoryTamperLimitsMaster + "," + RxDataFilter.TableFactoryTamperLimitsDetail + " where (" + RxDataFilter.TableFactoryTamperLimitsMaster + "." + RxDataFilter.FFctTamperLmtMstRefNo + "=" + RxDataFilter.TableFactoryTamperLimitsDetail + "." + RxDataFilter.FFctTamperLmtMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetFactoryTamperLimitList :-" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetFactoryTamperLimitOptions()
        {
            DataSet returnResult = null;
            
            try
            {
                // Factory tamper limit option master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableFactoryTampLimitOptionMaster + "," + RxDataFilter.TableFactoryTampLimitOptionDetail + " where (" + RxDataFilter.TableFactoryTampLimitOptionMaster + "." + RxDataFilter.FFctLmtOptMstRefNo + "=" + RxDataFilter.TableFactoryTampLimitOptionDetail + "." + RxDataFilter.FFctLmtOptMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetFactoryTamperLimitOptions :-" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetFactoryMiscOptions(int MeterVariantCode)
        {
            DataTable tblFactoryMiscMaster = null;
            // Unlike the other methods, this one creates its DataSet before the try. On failure
            // the caller therefore receives an empty DataSet, or one holding only the first table,
            // instead of null.
            DataSet returnResult = new DataSet();
            
            try
            {
                string sqlQuery = "Select * from " + RxDataFilter.TableFactoryMiscMaster + "," + RxDataFilter.TableFactoryMiscDetail + " where (" + RxDataFilter.TableFactoryMiscMaster + "." + RxDataFilter.FFCTMiscMstRefNo + "=" + RxDataFilter.TableFactoryMiscDetail + "." + RxDataFilter.FFCTMiscMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) order by " + RxDataFilter.FOrderByID;
                // Fetched as a bare DataTable so rows can be removed before it is placed in the
                // DataSet built here.
                tblFactoryMiscMaster = ObjDataStore.ExecuteSQLQueryForConfigurationDataAndReturningDataTable(sqlQuery);
                // For any non-zero variant, the misc master entry with ref no 28 is taken out.
                // With variant 0 the table is returned whole.
                if (MeterVariantCode != 0)
                {
                    // Select() returns a separate array of rows, so removing from Rows inside the
                    // loop does not disturb the enumeration. The break means at most one row is
                    // removed.
                    foreach (DataRow tempDataRow in tblFactoryMiscMaster.Select())
                    {
                        // Read by its table-prefixed name because Select * over the join returns
                        // the ref no from both tables. The value is compared as text, so the match
                        // is against the string "28".
                        if (tempDataRow["Tb_FactoryMiscMaster.FCTMiscMstRefNo"].ToString().Equals("28"))
                        {
                            tblFactoryMiscMaster.Rows.Remove(tempDataRow);
                            break;
                        }
                    }
                    // AcceptChanges marks every remaining row as Unchanged, so the table is handed
                    // back with no pending edits.
                    tblFactoryMiscMaster.AcceptChanges();

                }
                // The master table is always at index 0. The display options follow at index 1
                // when they load.
                returnResult.Tables.Add(tblFactoryMiscMaster);
                if (tblFactoryMiscMaster != null)
                {
                    tblFactoryMiscMaster = null;
                    // The local variable is reused for the second table. The variant code is
                    // passed on so the display options are narrowed by variant as well.
                    tblFactoryMiscMaster = GetFactoryMiscDisplayOptions(MeterVariantCode);
                    if (tblFactoryMiscMaster != null)
                    {
                        returnResult.Tables.Add(tblFactoryMiscMaster);
                    }
                }

            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetFactoryMiscOptions :-" + Ex.Message);
            }
            return returnResult;
        }

        public DataTable GetFactoryMiscDisplayOptions(int MeterVariantCode)
        {
            DataTable returnResult = null;
            
            try
            {
                // Keeps only rows with FIsSupported = 1 whose variant list contains the code, in
                // FDisplayOrder. Unlike most of the class, it does not read FMeterInformation.
                string sqlQuery = "Select * from " + RxDataFilter.TableFactoryMiscDisplayOptions + " Where " + RxDataFilter.FIsSupported + " =1 " + " and MeterVariantSupported Like '%," + MeterVariantCode + ",%' order by " + RxDataFilter.FDisplayOrder + "";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationDataAndReturningDataTable(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetFactoryMiscDisplayOptions :-" + Ex.Message);
            }
            return returnResult;
        }

        #endregion FACTORY MODULE

        #region FAMILY MODULE

        public DataSet GetFamilyMasterData()
        {
            DataSet returnResult = null;
            
            try
            {
                // Whole family master table.
                string sqlQuery = "select * from " + RxDataFilter.TableFamilyMaster;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetFamilyMasterData() :-" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetMeterTypeMasterData()
        {
            DataSet returnResult = null;
            
            try
            {
                // Whole meter type master table.
                string sqlQuery = "select * from " + RxDataFilter.TableMeterTypeMaster;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMeterTypeMasterData() :-" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetCategoryTypeMasterData()
        {
            DataSet returnResult = null;
            
            try
            {
                // Whole class master table, which this class treats as categories.
                string sqlQuery = "select * from " + RxDataFilter.TableClassMaster;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMeterTypeMasterData() :-" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetVersionTypeMasterData()
        {
            DataSet returnResult = null;
            
            try
            {
                // Whole version type master table, unfiltered.
                string sqlQuery = "select * from " + RxDataFilter.TableVersionTypeMaster;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMeterTypeMasterData() :-" + Ex.Message);
            }
            return returnResult;
        }

        #endregion FAMILY MODULE

        #region MD CALCULATION

        public DataSet GetMDTriggerParameters(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Energy master and language rows whose STOD MD trigger detail admits the meter,
                // in the given language.
                string sqlQuery = "Select * from " + RxDataFilter.TableEnergyMaster + "," + RxDataFilter.TableSTODMDTriggerDetail + "," + RxDataFilter.TableEnergyLangMaster + " where (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableSTODMDTriggerDetail + "." + RxDataFilter.FEnergymstrefno + ") and (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableEnergyLangMaster + "." + RxDataFilter.FEnergymstrefno + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetMDTriggerParameters() :" + Ex.Message);
            }
            return returnResult;
        }
        #endregion MD CALCULATION

        #region IO CONFIGURATION MODULE

        public DataSet GetIOFunctionParameters(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // IO pulse function master, detail and language tables, filtered for the meter and
                // the language.
                string sqlQuery = "Select * from " + RxDataFilter.TableIOPulseMaster + "," + RxDataFilter.TableIOPulseDetail + "," + RxDataFilter.TableIOPulseLangMaster + " where (" + RxDataFilter.TableIOPulseMaster + "." + RxDataFilter.FIOPulseMstNo + "=" + RxDataFilter.TableIOPulseDetail + "." + RxDataFilter.FIOPulseMstNo + ") and (" + RxDataFilter.TableIOPulseMaster + "." + RxDataFilter.FIOPulseMstNo + "=" + RxDataFilter.TableIOPulseLangMaster + "." + RxDataFilter.FIOPulseMstNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetIOFunctionParameters() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetIOSubFunctionParameters(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // The sub-function counterpart of GetIOFunctionParameters, over the IO pulse sub
                // tables.
                string sqlQuery = "Select * from " + RxDataFilter.TableIOPulseSubMaster + "," + RxDataFilter.TableIOPulseSubDetail + "," + RxDataFilter.TableIOPulseSubLangMaster + " where (" + RxDataFilter.TableIOPulseSubMaster + "." + RxDataFilter.FIOPulseSubMstNo + "=" + RxDataFilter.TableIOPulseSubDetail + "." + RxDataFilter.FIOPulseSubMstNo + ") and (" + RxDataFilter.TableIOPulseSubMaster + "." + RxDataFilter.FIOPulseSubMstNo + "=" + RxDataFilter.TableIOPulseSubLangMaster + "." + RxDataFilter.FIOPulseSubMstNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetIOSubFunctionParameters() :" + Ex.Message);
            }
            return returnResult;
        }


        public DataSet GetIOPulseEnergyParameters(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Energy master and language rows whose IO energy pulse detail admits the meter.
                string sqlQuery = "Select * from " + RxDataFilter.TableEnergyMaster + "," + RxDataFilter.TableIOEnergyPulseDetail + "," + RxDataFilter.TableEnergyLangMaster + " where (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableIOEnergyPulseDetail + "." + RxDataFilter.FEnergymstrefno + ") and (" + RxDataFilter.TableEnergyMaster + "." + RxDataFilter.FEnergymstrefno + "=" + RxDataFilter.TableEnergyLangMaster + "." + RxDataFilter.FEnergymstrefno + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergyBillingChannelData :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetIOMultiplierParameters()
        {
            DataSet returnResult = null;
            
            try
            {
                // IO multiplier master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableIOMultiplierMaster + "," + RxDataFilter.TableIOMultiplierDetail + " where (" + RxDataFilter.TableIOMultiplierMaster + "." + RxDataFilter.FIOMultMstRefNo + "=" + RxDataFilter.TableIOMultiplierDetail + "." + RxDataFilter.FIOMultMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergyBillingChannelData :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetIOVariantType(int languageID, int MeterVariantCode)
        {
            DataSet returnResult = null;
            
            try
            {
                // Configurable IO pins that pass the meter, variant and language filters, sorted
                // by pin code.
                string sqlQuery = "Select * from " + RxDataFilter.TableIOConfigurableMaster + "," + RxDataFilter.TableIOConfigurableDetail + "," + RxDataFilter.TableIOConfigurablePinLangMaster + " where (" + RxDataFilter.TableIOConfigurableMaster + "." + RxDataFilter.FIOVariantMstRefNo + "=" + RxDataFilter.TableIOConfigurableDetail + "." + RxDataFilter.FIOVariantMstRefNo + ") and (" + RxDataFilter.TableIOConfigurableMaster + "." + RxDataFilter.FIOVariantMstRefNo + "=" + RxDataFilter.TableIOConfigurablePinLangMaster + "." + RxDataFilter.FIOVariantMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and MeterVariantSupported Like '%," + MeterVariantCode + ",%' and " + RxDataFilter.FLanguageID + "=" + languageID + " Order by " + RxDataFilter.TableIOConfigurableMaster + "." + RxDataFilter.FIOConfigurablePinCode + "";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", " GetIOVariantType() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetIODefaultVariantCode()
        {
            DataSet returnResult = null;
            
            try
            {
                // Selects only the default behaviour column of the IO definition entry whose
                // master ref no is 44. That entry must also pass the meter filter, so no row comes
                // back when the meter's IDs exclude it.
                string sqlQuery = "Select " + RxDataFilter.FDefaultBehaviour + " from " + RxDataFilter.TableIODefinitionMaster + "," + RxDataFilter.TableIODefinitionDetail + " where (" + RxDataFilter.TableIODefinitionMaster + "." + RxDataFilter.FIODefinitionMstRefNo + "=" + RxDataFilter.TableIODefinitionDetail + "." + RxDataFilter.FIODefinitionMstRefNo + ") and (" + RxDataFilter.TableIODefinitionMaster + "." + RxDataFilter.FIODefinitionMstRefNo + " = " + 44 + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetIODefaultVariantCode :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetIOPinTypeMasterDetails(int languageID, int MeterVariantCode)
        {
            DataSet returnResult = null;
            
            try
            {
                // Both detail tables in this join carry the support and variant columns, so every
                // condition is written twice with its table name, since a bare name would be
                // ambiguous. A pin type is listed only when the pin type detail and the
                // configurable pin detail both admit the meter and the variant. The variant column
                // tables are named literally rather than through RxDataFilter.
                string sqlQuery = "Select " + RxDataFilter.FIOConfigurablePinCode + "," + RxDataFilter.FIOPinTypeName + "," + RxDataFilter.TableIOPinTypeMaster + "." + RxDataFilter.FIOPinTypeMstRefNo + " from " + RxDataFilter.TableIOPinTypeMaster + "," + RxDataFilter.TableIOPinTypeDetail + "," + RxDataFilter.TableIOConfigurableMaster + "," + RxDataFilter.TableIOConfigurableDetail + " where (" + RxDataFilter.TableIOPinTypeMaster + "." + RxDataFilter.FIOPinTypeMstRefNo + "=" + RxDataFilter.TableIOPinTypeDetail + "." + RxDataFilter.FIOPinTypeMstRefNo + ") and (" + RxDataFilter.TableIOConfigurableMaster + "." + RxDataFilter.FIOVariantMstRefNo + "=" + RxDataFilter.TableIOConfigurableDetail + "." + RxDataFilter.FIOVariantMstRefNo + ") and (" + RxDataFilter.TableIOConfigurableMaster + "." + RxDataFilter.FIOVariantMstRefNo + "=" + RxDataFilter.TableIOPinTypeDetail + "." + RxDataFilter.FIOVariantMstRefNo + ") and (((" + RxDataFilter.TableIOPinTypeDetail + "." + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.TableIOPinTypeDetail + "." + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.TableIOPinTypeDetail + "." + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.TableIOPinTypeDetail + "." + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)  and (((" + RxDataFilter.TableIOConfigurableDetail + "." + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.TableIOConfigurableDetail + "." + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.TableIOConfigurableDetail + "." + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.TableIOConfigurableDetail + "." + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and TB_IOPinTypeDetail.MeterVariantSupported Like '%," + MeterVariantCode + ",%' and Tb_IOConfigurablePinDetail.MeterVariantSupported Like '%," + MeterVariantCode + ",%' and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetIOPinTypeMasterDetails :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetIOUnitParameters()
        {
            DataSet returnResult = null;
            
            try
            {
                // IO unit master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableIOUnitMaster + "," + RxDataFilter.TableIOUnitDetail + " where (" + RxDataFilter.TableIOUnitMaster + "." + RxDataFilter.FIOUnitMstRefNo + "=" + RxDataFilter.TableIOUnitDetail + "." + RxDataFilter.FIOUnitMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergyBillingChannelData :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetIOPulseLengthMasterDetails()
        {
            DataSet returnResult = null;
            
            try
            {
                // IO energy pulse length master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableIOEnergyPulseLengthMaster + "," + RxDataFilter.TableIOEnergyPulseLengthDetail + " where (" + RxDataFilter.TableIOEnergyPulseLengthMaster + "." + RxDataFilter.FPulseLengthMstRefNo + "=" + RxDataFilter.TableIOEnergyPulseLengthDetail + "." + RxDataFilter.FPulseLengthMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergyBillingChannelData :" + Ex.Message);
            }
            return returnResult;
        }

        #endregion IO CONFIGURATION MODULE

        #region BUTTON CONFIGURATION MODULE

        public DataSet GetButtonEventsSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Button event master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableBtnEventMaster + "," + RxDataFilter.TableBtnEventDetail + " where (" + RxDataFilter.TableBtnEventMaster + "." + RxDataFilter.FBtnEvtMstRefNo + "=" + RxDataFilter.TableBtnEventDetail + "." + RxDataFilter.FBtnEvtMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetButtonEventsSupported :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetButtonActionsSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Button action master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableBtnActionMaster + "," + RxDataFilter.TableBtnActionDetail + " where (" + RxDataFilter.TableBtnActionMaster + "." + RxDataFilter.FBtnActMstRefNo + "=" + RxDataFilter.TableBtnActionDetail + "." + RxDataFilter.FBtnActMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetButtonActionsSupported :" + Ex.Message);
            }
            return returnResult;
        }



        #endregion BUTTON CONFIGURATION MODULE


        #region HVR ENERGY MODULE

        public DataSet GetEnergyInstantaneousParamSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Energy instantaneous parameters for the meter, sorted by FOrderByID.
                string sqlQuery = "Select * from " + RxDataFilter.TableEnergyInstParamDetail + "," + RxDataFilter.TableEnergyInstParamMaster + " where (" + RxDataFilter.TableEnergyInstParamMaster + "." + RxDataFilter.FEnergyInstParamMstRefNo + "=" + RxDataFilter.TableEnergyInstParamDetail + "." + RxDataFilter.FEnergyInstParamMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)order by " + RxDataFilter.FOrderByID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergyInstantaneousParamSupported() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetEnergyLimitsDefinition(int languageID)
        {
            DataSet returnResult = null;

            try
            {
                // Energy limits master, detail and language join for the meter, in the given
                // language.
                string sqlQuery = "Select * from " + RxDataFilter.TableEnergyLimitsMaster + "," + RxDataFilter.TableEnergyLimitsDetail + "," + RxDataFilter.TableEnergyLimitsLangMaster + " where (" + RxDataFilter.TableEnergyLimitsMaster + "." + RxDataFilter.FEnergyLimitsMstRefNo + "=" + RxDataFilter.TableEnergyLimitsDetail + "." + RxDataFilter.FEnergyLimitsMstRefNo + ") and (" + RxDataFilter.TableEnergyLimitsMaster + "." + RxDataFilter.FEnergyLimitsMstRefNo + "=" + RxDataFilter.TableEnergyLimitsLangMaster + "." + RxDataFilter.FEnergyLimitsMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)and " + RxDataFilter.FLanguageID + "=" + languageID;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetLimitsDefinition() :" + Ex.Message);
            }
            return returnResult;
        }

        #endregion HVR ENERGY MODULE

        #region DLMS BILLING

        /// <summary>
        ///     This method will return the data for generating meter commands (DLMSKey Generation)
        /// </summary>
        public DataSet GetDLMSkeyInformation(string aSerialNumber, int aKeyIndex)
        {
            DataSet returnResult = null;
            
            try
            {
                string sqlQuery = "";
                // Runs on the security connection. Unlike GetMeterkeyInformation, the key index
                // comes from the caller, and both the escaped serial number and the index must
                // match.
                sqlQuery = "Select * from " + RxDataFilter.TableDLMSKey + " where SerialNumber = '" + EscapeSqlLiteral(aSerialNumber) + "' and KeyIndex = " + aKeyIndex;
                returnResult = ObjDataStore.ExecuteSQLQueryForMeterSecurityData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetDLMSkeyInformation :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetDLMSPasswordInformation(string aSerialNumber, int aPasswordLevel)
        {
            DataSet returnResult = null;
            
            try
            {
                string sqlQuery = "";
                // Runs on the security connection and matches both the escaped serial number and
                // the numeric password level.
                sqlQuery = "Select * from " + RxDataFilter.TableDLMSPassword + " where SerialNumber = '" + EscapeSqlLiteral(aSerialNumber) + "' and PasswordLevel = " + aPasswordLevel;
                returnResult = ObjDataStore.ExecuteSQLQueryForMeterSecurityData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetDLMSPasswordInformation :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetHWSecurityAccessLevelListSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Hardware security access levels from the configuration database, filtered for
                // the meter. This lookup does not touch the security connection.
                string sqlQuery = "Select * from " + RxDataFilter.TableHWSecurityLevelMaster + "," + RxDataFilter.TableHWSecurityLevelDetail + " where (" + RxDataFilter.TableHWSecurityLevelMaster + "." + RxDataFilter.FHWAccessLevelMstRefNo + "=" + RxDataFilter.TableHWSecurityLevelDetail + "." + RxDataFilter.FHWAccessLevelMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetHWSecurityAccessLevelListSupported :" + Ex.Message);
            }
            return returnResult;
        }

        #endregion DLMS BILLING

        public DataSet GetEventAlarmDetails(int languageID)
        {
            DataSet returnResult = null;
            
            try
            {
                // Nested parentheses chain the joins. The master is inner-joined to the detail,
                // then to the language table, then left-joined to the limit master on the detail
                // ref no. The meter and language conditions sit in the where clause, and the rows
                // are sorted by FDisplayOrder.
                string sqlQuery = "Select * from ((" + RxDataFilter.TableEventAlarmMaster + " INNER JOIN " + RxDataFilter.TableEventAlarmDetail + " ON " + RxDataFilter.TableEventAlarmMaster + "." + RxDataFilter.FEvtAlarmMstRefNo + "=" + RxDataFilter.TableEventAlarmDetail + "." + RxDataFilter.FEvtAlarmMstRefNo + ") INNER JOIN " + RxDataFilter.TableEventAlarmLangMaster + " ON " + RxDataFilter.TableEventAlarmMaster + "." + RxDataFilter.FEvtAlarmMstRefNo + "=" + RxDataFilter.TableEventAlarmLangMaster + "." + RxDataFilter.FEvtAlarmMstRefNo + ") Left Join " + RxDataFilter.TableEventAlarmLimitMaster + " ON " + RxDataFilter.TableEventAlarmDetail + "." + RxDataFilter.FEvtAlarmDetRefNo + "=" + RxDataFilter.TableEventAlarmLimitMaster + "." + RxDataFilter.FEvtAlarmDetRefNo + " Where (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FLanguageID + "=" + languageID + " Order by " + RxDataFilter.FDisplayOrder;
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEventAlarmDetails() :" + Ex.Message);
            }
            return returnResult;
        }

        #region IEC61850

        public DataSet GetTimeSyncSourceListSupported()
        {
            DataSet returnResult = null;
            
            try
            {
                // Time sync source master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableIEC61850TimeSyncSourceMaster + "," + RxDataFilter.TableIEC61850TimeSyncSourceDetail + " where (" + RxDataFilter.TableIEC61850TimeSyncSourceMaster + "." + RxDataFilter.FTimeSyncSourceMstRefNo + "=" + RxDataFilter.TableIEC61850TimeSyncSourceDetail + "." + RxDataFilter.FTimeSyncSourceMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetTimeSyncSourceListSupported :" + Ex.Message);
            }
            return returnResult;
        }

        #endregion IEC61850

        #region PROFILE GENERIC
        public DataSet GetExcludeCumulativeEnergyList()
        {
            DataSet returnResult = null;
            
            try
            {
                // Selects only the energy-code-to-disable column from a single table, so the
                // result is a one-column list filtered for the meter.
                string sqlQuery = "Select " + RxDataFilter.FEnergyCodeToDisable + " from " + RxDataFilter.TableLSExcludeCumulativeEnergy + " where (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetExcludeCumulativeEnergyList() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetEnergyRegisterUnitList()
        {
            DataSet returnResult = null;
            
            try
            {
                // Energy register unit master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableEnergyRegisterUnitsMaster + "," + RxDataFilter.TableEnergyRegisterUnitsDetail + " where (" + RxDataFilter.TableEnergyRegisterUnitsMaster + "." + RxDataFilter.FUnitMstRefNo + "=" + RxDataFilter.TableEnergyRegisterUnitsDetail + "." + RxDataFilter.FUnitMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergyRegisterUnitList() :" + Ex.Message);
            }
            return returnResult;
        }
        public DataSet GetEnergyRegisterDerivedMappingList()
        {
            DataSet returnResult = null;
            
            try
            {
                // Derived value master and detail for energy registers, filtered for the meter.
                string sqlQuery = "Select * from " + RxDataFilter.TableEnergyRegisterDerivedValueMaster + "," + RxDataFilter.TableEnergyRegisterDerivedValueDetail + " where (" + RxDataFilter.TableEnergyRegisterDerivedValueMaster + "." + RxDataFilter.FDerivedValueMstRefNo + "=" + RxDataFilter.TableEnergyRegisterDerivedValueDetail + "." + RxDataFilter.FDerivedValueMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetEnergyRegisterDerivedMappingList() :" + Ex.Message);
            }
            return returnResult;
        }
        #endregion PROFILE GENERIC

        #region IO PULSE DIVISOR

        public DataSet GetIOPulseDivisorParameters()
        {
            DataSet returnResult = null;
            
            try
            {
                // IO pulse divisor master and detail, joined on the divisor master number and
                // filtered for the meter.
                string sqlQuery = "Select * from " + RxDataFilter.TableIOPulseDivisorMaster + "," + RxDataFilter.TableIOPulseDivisorDetail + " where (" + RxDataFilter.TableIOPulseDivisorMaster + "." + RxDataFilter.FIOPulseDivisorMstNo + "=" + RxDataFilter.TableIOPulseDivisorDetail + "." + RxDataFilter.FIOPulseDivisorMstNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetIOPulseDivisorParameters :" + Ex.Message);
            }
            return returnResult;
        }
        #endregion IO PULSE DIVISOR


        public DataSet GetDataCompressionMethods()
        {
            DataSet returnResult = null;

            try
            {
                // Data compression method master and detail with the meter filter.
                string sqlQuery = "Select * from " + RxDataFilter.TableDataCompressionMaster + "," + RxDataFilter.TableDataCompressionDetail + " where (" + RxDataFilter.TableDataCompressionMaster + "." + RxDataFilter.FCompressionMethodMstRefNo + "=" + RxDataFilter.TableDataCompressionDetail + "." + RxDataFilter.FCompressionMethodMstRefNo + ") and (((" + RxDataFilter.FClassTypeSupported + "\\(" + Math.Pow(2, FMeterInformation.FClassID).ToString() + ")) mod 2)=1) and (((" + RxDataFilter.FMeterTypeSupported + "\\(" + FMeterInformation.FMeterTypeID.ToString() + ")) mod 2)=1) and " + RxDataFilter.FVersionTypeSupported + " Like '%," + FMeterInformation.FVersionID.ToString() + ",%' and (((" + RxDataFilter.FClemTypeSupported + "\\(" + FMeterInformation.FClemID.ToString() + ")) mod 2)=1)";
                returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
            }
            catch (Exception Ex)
            {
                Logger.Log("DataFilter", "GetDataCompressionMethods() :" + Ex.Message);
            }
            return returnResult;
        }

        public DataSet GetSummationTypeMasterList()
            {
                DataSet returnResult = null;
              
                try
                {
                    string sqlQuery = string.Empty;

                    // Whole summation type master table, unfiltered.
                    sqlQuery = "Select * from " + RxDataFilter.TableSummationTypeMaster;
                    returnResult = ObjDataStore.ExecuteSQLQueryForConfigurationData(sqlQuery);
                }
                catch (Exception Ex)
                {
                    Logger.Log("DataFilter", "GetSummationTypeMasterList() :" + Ex.Message);
                }
                return returnResult;
            }

    }
    
}
