/*
 * Reads three lookup tables from a password-protected Access database beside the executable and
 * maps each row into small data classes nested in GBSMMasterData. DataFilter holds one shared
 * connection, which only its Open and Close methods touch, while each Get method opens, reads and
 * disposes its own DBConnection. The Get methods convert columns by name and let any database or
 * conversion error reach the caller. The Open and Close methods instead log errors and swallow
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

namespace GBHUBDevices.DataOperation
{
    public class DataFilter
    {
        DBConnection objDBConnection;
        /// <summary>
        /// The database path is the running executable's folder plus GBSM.mdb, so an executable in
        /// folder D reads D\GBSM.mdb; the ACE OLEDB 12.0 provider named here has to be available on
        /// the machine.
        /// </summary>
        public string connectionstring = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Path.GetDirectoryName(Application.ExecutablePath) + "\\GBSM.mdb;Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER";
        public DataFilter()
        {
            // Shared connection for the Open and Close methods; the Get methods do not read
            // through it but build their own.
            objDBConnection = new DBConnection(connectionstring);
        }

        public void OpenConnectionToConfigViewGBSMDB()
        {
            try
            {
                objDBConnection.OpenConnection();
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a caller cannot tell from this method whether the
                // connection opened.
                Spark.Extensions.Logger.Log("DataFilter", "OpenConnectionToConfigViewGBSMDB :" + ex.Message);
            }
        }

        public void CloseConnectionToConfigViewGBSMDB()
        {
            try
            {
                objDBConnection.CloseConnection();
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("DataFilter", "CloseConnectionToConfigViewGBSMDB :" + ex.Message);
            }
        }

        /// <summary>
        /// Returns one ProductMst per Product_Mst row, in whatever order the provider yields since
        /// the query has no ORDER BY; an empty table gives an empty list, not null.
        /// </summary>
        public List<GBSMMasterData.ProductMst> GetGBSMProductListSupported()
        {
            List<GBSMMasterData.ProductMst> productlist = new List<GBSMMasterData.ProductMst>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader oleRead = null;
            try
            {
                // A fresh connection per call, disposed at the end of the using block even when
                // reading throws.
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string strSql = "Select * from Product_Mst";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, strSql))
                    {
                        oleRead = cmd.ExecuteReader();
                        if (oleRead.HasRows)
                        {
                            while (oleRead.Read())
                            {
                                GBSMMasterData.ProductMst objConfig = new GBSMMasterData.ProductMst();
                                // Convert.ToInt16 throws OverflowException outside -32768..32767,
                                // so a PId of 40000 fails, and InvalidCastException for a DBNull
                                // cell; the result then widens into the int property.
                                objConfig.PId = Convert.ToInt16(oleRead["PId"]);
                                // A null text cell becomes an empty string, since DBNull.ToString
                                // returns String.Empty.
                                objConfig.ProductName = oleRead["ProductName"].ToString();
                                objConfig.PTypeId = Convert.ToInt16(oleRead["PTypeId"]);
                                objConfig.FileType = oleRead["FileType"].ToString();
                                productlist.Add(objConfig);
                            }
                        }
                        // Closes the reader before the enclosing using blocks dispose the command
                        // and connection.
                        oleRead.Dispose();
                    }
                }

                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so the caller sees the raw OleDb or
                // conversion exception.
                throw;
            }
            return productlist;
        }


        /// <summary>
        /// Same read pattern as GetGBSMProductListSupported, over product_version, mapping five
        /// columns per row.
        /// </summary>
        public List<GBSMMasterData.ProductVersionMst> GetGBSMProductVersionMasterData()
        {
            List<GBSMMasterData.ProductVersionMst> productversionlist = new List<GBSMMasterData.ProductVersionMst>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader oleRead = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string strSql = "select * from product_version";
                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, strSql))
                    {
                        oleRead = cmd.ExecuteReader();
                        if (oleRead.HasRows)
                        {
                            while (oleRead.Read())
                            {
                                GBSMMasterData.ProductVersionMst objConfig = new GBSMMasterData.ProductVersionMst();
                                objConfig.PId = Convert.ToInt16(oleRead["PId"]);
                                objConfig.VersionNo = oleRead["VersionNo"].ToString();
                                objConfig.SuppSectionId = oleRead["SuppSectionId"].ToString();
                                // VersionRefNo follows the same Int16 range and null rules as PId.
                                objConfig.VersionRefNo = Convert.ToInt16(oleRead["VersionRefNo"]);
                                objConfig.ClemName = oleRead["ClemName"].ToString();
                                productversionlist.Add(objConfig);
                            }
                        }
                        oleRead.Dispose();
                    }
                }

                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return productversionlist;
        }

        /// <summary>
        /// Same read pattern over producttype_mst, giving one ProductTypeMst per row and an empty
        /// list for an empty table.
        /// </summary>
        public List<GBSMMasterData.ProductTypeMst> GetGBSMProductTypeOptionsSuppported()
        {
            List<GBSMMasterData.ProductTypeMst> producttypelist = new List<GBSMMasterData.ProductTypeMst>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader oleRead = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string strSql = "Select * from producttype_mst";
                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, strSql))
                    {
                        oleRead = cmd.ExecuteReader();
                        if (oleRead.HasRows)
                        {
                            while (oleRead.Read())
                            {
                                GBSMMasterData.ProductTypeMst objConfig = new GBSMMasterData.ProductTypeMst();
                                objConfig.PTypeId = Convert.ToInt16(oleRead["PTypeId"]);
                                objConfig.PTypeDescription = oleRead["PTypeDescription"].ToString();
                                producttypelist.Add(objConfig);
                            }
                        }
                        oleRead.Dispose();
                    }
                }

                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return producttypelist;
        }
    }

    /// <summary>
    /// Holds no state of its own; each nested class mirrors the columns DataFilter reads from one
    /// table.
    /// </summary>
    public class GBSMMasterData
    {
        public GBSMMasterData()
        {
        }
        public class ProductMst
        {
            public int PId { get; set; }
            public string ProductName { get; set; }
            public int PTypeId { get; set; }
            public string FileType { get; set; }
        }
        public class ProductTypeMst
        {
            public int PTypeId { get; set; }
            public string PTypeDescription { get; set; }
        }
        public class ProductVersionMst
        {
            public int PId { get; set; }
            public string VersionNo { get; set; }
            public string SuppSectionId { get; set; }
            public int VersionRefNo { get; set; }
            public string ClemName { get; set; }
        }
    }
}
