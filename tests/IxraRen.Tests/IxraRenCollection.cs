using System;
using System.IO;
using CyvoVex;
using IxraRen.Frames;
using JalnoDor;
using Microsoft.Win32;
using VelriNex.ConfigurationData;
using Xunit;

// The frames share the controller singleton and the static product code, and WinForms wants one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxraRen.Tests
{
    /// <summary>
    /// The plug-in's tests share the controller singleton, the working folder the OleDb stand-in builds the database
    /// in, and the running log: they run as one collection, set up once.
    /// </summary>
    [CollectionDefinition("IxraRen controller", DisableParallelization = true)]
    public class IxraRenCollection : ICollectionFixture<IxraRenFolder>
    {
    }

    /// <summary>A fresh temporary working folder and the running log.</summary>
    public class IxraRenFolder
    {
        public IxraRenFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), "ixraren-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            // The tests run in the test host's own domain (xunit.runner.json), whose base folder is not this assembly's:
            // the data folder is set as the installer sets it, in the registry, here Mono's kept in the temporary folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "Registry"));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Entity Solutions\Common Settings"))
                key.SetValue("Data Folder", Path.GetDirectoryName(typeof(IxraRenFolder).Assembly.Location));
            // A log already running keeps the stand-alone viewer's root from starting its own in the common data folder.
            Spark.Extensions.Logger.Start("IxraRen-", Spark.Extensions.LogPeriod.Daily, Folder, true);
        }

        public string Folder { get; private set; }

        /// <summary>
        /// A meter added under the plug-in root named by the host, as MainFrame does once the general settings dialog has
        /// set up the controller: the shipped PROMETER 100 of 043's database (044's DataFilter reads
        /// Settings\CommonMCubed.ini beside the test assembly). aSetUp changes the controller before the panel is made.
        /// </summary>
        public static PanelMeterFrame AddMeter(int aBaseProductCode, string aProductName, Action<ConfigurationController> aSetUp = null)
        {
            BaseListboxFrame.BaseProductCode = aBaseProductCode;
            ConfigurationController controller = VelriNex.GenricClass.Singleton<ConfigurationController>.Instance;
            controller.Standalone(false);
            controller.MeterProductName = "PROMETER 100";
            controller.InitializeOptionsSupported(true);
            Cfg_HeaderData header = controller.FObjConfigurationData.FObjHeaderData;
            header.FFamilyTypeID = 1;
            header.FFamilyTypeIdentifier = 1;
            header.FClassTypeID = 2;
            header.FMeterTypeID = 1;
            header.FVersionTypeID = 1;
            header.FClemTypeID = 1;
            header.FCLEMVariantNo = 0;
            controller.SetMeterInformation();
            controller.GetSupportedSectionDetails();
            controller.MeterProductName = aProductName;
            if (aSetUp != null)
                aSetUp(controller);

            MainFrame mainFrame = new MainFrame();
            mainFrame.Caption = aProductName;
            return new PanelMeterFrame(mainFrame);
        }
    }
}
