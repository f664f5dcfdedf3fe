/*
 * Covers LibraryIni, which writes and reads key=value pairs under [section] headers of a text
 * file, and LibraryRegistery.GetDatabasePath, which without a registry key resolves a folder path
 * from the ini shipped in the program folder.
 */
using System;
using System.IO;
using ObteVan;
using Xunit;

namespace ObteVan.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void IniValuesAreWrittenIntoTheirSectionAndReadBack()
        {
            string iniFile = Path.Combine(Path.GetTempPath(), "obtevan-" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                LibraryIni.IniWriteValue(iniFile, "SectionConfigured", "Miscellaneous", "True");
                LibraryIni.IniWriteValue(iniFile, "Miscellaneous", "7", "2");
                LibraryIni.IniWriteValue(iniFile, "SectionConfigured", "TamperLimits", "False");
                // Writing a key that already exists replaces its value in place; the file check
                // below shows that the key keeps its first position.
                LibraryIni.IniWriteValue(iniFile, "SectionConfigured", "Miscellaneous", "False");

                Assert.Equal("False", LibraryIni.IniReadValue(iniFile, "SectionConfigured", "Miscellaneous"));
                // The section name matches without regard to case.
                Assert.Equal("False", LibraryIni.IniReadValue(iniFile, "sectionconfigured", "TamperLimits"));
                Assert.Equal("2", LibraryIni.IniReadValue(iniFile, "Miscellaneous", "7"));
                // A key looked up in a section it was never written to, or in a file that does not
                // exist, reads as an empty string.
                Assert.Equal("", LibraryIni.IniReadValue(iniFile, "Miscellaneous", "TamperLimits"));
                Assert.Equal("", LibraryIni.IniReadValue(iniFile + ".missing", "Miscellaneous", "7"));
                // Sections appear in the order they were first written, and each new key goes at
                // the end of its own section.
                Assert.Equal(new[] { "[SectionConfigured]", "Miscellaneous=False", "TamperLimits=False", "[Miscellaneous]", "7=2" },
                    File.ReadAllLines(iniFile));
            }
            finally
            {
                File.Delete(iniFile);
            }
        }

        [Fact]
        public void WithoutTheRegistryKeyPathsComeFromTheShippedIniInTheProgramFolder()
        {
            Assert.Equal(@"Data\CommLog\ConfigViewCommsLog.txt",
                LibraryRegistery.GetDatabasePath("ConfigViewCommsLog.txt", "05-CommLogFolder"));
            // A folder key absent from the ini yields an empty path.
            Assert.Equal("", LibraryRegistery.GetDatabasePath("Grid.xml", "99-UnknownFolder"));
        }
    }
}
