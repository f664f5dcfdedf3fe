/*
 * Wraps two password-protected Access databases reached through OLE DB: a configuration database
 * and a meter security database. The constructor decides how the configuration path is found,
 * either from the program's own folder in standalone mode or through LibraryRegistery, and builds
 * the connection strings. Callers open a connection, run queries that fill a DataSet or DataTable,
 * then close it. Every public method catches its exceptions and logs them through Logger instead
 * of throwing, so failures show up only as log entries and empty results.
 */
using System;
using System.Data;
using Spark.Extensions;
using System.Data.OleDb;
using ObvaLio.ResourceFile;
using ObteVan;
using System.Windows.Forms;

namespace ObvaLio
{
    public class DataStore
    {
        OleDbConnection _Con;
        OleDbConnection ConConfigViewDB;
        OleDbConnection ConMeterSecurityDB;

        private string DbPath;
        private string MCubeDbPath;
        private string AdvanceMeterSecurityPassword;

        //Cnstructr intializes the conObj
        public DataStore(bool isStandaloneConfigview)
        {
            // Standalone mode creates only the configuration connection; ConMeterSecurityDB stays
            // null, so the meter security methods then fail inside their try blocks and only log.
            if (isStandaloneConfigview == true)
            {
                string ApplicationBasePAth = Application.StartupPath;

                string localPathName = "";

                // The startup path must contain "ConfigViewMC"; otherwise IndexOf gives -1 and
                // Substring throws out of the constructor. The path is cut just before that folder
                // name and the database's relative path is appended to it.
                int _indexMC = ApplicationBasePAth.IndexOf("ConfigViewMC");
                string _localPath = ApplicationBasePAth.Substring(0, _indexMC);
                string _localPath1 = "\\IxraRen\\DB\\E300DLMS.accdb";
                localPathName = _localPath + _localPath1;

                _Con = new OleDbConnection();
                ConConfigViewDB = new OleDbConnection();
                ConConfigViewDB.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + localPathName + ";Jet OLEDB:Database Password=<CONFIGVIEW_DB_PASSWORD>";
            }
            else
            {
                string filname = "E300DLMS.accdb";
                string foldername = "03-ConfigurationFolder";
                DbPath = LibraryRegistery.GetDatabasePath(filname, foldername);

                filname = "AdvanceMeterSecurity.accdb";
                foldername = "02-MeterSecurityFolder";
                MCubeDbPath = LibraryRegistery.GetDatabasePath(filname, foldername);

                AdvanceMeterSecurityPassword = RxDataStore.AdvanceMeterSecurityPassword;

                _Con = new OleDbConnection();
                ConConfigViewDB = new OleDbConnection();
                ConMeterSecurityDB = new OleDbConnection();
                // RxDataStore.DataBaseProvider is joined directly to "Data Source=", so its value
                // has to end with its own semicolon for the string to parse.
                ConConfigViewDB.ConnectionString = "Provider=" + RxDataStore.DataBaseProvider + "Data Source=" + DbPath + ";Jet OLEDB:Database Password=" + RxDataStore.ConfigViewDBPassword;
            }
        }

        public void OpenConfigurationConnection()
        {
            try
            {
                // The state check makes repeated calls harmless, because a connection that is
                // already open is left as it is.
                if (this.ConConfigViewDB.State != ConnectionState.Open)
                {
                    this.ConConfigViewDB.Open();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("DataStore", "OpenConfigurationConnection :" + ex.Message);
            }
        }

        public void CloseConfigurationConnection()
        {
            try
            {
                if (this.ConConfigViewDB.State != ConnectionState.Closed)
                {
                    this.ConConfigViewDB.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("DataStore", "CloseConfigurationConnection :" + ex.Message);
            }
        }

        public void OpenMeterSecurityConnection(string AMeterSecurityPassword)
        {
            try
            {
                // The connection string is reset on every call so that the password passed in
                // takes effect; if the connection is already open, this assignment throws, the
                // exception is logged, and the open connection keeps its earlier settings.
                this.ConMeterSecurityDB.ConnectionString = "Provider=" + RxDataStore.DataBaseProvider + "Data Source=" + MCubeDbPath + ";Jet OLEDB:Database Password=" + AMeterSecurityPassword;
                if (this.ConMeterSecurityDB.State != ConnectionState.Open)
                {
                    this.ConMeterSecurityDB.Open();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("DataStore", "OpenMeterSecurityConnection :" + ex.Message);
            }
        }

        public void CloseMeterSecurityConnection()
        {
            try
            {
                if (this.ConMeterSecurityDB.State != ConnectionState.Closed)
                {
                    this.ConMeterSecurityDB.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("DataStore", "CloseMeterSecurityConnection :" + ex.Message);
            }
        }

        public DataSet ExecuteSQLQueryForConfigurationData(string ASqlQuery)
        {
            DataSet _ds = null;
            try
            {
                _ds = new DataSet();
                // When the connection is closed, Fill opens it for this query and closes it again
                // afterwards; when it was opened beforehand, it stays open.
                OleDbDataAdapter adapter = new OleDbDataAdapter(ASqlQuery, ConConfigViewDB);
                adapter.Fill(_ds);
            }
            catch (Exception ex)
            {
                // On failure _ds is still the empty or partly filled DataSet created above, not
                // null, so callers get no null to signal the error.
                Logger.Log("DataStore", "ExecuteSQLQueryForConfigurationData :" + ex.Message);
            }

            return _ds;
        }

        public DataTable ExecuteSQLQueryForConfigurationDataAndReturningDataTable(string ASqlQuery)
        {
            DataTable _dt = null;
            try
            {
                _dt = new DataTable();
                OleDbDataAdapter adapter = new OleDbDataAdapter(ASqlQuery, ConConfigViewDB);
                // Filling a DataTable loads only the first result set that the query returns.
                adapter.Fill(_dt);
            }
            catch (Exception ex)
            {
                Logger.Log("DataStore", "ExecuteSQLQueryForConfigurationDataAndReturningDataTable :" + ex.Message);
            }
            return _dt;
        }

        public DataSet ExecuteSQLQueryForMeterSecurityData(string ASqlQuery)
        {
            DataSet _ds = null;

            try
            {
                _ds = new DataSet();
                // The meter security connection gets its connection string only in
                // OpenMeterSecurityConnection, so that method must run before this one.
                OleDbDataAdapter adapter = new OleDbDataAdapter(ASqlQuery, ConMeterSecurityDB);
                adapter.Fill(_ds);
            }
            catch (Exception ex)
            {
                Logger.Log("DataStore", "ExecuteSQLQueryForMeterSecurityData :" + ex.Message);
            }
            return _ds;
        }
    }
}
