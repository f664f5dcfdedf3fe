/*
 * Checks ValidatePATArguments on one LibraryCommandLineArguments object. It sets the product name
 * and the save, CLEM and load tariff file names, then reads FISPATLaunchCorrectly, which is true
 * only while every named input file exists. A temporary CLEM file is created first and deleted in
 * the finally block.
 */
using System;
using System.IO;
using ObteVan;
using Xunit;

namespace ObteVan.Tests
{
    public class CommandLineArgumentsTests
    {
        [Fact]
        public void PATArgumentsAreAcceptedOnlyWhenTheNamedFilesExist()
        {
            string clemFile = Path.Combine(Path.GetTempPath(), "obtevan-" + Guid.NewGuid().ToString("N") + ".vde");
            File.WriteAllText(clemFile, "00001234 CnVEvtReso");
            var arguments = new LibraryCommandLineArguments();
            try
            {
                arguments.FPATProductName = "Apex 100";
                arguments.FPATSaveTariffFileName = Path.Combine(Path.GetTempPath(), "out.tar");
                arguments.FPATClemFileName = clemFile;
                arguments.FPATLoadTariffFileName = null;
                arguments.ValidatePATArguments();
                Assert.True(LibraryCommandLineArguments.Instance.FISPATLaunchCorrectly);

                // Pointing the CLEM name at a file that does not exist makes the same object fail
                // validation.
                arguments.FPATClemFileName = clemFile + ".missing";
                arguments.ValidatePATArguments();
                Assert.False(arguments.FISPATLaunchCorrectly);

                // The CLEM name is still the missing one from above, and the load tariff name now
                // also names a missing file.
                arguments.FPATSaveTariffFileName = "PP";
                arguments.FPATLoadTariffFileName = clemFile + ".missing";
                arguments.ValidatePATArguments();
                Assert.False(arguments.FISPATLaunchCorrectly);
            }
            finally
            {
                File.Delete(clemFile);
            }
        }
    }
}
