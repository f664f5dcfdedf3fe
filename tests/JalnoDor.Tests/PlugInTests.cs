/*
 * Tests the plug-in base classes through two small subclasses that expose their protected members:
 * MainFrame for child plug-ins and PlugInInstaller for the configuration file. The tests check
 * several things. Child plug-ins are added and removed, with host notification. Persisted XML is
 * enough to create the plug-in again. Progress values are scaled and capped. The status label
 * shows and hides. Installing twice registers the plug-in only once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace JalnoDor.Tests
{
  /// <summary>
  /// A plug-in's main frame as the parts write it: children added at start and while running.
  /// </summary>
  public class MainFrame : BaseListboxFrame
  {
    /// <summary>
    /// Add makes a fixed child. AddMeter adds a dynamic child under this frame's tree node, which
    /// also raises AddRemovePlugin.
    /// </summary>
    public void Add(CeweMCPlugIn plugIn) { AddChildPlugIn(plugIn); }
    public void AddMeter(CeweMCPlugIn plugIn) { AddDynamicChildPlugIn(plugIn, this.treeNode); }
    public void RemoveMeter(CeweMCPlugIn plugIn)
    {
      // The dynamic removal runs before RemoveChildPlugIn, so the host is notified while the meter
      // is still a child, as the test's "(child)" entries record.
      RemoveDynamicChildPlugIn(plugIn, this.treeNode);
      RemoveChildPlugIn(plugIn);
    }
    /// <summary>
    /// Exposes the protected list box so the tests can see which children are listed.
    /// </summary>
    public ListBox List { get { return childFramesLB; } }
  }

  /// <summary>
  /// A plug-in's installer: the plug-in's own assembly derives from the base installer.
  /// </summary>
  public class PlugInInstaller : ConfigViewPlugInInstaller
  {
    /// <summary>
    /// Returns null for every install-context parameter.
    /// </summary>
    protected override string GetContextParameter(System.Configuration.Install.InstallContext context, string parameter) { return null; }
    protected override void AddSpecializedNode(XmlDocument xmlDocument, XmlNode configuredPlugInNode) { }
    public void Commit(string configFolder)
    {
      // Passes the folder of this assembly with a trailing separator.
      UpdateConfigurationFile(configFolder, System.IO.Path.GetDirectoryName(GetType().Assembly.Location) + System.IO.Path.DirectorySeparatorChar, true);
    }
  }

  public class PlugInTests
  {
    [Fact]
    public void MetersAreAddedAndRemovedThroughTheHostAndListedAsTreeFrames()
    {
      var mainFrame = new MainFrame();
      var hostCalls = new List<string>();
      mainFrame.AddRemovePlugin += (add, plugIn, node) =>
        hostCalls.Add((add ? "add " : "remove ") + plugIn.Caption + (mainFrame.GetChildPlugIns().Contains(plugIn) ? " (child)" : ""));
      var report = new CeweMCPlugIn { Caption = "Report", PlugInType = CewePlugInType.MENUSTRIP_PLUGIN };
      var meter = new CeweMCPlugIn { Caption = "Meter" };

      mainFrame.Add(report);
      mainFrame.AddMeter(meter);
      Assert.Equal(new[] { report, meter }, mainFrame.GetChildPlugIns());
      // The report is a child but does not appear in the list. Only the meter does.
      Assert.Equal(new object[] { meter }, mainFrame.List.Items.Cast<object>());

      mainFrame.RemoveMeter(meter);
      Assert.Equal(new[] { "add Meter (child)", "remove Meter (child)" }, hostCalls);
      Assert.Equal(new[] { report }, mainFrame.GetChildPlugIns());
      Assert.Empty(mainFrame.List.Items);
    }

    [Fact]
    public void PersistDataLetsTheHostCreateThePlugInAgain()
    {
      var mainFrame = new MainFrame { Name = "MainFrame", Caption = "Meter group" };
      var xml = new StringBuilder();
      using (XmlWriter writer = XmlWriter.Create(xml))
      {
        // WritePersistData writes attributes, so it needs an open element. The test wraps them in
        // one so the output parses.
        writer.WriteStartElement("Plug-In");
        mainFrame.WritePersistData(writer);
        writer.WriteEndElement();
      }

      XElement plugIn = XElement.Parse(xml.ToString());
      Assert.Equal("Meter group", (string)plugIn.Attribute("ProductGroup"));
      Assert.Equal(typeof(MainFrame).Assembly.GetName().Version.ToString(), (string)plugIn.Attribute("Version"));
      // The host loads the plug-in from these two attributes.
      object created = Assembly.LoadFrom((string)plugIn.Attribute("Location")).CreateInstance((string)plugIn.Attribute("Name"));
      Assert.IsType<MainFrame>(created);
    }

    [Fact]
    public void ProgressIsCappedAtTheMaximumAndStatusTextShowsOnlyWhenSet()
    {
      var statusStrip = new StatusStrip();
      var progressBar = new ToolStripProgressBar();
      var statusLabel = new ToolStripStatusLabel { Name = "textStatusLabel" };
      statusStrip.Items.AddRange(new ToolStripItem[] { progressBar, statusLabel });
      var plugIn = new CeweMCPlugIn { StatusPanel = statusStrip };

      plugIn.InitializeProgressBar(0, 200);
      plugIn.ReportProgressChangePercent(10);
      // 10 % of the 0 to 200 range is 20.
      Assert.Equal(20, progressBar.Value);
      plugIn.ReportProgressChange(190);
      // 20 + 190 = 210, which is capped at the maximum of 200.
      Assert.Equal(200, progressBar.Value);
      plugIn.ReportProgressPercent(40);
      // ReportProgressPercent sets an absolute position: 40 % of 200 is 80, not 80 added to 200.
      Assert.Equal(80, progressBar.Value);

      plugIn.SetStatusLabelText("Reading");
      Assert.True(statusLabel.Available);
      plugIn.ClearStatusLabelText();
      Assert.False(statusLabel.Available);
    }

    [Fact]
    public void ProgressPercentagesCountFromTheMinimum()
    {
      var statusStrip = new StatusStrip();
      var progressBar = new ToolStripProgressBar();
      statusStrip.Items.Add(progressBar);
      var plugIn = new CeweMCPlugIn { StatusPanel = statusStrip };

      plugIn.InitializeProgressBar(50, 150);
      plugIn.ReportProgressPercent(10);
      // The position counts from the minimum: 50 + 10 % of 100 = 60.
      Assert.Equal(60, progressBar.Value);
      plugIn.ReportProgressChangePercent(20);
      // The change is relative to the current position: 60 + 20 % of 100 = 80.
      Assert.Equal(80, progressBar.Value);
    }

    [Fact]
    public void InstallingAgainRegistersThePlugInsOwnAssemblyOnce()
    {
      // A new, uniquely named temp folder keeps each run apart from earlier ones.
      string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "installer-" + System.Guid.NewGuid().ToString("N"));
      System.IO.Directory.CreateDirectory(folder);
      string config = System.IO.Path.Combine(folder, "Config.xml");
      System.IO.File.WriteAllText(config, "<ConfigViewMC><Configuration><Plug-Ins /></Configuration></ConfigViewMC>");
      try
      {
        new PlugInInstaller().Commit(folder);
        new PlugInInstaller().Commit(folder);

        // After two commits, exactly one Plug-In entry exists, named after MainFrame from this
        // assembly.
        Assert.Equal(new[] { "JalnoDor.Tests.MainFrame" }, XDocument.Load(config).Descendants("Plug-In").Select(p => (string)p.Attribute("Name")));
      }
      finally
      {
        System.IO.Directory.Delete(folder, true);
      }
    }
  }
}
