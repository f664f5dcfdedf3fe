/*
 * Registers the Panel Meter plug-in with the installer framework; the RunInstaller attribute lets
 * installer tooling find the class. The constructor fills the caption, directory and log-file
 * names that the base plug-in installer works with. The base installer calls the overrides to get
 * the DLL file name, to read installer parameters, and to add the plug-in's own XML. That XML is a
 * Connection element with default serial and Modbus settings, placed under the plug-in's
 * configured node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Xml;
using JalnoDor;

namespace ConfigViewSPM
{
   [RunInstaller(true)]
   public class ConfigViewSPMInstaller : ConfigViewPlugInInstaller
   {
      private IContainer components = null;
      
      public ConfigViewSPMInstaller()
      {
         // Creates the component container before the plug-in names are set.
         InitializeComponent();

         //New plug-ins need to replace the following. 
         _captionName = "Panel Meter";
         _directoryName = "ConfigViewSPMDir";
         _logFileName = "ConfigViewSPMInstaller.log";
      }

      protected override string GetDllName()
      {
         // GetName().Name is the simple assembly name with no extension, so an assembly named
         // ConfigViewSPM yields "ConfigViewSPM.dll".
         return Path.GetFileName(Assembly.GetExecutingAssembly().GetName().Name) + ".dll";
      }

      protected override string GetContextParameter(InstallContext context, string parameter)
      {
         // Reads the named value from the installer's own Context and trims surrounding
         // whitespace.
         return this.Context.Parameters[parameter].Trim();
      }

      /// <summary>
      /// Produces &lt;Connection PortName="COM1" ModbusID="1" BaudRate="1200" TimeOut="1000"/&gt;,
      /// all values as strings; configuredPlugInNode must belong to xmlDocument, since AppendChild
      /// rejects a node from another document.
      /// </summary>
      protected override void AddSpecializedNode(XmlDocument xmlDocument, XmlNode configuredPlugInNode)
      {
         //An xml node to hold the connection information.
         XmlNode xmlNodeConnection = xmlDocument.CreateNode(XmlNodeType.Element, "Connection", null);

         XmlAttribute xmlAttribute;

         //Com port name, such as COM1
         xmlAttribute = xmlDocument.CreateAttribute(null, "PortName", null);
         xmlAttribute.Value = "COM1";
         xmlNodeConnection.Attributes.Append(xmlAttribute);

         //Modbus Id.
         xmlAttribute = xmlDocument.CreateAttribute(null, "ModbusID", null);
         xmlAttribute.Value = "1";
         xmlNodeConnection.Attributes.Append(xmlAttribute);

         //Baud Rate.
         xmlAttribute = xmlDocument.CreateAttribute(null, "BaudRate", null);
         xmlAttribute.Value = "1200";
         xmlNodeConnection.Attributes.Append(xmlAttribute);

         //Timeout.
         xmlAttribute = xmlDocument.CreateAttribute(null, "TimeOut", null);
         xmlAttribute.Value = "1000";
         xmlNodeConnection.Attributes.Append(xmlAttribute);

         // The child is attached only after all four attributes are set, so the tree never holds a
         // half-built Connection element.
         configuredPlugInNode.AppendChild(xmlNodeConnection);
      }

      public override void Install(System.Collections.IDictionary stateSaver)
      {
         base.Install(stateSaver);
      }

      public override void Commit(System.Collections.IDictionary savedState)
      {
         base.Commit(savedState);
      }

      protected override void Dispose(bool disposing)
      {
         // Managed components are released only on an explicit Dispose, not from a finalizer.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
      }

      #endregion

   }
}
