using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace CeweMC.Tests
{
    /// <summary>
    /// The host as the program starts it (no arguments), with the user Config.xml in the data folder it reads (an
    /// existing one is put back afterwards). With plug-ins it runs as its own process from an install folder under the
    /// temp folder (the plug-ins and Add product work from the program's start-up folder), driven by ProductDriver.
    /// </summary>
    public class HostTests : IDisposable
    {
        static readonly string ProgramFolder = Path.GetDirectoryName(typeof(BaseForm).Assembly.Location);
        static readonly string InstallFolder = Path.Combine(Path.GetTempPath(), "CeweMC.Tests", "ConfigViewMC");
        static readonly string UserConfig = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "My Entity", "Config View", "Config.xml");

        readonly string savedConfig = Path.Combine(Path.GetTempPath(), "CeweMC.Tests-Config.xml");
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;

        public HostTests()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(UserConfig));
            if (File.Exists(UserConfig))
                File.Copy(UserConfig, savedConfig, true);
            CopySplashPicture(ProgramFolder);
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            File.Delete(UserConfig);
            if (File.Exists(savedConfig))
                File.Move(savedConfig, UserConfig);
        }

        /// <summary>
        /// The splash picture is opened as "<program folder>\Branding\ConfigView.jpg", which Mono's image loader does
        /// not map: the start lays it out under that name beside the program folder, and so does the test (with cp:
        /// MONO_IOMAP would map the name for File.Copy).
        /// </summary>
        static void CopySplashPicture(string programFolder)
        {
            using (Process copy = Process.Start("cp", "\"" + Path.Combine(programFolder, "Branding", "ConfigView.jpg") + "\" \""
                + programFolder + "\\Branding\\ConfigView.jpg\""))
            {
                copy.WaitForExit();
            }
        }

        static void WriteUserConfig(string language, params string[] productGroups)
        {
            new XDocument(new XElement("ConfigViewMC", new XAttribute("Version", "1.0.0.0"),
                new XElement("Configuration", new XElement("Language", language),
                    new XElement("Plug-Ins", productGroups.Select(productGroup => new XElement("Plug-In",
                        new XAttribute("Location", Path.Combine(InstallFolder, productGroup == "Driver" ? "CeweMC.Tests.dll" : "MultiUtilityPipit.dll")),
                        new XAttribute("Name", productGroup == "Driver" ? "CeweMC.Tests.MainFrame" : "MultiUtilityPipit.MainFrame"),
                        new XAttribute("Version", "1.0.0.0"),
                        new XAttribute("ProductGroup", productGroup))))))).Save(UserConfig);
        }

        static string[] SavedProductGroups()
        {
            return XDocument.Load(UserConfig).Descendants("Plug-In").Select(plugIn => (string)plugIn.Attribute("ProductGroup")).ToArray();
        }

        /// <summary>Runs the program from the install folder; ProductDriver does the action, notes the tree and closes it.</summary>
        static string[] RunProgram(string action)
        {
            if (!Directory.Exists(InstallFolder))
            {
                CopyFolder(ProgramFolder, InstallFolder);
                // Add product offers a product whose folder is beside the program's (under Mono: inside it, the
                // start-up path holding no '\').
                CopyFolder(Path.Combine(InstallFolder, "MultiUtilityPipit.dll"), Path.Combine(InstallFolder, "MultiUtilityPipit", "MultiUtilityPipit.dll"));
                CopySplashPicture(InstallFolder);
            }
            string tree = Path.Combine(InstallFolder, "tree.txt");
            File.Delete(tree);
            ProcessStartInfo start = new ProcessStartInfo("mono", "CeweMC.exe") { WorkingDirectory = InstallFolder, UseShellExecute = false };
            start.EnvironmentVariables["CEWEMC_TESTS_ACTION"] = action;
            using (Process program = Process.Start(start))
            {
                bool ended = program.WaitForExit(120000);
                if (!ended)
                    program.Kill();
                Assert.True(ended);
            }
            return File.ReadAllLines(tree);
        }

        static void CopyFolder(string from, string to)
        {
            if (File.Exists(from))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(from, to, true);
                return;
            }
            // A run of the program from this folder (another test's) leaves its log folder named with '\' (Mono), which
            // the copy cannot open under MONO_IOMAP; the program does not need it.
            foreach (string entry in Directory.GetFileSystemEntries(from).Where(entry => !entry.Contains('\\')))
                CopyFolder(entry, Path.Combine(to, Path.GetFileName(entry)));
        }

        [Fact]
        public void LoadsThePlugInOfConfigXmlIntoTheTreeAndWritesItBackOnClose()
        {
            WriteUserConfig("en-GB", "Driver", "Pipit IHD");

            Assert.Equal(new[] { "Driver MainFrame", "Pipit IHD MultiUtilityPipit.MainFrame" }, RunProgram("close"));
            Assert.Equal(new[] { "Driver", "Pipit IHD" }, SavedProductGroups());
        }

        [Fact]
        public void AddingThenRemovingAProductUpdatesConfigXml()
        {
            WriteUserConfig("en-GB", "Driver");

            RunProgram("add");
            Assert.Equal(new[] { "Driver", "Pipit IHD" }, SavedProductGroups());
            RunProgram("remove");
            Assert.Equal(new[] { "Driver" }, SavedProductGroups());
        }

        [Fact]
        public void StartsInTheLanguageOfConfigXmlAndSavesTheOneChosen()
        {
            WriteUserConfig("fr-FR");

            BaseForm form = new BaseForm(new string[0]);
            form.Show();
            MenuStrip menu = (MenuStrip)form.Controls.Find("mainMenuStrip", true).Single();
            ToolStripItemCollection languages = ((ToolStripMenuItem)((ToolStripMenuItem)menu.Items["showToolStripMenuItem"])
                .DropDownItems["languageToolStripMenuItem"]).DropDownItems;
            ToolStripMenuItem french = (ToolStripMenuItem)languages["frenchToolStripMenuItem"];
            ToolStripMenuItem german = (ToolStripMenuItem)languages["germanToolStripMenuItem"];
            Assert.True(french.Checked);
            Assert.Equal("fr-FR", Thread.CurrentThread.CurrentUICulture.Name);
            german.PerformClick();
            Assert.True(german.Checked);
            Assert.False(french.Checked);
            Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("ConfigView MC", form.Text);
            form.Close();
            form.Dispose();

            Assert.Equal("de-DE", (string)XDocument.Load(UserConfig).Root.Element("Configuration").Element("Language"));
        }

        [Fact]
        public void BatchAutomationRefusesASetThatIsNotANumber()
        {
            // "<x> PAT <product> Auto <set>": the set is a number; another value ends the program before any batch
            // runs (a batch ends it with -1).
            ProcessStartInfo start = new ProcessStartInfo("mono", "CeweMC.exe x PAT \"Apex 100\" Auto first")
            {
                WorkingDirectory = ProgramFolder,
                UseShellExecute = false,
            };
            using (Process program = Process.Start(start))
            {
                Assert.True(program.WaitForExit(120000));
                Assert.Equal(0, program.ExitCode);
            }
        }

        [Fact]
        public void LibertyRangeLaunchWithoutAnEndMeterGoesToTheLicenceCheck()
        {
            // "<x> PAT \"Liberty 150\" <save> <clem> <load> <first meter>": the last meter is optional; the licence
            // client's stand-in refuses, which ends a PAT launch with -1.
            string clem = Path.GetTempFileName(), load = Path.GetTempFileName();
            ProcessStartInfo start = new ProcessStartInfo("mono", "CeweMC.exe x PAT \"Liberty 150\" save.xml \"" + clem + "\" \"" + load + "\" 1000")
            {
                WorkingDirectory = ProgramFolder,
                UseShellExecute = false,
            };
            using (Process program = Process.Start(start))
            {
                bool ended = program.WaitForExit(120000);
                if (!ended)
                    program.Kill();
                File.Delete(clem);
                File.Delete(load);
                Assert.True(ended);
                Assert.Equal(255, program.ExitCode);
            }
        }
    }
}
