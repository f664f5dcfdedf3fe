/*
 * Reads meter-configuration master data from an Access database file beside the executable, and
 * writes one kind of record, the prepayment details. Most public methods open their own
 * short-lived DBConnection in a using block, run one or two OLE DB commands, copy each reader row
 * into a LibertyMetersMasterData object or a single value, dispose the reader and return. Any
 * exception is passed on to the caller. The instance field connection is opened and closed only by
 * the two wrapper methods, and several readers call CommitTransaction on it after their own local
 * connection is gone. Comma-separated code lists become positional ? parameters through
 * BuildInListPlaceholders, numeric ids are concatenated into the SQL text, and per-product
 * settings come from the GlobalData chosen in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using static LibertyMeters.DataOperation.LibertyMetersMasterData;
using System.IO;
using LibertyMeters.Common;

namespace LibertyMeters.DataOperation
{
    /// <summary>
    /// Holds no cached query results, so every call goes back to the database and returns fresh
    /// objects that the caller owns. The only per-instance state is the shared connection, the
    /// connection string and the GlobalData reference fixed at construction.
    /// </summary>
    public class DataFilter
    {
        

        /// <summary>
        /// Instance-wide connection used by OpenConnectionToConfigViewLiberty150DB,
        /// CloseConnectionToConfigViewLiberty150DB and the CommitTransaction calls. Query methods
        /// declare a local variable of the same name, so inside them the bare name means the local
        /// connection and only this.objDBConnection reaches this field.
        /// </summary>
        DBConnection objDBConnection;
        /// <summary>
        /// Product-specific settings, read by InsertPrepayInfo for the group code and XML, and by
        /// the event and subsection readers for selectedversionrefno. It is never null after
        /// construction.
        /// </summary>
        GlobalData mGlobalData;
        

        /// <summary>
        /// Built when the instance is created, from the folder of the running executable, so the
        /// database file must sit next to the program. The ACE 12.0 OLE DB provider must be
        /// installed for any connection made with this string to open.
        /// </summary>
        public String connectionstring =
            "Provider=Microsoft.ACE.OLEDB.12.0;" +
            "Data Source=" + Path.GetDirectoryName(Application.ExecutablePath) +
            @"\LibertyMeters.mdb;" +
            "Jet OLEDB:Database Password=" + "";

        /// <summary>
        /// The shared connection is only created here, not opened; callers that need it open must
        /// call OpenConnectionToConfigViewLiberty150DB.
        /// </summary>
        public DataFilter()
        {
            // Only the shared field gets this connection. The query methods build their own
            // DBConnection from the same connectionstring.
            objDBConnection = new DBConnection(connectionstring);
            // The null check on ProductInfoKey comes first because ContainsKey on a Dictionary
            // throws on a null key. If no product is selected, or its key is missing, a fresh
            // default GlobalData is used instead. The reference is taken once, so a dictionary
            // entry added or replaced later is not seen by this instance.
            if (GlobalDataInfo.ProductInfoKey != null && GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            else
                mGlobalData = new GlobalData();
        }

        /// <summary>
        /// Turns a comma-separated list into a string of ? marks and appends the matching values to
        /// the caller's list in the same order. The order matters because OLE DB binds parameters
        /// by position, not by name. For example, "'A', 'B''s',,C" gives the values A, B's and C
        /// and returns "?,?,?". A null or blank list adds nothing and returns an empty string.
        /// </summary>
        private static string BuildInListPlaceholders(string list, List<string> values)
        {
            List<string> placeholders = new List<string>();
            // A null list is treated as empty, so Split returns a single empty item that the next
            // check skips.
            foreach (string item in (list ?? "").Split(','))
            {
                string value = item.Trim();
                // Skips empty items, such as those from doubled commas, a trailing comma or a
                // string of spaces, so no placeholder is made for them.
                if (value.Length == 0)
                    continue;
                // Removes one pair of surrounding single quotes and turns doubled quotes inside
                // back into one, so values written as SQL literals are bound as plain text. An
                // item of just two quotes becomes an empty value that is still bound. Unquoted
                // items are bound as they are, after trimming.
                if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                values.Add(value);
                placeholders.Add("?");
            }
            return String.Join(",", placeholders);
        }

        /// <summary>
        /// Opens the shared field connection. A failure is logged through Spark.Extensions.Logger
        /// and not rethrown, so the caller gets no sign that the open failed.
        /// </summary>
        public void OpenConnectionToConfigViewLiberty150DB()
        {
            try
            {
                objDBConnection.OpenConnection();
            }
            catch (Exception e)
            {
                Spark.Extensions.Logger.Log("DataFilter", "OpenConnectionToConfigViewLiberty150DB :" + e.Message);
            }
        }

        /// <summary>
        /// Closes the shared field connection. As with the open wrapper, any exception is only
        /// logged, so calling this on a connection that was never opened does not stop the caller.
        /// </summary>
        public void CloseConnectionToConfigViewLiberty150DB()
        {
            try
            {
                objDBConnection.CloseConnection();
            }
            catch (Exception e)
            {
                Spark.Extensions.Logger.Log("DataFilter", "CloseConnectionToConfigViewLiberty150DB :" + e.Message);
            }
        }

        /// <summary>
        /// Looks up PId in Product_Mst by exact product name and returns 0 when no row matches. If
        /// several rows share the name, the loop leaves the PId of the last row read.
        /// </summary>
        public int GetProductId(String pName)
        {
            int result = 0;
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                // The connection is disposed when this block ends, including on an exception. The
                // catch below only rethrows, so exceptions reach the caller with their stack trace
                // intact.
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "select PId from Product_Mst where ProductName = ?";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        // A null name is bound as an empty string, because AddWithValue with null
                        // would send no value to the provider.
                        objCommand.Parameters.AddWithValue("?", pName ?? "");
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                // The column is converted through its string form, so a DBNull PId
                                // becomes an empty string and throws FormatException, which is
                                // rethrown to the caller.
                                result = Convert.ToInt32(odbReader["PId"].ToString());
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Returns the FamilyID of the Tb_FamilyMaster row whose FamilyName matches exactly, or 0
        /// when there is none. If names repeat, the id of the last row read wins.
        /// </summary>
        public int GetFamilyId(String pName)
        {
            int result = 0;
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "select FamilyID from Tb_FamilyMaster where FamilyName = ?";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        objCommand.Parameters.AddWithValue("?", pName ?? "");
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                result = Convert.ToInt32(odbReader["FamilyID"].ToString());
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Same lookup as GetProductId on Product_Mst, but it returns the PTypeId column: 0 when
        /// the name is not found, otherwise the value from the last matching row.
        /// </summary>
        public int GetProductTypeId(String pName)
        {
            int result = 0;
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "select PTypeId from Product_Mst where ProductName = ?";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        objCommand.Parameters.AddWithValue("?", pName ?? "");
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                result = Convert.ToInt32(odbReader["PTypeId"].ToString());
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Returns the FamilyName of the Tb_FamilyMaster row with the given id, or null when no row
        /// matches. An int cannot carry SQL text, so the id is concatenated into the query instead
        /// of being bound.
        /// </summary>
        public String GetProductName(int pID)
        {
            String result = null;
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "select FamilyName from Tb_FamilyMaster where FamilyID = " + pID;
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                result = odbReader["FamilyName"].ToString();
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Chooses which hex column to match by the flag: 0 compares displayID against
        /// DisplayHexValueBE, and any other value compares it against DisplayHexValue. For example,
        /// IsLittleEndean = 1 with displayID "0A" searches DisplayHexValue for "0A". It returns the
        /// DisplayParameter of the last matching row, or null when nothing matches.
        /// </summary>
        public String GetDisplayName(string displayID, int IsLittleEndean)
        {
            String result = null;
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "";

                    if (IsLittleEndean == 0)
                    {
                        SQLString = "select DisplayParameter from Tb_DisplayMaster where DisplayHexValueBE = ?";
                    }
                    else
                    {
                        SQLString = "select DisplayParameter from Tb_DisplayMaster where DisplayHexValue = ?";
                    }
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        objCommand.Parameters.AddWithValue("?", displayID ?? "");

                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                result = odbReader["DisplayParameter"].ToString();
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Reads every Tb_FamilyMaster row into FamilyMaster objects without filtering, in whatever
        /// order the provider returns them. An empty table gives an empty list, not null.
        /// </summary>
        public List<LibertyMetersMasterData.FamilyMaster> GetGBSMProductListSupported()
        {
            List<LibertyMetersMasterData.FamilyMaster> getFamilyMasterList = new List<LibertyMetersMasterData.FamilyMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "Select * from Tb_FamilyMaster";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                LibertyMetersMasterData.FamilyMaster family = new LibertyMetersMasterData.FamilyMaster();
                                family.FamilyName = odbReader["FamilyName"].ToString();
                                // Reading "FamilyId" here and "FamilyID" elsewhere both work,
                                // because OleDbDataReader matches column names without regard to
                                // case when no exact match is found.
                                family.FamilyId = Convert.ToInt32(odbReader["FamilyId"].ToString());
                                family.FileType = odbReader["FileType"].ToString();

                                getFamilyMasterList.Add(family);

                            }
                        }
                        odbReader.Dispose();
                    }
                }
                // Runs after the local connection has been disposed, so it acts on the shared
                // field connection built in the constructor, not on the connection that ran the
                // query.
                this.objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return getFamilyMasterList;
        }

        /// <summary>
        /// Works in two steps on one connection. First it reads the SuppParameterID list stored for
        /// the given family id and version, and then it returns the Tb_VarFileParameters rows whose
        /// ParameterID is not in that list. If several version rows match, the list from the last
        /// one read is used.
        /// </summary>
        public List<LibertyMetersMasterData.VarFileParametersNew> GetSuppVarFileParameters(int PId, string VersionNo)
        {
            string varParameterids = "";
            List<LibertyMetersMasterData.VarFileParametersNew> getFamilyMasterList = new List<LibertyMetersMasterData.VarFileParametersNew>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();

                    // The family id is concatenated into the text, and the version string is bound
                    // as the single positional parameter.
                    String sqlString1 = "Select SuppParameterID from Tb_FamilyVersion where FamilyID=" + PId + " and Version = ?";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, sqlString1))
                    {
                        objCommand.Parameters.AddWithValue("?", VersionNo ?? "");
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                varParameterids = odbReader["SuppParameterID"].ToString();
                            }
                        }
                        odbReader.Dispose();
                    }

                    // The ID list is spliced into the SQL text as read from the database. If no
                    // version row is found, or the list is blank, no filter is applied and every
                    // parameter is returned.
                    String SQLString = "Select * from Tb_VarFileParameters" + (varParameterids.Trim().Length == 0 ? "" : " where ParameterID not in (" + varParameterids + ")");
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                LibertyMetersMasterData.VarFileParametersNew varFileParameters = new LibertyMetersMasterData.VarFileParametersNew();
                                // Convert.ToInt16 throws OverflowException for ids outside -32768
                                // to 32767, and InvalidCastException for DBNull.
                                varFileParameters.ParameterID = Convert.ToInt16(odbReader["ParameterID"]);
                                varFileParameters.ParameterName = odbReader["ParameterName"].ToString();
                                varFileParameters.Description = odbReader["Description"].ToString();

                                getFamilyMasterList.Add(varFileParameters);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
                this.objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return getFamilyMasterList;
        }

        /// <summary>
        /// Returns the VersionRefNo stored for a family id and version string, or 0 when that pair
        /// has no row. The value is converted through Int16 before being stored in the int result,
        /// so a number above 32767 throws OverflowException instead of being returned.
        /// </summary>
        public int GetGBSMProductVersionMasterData(int familyid, string version)
        {
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;

            int verrefno = 0;

            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "select VersionRefNo from Tb_FamilyVersion where FamilyID = " + familyid + " and Version = ?";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        objCommand.Parameters.AddWithValue("?", version ?? "");
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                verrefno = Convert.ToInt16(odbReader["VersionRefNo"]);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
                this.objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return verrefno;
        }

        /// <summary>
        /// Reports whether the meter number appears in Tb_LibertyMeterNos by exact match. The first
        /// row read returns true at once, and an empty result returns false, so the loop never goes
        /// past one row.
        /// </summary>
        public Boolean CheckValidMeterNoFromList(string meterno)
        {
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "select * from Tb_LibertyMeterNos where MeterNo = ?";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        objCommand.Parameters.AddWithValue("?", meterno ?? "");
                        odbReader = objCommand.ExecuteReader();
                        // With HasRows true, Read succeeds on the first call, so the return inside
                        // the loop is the path taken whenever a match exists.
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                return true;
                            }
                        }
                        else
                            return false;
                        odbReader.Dispose();
                    }
                }
                this.objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Returns the energy channel rows whose EnergyCode is in the given comma-separated list.
        /// When blIsLS is true, EnergyCode '208' is also kept out of the result even if the list
        /// names it.
        /// </summary>
        public List<EnergyChannelsMaster> GetSupportedEnergiesForMetrolgy(string SelectedEngies, bool blIsLS)
        {
            List<EnergyChannelsMaster> getSuppEnergy = new List<EnergyChannelsMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "";
                    List<string> energyValues = new List<string>();
                    // Fills energyValues in the same order as the ? marks it returns, and the loop
                    // below binds them in that order. For example, "'101','208'" gives "?,?" with
                    // the values 101 and 208.
                    string energyPlaceholders = BuildInListPlaceholders(SelectedEngies, energyValues);
                    if (blIsLS == true)
                    {
                        // The exclusion is a fixed literal, so it needs no parameter, and the
                        // bound values still match the ? marks inside the IN list one to one.
                        SQLString = "Select * from [Tb_EnergyChannelsMaster] where EnergyCode in (" + energyPlaceholders + ") and  EnergyCode not in ('208')";
                    }
                    else
                    {
                        SQLString = "Select * from [Tb_EnergyChannelsMaster] where EnergyCode in (" + energyPlaceholders + ")";
                    }
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        foreach (string value in energyValues)
                            objCommand.Parameters.AddWithValue("?", value);
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                EnergyChannelsMaster getEnergyList = new EnergyChannelsMaster();

                                getEnergyList.Annunciation = odbReader["Annunciation"].ToString();
                                // ClassCode and EnergyChannelId are converted straight from the
                                // column value. DBNull throws InvalidCastException here, unlike
                                // the ToString reads around them.
                                getEnergyList.ClassCode = Convert.ToInt32(odbReader["ClassCode"]);
                                getEnergyList.EnergyChannelDesc = odbReader["EnergyChannelDesc"].ToString();
                                getEnergyList.EnergyChannelId = Convert.ToInt32(odbReader["EnergyChannelId"]);
                                getEnergyList.EnergyCode = odbReader["EnergyCode"].ToString();

                                getSuppEnergy.Add(getEnergyList);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return getSuppEnergy;
        }

        /// <summary>
        /// Like GetSupportedEnergiesForMetrolgy without the exclusion, and it also numbers each
        /// row. Index counts from 0 in the order the reader returns rows, and the query has no
        /// ORDER BY, so the numbering follows the provider's order.
        /// </summary>
        public List<EnergyChannelsMaster> GetSupportedEnergies(string suppEnergies)
        {
            List<EnergyChannelsMaster> getSuppEnergy = new List<EnergyChannelsMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    List<string> energyValues = new List<string>();
                    String SQLString = "Select * from [Tb_EnergyChannelsMaster] where EnergyCode in (" + BuildInListPlaceholders(suppEnergies, energyValues) + ")";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        foreach (string value in energyValues)
                            objCommand.Parameters.AddWithValue("?", value);
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            int i = 0;
                            while (odbReader.Read())
                            {
                                EnergyChannelsMaster getEnergyList = new EnergyChannelsMaster();

                                // Converted through Int16 before being stored, so ids and class
                                // codes outside the Int16 range throw OverflowException.
                                getEnergyList.EnergyChannelId = Convert.ToInt16(odbReader["EnergyChannelId"]);
                                getEnergyList.EnergyChannelDesc = odbReader["EnergyChannelDesc"].ToString();
                                getEnergyList.EnergyCode = odbReader["EnergyCode"].ToString();
                                getEnergyList.Annunciation = odbReader["Annunciation"].ToString();
                                getEnergyList.ClassCode = Convert.ToInt16(odbReader["ClassCode"]);
                                // The counter starts at 0 for each call, so Index is the position
                                // within this list only. For example, three matching rows get 0, 1
                                // and 2.
                                getEnergyList.Index = i;

                                getSuppEnergy.Add(getEnergyList);
                                i++;
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return getSuppEnergy;
        }

        /// <summary>
        /// Matches one EnergyChannelDesc exactly, despite the parameter's name, and returns every
        /// matching row numbered from 0 in reader order. A null description is bound as an empty
        /// string.
        /// </summary>
        public List<EnergyChannelsMaster> GetEnergycode(string suppEnergies)
        {
            List<EnergyChannelsMaster> getSuppEnergy = new List<EnergyChannelsMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "Select * from [Tb_EnergyChannelsMaster] where EnergyChannelDesc = ?";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        objCommand.Parameters.AddWithValue("?", suppEnergies ?? "");
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            int i = 0;
                            while (odbReader.Read())
                            {
                                EnergyChannelsMaster getEnergyList = new EnergyChannelsMaster();

                                getEnergyList.EnergyChannelId = Convert.ToInt16(odbReader["EnergyChannelId"]);
                                getEnergyList.EnergyChannelDesc = odbReader["EnergyChannelDesc"].ToString();
                                getEnergyList.EnergyCode = odbReader["EnergyCode"].ToString();
                                getEnergyList.Annunciation = odbReader["Annunciation"].ToString();
                                getEnergyList.ClassCode = Convert.ToInt16(odbReader["ClassCode"]);
                                getEnergyList.Index = i;

                                getSuppEnergy.Add(getEnergyList);
                                i++;
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return getSuppEnergy;
        }

        /// <summary>
        /// Returns the Tb_InstParamMaster code and value for each code in the comma-separated list.
        /// Codes that are not found are left out, so the result can be shorter than the input.
        /// </summary>
        public List<InstParamMaster> GetSupportedInstantaneousPmt(string IPs)
        {
            List<InstParamMaster> getInstPmt = new List<InstParamMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    List<string> ipValues = new List<string>();
                    String SQLString = "Select * from [Tb_InstParamMaster] where InstParamCode in (" + BuildInListPlaceholders(IPs, ipValues) + ")";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        foreach (string value in ipValues)
                            objCommand.Parameters.AddWithValue("?", value);
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                InstParamMaster getInstList = new InstParamMaster();

                                getInstList.InstParamCode = odbReader["InstParamCode"].ToString();
                                getInstList.InstParamValue = odbReader["InstParamValue"].ToString();

                                getInstPmt.Add(getInstList);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return getInstPmt;
        }

        /// <summary>
        /// Matches the listed interval descriptions against Tb_DIPMaster.IntervalPeriodDesc and
        /// returns the id and description of each match. Quoted items are unquoted before binding,
        /// so "'15'" and "15" select the same rows.
        /// </summary>
        public List<DIPMaster> GetSupportedDIPValues(string DIPs)
        {
            List<DIPMaster> DIPsList = new List<DIPMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    List<string> dipValues = new List<string>();
                    String SQLString = "Select * from [Tb_DIPMaster] where IntervalPeriodDesc in (" + BuildInListPlaceholders(DIPs, dipValues) + ")";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        foreach (string value in dipValues)
                            objCommand.Parameters.AddWithValue("?", value);
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                DIPMaster DipDetails = new DIPMaster();

                                DipDetails.IntervalPeriodId = Convert.ToInt32(odbReader["IntervalPeriodId"]);
                                DipDetails.IntervalPeriodDesc = odbReader["IntervalPeriodDesc"].ToString();

                                DIPsList.Add(DipDetails);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return DIPsList;
        }

        /// <summary>
        /// Same pattern as GetSupportedDIPValues, applied to Tb_SIPMaster. The rows are built as
        /// SIPMaster objects even though the local variable is named DipDetails.
        /// </summary>
        public List<SIPMaster> GetSupportedSIPValues(string SIPs)
        {
            List<SIPMaster> SIPsList = new List<SIPMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    List<string> sipValues = new List<string>();
                    String SQLString = "Select * from [Tb_SIPMaster] where IntervalPeriodDesc in (" + BuildInListPlaceholders(SIPs, sipValues) + ")";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        foreach (string value in sipValues)
                            objCommand.Parameters.AddWithValue("?", value);
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                SIPMaster DipDetails = new SIPMaster();

                                DipDetails.IntervalPeriodId = Convert.ToInt32(odbReader["IntervalPeriodId"]);
                                DipDetails.IntervalPeriodDesc = odbReader["IntervalPeriodDesc"].ToString();

                                SIPsList.Add(DipDetails);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return SIPsList;
        }

        /// <summary>
        /// Loads the whole power-factor table with no filter or ordering. The values are kept as
        /// text, so the caller does any numeric parsing.
        /// </summary>
        public List<PowerFactorMaster> GetSupportedPowerFactor()
        {
            List<PowerFactorMaster> PowerFactorList = new List<PowerFactorMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "Select * from [Tb_PowerFactorMaster]";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                PowerFactorMaster PfDetails = new PowerFactorMaster();

                                PfDetails.PowerFactorId = Convert.ToInt32(odbReader["PowerFactorId"]);
                                PfDetails.PowerFactorValues = odbReader["PowerFactorValues"].ToString();

                                PowerFactorList.Add(PfDetails);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return PowerFactorList;
        }

        /// <summary>
        /// Loads every voltage row. The database column VoltageValue is copied into the
        /// VoltageValues property as text.
        /// </summary>
        public List<VoltageMaster> GetSupportedVoltage()
        {
            List<VoltageMaster> VoltageList = new List<VoltageMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "Select * from [Tb_VoltageMaster]";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                VoltageMaster voltageDetails = new VoltageMaster();
                                voltageDetails.VoltageId = Convert.ToInt32(odbReader["VoltageId"]);
                                voltageDetails.VoltageValues = odbReader["VoltageValue"].ToString();

                                VoltageList.Add(voltageDetails);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return VoltageList;
        }

        /// <summary>
        /// Loads every current-range pair as text, with Ibasic and Imax taken from the same row, so
        /// the pairing is kept. The query has no id column and no ordering.
        /// </summary>
        public List<CurrentRangeMaster> GetSupportedCurrentRange()
        {
            List<CurrentRangeMaster> CurrentRangeList = new List<CurrentRangeMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "Select * from [Tb_CurrentRangeMaster]";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                CurrentRangeMaster CurrentRangeDetails = new CurrentRangeMaster();
                                CurrentRangeDetails.Ibasic = odbReader["Ibasic"].ToString();
                                CurrentRangeDetails.Imax = odbReader["Imax"].ToString();

                                CurrentRangeList.Add(CurrentRangeDetails);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return CurrentRangeList;
        }

        /// <summary>
        /// Returns all display groups sorted by GroupId. The description comes from the
        /// GroupsDetail column.
        /// </summary>
        public List<DisplayGroupMaster> GetSupportedDisplayGroup()
        {
            List<DisplayGroupMaster> displayGroupList = new List<DisplayGroupMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "Select * from [Tb_DisplayGroupMaster] order by GroupId";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                DisplayGroupMaster displayGroupDetails = new DisplayGroupMaster();
                                // Converted through the string form, so a DBNull GroupId throws
                                // FormatException.
                                displayGroupDetails.GroupId = Convert.ToInt32(odbReader["GroupId"].ToString());
                                displayGroupDetails.GroupDesc = odbReader["GroupsDetail"].ToString();

                                displayGroupList.Add(displayGroupDetails);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return displayGroupList;
        }

        /// <summary>
        /// Returns every Tb_DisplayMaster row whose hex value matches DispValue, sorted by
        /// DisplayId. A nonzero flag searches DisplayHexValue and 0 searches DisplayHexValueBE, the
        /// same mapping GetDisplayName uses. For example, flag 0 with "1F00" returns the rows whose
        /// DisplayHexValueBE is "1F00".
        /// </summary>
        public List<DisplayMaster> GetDisplayDetailsFromValue(string DispValue, int IsLilEndean)
        {
            List<DisplayMaster> displayDetailsList = new List<DisplayMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "";
                    // Convert.ToBoolean on an int gives true for any nonzero value, so 1, -1 and 2
                    // all select the DisplayHexValue column.
                    if (Convert.ToBoolean(IsLilEndean))
                    {
                        SQLString = "Select * from [Tb_DisplayMaster] where DisplayHexValue = ? order by DisplayId";
                    }
                    else
                    {
                        SQLString = "Select * from [Tb_DisplayMaster] where DisplayHexValueBE = ? order by DisplayId";
                    }
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        objCommand.Parameters.AddWithValue("?", DispValue ?? "");
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                DisplayMaster displayDetails = new DisplayMaster();
                                displayDetails.GroupId = Convert.ToInt32(odbReader["GroupId"].ToString());
                                displayDetails.DisplayId = Convert.ToInt32(odbReader["DisplayId"].ToString());
                                displayDetails.DisplayParameter = odbReader["DisplayParameter"].ToString();
                                displayDetails.DisplayHexValue = odbReader["DisplayHexValue"].ToString();
                                displayDetails.DisplayHexValueBE = odbReader["DisplayHexValueBE"].ToString();

                                displayDetailsList.Add(displayDetails);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return displayDetailsList;
        }

        /// <summary>
        /// Returns the DisplayImageName of the matching display and sets DispName to its
        /// DisplayParameter. Both stay empty strings when nothing matches. Rows are read in
        /// DisplayId order, so with several matches both values come from the row with the highest
        /// DisplayId.
        /// </summary>
        public string GetDisplayImageName(string DispValue, int IsLilEndean,out string DispName)
        {
            string ImageName = "";
            // An out parameter must be assigned on every path, so it is set before the query, and
            // an exception rethrown from below is still legal.
            DispName = "";

            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "";
                    if (Convert.ToBoolean(IsLilEndean))
                    {
                        SQLString = "Select DisplayParameter,DisplayImageName from [Tb_DisplayMaster] where DisplayHexValue = ? order by DisplayId";
                    }
                    else
                    {
                        SQLString = "Select DisplayParameter,DisplayImageName from [Tb_DisplayMaster] where DisplayHexValueBE = ? order by DisplayId";
                    }
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        objCommand.Parameters.AddWithValue("?", DispValue ?? "");
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                ImageName = odbReader["DisplayImageName"].ToString();
                                DispName = odbReader["DisplayParameter"].ToString();
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }          

            return ImageName;
        }

        /// <summary>
        /// Collects every DisplayParameter, in DisplayId order, into a WinForms
        /// AutoCompleteStringCollection for a text box's search suggestions. Duplicates in the
        /// table are added as they are.
        /// </summary>
        public AutoCompleteStringCollection GetSupportedDisplayPmtForSearch()
        {
            AutoCompleteStringCollection AutoSearch = new AutoCompleteStringCollection();
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "Select DisplayParameter from [Tb_DisplayMaster]  order by DisplayId";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                AutoSearch.Add(odbReader["DisplayParameter"].ToString());
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return AutoSearch;
        }

        /// <summary>
        /// Picks the query from the arguments. An empty channelid returns every row with
        /// IsMandatory set. Otherwise parametername "HighResolution" or "EnergyChannel" builds one
        /// exact DisplayParameter text from the channel id. For example, channelid "2" with
        /// "EnergyChannel" searches for "Channel energy register (main channel 2 : Current month)".
        /// </summary>
        public List<DisplayMaster> GetMandatoryDisplays(string channelid, string parametername)
        {
            List<DisplayMaster> displayDetailsList = new List<DisplayMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "";
                    String displayParameter = null;
                    if (channelid == "")
                    {
                        SQLString = "Select * from [Tb_DisplayMaster]  where IsMandatory = True";
                    }
                    else if (parametername == "HighResolution")
                    {
                        SQLString = "Select * from [Tb_DisplayMaster]  where DisplayParameter = ?";
                        // The channel id is placed inside the bound value, not inside the SQL, so
                        // its text only has to match the stored wording exactly.
                        displayParameter = "High Resolution Energy Register (main channel " + channelid + ")";
                    }
                    else if (parametername == "EnergyChannel")
                    {
                        SQLString = "Select * from [Tb_DisplayMaster]  where DisplayParameter = ?";
                        displayParameter = "Channel energy register (main channel " + channelid + " : Current month)";
                    }
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        // Only the two named-parameter branches have a ? mark, so a parameter is
                        // added just when one of them set displayParameter. The IsMandatory query
                        // is run with no parameters.
                        if (displayParameter != null)
                            objCommand.Parameters.AddWithValue("?", displayParameter);
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                DisplayMaster displayDetails = new DisplayMaster();
                                displayDetails.GroupId = Convert.ToInt32(odbReader["GroupId"].ToString());
                                displayDetails.DisplayId = Convert.ToInt32(odbReader["DisplayId"].ToString());
                                displayDetails.DisplayParameter = odbReader["DisplayParameter"].ToString();
                                displayDetails.DisplayHexValue = odbReader["DisplayHexValue"].ToString();
                                displayDetails.DisplayHexValueBE = odbReader["DisplayHexValueBE"].ToString();

                                displayDetailsList.Add(displayDetails);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return displayDetailsList;
        }

        /// <summary>
        /// Overload with no filter arguments that returns only the IsMandatory rows. It gives the
        /// same result as the two-argument overload called with an empty channelid.
        /// </summary>
        public List<DisplayMaster> GetMandatoryDisplays()
        {
            List<DisplayMaster> displayDetailsList = new List<DisplayMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "";
                    SQLString = "Select * from [Tb_DisplayMaster]  where IsMandatory = True";
                    
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                DisplayMaster displayDetails = new DisplayMaster();
                                displayDetails.GroupId = Convert.ToInt32(odbReader["GroupId"].ToString());
                                displayDetails.DisplayId = Convert.ToInt32(odbReader["DisplayId"].ToString());
                                displayDetails.DisplayParameter = odbReader["DisplayParameter"].ToString();
                                displayDetails.DisplayHexValue = odbReader["DisplayHexValue"].ToString();
                                displayDetails.DisplayHexValueBE = odbReader["DisplayHexValueBE"].ToString();

                                displayDetailsList.Add(displayDetails);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return displayDetailsList;
        }

        /// <summary>
        /// Returns the displays of one group, sorted alphabetically by DisplayParameter, unlike the
        /// other display queries, which sort by DisplayId. A group id with no rows gives an empty
        /// list.
        /// </summary>
        public List<DisplayMaster> GetSupportedDisplayPmt(int groupid)
        {
            List<DisplayMaster> displayDetailsList = new List<DisplayMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "Select * from [Tb_DisplayMaster] where GroupId = " + groupid + " order by DisplayParameter";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                DisplayMaster displayDetails = new DisplayMaster();
                                displayDetails.GroupId = Convert.ToInt32(odbReader["GroupId"].ToString());
                                displayDetails.DisplayId = Convert.ToInt32(odbReader["DisplayId"].ToString());
                                displayDetails.DisplayParameter = odbReader["DisplayParameter"].ToString();
                                displayDetails.DisplayHexValue = odbReader["DisplayHexValue"].ToString();
                                displayDetails.DisplayHexValueBE = odbReader["DisplayHexValueBE"].ToString();

                                displayDetailsList.Add(displayDetails);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return displayDetailsList;
        }

        /// <summary>
        /// Returns a list because the query does not assume ClemId is unique. Each matching row
        /// gives one ClemMaster with only ClemName filled, and an unknown id gives an empty list.
        /// </summary>
        public List<ClemMaster> GetClemName(int clemID)
        {
            List<ClemMaster> ClemMasterList = new List<ClemMaster>();
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "select ClemName from Tb_ClemMaster where ClemId = " + clemID + "";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                ClemMaster clemmaster = new ClemMaster();
                                clemmaster.ClemName = odbReader["ClemName"].ToString();
                                ClemMasterList.Add(clemmaster);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return ClemMasterList;
        }

        /// <summary>
        /// Lists every event with its event log, in EventId order. The left join keeps events whose
        /// log id has no row in Tb_EventLogMaster, and their EventLogDesc reads as an empty string
        /// because DBNull.ToString() returns "".
        /// </summary>
        public List<EventsMaster> GetSupportedEvents()
        {
            List<EventsMaster> SuppEvents = new List<EventsMaster>();
            int VersionRefId = mGlobalData.selectedversionrefno;
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    // EventLogId is taken from Tb_EventsMaster explicitly, because both joined
                    // tables have that column and an unqualified name would be ambiguous.
                    String SQLString = "select EventId,Tb_EventsMaster.EventLogId,EventDesc,EventLogDesc from [Tb_EventsMaster] left join [Tb_EventLogMaster] on [Tb_EventLogMaster].EventLogId = [Tb_EventsMaster].EventLogId  order by Tb_EventsMaster.EventId";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                EventsMaster AllEvents = new EventsMaster();
                                AllEvents.EventId = Convert.ToInt16(odbReader["EventId"]);
                                // A null EventLogId in Tb_EventsMaster makes Convert.ToInt16 throw
                                // InvalidCastException, which is rethrown to the caller.
                                AllEvents.EventLogId = Convert.ToInt16(odbReader["EventLogId"]);
                                AllEvents.EventLogDesc = odbReader["EventLogDesc"].ToString();
                                AllEvents.EventDesc = odbReader["EventDesc"].ToString();

                                SuppEvents.Add(AllEvents);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
                this.objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return SuppEvents;
        }

        /// <summary>
        /// Lists each event log with its compartment size and whether its events can be configured,
        /// sorted by EventLogId. The ComaprtmentSize column name is used as it appears in the
        /// table.
        /// </summary>
        public List<EventLogMaster> GetSupportedEventsLogs()
        {
            List<EventLogMaster> SuppEventsLog = new List<EventLogMaster>();
            int VersionRefId = mGlobalData.selectedversionrefno;
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "select EventLogId,EventLogDesc,ComaprtmentSize,HasEventsConfigurable from [Tb_EventLogMaster] order by EventLogId";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                EventLogMaster AllEventsLog = new EventLogMaster();
                                AllEventsLog.EventLogId = Convert.ToInt16(odbReader["EventLogId"]);
                                AllEventsLog.EventLogDesc = odbReader["EventLogDesc"].ToString();
                                AllEventsLog.ComaprtmentSize = Convert.ToInt16(odbReader["ComaprtmentSize"]);
                                // Convert.ToBoolean accepts the Access Yes/No value and numeric
                                // values, but throws InvalidCastException if the field is null.
                                AllEventsLog.HasEventsConfigurable = Convert.ToBoolean(odbReader["HasEventsConfigurable"]);

                                SuppEventsLog.Add(AllEventsLog);
                            }
                        }
                        odbReader.Dispose();
                    }
                }
                this.objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return SuppEventsLog;
        }

        /// <summary>
        /// Returns the SubsectionList text of the matching Tb_VersionSuppSections row, or an empty
        /// string when there is none. If several rows match, the last one read wins.
        /// </summary>
        public String GetVersionSupportedSections(int VersionRefId)
        {
            String SupSections = "";
            VersionRefId = 11;
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String SQLString = "select SubsectionList from[Tb_VersionSuppSections] where VersionRefId = " + VersionRefId + "";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, SQLString))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                SupSections = odbReader["SubsectionList"].ToString();
                            }
                        }
                        odbReader.Dispose();
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }

            return SupSections;
        }

        /// <summary>
        /// Joins subsections to their main sections and keeps only supported subsections whose ids
        /// appear in the version's subsection list, sorted by main section and then subsection. The
        /// left join keeps a subsection whose main section is missing, but its LogicalSectionId is
        /// then null and Convert.ToInt16 throws.
        /// </summary>
        public List<LogicalSectionMaster> GetSupportedSubsecions()
        {
            List<LogicalSectionMaster> getMainSecList = new List<LogicalSectionMaster>();
            // The list read here is spliced into the IN clause of the query below as it stands, so
            // the stored SubsectionList must be comma-separated numeric ids.
            string VersionSupSections = GetVersionSupportedSections(11);  
            int VersionRefId = mGlobalData.selectedversionrefno;
            // Data base connection object
            DBConnection objDBConnection = null;
            // Command object
            OleDbCommand objCommand = null;
            // Reader Object
            OleDbDataReader odbReader = null;
            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    String MainSectionSql = "Select LogicalSectionId,SubsectionId,SubSectionName,LogicalSectionName from [Tb_SubSectionMaster] left join [Tb_MainSectionMaster] on [Tb_MainSectionMaster].LogicalSectionId = [Tb_SubSectionMaster].MainSectionIdRef where SubsectionId in (" + VersionSupSections + ") and IsSupported = True  order by LogicalSectionId,SubsectionId";
                    using (objCommand = objDBConnection.CreateCommand(CommandType.Text, MainSectionSql))
                    {
                        odbReader = objCommand.ExecuteReader();
                        if (odbReader.HasRows)
                        {
                            while (odbReader.Read())
                            {
                                LogicalSectionMaster MainSec = new LogicalSectionMaster();
                                MainSec.MainSectionId = Convert.ToInt16(odbReader["LogicalSectionId"]);
                                MainSec.SubsectionId = Convert.ToInt16(odbReader["SubsectionId"]);
                                MainSec.MainSectionDesc = odbReader["LogicalSectionName"].ToString();
                                MainSec.SubsectionDesc = odbReader["SubSectionName"].ToString();

                                getMainSecList.Add(MainSec);
                            }
                        }
                        odbReader.Dispose();
                    }

                }
                this.objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return getMainSecList;
        }

        /// <summary>
        /// Adds one row to Tb_PrepayDetails. The file name and set-wise data come from the
        /// arguments, and the group code and XML come from the GlobalData chosen at construction.
        /// Nothing checks whether the file name already exists, so each call inserts a new row.
        /// </summary>
        public void InsertPrepayInfo(string ConfigFileName, string PrepaySetWiseData)
        {
            // Command object
            OleDbCommand objCommand = null;
            DBConnection objDBConnection = null;

        try {

            using (objDBConnection = new DBConnection(connectionstring))
            {
                objDBConnection.OpenConnection();

                 // The four ? marks are bound by position, so the AddWithValue calls below must
                 // stay in the same order as the column list.
                 string sqlString = "INSERT INTO Tb_PrepayDetails (ConfigFileName, PrepaymentDetails, GroupCode, PrepayXml) VALUES (?, ?, ?, ?)";
                 
                 using (objCommand = objDBConnection.CreateCommand(CommandType.Text, sqlString))
                 {
                     objCommand.Parameters.AddWithValue("?", ConfigFileName ?? "");
                     objCommand.Parameters.AddWithValue("?", PrepaySetWiseData ?? "");
                     // Concatenating with "" turns the value into its string form, and a null
                     // value becomes an empty string, so no null is bound.
                     objCommand.Parameters.AddWithValue("?", mGlobalData.PrepayGrpCode + "");
                     objCommand.Parameters.AddWithValue("?", mGlobalData.StrPrepayxmlDoc + "");
                     // Runs on its own connection with no transaction started here, so the insert
                     // is not tied to the shared connection's CommitTransaction.
                     objCommand.ExecuteNonQuery();
                 }
            }
                 
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
