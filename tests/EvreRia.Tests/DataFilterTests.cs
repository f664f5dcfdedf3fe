/*
 * Runs DataFilter queries against the shipped databases. A shipped meter's identifiers select its
 * sections and another type selects none. The meter-security lookups find one row for the shipped
 * serial number and none for an unknown one. Those lookups need an open connection, so each such
 * test opens it first and closes it in finally.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using EvreRia;
using Xunit;

namespace EvreRia.Tests
{
    /// <summary>
    /// Queries answered from the databases 043 ships as scripts. The DataFilter runs as the plug-in
    /// does outside stand-alone mode: 046's settings file (Settings\CommonMCubed.ini beside the test
    /// assembly) names the folders Data\Configuration\ and Data\MeterSecurity\, taken from the working
    /// directory, where the OleDb stand-in builds the database files from the scripts.
    /// </summary>
    public class DataFilterTests
    {
        private const string ShippedSerialNumber = "TEST0000001";

        /// <summary>
        /// Runs once before the first test of the class, so every test here shares one fresh
        /// temporary folder as working directory, and database files built there never mix with an
        /// earlier run's.
        /// </summary>
        static DataFilterTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "evreria-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        /// <summary>
        /// Identifiers that match the shipped meter; tests change single fields afterwards to miss
        /// it.
        /// </summary>
        private static DataFilter ShippedMeter()
        {
            var filter = new DataFilter(false);
            filter.FMeterInformation.FFamilyID = 1;
            filter.FMeterInformation.FClassID = 2;
            filter.FMeterInformation.FMeterTypeID = 1;
            filter.FMeterInformation.FVersionID = 1;
            filter.FMeterInformation.FClemID = 1;
            return filter;
        }

        [Fact]
        public void SectionListHoldsTheShippedMeterTypesSectionsAndNoneForAnotherType()
        {
            DataFilter filter = ShippedMeter();

            DataTable sections = filter.GetSectionSupported(1, 0).Tables[0];
            // Single fails unless exactly one row has section number 2, and the cast needs an int
            // column.
            DataRow energy = sections.Rows.Cast<DataRow>().Single(row => (int)row["StructSectionNumber"] == 2);
            Assert.Equal("Energy channels", energy["StructSectionName"]);

            filter.FMeterInformation.FMeterTypeID = 2;
            // The type identifier is read at each query, so changing it on the same filter is
            // enough.
            Assert.Empty(filter.GetSectionSupported(1, 0).Tables[0].Rows);
        }

        [Fact]
        public void KeyLookUpBySerialNumberFindsTheShippedMetersRows()
        {
            DataFilter filter = ShippedMeter();
            // Closing in finally releases the connection even when an assertion fails.
            filter.OpenConnectionToMeterSecurityDB("");
            try
            {
                DataRow key = filter.GetMeterkeyInformation(ShippedSerialNumber).Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal("<PLACEHOLDER_HIGH_KEY>", key["HighKey"]);

                // Single requires exactly one password row for this serial number and the value 2.
                DataRow password = filter.GetDLMSPasswordInformation(ShippedSerialNumber, 2).Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal("<PLACEHOLDER_PASSWORD_2>", password["MeterPassword"]);
            }
            finally
            {
                filter.CloseConnectionToMeterSecurityDB();
            }
        }

        [Fact]
        public void UnknownSerialNumberGivesNoKey()
        {
            DataFilter filter = ShippedMeter();
            filter.OpenConnectionToMeterSecurityDB("");
            try
            {
                Assert.Empty(filter.GetMeterkeyInformation("UNKNOWN0001").Tables[0].Rows);
            }
            finally
            {
                filter.CloseConnectionToMeterSecurityDB();
            }
        }
    }
}
