/*
 * Builds the lists of choices that configuration screens offer, each entry a small object holding
 * an id and a description. The database-backed methods share one pattern: create a fresh
 * DBConnection from connectionstring, open it, run one or two SELECT statements, copy each row
 * into a new object using Convert calls, and let the using blocks dispose the command and
 * connection. The bit-mask methods never touch the file. They test fixed bits of a product option
 * value and add one entry for each set bit, in a fixed order. The remaining methods return lists
 * built entirely in code. Every query opens its own connection, so none of them needs
 * OpenConnectionToConfigViewGBSMDB to be called first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;
using Spark.Extensions;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;

namespace NorriLiaMeters.Common.DataOperation
{
    /// <summary>
    /// Reads lookup lists from the Access file next to the executable and turns product option bit
    /// masks into lists of choices. Each reading method opens its own connection, so the shared
    /// connection is only used by the open, close and commit calls.
    /// </summary>
    public class DataFilter
    {
        /// <summary>
        /// Set by the constructor and used only by the open and close methods and by the
        /// CommitTransaction calls at the end of the query methods. No query reads rows through it,
        /// so whether it is open or closed has no effect on the lists returned.
        /// </summary>
        private DBConnection objDBConnection;
        /// <summary>
        /// Built once for each instance from the folder of the running executable, so the database
        /// file must sit beside the program under the name GBSM.mdb.
        /// </summary>
        public string connectionstring = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\GBSM.mdb;Jet OLEDB:Database Password=<DATABASE_PASSWORD>";
        /// <summary>
        /// Field initializers run before the constructor body, so connectionstring is already built
        /// when the shared connection is created here. A missing GBSM.mdb therefore surfaces only
        /// when some connection is opened, not when a DataFilter is constructed.
        /// </summary>
        public DataFilter()
        {
            // This shared connection is created here but not opened. It is opened only when
            // OpenConnectionToConfigViewGBSMDB is called.
            objDBConnection = new DBConnection(connectionstring);
        }

        #region "Opening connection"
        /// <summary>
        /// Errors while opening are logged and then swallowed, so the caller cannot tell whether
        /// the connection opened.
        /// </summary>
        public void OpenConnectionToConfigViewGBSMDB()
        {
            try
            {
                // DBConnection.OpenConnection calls OleDbConnection.Open with no guard. A missing
                // file, an absent provider, or a second call while the connection is already open
                // all raise an exception, which the catch below handles.
                objDBConnection.OpenConnection();
            }
            catch (Exception objEx)
            {
                // Only the message text is passed to Logger.Log. The exception type and stack
                // trace are dropped, and execution continues normally after this line.
                Logger.Log("DataFilter", "OpenConnectionToConfigViewGBSMDB :" + objEx.Message);
            }
        }

        #endregion

        #region "Closing Connection"
        /// <summary>
        /// Errors while closing are logged and swallowed in the same way.
        /// </summary>
        public void CloseConnectionToConfigViewGBSMDB()
        {
            try
            {
                // DBConnection.CloseConnection already wraps Close in its own empty catch, so an
                // error raised by Close never reaches this handler and is never logged. Closing a
                // connection that was never opened does not throw.
                objDBConnection.CloseConnection();
            }
            catch (Exception objEx)
            {
                Logger.Log("DataFilter", "CloseConnectionToConfigViewGBSMDB :" + objEx.Message);
            }
        }
        #endregion

        #region "Product List Supported "
        /// <summary>
        /// Returns list of Products Supported
        /// </summary>
        public List<ProductMst> GetGBSMProductListSupported()
        {
            // The list is created before any database work, so an empty table still returns this
            // empty list. On an error nothing is returned, because the exception escapes the
            // method.
            List<ProductMst> lstProductMst = new List<ProductMst>();
            // These are declared outside the using statements and assigned in their headers. A
            // using statement disposes the value it was given, so the outer variables only give
            // the reading code below access to the same objects.
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                // This connection belongs to this call alone. When the block ends,
                // DBConnection.Dispose closes it if it is open and then disposes it, on both the
                // normal path and the exception path.
                using (conn = new DBConnection(connectionstring))
                {
                    // If the file or the OLE DB provider is missing, Open throws here. The using
                    // block then disposes the connection, and the exception reaches the caller
                    // through the rethrow below.
                    conn.OpenConnection();
                    string sSql = "Select * from Product_Mst";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        // The reader returns every column of Product_Mst. Columns are then fetched
                        // by name, so extra columns or a different column order do no harm, but a
                        // missing or renamed column makes the name indexer throw
                        // IndexOutOfRangeException.
                        dr = cmd.ExecuteReader();
                        // With an empty table this branch is skipped and lstProductMst stays
                        // empty.
                        if (dr.HasRows)
                        {
                            // Rows are added in the order the provider returns them. The SELECT
                            // has no ORDER BY, so the query does not fix that order.
                            while (dr.Read())
                            {
                                ProductMst productmst = new ProductMst();
                                // Convert.ToInt16 throws if the column is DBNull or the value is
                                // outside the short range, and the exception is rethrown to the
                                // caller.
                                productmst.PId = Convert.ToInt16(dr["PId"]);
                                // ToString on a DBNull gives an empty string, so a null
                                // ProductName becomes "" instead of raising an error, unlike the
                                // numeric columns.
                                productmst.ProductName = dr["ProductName"].ToString();
                                // Uses the same Int16 conversion as PId, so PTypeId must be
                                // non-null and within the short range.
                                productmst.PTypeId = Convert.ToInt16(dr["PTypeId"]);
                                productmst.FileType = dr["FileType"].ToString();
                                lstProductMst.Add(productmst);
                            }
                        }
                        // The reader is disposed before the command and connection at the end of
                        // their using blocks, so none of them are left open.
                        dr.Dispose();
                    }
                }

                // Commits on the shared connection, not on the local one used for the read. The
                // read itself runs outside any transaction.
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace. The
                // caller sees the provider, lookup or conversion error unchanged, and any rows
                // already read are discarded with the unreturned list. The same handler appears in
                // every method below.
                throw;
            }

            // Returns an empty list, never null, when the table has no rows.
            return lstProductMst;
        }
        #endregion

        #region "Mater Data Loading to Configure Gui"

        #region "Meter Modes"
        /// <summary>
        /// Returns the Meter Mode Supported
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public List<MeterModeMst> GetGBSMMeterModeSupported(Byte val)
        {
            // Built only from the bits of val, with no database access. A val of 0 returns an
            // empty list.
            List<MeterModeMst> lstmetermode = new List<MeterModeMst>();
            // The byte is promoted to int for each &, so "> 0" means "this bit is set". Only bits
            // 0 and 1 are read. For example, 0x03 gives Credit (0) then Prepayment (1), 0x02 gives
            // Prepayment alone, and 0xFC gives an empty list because bits 2 to 7 are ignored.
            Byte aPrdOptions = val;
            try
            {
                #region Meter Modes
                //Meter Mode
                if ((aPrdOptions & 0x01) > 0)
                {
                    MeterModeMst objMeterModeMst = new MeterModeMst();
                    objMeterModeMst.MModeId = 0;
                    objMeterModeMst.MModeDescription = "Credit";
                    lstmetermode.Add(objMeterModeMst);
                }
                
                // Tested independently of bit 0, so both modes can appear together. When both are
                // set, Credit comes first.
                if ((aPrdOptions & 0x02) > 0)
                {
                    MeterModeMst objMeterModeMst = new MeterModeMst();
                    objMeterModeMst.MModeId = 1;
                    objMeterModeMst.MModeDescription = "Prepayment";
                    lstmetermode.Add(objMeterModeMst);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }

            // Each call returns a new list, so a caller can change the list without affecting
            // later calls.
            return lstmetermode;
        }
        #endregion

        #region "Tariff Types"
        /// <summary>
        /// Returns the Tariff Types Supported
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public List<TariffTypeMst> GetGBSMTariffTypeSupported(Byte val)
        {
            List<TariffTypeMst> lstttypemst = new List<TariffTypeMst>();
            // Three bits map to three ids in bit order: 0x01 is Import (0), 0x02 is Export (1) and
            // 0x04 is ImportExport (2). For example, 0x05 yields Import then ImportExport. Bits 3
            // to 7 are not read.
            Byte aPrdOptions = val;
            try
            {
                #region Tariff Types
                if ((aPrdOptions & 0x01) > 0)
                {
                    TariffTypeMst objTariffTypeMst = new TariffTypeMst();
                    objTariffTypeMst.TTypeId = 0;
                    objTariffTypeMst.TTypeDescription = "Import";
                    lstttypemst.Add(objTariffTypeMst);
                }

                if ((aPrdOptions & 0x02) > 0)
                {
                    TariffTypeMst objTariffTypeMst = new TariffTypeMst();
                    objTariffTypeMst.TTypeId = 1;
                    objTariffTypeMst.TTypeDescription = "Export";
                    lstttypemst.Add(objTariffTypeMst);
                }
                // ImportExport has its own bit and is not derived from bits 0 and 1. So 0x03 lists
                // Import and Export but not ImportExport, and 0x04 lists ImportExport alone.
                if ((aPrdOptions & 0x04) > 0)
                {
                    TariffTypeMst objTariffTypeMst = new TariffTypeMst();
                    objTariffTypeMst.TTypeId = 2;
                    objTariffTypeMst.TTypeDescription = "ImportExport";
                    lstttypemst.Add(objTariffTypeMst);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }

            return lstttypemst;
        }
        #endregion

        #region "Interval Period"
        /// <summary>
        /// Returns the Profile Interval Period Supported
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public List<ProfileTypeIntervalPeriod> GetGBSMPPintervalPeriodSupported(Byte val)
        {

            List<ProfileTypeIntervalPeriod> lstmprofileintervalsupported = new List<ProfileTypeIntervalPeriod>();
            // All eight bits are used, and bit n gives IntervalPeriodId n. For example, 0x0C gives
            // 30 min (2) then 15 min (3), and 0xFF lists all eight entries. Because the bits are
            // tested in order, the list runs from Daily through 60 min down to 2.5 min.
            Byte aPrdOptions = val;
            try
            {
                #region Profile Interval Period
                //Interval Period
                if ((aPrdOptions & 0x01) > 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 0;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "Daily";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x02) > 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 1;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "60 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x04) > 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 2;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "30 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x08) > 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 3;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "15 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x10) > 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 4;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "10 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x20) > 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 5;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "7.5 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x40) > 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 6;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "5 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                // 0x80 is the top bit of the byte, so this method can offer no more than these
                // eight choices. The 1, 2, 3, 4, 6, 12 and 20 minute ids appear only in the
                // diagnostic variant below.
                if ((aPrdOptions & 0x80) > 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 7;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "2.5 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }

            return lstmprofileintervalsupported;
        }
        #endregion

        #region "Diagnostic Interval Period"
        /// <summary>
        /// Returns the Diagnostic Interval Period Supported
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public List<ProfileTypeIntervalPeriod> GetGBSMDiagnosticPPintervalPeriodSupported(Int32 val)
        {

            // Takes an Int32 because bits 0 to 14 are read. Bits 15 and above, including the sign
            // bit, are not tested, so a negative val still yields only the entries for its low
            // bits.
            List<ProfileTypeIntervalPeriod> lstmprofileintervalsupported = new List<ProfileTypeIntervalPeriod>();
            // As in the byte version, the id equals the bit number. Bits 0 to 7 therefore give the
            // same ids and descriptions in both methods, and an id taken from either list means
            // the same duration.
            Int32 aPrdOptions = val;
            try
            {
                #region Diagnostic Interval Period
                //Interval Period
                if ((aPrdOptions & 0x0001) != 0)
                {
                    // Daily is added first whenever bit 0 is set. The remaining tests are arranged
                    // by duration rather than by bit number.
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 0;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "Daily";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }

                //Interval Period
                if ((aPrdOptions & 0x4000) != 0)
                {
                    // From here the tests run from the shortest interval to the longest: 0x4000 (1
                    // min) first and 0x0002 (60 min) last. For example, 0x4006 yields 1 min (14),
                    // then 30 min (2), then 60 min (1).
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 14;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "1 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x2000) != 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 13;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "2 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x0080) != 0)
                {
                    // Bit 7 is tested between bits 13 and 12 because 2.5 min falls between 2 and 3
                    // minutes. Moving any test out of this sequence changes the list order but not
                    // its contents.
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 7;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "2.5 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x1000) != 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 12;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "3 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x0800) != 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 11;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "4 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x0040) != 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 6;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "5 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x0400) != 0)
                {
                    // 6 min uses bit 10, so its id 10 is higher than the ids of the longer
                    // intervals around it. Callers must match on id rather than on position.
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 10;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "6 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x0020) != 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 5;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "7.5 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x0010) != 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 4;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "10 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x0200) != 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 9;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "12 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x0008) != 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 3;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "15 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x0100) != 0)
                {
                    // 20 min uses bit 8 and is tested just before 30 min (bit 2). This keeps the
                    // list in duration order across the gap in bit numbers.
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 8;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "20 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                if ((aPrdOptions & 0x0004) != 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 2;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "30 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                // Bit 1 is the longest interval, so it is checked last to keep the list in order
                // of duration.
                if ((aPrdOptions & 0X0002) != 0)
                {
                    ProfileTypeIntervalPeriod objProfileTypeIntervalPeriod = new ProfileTypeIntervalPeriod();
                    objProfileTypeIntervalPeriod.IntervalPeriodId = 1;
                    objProfileTypeIntervalPeriod.IntervalPeriodDesc = "60 min";
                    lstmprofileintervalsupported.Add(objProfileTypeIntervalPeriod);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }

            return lstmprofileintervalsupported;
        }
        #endregion

        #region "Charging Schemes"
        /// <summary>
        /// Charging Schemes Supported
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public List<ChargingSchemeMst> GetGBSMChargingSchSupported(Byte val)
        {
            List<ChargingSchemeMst> lstChrgSchMst = new List<ChargingSchemeMst>();
            // Bit 0 is Block (0), bit 1 is TOU (1) and bit 2 is Hybrid (2). For example, 0x06
            // gives TOU then Hybrid. Hybrid has its own bit and is not implied by the other two;
            // bits 3 to 7 are ignored.
            Byte aPrdOptions = val;
            try
            {
                #region Charging Schemes

                //Block
                if ((aPrdOptions & 0x01) > 0)
                {
                    ChargingSchemeMst ChrgSchMst = new ChargingSchemeMst();
                    ChrgSchMst.CSId = 0;
                    ChrgSchMst.CSDescription = "Block";
                    lstChrgSchMst.Add(ChrgSchMst);
                }

                 //TOU
                if ((aPrdOptions & 0x02) > 0)
                {
                    ChargingSchemeMst ChrgSchMst = new ChargingSchemeMst();
                    ChrgSchMst.CSId = 1;
                    ChrgSchMst.CSDescription = "TOU";
                    lstChrgSchMst.Add(ChrgSchMst);
                }
                //Hybrid
                if ((aPrdOptions & 0x04) > 0)
                {
                    ChargingSchemeMst ChrgSchMst = new ChargingSchemeMst();
                    ChrgSchMst.CSId = 2;
                    ChrgSchMst.CSDescription = "Hybrid";
                    lstChrgSchMst.Add(ChrgSchMst);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }

            return lstChrgSchMst;
        }
        #endregion

        #region "Product Type"
        /// <summary>
        /// Returns Product Type Options Supported
        /// </summary>
        /// <returns></returns>
        public List<ProductTypeMst> GetGBSMProductTypeOptionsSuppported()
        {
            // Follows the same open, read, copy and dispose pattern as
            // GetGBSMProductListSupported, over producttype_mst, giving one ProductTypeMst per
            // row.
            List<ProductTypeMst> lstproducttypemst = new List<ProductTypeMst>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from producttype_mst";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                ProductTypeMst objproducttypemst = new ProductTypeMst();
                                // A DBNull or out-of-range PTypeId throws here and ends the whole
                                // read, so the caller never receives a partial list.
                                objproducttypemst.PTypeId = Convert.ToInt16(dr["PTypeId"]);
                                objproducttypemst.PTypeDescription = dr["PTypeDescription"].ToString();
                                lstproducttypemst.Add(objproducttypemst);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lstproducttypemst;
        }
        #endregion

        #region "Product Version"
        /// <summary>
        /// Returns the Product Version master data
        /// </summary>
        /// <returns></returns>
        public List<ProductVersionMst> GetGBSMProductVersionMasterData()
        {
            // Reads every product_version row for all products, with no filter on PId. A caller
            // that needs one product's versions must filter the returned list itself.
            List<ProductVersionMst> lstproductversionmst = new List<ProductVersionMst>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "select * from product_version";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                ProductVersionMst productversionmst = new ProductVersionMst();
                                productversionmst.PId = Convert.ToInt16(dr["PId"]);
                                productversionmst.VersionNo = dr["VersionNo"].ToString();
                                // SuppSectionId is copied as plain text with no parsing, so
                                // whatever format the column holds reaches the caller unchanged,
                                // and a null becomes "".
                                productversionmst.SuppSectionId = dr["SuppSectionId"].ToString();
                                // VersionRefNo, by contrast, goes through Convert.ToInt16, so it
                                // must be numeric and non-null or the read fails.
                                productversionmst.VersionRefNo = Convert.ToInt16(dr["VersionRefNo"]);
                                productversionmst.ClemName = dr["ClemName"].ToString();
                                lstproductversionmst.Add(productversionmst);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lstproductversionmst;
        }
        #endregion

        #region "Time Reference"
        /// <summary>
        /// Returns Time Reference Options Supported
        /// </summary>
        /// <returns></returns>
        public List<TimeReferenceEnum> GetGBSMTimeRefSupported()
        {
            // Reads all TimeRef_Enum rows. Both text columns are copied as they are, with nulls
            // becoming "".
            List<TimeReferenceEnum> lsttimereferenceenum = new List<TimeReferenceEnum>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from TimeRef_Enum";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                TimeReferenceEnum objtimereferenceenum = new TimeReferenceEnum();
                                // TimeRefId is the only numeric column here, and the only one that
                                // can make a row fail to convert.
                                objtimereferenceenum.TimeRefId = Convert.ToInt16(dr["TimeRefId"]);
                                objtimereferenceenum.TimeReference = dr["TimeReference"].ToString();
                                objtimereferenceenum.Description = dr["Description"].ToString();
                                lsttimereferenceenum.Add(objtimereferenceenum);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lsttimereferenceenum;
        }
        #endregion

        #region "Aux Switch Option" 
        /// <summary>
        /// Returns Axulary switch Options Supported
        /// </summary>
        /// <returns></returns>
        public List<AuxSwOption> GetGBSMAuxSwOptionSupported()
        {
            // Same pattern over AuxSw_Option. Each row gives an id and a description, and the list
            // holds every row the table contains.
            List<AuxSwOption> lstauxswoptions = new List<AuxSwOption>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from AuxSw_Option";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                AuxSwOption objauxswoptions = new AuxSwOption();
                                // ASOId must fit in a short. A null or oversized value throws and
                                // no list is returned.
                                objauxswoptions.ASOId = Convert.ToInt16(dr["ASOId"]);
                                objauxswoptions.ASODescription = dr["ASODescription"].ToString();
                                lstauxswoptions.Add(objauxswoptions);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lstauxswoptions;
        }
        #endregion

        #region "Service Point Validity" 
        /// <summary>
        /// Returns Service Point Validity Options Supported
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public List<ServicePointValidity> GetGBSMServicePoint(Byte val)
        {
            List<ServicePointValidity> lstSPV = new List<ServicePointValidity>();
            // Bits 0 to 2 give ids 0 to 2 (UK, Irish, Australian) and bit 7 gives the ignore
            // option. Bits 3 to 6 are not read. For example, 0x81 gives the UK check followed by
            // the ignore entry.
            Byte aSPOptions = val;
            try
            {
                #region Service Point Type
                //uk Service Point
                if ((aSPOptions & 0x01) > 0)
                {
                    ServicePointValidity ServPointMst = new ServicePointValidity();
                    ServPointMst.SPID = 0;
                    ServPointMst.SPDescription = "Check Validity for UK Service Point";
                    lstSPV.Add(ServPointMst);
                }
                //Irish Service Point
                if ((aSPOptions & 0x02) > 0)
                {
                    ServicePointValidity ServPointMst = new ServicePointValidity();
                    ServPointMst.SPID = 1;
                    ServPointMst.SPDescription = "Check Validity for IRISH Service Point";
                    lstSPV.Add(ServPointMst);
                }                
                //Australian Service Point
                if ((aSPOptions & 0x04) > 0)
                {
                    ServicePointValidity ServPointMst = new ServicePointValidity();
                    ServPointMst.SPID = 2;
                    ServPointMst.SPDescription = "Check Validity for AUS Service Point";
                    lstSPV.Add(ServPointMst);
                }
                //Ignore Validity
                if ((aSPOptions & 0x80) > 0)
                {
                    // The ignore entry is added alongside any check entries whose bits are also
                    // set. The method does not choose between them; the list holds every option
                    // whose bit is set.
                    ServicePointValidity ServPointMst = new ServicePointValidity();
                    // The id is 255, not 7, so the ignore option's id does not follow its bit
                    // number like the others do.
                    ServPointMst.SPID = 255;
                    ServPointMst.SPDescription = "Ignore Validity of Service Point";
                    lstSPV.Add(ServPointMst);
                }                
                #endregion
            }
            catch (Exception)
            {
                throw;
            }

            return lstSPV;
        }
        #endregion

        #region "Calorief Value Unit"
        /// <summary>
        /// Returns Calorific Value Unit Supported
        /// </summary>
        /// <returns></returns>
        public List<CalorificValueUnit> GetGBSMCVUnitSupported()
        {
            // Same single-table read over CalorificValueUnit, one CalorificValueUnit object per
            // row.
            List<CalorificValueUnit> lstcalviewunit = new List<CalorificValueUnit>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from CalorificValueUnit";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                CalorificValueUnit objcalviewunit = new CalorificValueUnit();
                                // CVUnitId goes through Convert.ToInt16, so a null id throws.
                                objcalviewunit.CVUnitId = Convert.ToInt16(dr["CVUnitId"]);
                                objcalviewunit.CVUnitDescription = dr["CVUnitDescription"].ToString();
                                lstcalviewunit.Add(objcalviewunit);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lstcalviewunit;
        }
        #endregion

        #region "CO2 Unit"
        /// <summary>
        /// Returns CO2 Unit Supported
        /// </summary>
        /// <returns></returns>
        public List<CO2Unit> GetGBSMCO2UnitSupported()
        {
            // Same single-table read over CO2Unit. An empty table gives an empty list.
            List<CO2Unit> lstco2unitmst = new List<CO2Unit>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from CO2Unit";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                CO2Unit objco2unitmst = new CO2Unit();
                                // UnitId goes through Convert.ToInt16, so a null id throws.
                                objco2unitmst.UnitId = Convert.ToInt16(dr["UnitId"]);
                                objco2unitmst.UnitDescription = dr["UnitDescription"].ToString();
                                lstco2unitmst.Add(objco2unitmst);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lstco2unitmst;
        }
        #endregion

        #region "Compatibility Modes"
        /// <summary>
        /// Returns Compatibility Mode Supported
        /// </summary>
        /// <returns></returns>
        public List<CompatibilityMode> GetGBSMCompatibilityModeSupported()
        {
            // Same single-table read over Compatibility_Mode, one CompatibilityMode per row.
            List<CompatibilityMode> lstcompatmode = new List<CompatibilityMode>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from Compatibility_Mode";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                CompatibilityMode objCompatMode = new CompatibilityMode();
                                // CModeId must be numeric and non-null.
                                objCompatMode.CModeId = Convert.ToInt16(dr["CModeId"]);
                                objCompatMode.CModeDescription = dr["CModeDescription"].ToString();
                                lstcompatmode.Add(objCompatMode);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lstcompatmode;
        }
        #endregion

        #region "Period Duration"
        /// <summary>
        /// Returns Period Duration Supported
        /// </summary>
        /// <returns></returns>
        public List<PeriodDuration> GetGBSMPeriodDurationSupported()
        {
            // Same single-table read over Period_Duration.
            List<PeriodDuration> lstperioddur = new List<PeriodDuration>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from Period_Duration";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                PeriodDuration objperioddur = new PeriodDuration();
                                // PeriodDurId must fit in a short.
                                objperioddur.PeriodDurId = Convert.ToInt16(dr["PeriodDurId"]);
                                objperioddur.PeriodDurDescription = dr["PeriodDurDescription"].ToString();
                                lstperioddur.Add(objperioddur);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lstperioddur;
        }
        #endregion

        #region "Supply Disconnection Control"
        /// <summary>
        /// Returns Supply Disconnection Supported
        /// </summary>
        /// <returns></returns>
        public List<SupplyDisconnectionControl> GetGBSMSupplyDisControlSupported()
        {
            // Same single-table read over SupplyDisconnectionControl.
            List<SupplyDisconnectionControl> lstsdc = new List<SupplyDisconnectionControl>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from SupplyDisconnectionControl";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                SupplyDisconnectionControl objsdc = new SupplyDisconnectionControl();
                                // SDCId must fit in a short.
                                objsdc.SDCId = Convert.ToInt16(dr["SDCId"]);
                                objsdc.SDCDescription = dr["SDCDescription"].ToString();
                                lstsdc.Add(objsdc);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lstsdc;
        }
        #endregion

        #region "Tariff Resolution Period"
        /// <summary>
        /// Returns Tariff Resolution Period Supported
        /// </summary>
        /// <returns></returns>
        public List<TariffResolutionPeriod> GetGBSMTariffResPeriodSupported()
        {
            // Same single-table read over TariffResolution_Period.
            List<TariffResolutionPeriod> lsttrp = new List<TariffResolutionPeriod>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from TariffResolution_Period";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                TariffResolutionPeriod objtrp = new TariffResolutionPeriod();
                                // TariffResId must fit in a short.
                                objtrp.TariffResId = Convert.ToInt16(dr["TariffResId"]);
                                objtrp.TariffResDescription = dr["TariffResDescription"].ToString();
                                lsttrp.Add(objtrp);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lsttrp;
        }
        #endregion

        #region "Profile Parameters"
        /// <summary>
        /// Returns Profile Parameters Supported
        /// </summary>
        /// <param name="aParamList"></param>
        /// <returns></returns>
        public List<ProfileParameterMst> GetGBSMProfileParametersSupported(string aParamList = "")
        {
            List<ProfileParameterMst> lstppm = new List<ProfileParameterMst>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    // The trailing space here and the leading space of the appended clause join
                    // into something like "... ProfileParameter_Mst  where ProfileParameterId in
                    // (3,7)". The double space does not affect the query.
                    string sSql = "Select * from ProfileParameter_Mst ";
                    // An empty string, the default, skips the filter and returns every parameter
                    // row. Null is not equal to "", so it takes the filtered path with an empty
                    // list.
                    if (aParamList != "")
                    {
                        // A null list gives an empty IN clause; otherwise only entries that parse
                        // as integers survive. For example " 3, x ,7" becomes "3,7", so text from
                        // the caller never reaches the SQL. If nothing survives, the clause is "in
                        // ()", which the engine rejects.
                        string sIdList = aParamList == null ? "" : string.Join(",", aParamList.Split(',').Select(s => s.Trim()).Where(s => { int id; return int.TryParse(s, out id); }));
                        // The list may contain anything int.TryParse accepts after trimming, such
                        // as "-2" or "+3". Those values are placed directly between the
                        // parentheses.
                        sSql += " where ProfileParameterId in (" + sIdList + ")";
                    }
                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                ProfileParameterMst objppm = new ProfileParameterMst();
                                // Rows come back in table order, not in the order of the ids the
                                // caller supplied, and ids with no matching row are absent from
                                // the result.
                                objppm.ProfileParameterId = Convert.ToInt16(dr["ProfileParameterId"]);
                                objppm.ProfileParameterDesc = dr["ProfileParameterDesc"].ToString();
                                // A null unit becomes "" through ToString, so callers cannot tell
                                // a blank unit from a missing one.
                                objppm.ProfileParameterUnit = dr["ProfileParameterUnit"].ToString();
                                lstppm.Add(objppm);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lstppm;
        }

        /// <summary>
        /// Maps rows the same way as GetGBSMProfileParametersSupported, but with a built-in filter
        /// instead of a caller list. Ids missing from the table are absent from the result, so it
        /// can hold fewer than ten entries.
        /// </summary>
        public List<ProfileParameterMst> GetGBSMProfileParametersMultiElementSupported()
        {
            List<ProfileParameterMst> lstppm = new List<ProfileParameterMst>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    // A fixed set of parameter ids. Changing this list changes which profile
                    // parameters multi-element products can offer.
                    string sSql = "Select * from ProfileParameter_Mst where ProfileParameterId in (0,1,2,3,33,34,36,39,40,42)";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                ProfileParameterMst objppm = new ProfileParameterMst();
                                objppm.ProfileParameterId = Convert.ToInt16(dr["ProfileParameterId"]);
                                objppm.ProfileParameterDesc = dr["ProfileParameterDesc"].ToString();
                                objppm.ProfileParameterUnit = dr["ProfileParameterUnit"].ToString();
                                lstppm.Add(objppm);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }
            return lstppm;
        }
        #endregion
        #region "Events"
        /// <summary>
        /// Returns the Meter Events Supported
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public List<EventsSupported> GetGBSMEventsSupported(Int32 val)
        {
            // The ORDER BY makes this the one list in the events region whose order the query
            // fixes: ascending event id.
            List<EventsSupported> lstEventsSupported = new List<EventsSupported>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    // Only these two columns are selected. The field lookups by name are not
                    // case-sensitive, so "EventId" finds the "Eventid" column.
                    string sSql = "Select Eventid,eventdescription from Events_mst order by eventid";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                EventsSupported objEventsSupported = new EventsSupported();
                                // EventId goes through Convert.ToInt16, so event ids must fit in a
                                // short and be non-null.
                                objEventsSupported.EventId = Convert.ToInt16(dr["EventId"]);
                                objEventsSupported.EventDescription = dr["EventDescription"].ToString();
                                lstEventsSupported.Add(objEventsSupported);
                            }
                        }
                        dr.Dispose();
                    }
                }
                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return lstEventsSupported;
        }
        #endregion

        #endregion

        #region "Others"

        /// <summary>
        /// Finds a product's PId by exact name through a bound parameter, so the name needs no
        /// quoting. Unlike the list methods, it makes no CommitTransaction call on the shared
        /// connection.
        /// </summary>
        public int GetProductId(string pName)
        {
            int ret = 0;
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;

            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "select PId from Product_Mst where ProductName = ?";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        // OleDb binds parameters by position, not name; "?" is only a placeholder
                        // label. A null name is sent as an empty string, which matches only a
                        // product whose name is empty.
                        cmd.Parameters.AddWithValue("?", pName ?? string.Empty);
                        // Each PId is turned into text and parsed back with Convert.ToInt32. A
                        // null PId becomes "" and makes that parse throw FormatException.
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // If names repeat, the last PId read is returned. If none match,
                                // the result is 0, so a real PId of 0 cannot be told apart from
                                // "not found".
                                ret = Convert.ToInt32(dr["PId"].ToString());
                            }
                        }
                        dr.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return ret;
        }

        /// <summary>
        /// Performs the same name lookup on Product_Mst as GetProductId but returns the PTypeId
        /// column, with the same 0 result when nothing matches.
        /// </summary>
        public int GetProductTypeId(string pName)
        {
            int ret = 0;
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;

            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "select PTypeId from Product_Mst where ProductName = ?";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        // Uses the same null-to-empty binding as GetProductId, so passing null
                        // looks for a product with an empty name.
                        cmd.Parameters.AddWithValue("?", pName ?? string.Empty);
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // Same rule as GetProductId: the last match wins, and 0 means no
                                // match.
                                ret = Convert.ToInt32(dr["PTypeId"].ToString());
                            }
                        }
                        dr.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return ret;
        }

        /// <summary>
        /// The reverse of GetProductId: maps a PId to its name. A row whose name column is null
        /// gives "", so null (no such id) and "" (blank name) mean different things to the caller.
        /// </summary>
        public string GetProductName(int pID)
        {
            string ret = null;
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;

            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    // pID is an int, so joining it into the SQL is not open to text injection.
                    string sSql = "select ProductName from Product_Mst where PId = " + pID;

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // Stays null when no product has this id.
                                ret = dr["ProductName"].ToString();
                            }
                        }
                        dr.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return ret;
        }
        #endregion

        #region "SupplierList"
    
        
        /// <summary>
        /// A two-step lookup on one connection. First it fetches the SuppParameterID text for the
        /// product version, then the VarFileParameters rows whose ParameterID appears in that text.
        /// Each step has its own command and reader.
        /// </summary>
        public List<VarFileParameters> GetSuppVarFileParameters(int PId,string  VersionNo)
        {
            // A DBNull SuppParameterID also becomes "" through ToString, so a version row with no
            // id list takes the same null-return path as a missing row.
            string sSuppParmIDList = "";
            List<VarFileParameters> lstsuppvarfileparam = new List<VarFileParameters>();

            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    // PId is an int, so joining it into the text cannot change the query.
                    // VersionNo is bound as a positional parameter.
                    string sSql = "Select SuppParameterID from Product_Version where PId=" + PId + " and VersionNo = ?";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        cmd.Parameters.AddWithValue("?", VersionNo ?? string.Empty);
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // If several rows match, the last one read wins. The query does
                                // not say which order the rows come in.
                                sSuppParmIDList = dr["SuppParameterID"].ToString();
                            }
                        }
                        // The first reader is disposed here, before the second command runs on the
                        // same connection. The null return just below still disposes the
                        // connection as it leaves the using block, but it skips the shared
                        // CommitTransaction call.
                        dr.Dispose();
                    }

                    // Returns null, not an empty list, when no version row matches or its id list
                    // is empty. Callers must check for null before using the result.
                    if (sSuppParmIDList == "")
                        return null;

                    // The id list comes straight from the SuppParameterID column and is put into
                    // the SQL without being checked. It must hold a comma-separated list of
                    // numbers, for example "1,4,9", or the query fails.
                    sSql = "Select * from VarFileParameters where ParameterID in (" + sSuppParmIDList + ")";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                VarFileParameters objVarFileParam = new VarFileParameters();
                                // Rows come back in table order rather than the order of the id
                                // list. Listed ids that have no row in VarFileParameters are left
                                // out without any signal.
                                objVarFileParam.ParameterID = Convert.ToInt16(dr["ParameterID"]);
                                objVarFileParam.ParameterName = dr["ParameterName"].ToString();
                                objVarFileParam.Description = dr["Description"].ToString();
                                lstsuppvarfileparam.Add(objVarFileParam);
                            }
                        }
                        dr.Dispose();
                    }
                }

                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return lstsuppvarfileparam;
        }
        
        /// <summary>
        /// Reads every Supplier_mst row into id and name pairs, using the same open, read, dispose
        /// and rethrow sequence as the other list methods.
        /// </summary>
        public List<SupplierMst> GetGBSMSupplierList()
        {
            List<SupplierMst> lstSupplist = new List<SupplierMst>();

            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from Supplier_mst";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                SupplierMst sMst = new SupplierMst();
                                // SupplierID must be numeric and fit in a short, or the read stops
                                // with an exception.
                                sMst.SupplierId = Convert.ToInt16(dr["SupplierID"]);
                                sMst.SupplierName = dr["SupplierName"].ToString();
                                lstSupplist.Add(sMst);
                            }
                        }
                        dr.Dispose();
                    }
                }

                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return lstSupplist;
        }

             
        #endregion

        #region "DST Master List"

        /// <summary>
        /// Returns the DST Master List
        /// </summary>
        /// <returns></returns>
        public List<DSTmasterList> GetGBSMDstMasterList()
        {
            // Reads every daylight-saving row with its start, end and offset. The SELECT has no
            // ORDER BY, so callers should not rely on the rows being in date order.
            List<DSTmasterList> lstDSTList = new List<DSTmasterList>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from DST_MstList";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                DSTmasterList dstmstlist = new DSTmasterList();
                                // Dst_ID and Dst_offset both go through Convert.ToInt16, so both
                                // must be non-null whole numbers within the short range.
                                dstmstlist.DST_ID = Convert.ToInt16(dr["Dst_ID"]);
                                // A direct cast, so a DBNull in either date column throws
                                // InvalidCastException instead of giving a default date.
                                dstmstlist.StartDateTime = (DateTime)dr["StartDateTime"];
                                dstmstlist.EndDateTime = (DateTime)dr["EndDateTime"];
                                // The offset is taken as a plain number with no unit conversion.
                                // Any meaning it has as minutes or hours is left to the caller.
                                dstmstlist.DST_offset = Convert.ToInt16(dr["Dst_offset"]);
                                lstDSTList.Add(dstmstlist);
                            }
                        }
                        dr.Dispose();
                    }
                }

                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return lstDSTList;
        }
        #endregion

        #region "MetroLED Master List"

        /// <summary>
        /// Returns the MetroLed Master List
        /// </summary>
        /// <returns></returns>
        public List<MetroLedParameter> GetGBSMMetroLedMasterList()
        {
            // Reads every MetroLED_Mst row as a byte code and a name.
            List<MetroLedParameter> lstMetroLedlist = new List<MetroLedParameter>();
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from MetroLED_Mst";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                MetroLedParameter metroledmst = new MetroLedParameter();
                                // Convert.ToByte throws for values outside 0 to 255.
                                metroledmst.ParameterCode = Convert.ToByte(dr["ParameterCode"]);
                                // A null ParameterName becomes "" through ToString.
                                metroledmst.ParameterName = dr["ParameterName"].ToString();
                                lstMetroLedlist.Add(metroledmst);
                            }
                        }
                        dr.Dispose();
                    }
                }

                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return lstMetroLedlist;
        }

        /// <summary>
        /// Bits 0, 1 and 2 map to time-source codes 0, 1 and 2. For example, 0x05 gives the crystal
        /// oscillator source and the adjusted source.
        /// </summary>
        public List<TimeControlParameter> GetGBSMTimeControlList(byte Suppval)
        {
            List<TimeControlParameter> lstTimecontrollist = new List<TimeControlParameter>();
            try
            {
                // Uses "== mask" instead of the "> 0" test of the other bit-mask methods; for a
                // single bit the two agree. Bits 3 to 7 are ignored, so 0x08 gives an empty list.
                if ((Suppval & 0x01) == 0x01)
                {
                    TimeControlParameter objtmasterlist = new TimeControlParameter();
                    objtmasterlist.ParameterCode = 0;
                    objtmasterlist.ParameterName = "Time from the crystal oscillator";
                    lstTimecontrollist.Add(objtmasterlist);
                }
                if ((Suppval & 0x02) == 0x02)
                {
                    TimeControlParameter objtmasterlist = new TimeControlParameter();
                    objtmasterlist.ParameterCode = 1;
                    objtmasterlist.ParameterName = "Time from the mains frequency";
                    lstTimecontrollist.Add(objtmasterlist);
                }
                if ((Suppval & 0x04) == 0x04)
                {
                    TimeControlParameter objtmasterlist = new TimeControlParameter();
                    objtmasterlist.ParameterCode = 2;
                    objtmasterlist.ParameterName = "Time from the crystal oscillator adjusted from mains frequency";
                    lstTimecontrollist.Add(objtmasterlist);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return lstTimecontrollist;
        }

        /// <summary>
        /// A fixed list of methods. The codes start at 1, not 0.
        /// </summary>
        public List<RandomizationMethod> GetRandomizationMethodList()
        {
            List<RandomizationMethod> lstMasterlist = new List<RandomizationMethod>();
            try
            {
                // Needs no database access. The list is the same on every call and comes out in
                // code order 1, 2, 3.
                RandomizationMethod objrmasterlist = new RandomizationMethod();
                objrmasterlist.MethodCode = 1;
                objrmasterlist.MethodName = "Once";
                lstMasterlist.Add(objrmasterlist);
                // A new object is created before each entry. Reusing the first one would add the
                // same reference three times, and every entry would show the last code and name.
                objrmasterlist = new RandomizationMethod();
                objrmasterlist.MethodCode = 2;
                objrmasterlist.MethodName = "Power-ON";
                lstMasterlist.Add(objrmasterlist);
                objrmasterlist = new RandomizationMethod();
                objrmasterlist.MethodCode = 3;
                objrmasterlist.MethodName = "Scheduled Switch-ON";
                lstMasterlist.Add(objrmasterlist);
            }
            catch (Exception)
            {
                throw;
            }
            return lstMasterlist;
        }

        /// <summary>
        /// A fixed list: code 0 is 0.1 per unit, and code 1 is 1 per unit.
        /// </summary>
        public List<DisplayResolutionParameters> GetDisplayResolutionList()
        {
            List<DisplayResolutionParameters> lstMasterlist = new List<DisplayResolutionParameters>();
            try
            {
                // A fixed two-entry list in code order, with no database access.
                DisplayResolutionParameters objrmasterlist = new DisplayResolutionParameters();
                objrmasterlist.ResolutionCode = 0;
                objrmasterlist.ResolutionName = "0.1 per unit";
                lstMasterlist.Add(objrmasterlist);
                objrmasterlist = new DisplayResolutionParameters();
                objrmasterlist.ResolutionCode = 1;
                objrmasterlist.ResolutionName = "1 per unit";
                lstMasterlist.Add(objrmasterlist);
            }
            catch (Exception)
            {
                throw;
            }
            return lstMasterlist;
        }

        /// <summary>
        /// Same as GetDisplayResolutionList, except that "1 per unit" has code 0xFF instead of 1.
        /// Callers must choose the list that matches the product.
        /// </summary>
        public List<DisplayResolutionParameters> GetDisplayResolutionListMultiElement()
        {
            List<DisplayResolutionParameters> lstMasterlist = new List<DisplayResolutionParameters>();
            try
            {
                DisplayResolutionParameters objrmasterlist = new DisplayResolutionParameters();
                objrmasterlist.ResolutionCode = 0;
                objrmasterlist.ResolutionName = "0.1 per unit";
                lstMasterlist.Add(objrmasterlist);
                objrmasterlist = new DisplayResolutionParameters();
                // 0xFF in place of 1 is the only difference from GetDisplayResolutionList, so a
                // value chosen from one list does not match the same description in the other.
                objrmasterlist.ResolutionCode = 0xFF;
                objrmasterlist.ResolutionName = "1 per unit";
                lstMasterlist.Add(objrmasterlist);
            }
            catch (Exception)
            {
                throw;
            }
            return lstMasterlist;
        }
        #endregion

        #region "Display Configuration"

        /// <summary>
        /// Looks up the display configuration ids that ConfigDisplay allows for one file extension
        /// and product name, then loads those entries from ConfigDisplay_Mst. Both steps share one
        /// local connection, with the first reader disposed before the second query runs.
        /// </summary>
        public List<DisplayConfiguration> GetDisplayConfigurationParameters(string filetype, string productname)
        {
            // When no ConfigDisplay row matches, or the id column is null, this stays empty and
            // the caller gets an empty list. GetSuppVarFileParameters returns null in the same
            // situation.
            string sSuppDisConfigIDList = "";
            List<DisplayConfiguration> lstdispconfig = new List<DisplayConfiguration>();

            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select SupportedConfigDisplayID from ConfigDisplay where FileExtension=? and ProductName = ? ";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        // OleDb binds positional parameters in the order they are added, so these
                        // two Add calls must stay in the same order as the two "?" marks in the
                        // SQL.
                        cmd.Parameters.AddWithValue("?", filetype ?? string.Empty);
                        cmd.Parameters.AddWithValue("?", productname ?? string.Empty);
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // When several rows match the file type and product name, only the
                                // last row read is kept.
                                sSuppDisConfigIDList = dr["SupportedConfigDisplayID"].ToString();
                            }
                        }
                        dr.Dispose();
                    }

                    if (!string.IsNullOrEmpty(sSuppDisConfigIDList))
                    {
                        // The id list is put into the SQL as read from ConfigDisplay. It must be a
                        // comma-separated list of numbers. When it is empty, the query is skipped
                        // and an empty list is returned.
                        sSql = "Select * from ConfigDisplay_Mst where ConfigDisplayId in (" + sSuppDisConfigIDList + ")";

                        using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                        {
                            dr = cmd.ExecuteReader();
                            if (dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    DisplayConfiguration objDisplayConfiguration = new DisplayConfiguration();
                                    // Rows come back in table order, and listed ids without a row
                                    // in ConfigDisplay_Mst are dropped.
                                    objDisplayConfiguration.DisplayConfigId = Convert.ToInt16(dr["ConfigDisplayId"]);
                                    objDisplayConfiguration.DisplayConfigDesc = dr["ConfigDisplayDesc"].ToString();
                                    // ConfigDisplayCode is kept as text. GetDisplayConfigName uses
                                    // this same code to look a description back up.
                                    objDisplayConfiguration.DisplayConfigCode = dr["ConfigDisplayCode"].ToString();
                                    lstdispconfig.Add(objDisplayConfiguration);
                                }
                            }
                            dr.Dispose();
                        }
                    }
                }

                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return lstdispconfig;
        }


        /// <summary>
        /// Lists every display page with no filter; unlike GetDisplayConfigurationParameters, it
        /// takes no product or file type.
        /// </summary>
        public List<DisplayConfiguration_PageList> GetDisplayConfigurationPage()
        {
            List<DisplayConfiguration_PageList> lstdisp = new List<DisplayConfiguration_PageList>();

            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    // Ordered by PageID so the pages always come back in id order.
                    string sSql = "Select * from ConfigDisplay_PageMst order by PageID ";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                DisplayConfiguration_PageList objPageList = new DisplayConfiguration_PageList();
                                // PageID must fit in a short and be non-null.
                                objPageList.DisplayPageId = Convert.ToInt16(dr["PageID"]);
                                objPageList.DisplayPageDesc = dr["PageDesc"].ToString();
                                lstdisp.Add(objPageList);
                            }
                        }
                        dr.Dispose();
                    }

                }

                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return lstdisp;
        }

        /// <summary>
        /// Maps a display code back to its description by a bound-parameter match on
        /// ConfigDisplayCode. A null code is sent as an empty string and matches only a row whose
        /// code is empty.
        /// </summary>
        public string GetDisplayConfigName(string displaycode)
        {
            DBConnection conn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            // Starts as string.Empty, not null as in GetProductName, so callers of this method see
            // "" both when nothing matches and when the matching description is null.
            string dispconfigdesc = string.Empty;

            try
            {
                using (conn = new DBConnection(connectionstring))
                {
                    conn.OpenConnection();
                    string sSql = "Select * from ConfigDisplay_Mst where ConfigDisplayCode = ? ";

                    using (cmd = conn.CreateCommand(System.Data.CommandType.Text, sSql))
                    {
                        cmd.Parameters.AddWithValue("?", displaycode ?? string.Empty);
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // Returns an empty string when no row matches; when several rows
                                // match, the last one read wins.
                                dispconfigdesc = dr["ConfigDisplayDesc"].ToString();
                            }
                        }
                        dr.Dispose();
                    }

                }

                objDBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                throw;
            }

            return dispconfigdesc;
        }

        #endregion
    }
}
