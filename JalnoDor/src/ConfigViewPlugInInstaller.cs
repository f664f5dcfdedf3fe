/*
 * Registers and unregisters a plug-in with a ConfigViewMC host by editing the host's Config.xml
 * during installation. Commit switches the working directory to the plug-in directory, adds a
 * Plug-In element describing the plug-in assembly, and restores the old directory in a finally
 * block. When a Config.old.xml backup exists, its ConfiguredPlugIn settings are carried into the
 * new entry and the backup is deleted. Uninstall deletes the plug-in's log file from the plug-in
 * directory. Subclasses supply the context-parameter lookup, the extra configuration nodes and,
 * through the protected fields or getter overrides, the caption, directory parameter and log file
 * name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Reflection;
using System.Xml;

namespace JalnoDor
{
  [System.ComponentModel.RunInstaller(true)]
  public abstract class ConfigViewPlugInInstaller : Installer
  {
    #region Protected Members

    /// <summary>
    /// All three start empty, so a subclass must set them or override the matching getter for
    /// Commit and Uninstall to find anything.
    /// </summary>
    protected string _captionName = string.Empty;
    protected string _directoryName = string.Empty;
    protected string _logFileName = string.Empty;

    #endregion

    #region Private Members

    private System.ComponentModel.IContainer components;

    #endregion

    #region Construction / Destruction

    public ConfigViewPlugInInstaller()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Protected Methods

    protected virtual string GetDllName()
    {
      string name = this.GetType().Assembly.GetName().Name;
      // The assembly's simple name plus ".dll", for example "Foo" gives "Foo.dll".
      return Path.GetFileName(name) + ".dll";
    }
    /// <summary>
    /// GetDirectoryName returns the name of a parameter, and this lookup turns it into the actual
    /// value from the install context.
    /// </summary>
    protected abstract string GetContextParameter(InstallContext context, string parameter);
    protected abstract void AddSpecializedNode(XmlDocument xmlDocument, XmlNode configuredPlugInNode);
    protected virtual string GetCaptionName()
    {
      return _captionName;
    }
    protected virtual string GetDirectoryName()
    {
      return _directoryName;
    }
    protected virtual string GetLogFileName()
    {
      return _logFileName;
    }

    #endregion

    #region Overrides

    public override void Install(IDictionary stateSaver)
    {
      base.Install(stateSaver);
    }
    public override void Commit(IDictionary savedState)
    {
      base.Commit(savedState);

      // The current directory is saved so the finally block can put it back, even when the
      // directory change or the XML update throws.
      string currentDirectory = Directory.GetCurrentDirectory();
      try
      {
        string plugInDirectory = GetContextParameter(this.Context, GetDirectoryName());
        Directory.SetCurrentDirectory(plugInDirectory);

        UpdateConfigurationFile(
          GetContextParameter(this.Context, "ConfigViewMCDir"),
          plugInDirectory,
          true);
      }
      finally
      {
        Directory.SetCurrentDirectory(currentDirectory);
      }
    }
    public override void Rollback(IDictionary savedState)
    {
      base.Rollback(savedState);
    }
    public override void Uninstall(IDictionary savedState)
    {
      base.Uninstall(savedState);

      string currentDirectory = Directory.GetCurrentDirectory();
      try
      {
        Directory.SetCurrentDirectory(GetContextParameter(this.Context, GetDirectoryName()));

        string logFileName = GetLogFileName();
        // A relative log file name resolves against the plug-in directory set just above.
        if (File.Exists(logFileName))
        {
          File.Delete(logFileName);
        }
      }
      finally
      {
        Directory.SetCurrentDirectory(currentDirectory);
      }
    }

    #endregion

    #region Implementation

    protected void UpdateConfigurationFile(string configViewMCDirectory, string currentDirectory, bool isCommit)
    {
      XmlDocument document = new XmlDocument();
      // With no resolver, loading does not fetch external resources the file refers to.
      document.XmlResolver = null;
      string configFile = configViewMCDirectory + "\\" + "Config.xml";
      document.Load(configFile);

      if (isCommit)
      {
        string backupFile = configViewMCDirectory + "\\" + "Config.old.xml";

        if (File.Exists(backupFile))
        {
          XmlDocument backupXmlDocument = new XmlDocument();
          backupXmlDocument.XmlResolver = null;
          backupXmlDocument.Load(backupFile);

          List<XmlNode> configuredPluginNodes = new List<XmlNode>();
          XmlNodeList configuredPluginNodeList = backupXmlDocument.SelectNodes("/ConfigViewMC/Configuration/Plug-Ins/Plug-In/ConfiguredPlugIn");
          foreach (XmlNode node in configuredPluginNodeList)
          {
            // The copies still belong to the backup document; InsertPlugInNode imports them into
            // the target document.
            configuredPluginNodes.Add(node.Clone());
          }

          InsertPlugInNode(document, currentDirectory, configuredPluginNodes);
          // The backup is deleted only after its settings were copied, so a second commit falls
          // back to a fresh ConfiguredPlugIn node.
          File.Delete(backupFile);
        }
        else
        {
          InsertPlugInNode(document, currentDirectory);
        }
      }
      else
      {
        RemovePlugInNodes(document);
      }

      document.Save(configFile);
    }

    private XmlNode CreateConfiguredPlugInNode(XmlDocument xmlDocument)
    {
      // Builds one ConfiguredPlugIn element with a Caption attribute, then lets the subclass
      // append its own child content.
      XmlNode configuredPlugInNode = xmlDocument.CreateNode(XmlNodeType.Element, "ConfiguredPlugIn", null);
      XmlAttribute attribute = xmlDocument.CreateAttribute(null, "Caption", null);
      attribute.Value = GetCaptionName();
      configuredPlugInNode.Attributes.Append(attribute);

      AddSpecializedNode(xmlDocument, configuredPlugInNode);
      return configuredPlugInNode;
    }

    private void InsertPlugInNode(XmlDocument xmlDocument, string currentDirectory)
    {
      InsertPlugInNode(xmlDocument, currentDirectory, null);
    }

    private void InsertPlugInNode(XmlDocument xmlDocument, string currentDirectory, List<XmlNode> configuredPluginNodes)
    {
      XmlNode plugInsNode = xmlDocument.SelectSingleNode("/ConfigViewMC/Configuration/Plug-Ins");

      XmlNode plugInNode = xmlDocument.CreateNode(XmlNodeType.Element, "Plug-In", null);

      // The directory and DLL name are joined without a separator, so the directory value must
      // already end with one.
      Assembly assembly = Assembly.LoadFrom(currentDirectory + GetDllName());

      XmlAttribute attribute = xmlDocument.CreateAttribute(null, "Location", null);
      attribute.Value = assembly.Location;
      plugInNode.Attributes.Append(attribute);

      attribute = xmlDocument.CreateAttribute(null, "Name", null);
      // For an assembly named "Foo" this gives "Foo.MainFrame", the key used below to find earlier
      // entries.
      attribute.Value = assembly.GetName().Name + ".MainFrame";
      plugInNode.Attributes.Append(attribute);

      attribute = xmlDocument.CreateAttribute(null, "Version", null);
      attribute.Value = assembly.GetName().Version.ToString();
      plugInNode.Attributes.Append(attribute);

      // No carried-over settings, so the entry gets one newly built ConfiguredPlugIn node.
      if (configuredPluginNodes == null)
      {
        configuredPluginNodes = new List<XmlNode>();
        configuredPluginNodes.Add(CreateConfiguredPlugInNode(xmlDocument));
      }

      foreach (XmlNode node in configuredPluginNodes)
      {
        plugInNode.AppendChild(xmlDocument.ImportNode(node, true));
      }

      // Without a Plug-Ins element the new entry is built but not attached, and the saved file is
      // unchanged.
      if (plugInsNode != null)
      {
        // Earlier entries with the same Name are collected first and removed afterwards, so
        // reinstalling replaces an entry instead of duplicating it and the node list is not
        // modified while it is enumerated.
        List<XmlNode> oldNodes = new List<XmlNode>();
        foreach (XmlNode oldNode in plugInsNode.SelectNodes("Plug-In"))
        {
          XmlAttribute oldName = oldNode.Attributes["Name"];
          if (oldName != null && oldName.Value == plugInNode.Attributes["Name"].Value)
          {
            oldNodes.Add(oldNode);
          }
        }

        foreach (XmlNode oldNode in oldNodes)
        {
          plugInsNode.RemoveChild(oldNode);
        }

        plugInsNode.AppendChild(plugInNode);
      }
    }

    private void RemovePlugInNodes(XmlDocument xmlDocument)
    {
      XmlNode plugInsNode = xmlDocument.SelectSingleNode("/ConfigViewMC/Configuration/Plug-Ins");

      // The absolute path selects every Plug-In under Plug-Ins, so all registered plug-ins are
      // removed, not just this one.
      XmlNodeList plugInNodes = plugInsNode.SelectNodes("/ConfigViewMC/Configuration/Plug-Ins/Plug-In");
      foreach (XmlNode node in plugInNodes)
      {
        plugInsNode.RemoveChild(node);
      }
    }

    #endregion

    #region Component Designer generated code

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }

    #endregion
  }
}
