using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using ValneVik.Forms;
using Evnevio.Common;

namespace ValneVik
{
    /// <summary>
    /// Runs during setup because of RunInstaller. It registers the plug-in in the host's Config.xml
    /// at Commit, copies branding files, and deletes the Branding folder at Uninstall.
    /// </summary>
    [RunInstaller(true)]
    public class ValneVikInstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;

        public ValneVikInstaller()
        {
            InitializeComponent();
        }

        ~ValneVikInstaller()
        {
        }

        #region Overridden Methods

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        /// <summary>
        /// The setup passes ValneVikDir, TalsaviaMCDir and SourceDir as parameters. If any one is
        /// missing, Trim throws and the commit fails before anything is written.
        /// </summary>
        public override void Commit(System.Collections.IDictionary savedState)
        {
            base.Commit(savedState);
            // The working directory is changed below so relative file names resolve under the
            // install folder. The finally block puts it back so the rest of setup is not affected.
            string currentDir = Directory.GetCurrentDirectory();
            try
            {
                string baseDirectory = Context.Parameters["ValneVikDir"].Trim();
                Directory.SetCurrentDirectory(baseDirectory);

                // This must run before branding and the framework check. It is the only step that
                // touches the host configuration, and a load or save failure stops the commit.
                UpdateConfigurationFile(Context.Parameters["TalsaviaMCDir"].Trim(), baseDirectory, true);

                NetFrameworkList frameworkList = NetFrameworkList.GetNetFrameworks();
                // The check is for version 2.0 with at least service pack 1. A warning dialog is
                // shown only when that is absent, and the commit goes on either way.
                if (!frameworkList.ExistsOrLater(new Version("2.0"), 1))
                {
                    RichTextMessageForm notFound = new RichTextMessageForm("Missing components", "This application requires that .Net Framework 2.0 sp1 is installed. \n\nPlease ensure that the correct .Net Framework version with service pack  is installed.\n", MessagePicture.Warning, MessageFormButtons.Ok);
                    notFound.AddText("\nSome functions in the program will not work unless sp1 of .Net Framework is installed.");
                    notFound.ShowDialog();
                }

                // SourceDir is joined to "Branding" with no separator, so it must end in a
                // backslash.
                CopyBrandingFiles(Context.Parameters["SourceDir"].Trim(), baseDirectory);

                // Opening the read-me is a convenience, so any failure here is swallowed and does
                // not abort the commit.
                try
                {
                    string readme = Context.Parameters["SourceDir"].Trim() + "\\ReadMe.txt";
                    if (File.Exists(readme))
                    {
                        Process.Start(new ProcessStartInfo(readme) { WindowStyle = ProcessWindowStyle.Maximized });
                    }
                }
                catch
                {
                    // If starting ReadMe fails, no need to alert the user about this.
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(currentDir);
            }
        }

        public override void Rollback(System.Collections.IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            base.Uninstall(savedState);
            // Uninstall does not call UpdateConfigurationFile, so the Plug-In entries stay in the
            // host configuration after removal.
            string currentDir = Directory.GetCurrentDirectory();

            try
            {
                // Unlike Commit, the value is not trimmed here, so stray spaces from the setup
                // would make SetCurrentDirectory fail.
                string baseDirectory = Context.Parameters["ValneVikDir"];
                Directory.SetCurrentDirectory(baseDirectory);

                // The log name is relative and resolves against the install directory set just
                // above.
                if (File.Exists("ValneVikInstaller.log"))
                {
                    File.Delete("ValneVikInstaller.log");
                }

                RemoveFiles(baseDirectory);
            }
            finally
            {
                Directory.SetCurrentDirectory(currentDir);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Updates the configuration file with the settings for the plugin.
        /// </summary>
        /// <param name="talsaviaMCDirectory">The directory where TalsaviaPCConfig is installed.</param>
        /// <param name="currentDirectory">The directory where ValneVik is installed.</param>
        /// <param name="isCommit">Indicates if this is during the Commit phase or during the Uninstall phase</param>
        private void UpdateConfigurationFile(string talsaviaMCDirectory, string currentDirectory, bool isCommit)
        {
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            string configFilename = talsaviaMCDirectory + "\\Config.xml";
            xmlDocument.Load(configFilename);

            // Commit adds a Plug-In entry. Otherwise every Plug-In entry under Plug-Ins is
            // removed, not just this plug-in's.
            if (isCommit)
            {
                // If there is an update, but no uninstall of the old version, then we
                // already have a backup (Config.old.xml) made during the install phase,
                // which includes the user's settings which we want to preserve (note that 
                // these settings may also be overwritten during a clean install by the last 
                // instance of the Uninstall phase).

                string backupConfig = talsaviaMCDirectory + "\\Config.old.xml";
                // When an earlier backup exists, its ConfiguredPlugIn nodes carry the user's port
                // settings. They are reused in place of the defaults, and the backup is deleted so
                // a later commit does not apply stale settings again.
                if (File.Exists(backupConfig))
                {
                    System.Xml.XmlDocument backupXmlDocument = new System.Xml.XmlDocument();
                    backupXmlDocument.Load(backupConfig);
                    List<System.Xml.XmlNode> nodeList = new List<System.Xml.XmlNode>();
                    foreach (System.Xml.XmlNode node in backupXmlDocument.SelectNodes("/ConfigViewMC/Configuration/Plug-Ins/Plug-In/ConfiguredPlugIn"))
                    {
                        // Clones are taken so the nodes no longer belong to the backup tree.
                        // InsertPlugInNode still imports them, because they are owned by a
                        // different document.
                        nodeList.Add(node.Clone());
                    }

                    InsertPlugInNode(xmlDocument, currentDirectory, nodeList);

                    File.Delete(backupConfig);
                }
                else
                {
                    InsertPlugInNode(xmlDocument, currentDirectory);
                }
            }
            else
            {
                RemovePlugInNodes(xmlDocument);
            }

            // The file is saved only after all edits succeed. An exception earlier leaves
            // Config.xml on disk unchanged.
            xmlDocument.Save(configFilename);
        }

        /// <summary>
        /// Builds the default ConfiguredPlugIn node for a first install: one Port child with fixed
        /// serial settings. The Tracefile attribute is present but empty.
        /// </summary>
        private System.Xml.XmlNode CreateConfiguredPlugInNode(System.Xml.XmlDocument xmlDocument)
        {
            // Create a new node <ConfiguredPlugin Caption="Transducer">
            System.Xml.XmlNode newNode = xmlDocument.CreateNode(System.Xml.XmlNodeType.Element, "ConfiguredPlugIn", null);
            System.Xml.XmlAttribute attribute = xmlDocument.CreateAttribute(null, "Caption", null);
            attribute.Value = "Transducer";
            newNode.Attributes.Append(attribute);

            // Add the subnode such that we get this:
            // <Port PortType="USB" Port="COM1" ModBusAddress="1" BaudRate="38400" Parity="Even" StopBits="1" RTSOffDelay="20" ExtraTimeout="20" Trace="false" Tracefile="" />
            System.Xml.XmlNode subNode = xmlDocument.CreateNode(System.Xml.XmlNodeType.Element, "Port", null);
            attribute = xmlDocument.CreateAttribute(null, "PortType", null);
            attribute.Value = "USB";
            subNode.Attributes.Append(attribute);
            attribute = xmlDocument.CreateAttribute(null, "Port", null);
            attribute.Value = "COM1";
            subNode.Attributes.Append(attribute);
            attribute = xmlDocument.CreateAttribute(null, "ModBusAddress", null);
            attribute.Value = "1";
            subNode.Attributes.Append(attribute);
            attribute = xmlDocument.CreateAttribute(null, "BaudRate", null);
            attribute.Value = "38400";
            subNode.Attributes.Append(attribute);
            attribute = xmlDocument.CreateAttribute(null, "Parity", null);
            attribute.Value = "Even";
            subNode.Attributes.Append(attribute);
            attribute = xmlDocument.CreateAttribute(null, "StopBits", null);
            attribute.Value = "1";
            subNode.Attributes.Append(attribute);
            attribute = xmlDocument.CreateAttribute(null, "RTSOffDelay", null);
            attribute.Value = "20";
            subNode.Attributes.Append(attribute);
            attribute = xmlDocument.CreateAttribute(null, "ExtraTimeout", null);
            attribute.Value = "20";
            subNode.Attributes.Append(attribute);
            attribute = xmlDocument.CreateAttribute(null, "Trace", null);
            attribute.Value = "false";
            subNode.Attributes.Append(attribute);
            attribute = xmlDocument.CreateAttribute(null, "Tracefile", null);
            attribute.Value = "";
            subNode.Attributes.Append(attribute);

            newNode.AppendChild(subNode);

            return newNode;
        }

        /// <summary>
        /// Adds the plugin node exactly as it is described in example above
        /// with default parameters for PlugIn and ConfiguredPlugIn
        /// </summary>
        /// <param name="xmlDocument">The XML Configuration file.</param>
        /// <param name="currentDirectory">The directory where ValneVik is installed.</param>
        private void InsertPlugInNode(System.Xml.XmlDocument xmlDocument, string currentDirectory)
        {
            InsertPlugInNode(xmlDocument, currentDirectory, null);
        }

        /// <summary>
        /// Adds the plugin node exactly as it is described in example above.
        /// </summary>
        /// <param name="xmlDocument">The XML Configuration file.</param>
        /// <param name="currentDirectory">The directory where ValneVik is installed.</param>
        /// <param name="configuredPluginNodes">The ConfiguredPlugIn nodes for the plugin.
        /// If null a default Port node will be added.</param>
        private void InsertPlugInNode(System.Xml.XmlDocument xmlDocument, string currentDirectory, List<System.Xml.XmlNode> configuredPluginNodes)
        {
            // This can be null if the host file lacks the Plug-Ins path. In that case the node is
            // built but never attached, and the save writes the file unchanged.
            System.Xml.XmlNode parentNode = xmlDocument.SelectSingleNode("/ConfigViewMC/Configuration/Plug-Ins");

            System.Xml.XmlNode newNode = xmlDocument.CreateNode(System.Xml.XmlNodeType.Element, "Plug-In", null);

            // Add needed attributes
            System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(currentDirectory + "ValneVik.dll");

            System.Xml.XmlAttribute attribute = xmlDocument.CreateAttribute(null, "Location", null);
            attribute.Value = assembly.Location;
            newNode.Attributes.Append(attribute);

            attribute = xmlDocument.CreateAttribute(null, "Name", null);
            // The Name attribute is the assembly name plus ".MainFrame", which points to the entry
            // type the host loads.
            attribute.Value = assembly.GetName().Name + ".MainFrame";
            newNode.Attributes.Append(attribute);

            attribute = xmlDocument.CreateAttribute(null, "Version", null);
            attribute.Value = assembly.GetName().Version.ToString();
            newNode.Attributes.Append(attribute);

            if (configuredPluginNodes == null)
            {
                configuredPluginNodes = new List<System.Xml.XmlNode>();
                configuredPluginNodes.Add(CreateConfiguredPlugInNode(xmlDocument));
            }

            foreach (System.Xml.XmlNode node in configuredPluginNodes)
            {
                // Nodes are imported deeply so nodes from the backup document, or freshly built
                // ones, become owned by this document before they are appended.
                newNode.AppendChild(xmlDocument.ImportNode(node, true));
            }

            if (parentNode != null)
            {
                List<System.Xml.XmlNode> oldNodes = new List<System.Xml.XmlNode>();
                foreach (System.Xml.XmlNode oldNode in parentNode.SelectNodes("Plug-In"))
                {
                    System.Xml.XmlAttribute oldName = oldNode.Attributes["Name"];
                    if (oldName != null && oldName.Value == newNode.Attributes["Name"].Value)
                    {
                        oldNodes.Add(oldNode);
                    }
                }

                foreach (System.Xml.XmlNode oldNode in oldNodes)
                {
                    parentNode.RemoveChild(oldNode);
                }

                parentNode.AppendChild(newNode);
            }
        }

        /// <summary>
        /// Removes the Plugin nodes.
        /// </summary>
        /// <param name="xmlDocument">The XML Configuration file.</param>
        private void RemovePlugInNodes(System.Xml.XmlDocument xmlDocument)
        {
            System.Xml.XmlNode parentNode = xmlDocument.SelectSingleNode("/ConfigViewMC/Configuration/Plug-Ins");
            // The absolute XPath selects every Plug-In under Plug-Ins. If Plug-Ins is missing,
            // parentNode is null and this throws.
            System.Xml.XmlNodeList childNodes = parentNode.SelectNodes("/ConfigViewMC/Configuration/Plug-Ins/Plug-In");

            // SelectNodes returns a snapshot list, so removing children while looping over it does
            // not skip entries.
            foreach (System.Xml.XmlNode childNode in childNodes)
            {
                parentNode.RemoveChild(childNode);
            }
        }

        /// <summary>
        /// Copies the branding files.
        /// </summary>
        /// <param name="sourceDir">The source dir.</param>
        /// <param name="baseDirectory">The base directory.</param>
        private void CopyBrandingFiles(string sourceDir, string baseDirectory)
        {
            string dir = string.Format("{0}Branding", sourceDir);

            if (Directory.Exists(dir))
            {
                string[] files = Directory.GetFiles(dir);

                foreach (string file in files)
                {
                    // Only files whose full path contains "PlugIn" are copied. Existing files of
                    // the same name in the target Branding folder are overwritten.
                    if (file.Contains("PlugIn"))
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        // The target Branding folder is not created here, so it must already exist
                        // or File.Copy throws.
                        File.Copy(file, string.Format("{0}\\Branding\\{1}", baseDirectory, fileInfo.Name), true);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the files.
        /// </summary>
        /// <param name="baseDirectory">The base directory.</param>
        private void RemoveFiles(string baseDirectory)
        {
            // Remove the branding directory;
            string dir = baseDirectory + "\\Branding";
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Parses the product key from the XML license file
        /// </summary>
        /// <param name="licenseFile">The licence file.</param>
        /// <returns></returns>
        private string ParseKey(string licenseFile)
        {
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            xmlDocument.Load(licenseFile);
            // Reads the first attribute of configview_setup/license. If either element is missing,
            // this throws NullReferenceException, and if license has no attributes, it throws an
            // index error.
            string key = xmlDocument["configview_setup"]["license"].Attributes[0].Value;
            return key;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required empty method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
