/*
 * Reads product, version, variable-file and DST master data through DataFilter from the GBSM.mdb
 * database in the temporary folder. Each test builds its own DataFilter with Filter.
 */
using System;
using System.IO;
using System.Linq;
using NorriLiaMeters.Common.DataOperation;
using Xunit;

namespace NorriLiaMeters.Common.Tests
{
    public class DataFilterTests
    {
        /// <summary>
        /// The program opens GBSM.mdb beside its executable; here the stand-in builds it from the shipped GBSM.sql in a
        /// temporary folder instead of the test host's.
        /// </summary>
        static DataFilter Filter()
        {
            var filter = new DataFilter();
            // The ACE OLEDB provider opens the database under the temp folder's
            // NorriLiaMeters.Common.Tests directory, in place of the default connection string.
            filter.connectionstring = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Path.Combine(Path.GetTempPath(), "NorriLiaMeters.Common.Tests", "GBSM.mdb");
            return filter;
        }

        [Fact]
        public void ProductVersionAndItsClemVariablesComeFromTheShippedMasterData()
        {
            var filter = Filter();

            var product = filter.GetGBSMProductListSupported().Single(p => p.ProductName == "Liberty 100");
            // Each lookup must agree with the product row found by name, and GetProductName maps
            // the id back to the same name.
            Assert.Equal(product.PId, filter.GetProductId("Liberty 100"));
            Assert.Equal(1, filter.GetProductTypeId("Liberty 100"));
            Assert.Equal("Liberty 100", filter.GetProductName(product.PId));
            Assert.Contains(filter.GetGBSMProductVersionMasterData(), v => v.PId == product.PId && v.VersionNo == "Version 3" && v.VersionRefNo == 13);

            var names = filter.GetSuppVarFileParameters(product.PId, "Version 3").Select(p => p.ParameterName).ToList();
            Assert.Contains("CnVTarType", names);
            Assert.Contains("CnVCfgHANMask7", names);
            // A version the product does not have gives null, not an empty list.
            Assert.Null(filter.GetSuppVarFileParameters(product.PId, "Version 99"));
        }

        [Fact]
        public void DaylightSavingWindowsReadAsDates()
        {
            var window = Filter().GetGBSMDstMasterList().Single(d => d.StartDateTime.Year == 2024);

            // The window comes back as DateTime values without a UTC kind, and the offset is in
            // seconds (3600 for one hour).
            Assert.Equal(new DateTime(2024, 3, 31, 1, 0, 0), window.StartDateTime);
            Assert.Equal(new DateTime(2024, 10, 27, 2, 0, 0), window.EndDateTime);
            Assert.Equal(3600, window.DST_offset);
        }
    }
}
