/*
 * Reads the product master tables from an Access database file beside the executable through the
 * OLE DB provider and turns each row into a GBSMMasterData object. The constructor builds one
 * DBConnection kept in a field; the open and close methods act on it and only log their failures.
 * Each query method instead opens its own DBConnection in a using block, reads every row of one
 * table into a new list, and then calls CommitTransaction on the field connection. Errors in the
 * query methods propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Spark.Extensions;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace MultiUtilityPipit.DataOperation
{
    public class DataFilter
    {
        #region Local Variables

        /// <summary>
        /// Created once by the constructor and used by the open and close methods and by the
        /// CommitTransaction call after each query.
        /// </summary>
        DBConnection objDBConnection;

        /// <summary>
        /// Data Source resolves to GBSM.mdb in the folder of the running executable, so that file
        /// must sit beside it. The string is read both by the constructor and by each query method.
        /// </summary>
        public string connectionstring = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\GBSM.mdb;Jet OLEDB:Database Password=<db-password>";

        #endregion
        /// <summary>
        /// To Create Connection to Config View
        /// </summary>
        public DataFilter()
        {
            // The connection is only built here and is opened separately through
            // OpenConnectionToConfigViewGBSMDB.
            objDBConnection = new DBConnection(connectionstring);
        }

        /// <summary>
        /// To Open Connection to Config View
        /// </summary>
        public void OpenConnectionToConfigViewGBSMDB()
        {
            // Failures are logged and swallowed, so a caller cannot tell from this call whether
            // the connection opened.
            try
            {
                objDBConnection.OpenConnection();
            }
            catch (Exception ex)
            {
                Logger.Log("DataFilter", "OpenConnectionToConfigViewGBSMDB :" + ex.Message);
            }
        }

        /// <summary>
        /// To Close Connection to Config View
        /// </summary>
        public void CloseConnectionToConfigViewGBSMDB()
        {
            try
            {
                objDBConnection.CloseConnection();
            }
            catch (Exception ex)
            {
                Logger.Log("DataFilter", "CloseConnectionToConfigViewGBSMDB :" + ex.Message);
            }
        }

        /// <summary>
        /// Returns every Product_Mst row as a ProductMst; an empty table yields an empty list,
        /// never null.
        /// </summary>
        public List<GBSMMasterData.ProductMst> GetGBSMProductListSupported()
        {
            List<GBSMMasterData.ProductMst> productList = new List<GBSMMasterData.ProductMst>();

            DBConnection objDBConnection = null;
            OleDbCommand objOleDBCommand = null;
            OleDbDataReader objOleDbDataReader = null;

            try
            {
                // The local variable shadows the field, so the reader works on this fresh
                // connection, which is disposed when the block ends.
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    string sqlFrame = "Select * from Product_Mst";
                    using (objOleDBCommand = objDBConnection.CreateCommand(CommandType.Text, sqlFrame))
                    {
                        objOleDbDataReader = objOleDBCommand.ExecuteReader();
                        // When HasRows is false the loop is skipped, and the reader is still
                        // disposed below.
                        if (objOleDbDataReader.HasRows)
                        {
                            while (objOleDbDataReader.Read())
                            {
                                GBSMMasterData.ProductMst product = new GBSMMasterData.ProductMst();
                                // Convert.ToInt16 throws for a database null or for a value
                                // outside -32768..32767, and that exception reaches the caller.
                                // Text columns read through ToString turn a database null into an
                                // empty string.
                                product.PId = Convert.ToInt16(objOleDbDataReader["PId"]);
                                product.ProductName = objOleDbDataReader["ProductName"].ToString();
                                product.PTypeId = Convert.ToInt16(objOleDbDataReader["PTypeId"]);
                                product.FileType = objOleDbDataReader["FileType"].ToString();
                                productList.Add(product);
                            }
                        }
                        objOleDbDataReader.Dispose();
                    }
                }
                // This runs after the local connection is disposed and targets the field
                // connection from the constructor, not the one just read.
                this.objDBConnection.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace, so no partial list is ever returned.
                throw;
            }

            return productList;
        }


        /// <summary>
        /// Follows the same pattern as GetGBSMProductListSupported, over every product_version row.
        /// </summary>
        public List<GBSMMasterData.ProductVersionMst> GetGBSMProductVersionMasterData()
        {
            List<GBSMMasterData.ProductVersionMst> productVersionList = new List<GBSMMasterData.ProductVersionMst>();
           
            DBConnection objDBConnection = null;
            OleDbCommand objOleDBCommand = null;
            OleDbDataReader objOleDbDataReader = null;

            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    string sqlFrame = "select * from product_version";
                    using (objOleDBCommand = objDBConnection.CreateCommand(CommandType.Text, sqlFrame))
                    {
                        objOleDbDataReader = objOleDBCommand.ExecuteReader();
                        if (objOleDbDataReader.HasRows)
                        {
                            while (objOleDbDataReader.Read())
                            {
                                GBSMMasterData.ProductVersionMst productVersion = new GBSMMasterData.ProductVersionMst();
                                productVersion.PId = Convert.ToInt16(objOleDbDataReader["PId"]);
                                productVersion.VersionNo = objOleDbDataReader["VersionNo"].ToString();
                                productVersion.SuppSectionId = objOleDbDataReader["SuppSectionId"].ToString();
                                // VersionRefNo is narrowed through Int16 like the ids, so the same
                                // range and null rules apply.
                                productVersion.VersionRefNo = Convert.ToInt16(objOleDbDataReader["VersionRefNo"]);
                                productVersion.ClemName = objOleDbDataReader["ClemName"].ToString();
                                productVersionList.Add(productVersion);
                            }
                        }
                        objOleDbDataReader.Dispose();
                    }
                }
                this.objDBConnection.CommitTransaction();
            }
            catch (Exception ex)
            {
                throw;
            }

            return productVersionList;
        }

        /// <summary>
        /// Follows the same pattern again for producttype_mst, producing one ProductTypeMst per row
        /// with its id and description.
        /// </summary>
        public List<GBSMMasterData.ProductTypeMst> GetGBSMProductTypeOptionsSuppported()
        {
            List<GBSMMasterData.ProductTypeMst> productTypeList = new List<GBSMMasterData.ProductTypeMst>();

            DBConnection objDBConnection = null;
            OleDbCommand objOleDBCommand = null;
            OleDbDataReader objOleDbDataReader = null;

            try
            {
                using (objDBConnection = new DBConnection(connectionstring))
                {
                    objDBConnection.OpenConnection();
                    string sqlFrame = "Select * from producttype_mst";                                        
                    using (objOleDBCommand = objDBConnection.CreateCommand(CommandType.Text, sqlFrame))
                    {
                        objOleDbDataReader = objOleDBCommand.ExecuteReader();
                        if (objOleDbDataReader.HasRows)
                        {
                            while (objOleDbDataReader.Read())
                            {
                                GBSMMasterData.ProductTypeMst productType = new GBSMMasterData.ProductTypeMst();
                                productType.PTypeId = Convert.ToInt16(objOleDbDataReader["PTypeId"]);
                                productType.PTypeDescription = objOleDbDataReader["PTypeDescription"].ToString();
                                productTypeList.Add(productType);
                            }
                        }
                        objOleDbDataReader.Dispose();
                    }
                }
                this.objDBConnection.CommitTransaction();
            }
            catch (Exception ex)
            {
                throw;
            }

            return productTypeList;
        }
    }
}
