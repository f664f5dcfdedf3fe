using System;
using System.IO;
using Xunit;

namespace IxraRen.Tests
{
    /// <summary>
    /// The plug-in's tests share the controller singleton, the working folder the OleDb stand-in builds the database
    /// in, and the running log: they run as one collection, set up once.
    /// </summary>
    [CollectionDefinition("IxraRen controller")]
    public class IxraRenCollection : ICollectionFixture<IxraRenFolder>
    {
    }

    /// <summary>A fresh temporary working folder and the running log.</summary>
    public class IxraRenFolder
    {
        public IxraRenFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ixraren-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            // A log already running keeps the stand-alone viewer's root from starting its own in the common data folder.
            Spark.Extensions.Logger.Start("IxraRen-", Spark.Extensions.LogPeriod.Daily, folder, true);
        }
    }
}
