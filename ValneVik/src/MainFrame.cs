/*
 * Hosts the top-level plug-in frame that owns a tree of transducer frames. The constructor
 * resolves a license, derives the program version and brand from it, starts logging and registers
 * the information, report and firmware child frames. Menu and toolbar items are inserted or
 * removed according to the selected tree node, and EnableMenuItems recomputes their state from the
 * selected transducer's connection, write permission and connection mode. Handlers find their
 * transducer frame by walking up from the selected node, then connect, disconnect, reset, print,
 * save XML, or load it on a BackgroundWorker that checks versions and copies a deserialized
 * transducer into the live one. License, log driver, brand and program version are static, so the
 * static logging and formatting helpers work without an instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using ValneVik.Components;
using ValneVik.Forms;
using ValneVik.Frames;
using ValneVik.Frames.Reading;

using JalnoDor;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Readers;
using Evnevio.Common;
using Evnevio.Logging;
using Evnevio.Mathematics;
using ESL.Hawk;
using Microsoft.Reporting.WinForms;
using ObteVan;
using VelriNex.GenricClass;
using System.Configuration;

namespace ValneVik
{
    public partial class MainFrame : BaseListboxFrame, IProductInformation
    {
        // Application variabeles
        DesktopAgent _desktopAgent = new ESL.Hawk.DesktopAgent(BaseProductCode, BaseProductName, Modes.None, "");
        /// <summary>
        /// Assigned once in the constructor and read by CheckBrand, CheckProgramVersion and the
        /// LicenseInfo property; it stays null until a MainFrame has been constructed.
        /// </summary>
        private static LicenseInfo _licenseInfo = null;
        /// <summary>
        /// Created in the constructor. LogString does nothing while it is null.
        /// connectTransducer_Click also adds a per-transducer file logger to it when tracing is on.
        /// </summary>
        private static LogDriver _logDriver = null;
        /// <summary>
        /// Defaults that stand until the constructor runs CheckProgramVersion and CheckBrand;
        /// CheckBrand leaves the brand unchanged when the license brand matches neither value it
        /// compares.
        /// </summary>
        private static Brand _brand = Brand.CewePT;
        private static ProgramVersions _programVersion = ProgramVersions.DemoVersion;

        // Menu and toolbar variabeles
        private MenuStrip _menuStrip;
        /// <summary>
        /// Menu items shared by InsertMenuItems, RemoveMenuItems, EnableMenuItems and SetLanguage;
        /// the same instances are moved in and out of the host menus each time the selection
        /// changes, so their Enabled and Visible state carries over between insertions.
        /// </summary>
        private ToolStripMenuItem _openTransducerConfigTsmi;
        private ToolStripMenuItem _saveTransducerConfigTsmi;
        private ToolStripMenuItem _addTransducerContextTsmi;
        private ToolStripMenuItem _addTransducerTsmi;
        private ToolStripMenuItem _removeTransducerTsmi;
        private ToolStripMenuItem _connectTsmi;
        /// <summary>
        /// Toolbar twins of the menu items, built in CreateToolBarItems. A ToolStripItem sits in
        /// one strip at a time, so the toolbar needs its own instances with the same handlers.
        /// </summary>
        private ToolStripMenuItem _connectToolStripTsmi;
        private ToolStripMenuItem _disconnectTsmi;
        private ToolStripMenuItem _disconnectToolStripTsmi;
        private ToolStripMenuItem _printTsmi;
        private ToolStripMenuItem _printToolStripTsmi;
        private ToolStripMenuItem _transducerInfoTsmi;
        private ToolStripMenuItem _transducerConfigSummaryTsmi;
        private ToolStripMenuItem _transducerLabelTsmi;
        private ToolStripMenuItem _enterBootloaderTsmi;
        private ToolStripMenuItem _resetTransducerTsmi;
        private ToolStripMenuItem _uploadFirmwareTsmi;
        private ToolStripMenuItem _resetMDValuesTsmi;
        private ToolStripMenuItem _zeroLogsTsmi;
        private ToolStripMenuItem _changePasswordTsmi;
        private ToolStripMenuItem _settingsTsmi;
        private ToolStripMenuItem _aboutTsmi;


        // Separator variabeles
        private ToolStripSeparator _transducerTss = new ToolStripSeparator();
        /// <summary>
        /// Separators are kept as fields so RemoveMenuItems can take out the exact instances
        /// InsertMenuItems put in.
        /// </summary>
        private ToolStripSeparator _connectionTss = new ToolStripSeparator();
        private ToolStripSeparator _printTss = new ToolStripSeparator();
        private ToolStripSeparator _viewFirstTss = new ToolStripSeparator();
        private ToolStripSeparator _toolsFirstTss = new ToolStripSeparator();
        private ToolStripSeparator _toolsSecondTss = new ToolStripSeparator();
        private ToolStripSeparator _toolsThirdTss = new ToolStripSeparator();
        private ToolStripSeparator _helpFirstTss = new ToolStripSeparator();

        /// <summary>
        /// Returned by GetProductName and formatted into the Settings and About menu texts in
        /// SetLanguage.
        /// </summary>
        internal const string ProductName = "ConfigViewPT";
        private ImageList imageList;
        /// <summary>
        /// Localized string table read purely by index, for example items 2, 3 and 4 for connect,
        /// disconnect and print; the resource order must match every index used here.
        /// </summary>
        private stringList menuStringList;
        /// <summary>
        /// Holds the logging-level and internal-frames items; InsertMenuItems enables it and
        /// RemoveMenuItems disables it, so those items only respond while this frame's menus are
        /// installed.
        /// </summary>
        private MenuStrip hiddenMenuStrip;
        private ToolStripMenuItem changeLoggingLevelTsmi;
        private ToolStripMenuItem internalTsmi;
        private ToolStripMenuItem internalFramesTsmi;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Index 0 captions the configuration summary report and index 1 the label report in
        /// reportView_Click.
        /// </summary>
        private stringList reportsStringList;
        private PictureBox transducerPbx;
        /// <summary>
        /// Message texts read by index: 0 to 2 for the bootloader handler, 3 to 5 for zeroing the
        /// event log and 6 to 8 for the MD reset, each group being caption, success text and
        /// failure text.
        /// </summary>
        private stringList messageSL;
        /// <summary>
        /// Created once in the constructor; reportView_Click adds this frame's print parameters to
        /// whichever report it opens, and may lock it for a discrete transducer.
        /// </summary>
        private TransducerInformationFrame _transducerInfoFrame;
        private ReportViewerFrame _configurationSummaryFrame;
        private ReportViewerFrame _labelSummaryFrame;
        private FirmwareUploadFrame _firmwareUploadFrame;
        /// <summary>
        /// Runs openConfigurationBgw_DoWork with a list of file name, target frame and two
        /// cultures; progress reports reach openConfigurationBgw_ProgressChanged and the end
        /// reaches openConfigurationBgw_RunWorkerCompleted.
        /// </summary>
        private BackgroundWorker openConfigurationBgw;
        private PictureBox logoPbx;
        /// <summary>
        /// Static, so a subscriber hears about connections made through any MainFrame;
        /// connectTransducer_Click raises it only when the transducer reports IsConnected after the
        /// connect dialog.
        /// </summary>
        public static event EventHandler TransducerConnected;
        /// <summary>
        /// The null check skips raising the event when nobody has subscribed.
        /// </summary>
        public void OnTransducerConnected()
        {
            if (TransducerConnected != null)
            {
                TransducerConnected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts true and is cleared when a configuration is loaded into a connected transducer
        /// whose internals match the file; DoWork copies it into
        /// GeneralConfig.UpdateCustomerSerialNumber before committing. No code in this file sets it
        /// back to true.
        /// </summary>
        private bool _updateCustomerSerialNumber = true;


        /// <summary>
        /// Exposes the agent built in the field initializer; the constructor sets its methods
        /// before asking it for a license.
        /// </summary>
        internal DesktopAgent DesktopAgent
        {
            get { return _desktopAgent; }
        }


        /// <summary>
        /// Null until the first MainFrame constructor has run.
        /// </summary>
        internal static LicenseInfo LicenseInfo
        {
            get { return _licenseInfo; }
        }
        /// <summary>
        /// Reads _licenseInfo, so the constructor must assign the license first; a brand that
        /// matches neither compared value keeps the previous _brand.
        /// </summary>
        private void CheckBrand()
        {            
                if (_licenseInfo.Brand.Equals(Brand.CewePT))
                {
                    _brand = Brand.CewePT;
                }
                else if (_licenseInfo.Brand.Equals(Brand.Kamstrup))
                {
                    _brand = Brand.Kamstrup;
                }              
        }
        /// <summary>
        /// Internal for product code 12 with feature 0 set or product code 2 with feature 60 set;
        /// Customer for the same codes with the flag clear; Demo for any other product code. For
        /// example, code 12 with ModeFactory false in app settings sets feature 0 false and yields
        /// Customer.
        /// </summary>
        private void CheckProgramVersion()
        {
            if ((BaseListboxFrame.BaseProductCode == 12 && _licenseInfo.Features[0]) ||
                (BaseListboxFrame.BaseProductCode == 2 && _licenseInfo.Features[60]))
            {
                _programVersion = ProgramVersions.InternalVersion;
            }
            else if ((BaseListboxFrame.BaseProductCode == 12 && !_licenseInfo.Features[0]) ||
                (BaseListboxFrame.BaseProductCode == 2 && !_licenseInfo.Features[60]))
            {
                _programVersion = ProgramVersions.CustomerVersion;
            }
            else
            {
                _programVersion = ProgramVersions.DemoVersion;
            }
        }

        public static Brand Brand
        {
            get { return _brand; }
        }

        public static ProgramVersions ProgramVersion
        {
            get { return _programVersion; }
        }

        /// <summary>
        /// Major, minor and build of the assembly version, for example 1.4.2 from 1.4.2.7.
        /// </summary>
        public static Version ProductVersionPT
        {
            get { return GetProductVersion(3); }
        }
        public static Version GetProductVersion(int positions)
        {
            Version result = Assembly.GetAssembly(typeof(MainFrame)).GetName().Version;
            if (positions > 0 && positions < 4)
            {
                result = new Version(result.ToString(positions));
            }
            return result;
        }

        /// <summary>
        /// Whole-number display: the value is shown with zero decimals, so 42 becomes "42".
        /// </summary>
        public static string GetDisplayFormat(uint value)
        {
            return GetDisplayFormat((double)value, decimal.Zero);
        }

        /// <summary>
        /// The count goes into an F format specifier, so 3.14159 with 2 gives "3.14", using the
        /// current culture's decimal separator.
        /// </summary>
        public static string GetDisplayFormat(double value, decimal decimals)
        {
            return value.ToString(string.Format("F{0}", decimals));
        }

        /// <summary>
        /// Picks decimals so integer digits plus decimals come to DisplayDigits: one integer digit
        /// leaves DisplayDigits - 1 decimals, two leave DisplayDigits - 2, and so on, while values
        /// of at least 100000 get none. With DisplayDigits 5, 12.345678 lands in the at-least-10
        /// band and prints as "12.346".
        /// </summary>
        public static string GetDisplayFormat(double value)
        {
            decimal decimals = new decimal();

            if (Math.Abs(value) >= 100000)
            {
                decimals = new decimal();
            }
            else if (Math.Abs(value) >= 10000)
            {
                decimals = Properties.Settings.Default.DisplayDigits - 5;
            }
            else if (Math.Abs(value) >= 1000)
            {
                decimals = Properties.Settings.Default.DisplayDigits - 4;
            }
            else if (Math.Abs(value) >= 100)
            {
                decimals = Properties.Settings.Default.DisplayDigits - 3;
            }
            else if (Math.Abs(value) >= 10)
            {
                decimals = Properties.Settings.Default.DisplayDigits - 2;
            }
            else
            {
                decimals = Properties.Settings.Default.DisplayDigits - 1;
            }

            // A band can go negative when DisplayDigits is small; with DisplayDigits 3 and a value
            // of 12345 the count is 3 - 5 = -2, and 4 decimals are used instead.
            if (decimals < 0)
            {
                decimals = 4;
            }

            return value.ToString(string.Format("F{0}", decimals.ToString()));
        }

        /// <summary>
        /// Returns 10 to the minus exponent, where each band's exponent is one higher than the
        /// decimals GetDisplayFormat picks. With DisplayDigits 5 and 12.3 the exponent is 4 and the
        /// result 0.0001, while display shows three decimals. Values of at least 100000 give 1, and
        /// no negative clamp exists here: DisplayDigits 3 with 12345 gives an exponent of -1 and a
        /// result of 10.
        /// </summary>
        public static double GetMinimumAllowedDifference(double value)
        {
            double decimalsToSubtract = 0;

            if (Math.Abs(value) >= 100000)
            {
                decimalsToSubtract = 0;
            }
            else if (Math.Abs(value) >= 10000)
            {
                decimalsToSubtract = (double)(Properties.Settings.Default.DisplayDigits - 4);
            }
            else if (Math.Abs(value) >= 1000)
            {
                decimalsToSubtract = (double)(Properties.Settings.Default.DisplayDigits - 3);
            }
            else if (Math.Abs(value) >= 100)
            {
                decimalsToSubtract = (double)(Properties.Settings.Default.DisplayDigits - 2);
            }
            else if (Math.Abs(value) >= 10)
            {
                decimalsToSubtract = (double)(Properties.Settings.Default.DisplayDigits - 1);
            }
            else
            {
                decimalsToSubtract = (double)Properties.Settings.Default.DisplayDigits;
            }

            return Math.Pow(10, -decimalsToSubtract);
        }




        public MainFrame()
        {
            InitializeComponent();

            // Check for new config and app versions.
            try
            {
                // Runs before licensing; whatever it throws is dropped, so construction goes on.
                ApplicationChecker.Check("ApplicationData.xml");
            }
            catch
            {
                // We don't really want to fail for an exception in the above routine.
            }

            // Server is both the default and the only available method, set before either license
            // call below.
            this._desktopAgent.DefaultMethod = Method.Server;
            this._desktopAgent.AvailableMethods = Method.Server;

            //This is for checking only brand and program version
            if (BaseListboxFrame.BaseProductCode == 12)
            {
                // Product code 12 builds the license from app settings instead of the agent.
                // Enum.Parse throws if the Brand setting is missing or not a Brand name, which
                // stops construction; a missing ModeFactory converts to false. Feature 0 comes
                // from ModeFactory, and features 1 and 3 to 6 are always set.
                _licenseInfo = new LicenseInfo();
                _licenseInfo.Brand = (Brand)Enum.Parse(typeof(Brand), ConfigurationSettings.AppSettings["Brand"]);
                _licenseInfo.Success = true;
                _licenseInfo.Features[0] = Convert.ToBoolean(ConfigurationSettings.AppSettings["ModeFactory"]);
                _licenseInfo.Features[1] = true;
                _licenseInfo.Features[3] = true;
                _licenseInfo.Features[4] = true;
                _licenseInfo.Features[5] = true;
                _licenseInfo.Features[6] = true;

            }
            else if (BaseListboxFrame.FreeLicenseProductKey)
            {
                // A free product key asks the agent without its GUI, and the result is marked
                // successful whatever the agent returned.
                _licenseInfo = this._desktopAgent.ExecuteWithoutGUI();
                _licenseInfo.Success = true;
            }
            else
            {
                // Otherwise the interactive call decides; Success is not inspected here, and the
                // program version below depends only on product code and feature flags.
                _licenseInfo = this._desktopAgent.Execute();
            }          

            // Both checks read _licenseInfo, and the program version must be known before the
            // child plug-ins are added below.
            CheckProgramVersion();

            CheckBrand();

            Type type = this.GetType();           

           
            // The internal debug file name includes this type's namespace, giving
            // Internal(ValneVik).log for MainFrame itself; the logger is added before
            // StartLogging.
            _logDriver = new LogDriver();
            if (Properties.Settings.Default.InternalDebugLogging)
            {
                _logDriver.AddLogger(new FileLogger("Internal(" + type.Namespace + ").log", LoggingLevels.Debug, false));
            }
            _logDriver.StartLogging();

            //write a line in the log file
            LogString("**********************************************************************");
            LogString("* Start appending in the log");
            LogString("* " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            LogString("* User:" + System.Environment.UserName);
            LogString("* Computer:" + System.Environment.MachineName);
            LogString("**********************************************************************");

            LogString(FormatLogMessage("Starting " + type.Namespace + ".", new StackFrame(true)));
            LogDebugString(FormatLogMessage("Creating MainFrame in " + type.Namespace + ".", new StackFrame(true)));


            // Create the child Frames/PlugIns
            _transducerInfoFrame = new TransducerInformationFrame();
            // Frames that call back into this frame get MainFrameHolder; the two report viewer
            // frames are not given one.
            _transducerInfoFrame.MainFrameHolder = this;

            _configurationSummaryFrame = new ReportViewerFrame();

            _labelSummaryFrame = new ReportViewerFrame();

            _firmwareUploadFrame = new FirmwareUploadFrame();
            _firmwareUploadFrame.MainFrameHolder = this;

            // Add the child PlugIns/Frames
            if (_programVersion == ProgramVersions.InternalVersion ||
                _programVersion == ProgramVersions.DemoVersion ||
                _programVersion == ProgramVersions.CustomerVersion)
            {
                // CheckProgramVersion assigns only these three values, so after it runs the four
                // child frames are always added.
                this.AddChildPlugIn(_transducerInfoFrame);
                this.AddChildPlugIn(_configurationSummaryFrame);
                this.AddChildPlugIn(_labelSummaryFrame);

                this.AddChildPlugIn(_firmwareUploadFrame);
            }

            // Set the base class parameters.
            this.ImageIndex = 0;

            // Create the menu items
            CreateMenuItems();

            // Create the toolBar item
            CreateToolBarItems();

            // Set the context menu.
            this.ContextMenuStrip = this.ContextMenuStripItem;

            // The list is replaced, not extended, so only en-GB and sv-SE are listed as supported.
            base.SupportedLanguages.Clear();
            base.SupportedLanguages.Add(new CultureInfo("en-GB"));
            base.SupportedLanguages.Add(new CultureInfo("sv-SE"));

            LogDebugString(FormatLogMessage("Finished creating MainFrame in " + type.Namespace + ".", new StackFrame(true)));
        }
        /// <summary>
        /// Returns the folder of the assembly file, which need not be the working directory.
        /// </summary>
        public override string GetPath()
        {
            FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return Path.GetDirectoryName(fi.FullName);
        }
        /// <summary>
        /// Logging is stopped before disconnecting, so the disconnect itself is no longer logged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Because _logDriver is static, stopping it here ends logging for every LogString
            // caller, not only for this instance; the check uses the field, not the disposing
            // flag.
            if (_logDriver != null)
            {
                LogString(FormatLogMessage("Stopping " + this.GetType().Namespace + ".", new StackFrame(true)));
                _logDriver.StopLogging();
                _logDriver.RemoveLoggers();
            }
            // We need to disconnect transducer manually if no parent frames are connected for some reason.
            if (disposing && this.treeNode.TreeView != null && this.treeNode.TreeView.SelectedNode != null
                && GetTransducerFrame(this.treeNode.TreeView.SelectedNode) == null)
            {
                // Runs only when no transducer frame lies at or above the selected node, for
                // example when the root is selected; DoDisconnectTransducer then disconnects the
                // first connected direct child.
                this.DoDisconnectTransducer();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Information-level shortcut; callers usually pass text already formatted by
        /// FormatLogMessage.
        /// </summary>
        internal static void LogString(string logMessage)
        {
            LogString(logMessage, LoggingLevels.Information);
        }
        internal static void LogDebugString(string logMessage)
        {
            LogString(logMessage, LoggingLevels.Debug);
        }
        /// <summary>
        /// Levels missing from the switch are dropped, and nothing is logged before the constructor
        /// creates the driver.
        /// </summary>
        internal static void LogString(string logMessage, LoggingLevels level)
        {
            if (_logDriver != null)
            {
                switch (level)
                {


                    case LoggingLevels.Critical:
                        _logDriver.LogCritical(logMessage);
                        break;
                    case LoggingLevels.Debug:
                        _logDriver.LogDebug(logMessage);
                        break;
                    case LoggingLevels.Error:
                        _logDriver.LogError(logMessage);
                        break;
                    case LoggingLevels.Information:
                        _logDriver.LogInformation(logMessage);
                        break;
                    case LoggingLevels.Warning:
                        _logDriver.LogWarning(logMessage);
                        break;
                }
            }
        }
        /// <summary>
        /// The StackFrame is created inside this helper, so the file and line logged are this
        /// helper's own; callers who want their location pass new StackFrame(true) to the other
        /// overload.
        /// </summary>
        internal static string FormatLogMessage(string logMessage)
        {
            return FormatLogMessage(logMessage, new StackFrame(true));
        }
        /// <summary>
        /// Builds "time File: name Line: n : message", where time is the culture's default DateTime
        /// text plus milliseconds padded to three digits, so 42 ms becomes ".042". File and line
        /// appear only when debug symbols supply them.
        /// </summary>
        internal static string FormatLogMessage(string logMessage, StackFrame stackFrame)
        {
            StringBuilder stringBuilder = new StringBuilder();

            DateTime now = DateTime.Now;
            string time = now.ToString() + "." + now.Millisecond.ToString("D3");

            stringBuilder.Append(time);

            if (stackFrame != null)
            {
                string fileName = stackFrame.GetFileName();
                if (fileName != null && fileName.Length > 0)
                {
                    // Keeps the text after the last backslash, so C:\src\MainFrame.cs becomes
                    // MainFrame.cs; with no backslash LastIndexOf gives -1 and the whole name is
                    // kept.
                    fileName = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                    stringBuilder.Append(" File: ");
                    stringBuilder.Append(fileName);
                }
                int lineNumber = stackFrame.GetFileLineNumber();
                if (lineNumber > 0)
                {
                    stringBuilder.Append(" Line: ");
                    stringBuilder.Append(lineNumber);
                }
            }
            stringBuilder.Append(" : ");
            stringBuilder.Append(logMessage);
            return stringBuilder.ToString();
        }


        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.hiddenMenuStrip = new System.Windows.Forms.MenuStrip();
            this.changeLoggingLevelTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.internalTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.internalFramesTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.transducerPbx = new System.Windows.Forms.PictureBox();
            this.openConfigurationBgw = new System.ComponentModel.BackgroundWorker();
            this.logoPbx = new System.Windows.Forms.PictureBox();
            this.menuStringList = new stringList(this.components);
            this.reportsStringList = new stringList(this.components);
            this.messageSL = new stringList(this.components);
            this.hiddenMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transducerPbx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPbx)).BeginInit();
            this.SuspendLayout();
            // 
            // childFramesLB
            // 
            resources.ApplyResources(this.childFramesLB, "childFramesLB");
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "ConnectTransducer.gif");
            this.imageList.Images.SetKeyName(1, "DisconnectTransducer.gif");
            this.imageList.Images.SetKeyName(2, "Printer.gif");
            this.imageList.Images.SetKeyName(3, "ConnectedLED.gif");
            this.imageList.Images.SetKeyName(4, "DisconnectedLED.gif");
            // 
            // hiddenMenuStrip
            // 
            this.hiddenMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeLoggingLevelTsmi,
            this.internalTsmi});
            resources.ApplyResources(this.hiddenMenuStrip, "hiddenMenuStrip");
            this.hiddenMenuStrip.Name = "hiddenMenuStrip";
            // 
            // changeLoggingLevelTsmi
            // 
            this.changeLoggingLevelTsmi.Name = "changeLoggingLevelTsmi";
            resources.ApplyResources(this.changeLoggingLevelTsmi, "changeLoggingLevelTsmi");
            this.changeLoggingLevelTsmi.Click += new System.EventHandler(this.changeLoggingLevelTsmi_Click);
            // 
            // internalTsmi
            // 
            this.internalTsmi.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.internalFramesTsmi});
            this.internalTsmi.Name = "internalTsmi";
            resources.ApplyResources(this.internalTsmi, "internalTsmi");
            // 
            // internalFramesTsmi
            // 
            this.internalFramesTsmi.Name = "internalFramesTsmi";
            resources.ApplyResources(this.internalFramesTsmi, "internalFramesTsmi");
            this.internalFramesTsmi.Click += new System.EventHandler(this.internalFramesTsmi_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xml";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xml";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // transducerPbx
            // 
            resources.ApplyResources(this.transducerPbx, "transducerPbx");
            this.transducerPbx.InitialImage = null;
            this.transducerPbx.Name = "transducerPbx";
            this.transducerPbx.TabStop = false;
            // 
            // openConfigurationBgw
            // 
            this.openConfigurationBgw.WorkerReportsProgress = true;
            this.openConfigurationBgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.openConfigurationBgw_DoWork);
            this.openConfigurationBgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.openConfigurationBgw_RunWorkerCompleted);
            this.openConfigurationBgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.openConfigurationBgw_ProgressChanged);
            // 
            // logoPbx
            // 
            resources.ApplyResources(this.logoPbx, "logoPbx");
            this.logoPbx.BackColor = System.Drawing.SystemColors.Control;
            this.logoPbx.Name = "logoPbx";
            this.logoPbx.TabStop = false;
            // 
            // menuStringList
            // 
            resources.ApplyResources(this.menuStringList, "menuStringList");
            // 
            // reportsStringList
            // 
            resources.ApplyResources(this.reportsStringList, "reportsStringList");
            // 
            // messageSL
            // 
            resources.ApplyResources(this.messageSL, "messageSL");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.logoPbx);
            this.Controls.Add(this.transducerPbx);
            this.Controls.Add(this.hiddenMenuStrip);
            this.MinimumSize = new System.Drawing.Size(300, 270);
            this.Name = "MainFrame";
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.VisibleChanged += new System.EventHandler(this.MainFrame_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainFrame_Paint);
            this.Controls.SetChildIndex(this.childFramesLB, 0);
            this.Controls.SetChildIndex(this.hiddenMenuStrip, 0);
            this.Controls.SetChildIndex(this.transducerPbx, 0);
            this.Controls.SetChildIndex(this.logoPbx, 0);
            this.hiddenMenuStrip.ResumeLayout(false);
            this.hiddenMenuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transducerPbx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPbx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Toolbar twins share handlers with the menu items and take texts 2, 3 and 4 from
        /// menuStringList; shortcuts are Ctrl+Alt+C, Ctrl+Alt+D and Ctrl+P.
        /// </summary>
        private void CreateToolBarItems()
        {
            LogDebugString(FormatLogMessage("Creating toolbar items in " + this.GetType().Namespace + ".", new StackFrame(true)));

            _connectToolStripTsmi = new ToolStripMenuItem(menuStringList.Items[2], imageList.Images[0], new EventHandler(this.connectTransducer_Click), Keys.C | Keys.Control | Keys.Alt);
            _disconnectToolStripTsmi = new ToolStripMenuItem(menuStringList.Items[3], imageList.Images[1], new EventHandler(this.disconnectTransducer_Click), Keys.D | Keys.Control | Keys.Alt);
            // Disconnect starts hidden and disabled and print disabled, the state for a transducer
            // that is not connected; EnableMenuItems flips them once a connection exists.
            _disconnectToolStripTsmi.Enabled = false;
            _disconnectToolStripTsmi.Visible = false;
            _printToolStripTsmi = new ToolStripMenuItem(menuStringList.Items[4], imageList.Images[2], new EventHandler(this.print_Click), Keys.P | Keys.Control);
            _printToolStripTsmi.Enabled = false;

            LogDebugString(FormatLogMessage("Finished creating toolbar items in " + this.GetType().Namespace + ".", new StackFrame(true)));
        }

        /// <summary>
        /// Looks up host menus by the names archiveToolStripMenuItem, showToolStripMenuItem,
        /// toolsToolStripMenuItem and helpToolStripMenuItem; an unknown name casts to null and
        /// fails on the first Insert. The strip is stored so UpdateMenuItems can repeat the
        /// insertion.
        /// </summary>
        public override void InsertMenuItems(MenuStrip menuStrip)
        {
            this._menuStrip = menuStrip;

            ToolStripMenuItem parentTsmi = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];

            // Counts insert positions, so the items land at the top of each host menu in this
            // order, ahead of the host's own entries.
            int index = 0;


            //Archive
            // Main node							Add Transducer...
            // Add node - copy/paste (ctrl C/ctrl V)			Remove Transducer
            //									---------------------
            // Deccending node						Save Transducer Configuration...
            // 									Open Transducer Configuration...
            // 									Connect...
            // 									Disconnect
            //									---------------------
            // 									Print
            // 									---------------------
            // 									ToolStripMenuItem

            parentTsmi.DropDownItems.Insert(index++, _addTransducerTsmi);
            // Level 0 is the root node of this frame; only deeper nodes get Remove and the
            // per-transducer items, and for them transducerFrame is dereferenced, so each such
            // node is expected to lie under a transducer frame.
            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                parentTsmi.DropDownItems.Insert(index++, _removeTransducerTsmi);
            }
            parentTsmi.DropDownItems.Insert(index++, _transducerTss);

            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                parentTsmi.DropDownItems.Insert(index++, _openTransducerConfigTsmi);
                parentTsmi.DropDownItems.Insert(index++, _saveTransducerConfigTsmi);


                parentTsmi.DropDownItems.Insert(index++, _connectTsmi);
                // A first pass from IsConnected alone; EnableMenuItems later also weighs
                // connection mode and write permission.
                this._connectTsmi.Enabled = !transducerFrame.Transducer.IsConnected;
                parentTsmi.DropDownItems.Insert(index++, _disconnectTsmi);
                this._disconnectTsmi.Enabled = transducerFrame.Transducer.IsConnected;
                parentTsmi.DropDownItems.Insert(index++, _connectionTss);
                parentTsmi.DropDownItems.Insert(index++, _printTsmi);
                // Print needs a connection and a selected node whose parent node's Tag is a
                // ReadingFrame.
                this._printTsmi.Enabled = (transducerFrame.Transducer.IsConnected && treeNode.TreeView.SelectedNode.Parent.Tag is ReadingFrame);
                parentTsmi.DropDownItems.Insert(index++, _printTss);
            }

            parentTsmi = (ToolStripMenuItem)menuStrip.Items["showToolStripMenuItem"];
            //View
            // 										Transducer Information...
            // 										Transducer Configuration Summary...
            // 										Transducer Label...
            //									---------------------
            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                index = 0;

                parentTsmi.DropDownItems.Insert(index++, _transducerInfoTsmi);
                this._transducerInfoTsmi.Enabled = transducerFrame.Transducer.IsConnected;
                parentTsmi.DropDownItems.Insert(index++, _transducerConfigSummaryTsmi);
                this._transducerConfigSummaryTsmi.Enabled = transducerFrame.Transducer.IsConnected;
                parentTsmi.DropDownItems.Insert(index++, _transducerLabelTsmi);
                this._transducerLabelTsmi.Enabled = transducerFrame.Transducer.IsConnected;
                parentTsmi.DropDownItems.Insert(index++, _viewFirstTss);
            }

            parentTsmi = (ToolStripMenuItem)menuStrip.Items["toolsToolStripMenuItem"];
            //Tools
            // 										Firmware Update
            // -factory only						Boot Loader
            // -factory only						Reset Transducer
            // 										Change Password...
            // 										Reset MD Values
            //									---------------------             
            // -factory only      					Zero Logs
            //									---------------------
            // 										Settings...
            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                index = 0;

                parentTsmi.DropDownItems.Insert(index++, _uploadFirmwareTsmi);
                this._uploadFirmwareTsmi.Enabled = transducerFrame.Transducer.IsConnected;

                parentTsmi.DropDownItems.Insert(index++, _changePasswordTsmi);
                this._changePasswordTsmi.Enabled = transducerFrame.Transducer.IsConnected && transducerFrame.Transducer.CanCommitChanges;

                parentTsmi.DropDownItems.Insert(index++, _resetMDValuesTsmi);
                this._resetMDValuesTsmi.Enabled = transducerFrame.Transducer.IsConnected && transducerFrame.Transducer.CanCommitChanges;

                // Bootloader, reset and zero-log items, with their separators, are inserted only
                // for the internal program version; firmware upload, password and MD reset appear
                // for every version.
                if (_programVersion == ProgramVersions.InternalVersion)
                {
                    parentTsmi.DropDownItems.Insert(index++, _enterBootloaderTsmi);
                    this._enterBootloaderTsmi.Enabled = transducerFrame.Transducer.IsConnected && transducerFrame.Transducer.CanCommitChanges;

                    parentTsmi.DropDownItems.Insert(index++, _resetTransducerTsmi);
                    this._resetTransducerTsmi.Enabled = transducerFrame.Transducer.IsConnected && transducerFrame.Transducer.CanCommitChanges;

                    parentTsmi.DropDownItems.Insert(index++, _toolsFirstTss);
                    parentTsmi.DropDownItems.Insert(index++, _zeroLogsTsmi);
                    this._zeroLogsTsmi.Enabled = transducerFrame.Transducer.IsConnected && transducerFrame.Transducer.CanCommitChanges;
                    parentTsmi.DropDownItems.Insert(index++, _toolsSecondTss);
                }
            }
            // Settings and its separator are appended at the end of Tools for every selection,
            // root included.
            parentTsmi.DropDownItems.Add(_toolsThirdTss);
            parentTsmi.DropDownItems.Add(_settingsTsmi);

            index = 2;



            //Help
            // 										About...
            parentTsmi = (ToolStripMenuItem)menuStrip.Items["helpToolStripMenuItem"];

            // Enabling the hidden strip activates its logging-level and internal-frames items
            // alongside the inserted menus.
            this.hiddenMenuStrip.Enabled = true;
        }

        /// <summary>
        /// Recomputes Enabled and Visible for the current selection without changing which items
        /// are in the menus; it does nothing when no transducer frame lies at or above the selected
        /// node.
        /// </summary>
        internal void EnableMenuItems()
        {
            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
            if (transducerFrame != null)
            {
                bool connected = transducerFrame.Transducer.IsConnected;
                bool independentMethod = transducerFrame.Transducer.InputConfig.MeasuringMethod == MeasuringMethod.Independent;
                bool readingFrame = (this.treeNode.TreeView.SelectedNode.Parent.Tag is ReadingFrame) ? true : false;
                if (this.treeNode.TreeView.SelectedNode.Level > 0)
                {
                    this._connectTsmi.Enabled = !connected;
                    // Connect and disconnect swap visibility, so one of each pair shows at a time
                    // in both menu and toolbar; for example, a connected transducer shows
                    // Disconnect and hides Connect.
                    this._connectTsmi.Visible = !connected;

                    this._disconnectTsmi.Enabled = connected;
                    this._disconnectTsmi.Visible = connected;

                    this._connectToolStripTsmi.Enabled = !connected;
                    this._connectToolStripTsmi.Visible = !connected;

                    this._disconnectToolStripTsmi.Enabled = connected;
                    this._disconnectToolStripTsmi.Visible = connected;

                    // Printing needs a connection, a reading-frame parent and ApplicationMode; any
                    // other connection mode disables it.
                    this._printTsmi.Enabled = (connected && readingFrame && transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode);
                    this._printToolStripTsmi.Enabled = (connected && readingFrame && transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode);

                    // True for general configuration menu items
                    this._transducerInfoTsmi.Enabled = (connected && transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode);
                    // Information, summary and label items need only a connection in
                    // ApplicationMode, not write permission.
                    this._transducerConfigSummaryTsmi.Enabled = (connected && transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode);
                    this._transducerLabelTsmi.Enabled = (connected && transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode);

                    this._enterBootloaderTsmi.Enabled = (connected && transducerFrame.Transducer.CanCommitChanges && transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode);
                    this._resetTransducerTsmi.Enabled = (connected && transducerFrame.Transducer.CanCommitChanges && transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode);
                    // MD reset is also disabled when the input configuration's measuring method is
                    // Independent.
                    this._resetMDValuesTsmi.Enabled = (!independentMethod & connected && transducerFrame.Transducer.CanCommitChanges && transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode);

                    // True for supervisor only menu items
                    this._uploadFirmwareTsmi.Enabled = (connected && transducerFrame.Transducer.CanCommitChanges);
                    // Firmware upload needs a connection and write permission in any connection
                    // mode, whereas Change Password also requires ApplicationMode.
                    this._changePasswordTsmi.Enabled = (connected && transducerFrame.Transducer.CanCommitChanges && transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode);

                    // True for factory only menu items
                    this._zeroLogsTsmi.Enabled = (connected && transducerFrame.Transducer.CanCommitChanges && transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode);
                }
            }
        }
        /// <summary>
        /// Removing and reinserting places items for the new selection and version; nothing happens
        /// before InsertMenuItems has stored a menu strip.
        /// </summary>
        internal void UpdateMenuItems()
        {
            if (_menuStrip != null)
            {
                this.RemoveMenuItems(_menuStrip);
                this.InsertMenuItems(_menuStrip);
            }
        }

        /// <summary>
        /// Removes each item InsertMenuItems can add, including version-dependent ones and
        /// Settings, whatever the current selection actually inserted, so both methods stay
        /// symmetric.
        /// </summary>
        public override void RemoveMenuItems(MenuStrip menuStrip)
        {
            ToolStripMenuItem parentTsmi = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];

            //Archive
            // Main node							Add Transducer...
            // Add node - copy/paste (ctrl C/ctrl V)			Remove Transducer
            //									---------------------
            // Deccending node						Save Transducer Configuration...
            // 									Open Transducer Configuration...
            // 									Connect...
            // 									Disconnect
            //									---------------------
            // 									Print
            // 									---------------------
            // 									ToolStripMenuItem
            parentTsmi.DropDownItems.Remove(_addTransducerTsmi);
            parentTsmi.DropDownItems.Remove(_removeTransducerTsmi);
            parentTsmi.DropDownItems.Remove(_transducerTss);

            parentTsmi.DropDownItems.Remove(_openTransducerConfigTsmi);
            parentTsmi.DropDownItems.Remove(_saveTransducerConfigTsmi);

            parentTsmi.DropDownItems.Remove(_connectTsmi);
            parentTsmi.DropDownItems.Remove(_disconnectTsmi);
            parentTsmi.DropDownItems.Remove(_connectionTss);

            parentTsmi.DropDownItems.Remove(_printTsmi);
            parentTsmi.DropDownItems.Remove(_printTss);

            parentTsmi = (ToolStripMenuItem)menuStrip.Items["showToolStripMenuItem"];
            //View
            // 										Transducer Information...
            // 										Transducer Configuration Summary...
            // 										Transducer Label...
            //									---------------------
            parentTsmi.DropDownItems.Remove(_transducerInfoTsmi);
            parentTsmi.DropDownItems.Remove(_transducerConfigSummaryTsmi);
            parentTsmi.DropDownItems.Remove(_transducerLabelTsmi);
            parentTsmi.DropDownItems.Remove(this._viewFirstTss);

            parentTsmi = (ToolStripMenuItem)menuStrip.Items["toolsToolStripMenuItem"];
            //Tools
            // 										Firmware Update
            // -factory only						Boot Loader
            // -factory only						Reset Transducer
            // 										Change Password...
            // 										Reset MD Values
            //									---------------------             
            // -factory only      					Zero Logs
            //									---------------------
            // 										Settings...
            parentTsmi.DropDownItems.Remove(_resetMDValuesTsmi);

            parentTsmi.DropDownItems.Remove(_enterBootloaderTsmi);
            parentTsmi.DropDownItems.Remove(_resetTransducerTsmi);
            parentTsmi.DropDownItems.Remove(_uploadFirmwareTsmi);
            parentTsmi.DropDownItems.Remove(_changePasswordTsmi);
            parentTsmi.DropDownItems.Remove(_toolsFirstTss);
            parentTsmi.DropDownItems.Remove(_zeroLogsTsmi);
            parentTsmi.DropDownItems.Remove(_toolsSecondTss);
            parentTsmi.DropDownItems.Remove(_settingsTsmi);
            parentTsmi.DropDownItems.Remove(_toolsThirdTss);

            //Help
            // 										About...
            parentTsmi = (ToolStripMenuItem)menuStrip.Items["helpToolStripMenuItem"];

            // Disabling the hidden strip keeps its logging and internal-frame items inactive while
            // this frame's menus are out.
            this.hiddenMenuStrip.Enabled = false;

        }

        /// <summary>
        /// Toolbar items appear only for non-root nodes; their connect and disconnect visibility is
        /// left to EnableMenuItems, and only print's Enabled is set here.
        /// </summary>
        public override void InsertToolBarItems(ToolStrip toolStrip)
        {
            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                bool readingFrame = (this.treeNode.TreeView.SelectedNode.Parent.Tag is ReadingFrame) ? true : false;

                toolStrip.Items.Add(_connectToolStripTsmi);

                toolStrip.Items.Add(_disconnectToolStripTsmi);

                toolStrip.Items.Add(_printToolStripTsmi);
                this._printToolStripTsmi.Enabled = (transducerFrame.Transducer.IsConnected && readingFrame && transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode);
            }
        }
        /// <summary>
        /// Removes all three unconditionally, the most InsertToolBarItems can add.
        /// </summary>
        public override void RemoveToolBarItems(ToolStrip toolStrip)
        {
            toolStrip.Items.Remove(_connectToolStripTsmi);
            toolStrip.Items.Remove(_disconnectToolStripTsmi);
            toolStrip.Items.Remove(_printToolStripTsmi);
        }

        /// <summary>
        /// The sender's Tag must be a plug-in whose treeNode receives the new frame. The frame is
        /// built with 1 as its first argument, gets its conditional and internal child frames, then
        /// shares this frame's status panel.
        /// </summary>
        private void addTransducer_Click(object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                LogDebugString(FormatLogMessage("Adding a new transducer in ValneVik.", new StackFrame(true)));

                try
                {
                    JalnoDor.CeweMCPlugIn tag = (sender as ToolStripMenuItem).Tag as JalnoDor.CeweMCPlugIn;
                    TransducerFrame transducerFrame = new TransducerFrame(1, this);
                    this.AddDynamicChildPlugIn(transducerFrame, tag.treeNode);
                    transducerFrame.AddRemoveConditionalFrames();
                    transducerFrame.AddRemoveInternalFrames();
                    (transducerFrame).StatusPanel = this.StatusPanel;
                }
                catch
                {
                    throw;
                }

                LogDebugString(FormatLogMessage("Finished adding a new transducer in ValneVik.", new StackFrame(true)));
            }
        }
        /// <summary>
        /// DoDisconnectTransducer acts on the selected node first; the frame to remove then comes
        /// from the item's Tag when the item is named Context, otherwise from the selection.
        /// </summary>
        internal void removeTransducer_Click(object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                DoDisconnectTransducer();

                LogDebugString(FormatLogMessage("Removing a transducer in ValneVik.", new StackFrame(true)));

                ToolStripMenuItem senderTsmi = sender as ToolStripMenuItem;
                TransducerFrame transducerFrame = null;
                if (senderTsmi.Name.Equals("Context"))
                {
                    transducerFrame = senderTsmi.Tag as TransducerFrame;
                }
                else
                {
                    transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                }
                this.RemoveDynamicChildPlugIn(transducerFrame, this.treeNode);
                this.RemoveChildPlugIn(transducerFrame);

                LogDebugString(FormatLogMessage("Finished removing a transducer in ValneVik.", new StackFrame(true)));
            }
        }

        /// <summary>
        /// An item named Reset carries its frame in Tag, otherwise the selection decides. The
        /// transducer frame's own context item named Reset is disabled on connect and enabled again
        /// on disconnect.
        /// </summary>
        internal void resetTransducer_Click(object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                LogDebugString(FormatLogMessage("Resetting a transducer in ValneVik.", new StackFrame(true)));

                ToolStripMenuItem senderTsmi = sender as ToolStripMenuItem;
                TransducerFrame transducerFrame = null;
                if (senderTsmi.Name.Equals("Reset"))
                {
                    transducerFrame = senderTsmi.Tag as TransducerFrame;
                }
                else
                {
                    transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                }
                // The ModBus address is narrowed to ushort for the call.
                transducerFrame.Transducer.Reset((ushort)transducerFrame.Transducer.ModBusAddress);

                LogDebugString(FormatLogMessage("Finished resetting a transducer in ValneVik.", new StackFrame(true)));
            }
        }

        /// <summary>
        /// The target frame comes from the Tag of an item named Context, otherwise from the
        /// selection.
        /// </summary>
        private void openTransducerConfig_Click(object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem senderTsmi = sender as ToolStripMenuItem;
                TransducerFrame transducerFrame = null;
                if (senderTsmi.Name.Equals("Context"))
                {
                    transducerFrame = senderTsmi.Tag as TransducerFrame;
                }
                else
                {
                    transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                }

                try
                {
                    String openFileName = "";
                    LibraryCommandLineArguments key = Singleton<LibraryCommandLineArguments>.Instance;
                    // When key.FISPATLaunchCorrectly is true and FPATLoadTariffFileName is set,
                    // that file is used without a dialog, but only for a frame whose caption
                    // equals Transducer ignoring case; any other frame gets no file and nothing
                    // loads.
                    if (key.FISPATLaunchCorrectly && !string.IsNullOrEmpty(key.FPATLoadTariffFileName))
                    {
                        if ("Transducer".ToUpper() == transducerFrame.Caption.ToUpper())
                        {
                            openFileName = key.FPATLoadTariffFileName;
                        }
                    }
                    else
                    {
                        if (openFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            openFileName = openFileDialog1.FileName;
                        }
                    }                    
                    // An empty name means the dialog was cancelled or the launch rule did not
                    // match, and no load starts.
                    if (openFileName != "")
                    {
                        // Loading over a connected transducer asks first; Cancel returns before
                        // any cursor or status change.
                        if (transducerFrame.Transducer.IsConnected)
                        {
                            MessageForm msgForm = new MessageForm(Properties.Resources.OverwriteConfigurationCaption, Properties.Resources.OverwriteConfigurationMessage, MessagePicture.Warning);
                            if (msgForm.ShowDialog() == DialogResult.Cancel)
                            {
                                return;
                            }
                          
                        }
                        this.InitializeProgressBar();
                        this.SetStatusLabelText(Properties.Resources.LoadingConfiguration);
                        Application.UseWaitCursor = true;
                        Cursor.Current = Cursors.WaitCursor;

                        // DoWork reads this untyped list by position: file name, target frame,
                        // culture, UI culture. The cultures let the worker thread pick the same
                        // resource strings as the UI thread.
                        List<object> args = new List<object>();
                        args.Add(openFileName);
                        args.Add(transducerFrame);
                        args.Add(Thread.CurrentThread.CurrentCulture);
                        args.Add(Thread.CurrentThread.CurrentUICulture);
                        // RunWorkerAsync throws while a previous load is still running; the catch
                        // below shows that as a message box.
                        this.openConfigurationBgw.RunWorkerAsync(args);
                    }

                    // This cleanup runs as soon as the worker starts, and
                    // openConfigurationBgw_RunWorkerCompleted repeats it when the load ends.
                    this.ReDrawSelectedPlugIn();
                    this.InitializeProgressBar();
                    this.ClearStatusLabelText();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes a PDF beside the saved file by swapping the extension, so unit.xml gives
        /// unit.pdf; any failure is dropped and the XML save stands.
        /// </summary>
        private void PublishReport(string FileName, ProTransducer trasducer)
        {
            try
            {
                Frames.Report reportObj = new Frames.Report(trasducer, Path.ChangeExtension(FileName, ".pdf"));
            }
            catch { }
        }


        private void saveTransducerConfig_Click(object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                // The target frame comes from the Tag of an item named Context, otherwise from the
                // selection.
                ToolStripMenuItem senderTsmi = sender as ToolStripMenuItem;
                TransducerFrame transducerFrame = null;
                if (senderTsmi.Name.Equals("Context"))
                {
                    transducerFrame = senderTsmi.Tag as TransducerFrame;
                }
                else
                {
                    transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                }

                TextWriter output = null;
                try
                {

                    LibraryCommandLineArguments key = Singleton<LibraryCommandLineArguments>.Instance;
                    // In launched mode the configuration goes to FPATSaveTariffFileName without a
                    // dialog, a PDF is published, a confirmation is shown and the application is
                    // asked to exit.
                    if (key.FISPATLaunchCorrectly)
                    {
                        output = new StreamWriter(key.FPATSaveTariffFileName);
                        // openConfigurationBgw_DoWork reads files back with a serializer for this
                        // same type, so both sides must stay in step.
                        XmlSerializer serializer = new XmlSerializer(typeof(ProTransducer));
                        serializer.Serialize(output, transducerFrame.Transducer);
                        PublishReport(key.FPATSaveTariffFileName, transducerFrame.Transducer);
                        MessageBox.Show("File saved successfully");
                        // Application.Exit returns rather than ending the process at once, so the
                        // finally block still closes the writer.
                        Application.Exit();
                    }
                    else
                    {
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            output = new StreamWriter(saveFileDialog1.FileName);
                            XmlSerializer serializer = new XmlSerializer(typeof(ProTransducer));
                            serializer.Serialize(output, transducerFrame.Transducer);
                            PublishReport(saveFileDialog1.FileName, transducerFrame.Transducer);
                        }
                    }                                               
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // Closing in finally releases the file even when serialization throws, though
                    // a partly written file can remain.
                    if (output != null)
                    {
                        output.Close();
                    }
                }
            }
        }

        // Only called once when plug-ins are being loaded from file.
        public override void AddChilds(XmlNodeList nodes)
        {
            // Each XML node becomes one TransducerFrame under this frame's tree node with the same
            // setup as addTransducer_Click; a failing node is rethrown, so the nodes after it are
            // not loaded.
            LogDebugString(FormatLogMessage("Adding childs in ValneVik.", new StackFrame(true)));

            foreach (XmlNode node in nodes)
            {
                try {
                    TransducerFrame transducerFrame = new TransducerFrame(node, this);
                    this.AddDynamicChildPlugIn(transducerFrame, this.treeNode);
                    transducerFrame.AddRemoveConditionalFrames();
                    transducerFrame.AddRemoveInternalFrames();
                    (transducerFrame).StatusPanel = this.StatusPanel;
                }
                catch
                {
                    throw;
                }
            }

            LogDebugString(FormatLogMessage("Finished adding childs in ValneVik.", new StackFrame(true)));
        }
        public override void SetLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            // An unsupported culture sets DefaultLanguage on the base, while Helpers.ApplyCulture
            // below still receives the requested culture.
            if (this.SupportsLanguage(cultureInfo))
            {
                base.SetLanguage(cultureInfo);
            }
            else
            {
                base.SetLanguage(ValneVik.Properties.Settings.Default.DefaultLanguage);
            }
            SuspendLayout();

            Helpers.ApplyCulture(this, cultureInfo);

            // Menu texts are reread from menuStringList after the culture is applied, so the index
            // mapping must match the resource order; the reset transducer text comes from
            // Resources instead.
            this._addTransducerContextTsmi.Text = this.menuStringList.Items[0];
            this._openTransducerConfigTsmi.Text = this.menuStringList.Items[6];
            this._saveTransducerConfigTsmi.Text = this.menuStringList.Items[7];

            this._addTransducerTsmi.Text = this.menuStringList.Items[0];
            this._removeTransducerTsmi.Text = this.menuStringList.Items[1];
            this._connectTsmi.Text = this.menuStringList.Items[2];
            this._disconnectTsmi.Text = this.menuStringList.Items[3];

            this._printTsmi.Text = this.menuStringList.Items[4];

            this._transducerInfoTsmi.Text = this.menuStringList.Items[5];
            this._transducerConfigSummaryTsmi.Text = this.menuStringList.Items[8];
            this._transducerLabelTsmi.Text = this.menuStringList.Items[16];

            // Items 12 and 13 are format strings whose {0} slot takes ProductName.
            this._settingsTsmi.Text = string.Format(this.menuStringList.Items[13], ProductName);

            this._resetMDValuesTsmi.Text = this.menuStringList.Items[18];

            this._aboutTsmi.Text = string.Format(this.menuStringList.Items[12], ProductName);

            // Dev only.
            this._enterBootloaderTsmi.Text = this.menuStringList.Items[9];
            this._resetTransducerTsmi.Text = Properties.Resources.ResetTransducer;

            this._uploadFirmwareTsmi.Text = this.menuStringList.Items[14];

            this._changePasswordTsmi.Text = this.menuStringList.Items[15];

            this._zeroLogsTsmi.Text = this.menuStringList.Items[10];

            // ToolStrip Items
            this._connectToolStripTsmi.Text = this.menuStringList.Items[2];
            this._disconnectToolStripTsmi.Text = this.menuStringList.Items[3];
            this._printToolStripTsmi.Text = this.menuStringList.Items[4];

            ResumeLayout();

        }
        /// <summary>
        /// Base data is written first; the foreach casts each list item to TransducerFrame, which
        /// throws InvalidCastException for any other item type. Each frame is wrapped in its own
        /// ConfiguredPlugIn element.
        /// </summary>
        public override void WritePersistData(XmlWriter writer)
        {
            base.WritePersistData(writer);
            foreach (TransducerFrame transducerFrame in this.childFramesLB.Items)
            {
                writer.WriteStartElement("ConfiguredPlugIn");
                (transducerFrame).WritePersistData(writer);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Walks up parent nodes until a Tag is a TransducerFrame, so any descendant of a
        /// transducer resolves to it; stepping past the root returns null. For example, a reading
        /// frame two levels below a transducer returns that transducer.
        /// </summary>
        internal static TransducerFrame GetTransducerFrame(TreeNode treeNode)
        {
            if (treeNode != null && treeNode.Tag is TransducerFrame)
            {
                return (TransducerFrame)treeNode.Tag;
            }
            else if (treeNode != null)
            {
                return GetTransducerFrame(treeNode.Parent);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Looks only at direct children, not deeper levels; a null node throws on treeNode.Nodes.
        /// </summary>
        internal static List<TransducerFrame> GetTransducerFrames(TreeNode treeNode)
        {
            List<TransducerFrame> transducerFrames = new List<TransducerFrame>();
            foreach (TreeNode childTreeNode in treeNode.Nodes)
            {
                if (childTreeNode.Tag is TransducerFrame)
                {
                    transducerFrames.Add((TransducerFrame)childTreeNode.Tag);
                }
            }
            return transducerFrames;
        }

        /// <summary>
        /// Expects a transducer node's parent to be tagged with its MainFrame; returns null when no
        /// transducer is found or the parent Tag is something else.
        /// </summary>
        internal static MainFrame GetMainFrame(TreeNode treeNode)
        {
            TransducerFrame transducerFrame = MainFrame.GetTransducerFrame(treeNode);
            if (transducerFrame != null)
            {
                return transducerFrame.treeNode.Parent.Tag as MainFrame;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The selected node's Tag must be a Control or the cast throws. The transducer's tree text
        /// is refreshed from its ToString, then Visible is toggled off and on to redraw the
        /// selected plug-in and fire its VisibleChanged handlers.
        /// </summary>
        private void ReDrawSelectedPlugIn()
        {
            Control selectedPlugIn = (Control)this.treeNode.TreeView.SelectedNode.Tag;
            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
            if (transducerFrame != null)
            {
                transducerFrame.treeNode.Text = transducerFrame.ToString();
                this.RenameChildPlugIn(transducerFrame);
            }
            selectedPlugIn.Visible = false;
            selectedPlugIn.Visible = true;
        }

        private void connectTransducer_Click(object sender, System.EventArgs e)
        {
            try
            {
                TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                if (transducerFrame != null)
                {                                        
                    ConnectForm connectForm = new ConnectForm(transducerFrame);
                    if (connectForm.ShowDialog() == DialogResult.OK)
                    {
                        // Both versions are cut to major.minor, for example app 1.4 against meter
                        // firmware 1.3, so build and revision never cause a conflict.
                        Version appVersion = GetProductVersion(2);
                        Version meterVersion = transducerFrame.Transducer.InternalsReader.FirmwareVersion.GetVersion(2);
                        
                        //added because independent measuring,virtual breakpoints,Aux Variants and other new functionalties present only after the firware version 1.1 and 1.2
                        //and it is not backward compatible
                        Evnevio.EvviFen.Common.Capabilities.IndependantMeasuring = false;
                        Evnevio.EvviFen.Common.Capabilities.VirtualBreakpoints = false;
                        Evnevio.EvviFen.Common.Capabilities.AuxVariants = false;
                        Evnevio.EvviFen.Common.Capabilities.MDExportImport = false;
                        // Static capability flags are cleared and then set by firmware threshold:
                        // 1.1 gives MDExportImport, 1.2 adds VirtualBreakpoints, 1.3 or later
                        // gives all four, and below 1.1 none.
                        if (meterVersion >= new Version("1.3"))
                        {
                            Evnevio.EvviFen.Common.Capabilities.IndependantMeasuring = true;
                            Evnevio.EvviFen.Common.Capabilities.AuxVariants = true;
                        }
                        if (meterVersion >= new Version("1.2"))
                        {
                            Evnevio.EvviFen.Common.Capabilities.VirtualBreakpoints = true;
                        }
                        if (meterVersion >= new Version("1.1"))
                        {
                            Evnevio.EvviFen.Common.Capabilities.MDExportImport = true;
                        }

                        // Firmware newer than the app is refused for non-internal versions, for
                        // example app 1.2 with meter 1.3; the transducer is disconnected and the
                        // checks below still run.
                        if (appVersion < meterVersion &&
                            ProgramVersion != ProgramVersions.InternalVersion)
                        {
                            string message = string.Format(Properties.Resources.VersionConflictMessage, meterVersion, appVersion);
                            MessageForm msgForm = new MessageForm(Properties.Resources.VersionConflictCaption, message, MessagePicture.Error, MessageFormButtons.Ok);
                            msgForm.ShowDialog();
                            transducerFrame.Transducer.DisConnect();
                        }

                        // After SanityCheck the calibration and hardware flags choose one of four
                        // branches; only non-internal versions see a dialog, and failure branches
                        // set ClingyErrorMessage, the calibration-only branch just when analogue
                        // outputs exist.
                        transducerFrame.Transducer.SanityCheck();
                        if (!transducerFrame.Transducer.IsCalibrated && !transducerFrame.Transducer.HasHardwareConfiguration)
                        {
                            if (ProgramVersion != ProgramVersions.InternalVersion)
                            {
                                StringBuilder stringBuilder = new StringBuilder(Properties.Resources.CalibrationFailureMessage);
                                stringBuilder.Append("\n\n");
                                stringBuilder.Append(Properties.Resources.HardwareFailureMessage);
                                RichTextMessageForm msgForm = new RichTextMessageForm(Properties.Resources.InitializationFailureCaption, stringBuilder.ToString(), MessagePicture.Error, MessageFormButtons.Ok);
                                msgForm.AddText("\n\n" + Properties.Resources.ContactSupportMessage);
                                msgForm.ShowDialog();
                            }

                            transducerFrame.ClingyErrorMessage = Properties.Resources.InitializationFailureCaption + ".";
                            transducerFrame.SetInstanceParameters();
                        }
                        else if (!transducerFrame.Transducer.IsCalibrated)
                        {
                            if (ProgramVersion != ProgramVersions.InternalVersion)
                            {
                                RichTextMessageForm msgForm = new RichTextMessageForm(Properties.Resources.CalibrationFailureCaption, Properties.Resources.CalibrationFailureMessage, MessagePicture.Error, MessageFormButtons.Ok);
                                msgForm.AddText("\n\n" + Properties.Resources.ContactSupportMessage);
                                msgForm.ShowDialog();
                            }

                            // Missing calibration is flagged on the frame only when analogue
                            // outputs are configured; otherwise the dialog, if shown, is the only
                            // notice.
                            if (transducerFrame.Transducer.AnalogueOutputConfig.AnalogueOutput != null && transducerFrame.Transducer.AnalogueOutputConfig.AnalogueOutput.Count > 0)
                            {
                                @transducerFrame.ClingyErrorMessage = Properties.Resources.CalibrationFailureCaption + ".";
                            }
                            transducerFrame.SetInstanceParameters();
                        }
                        else if (!transducerFrame.Transducer.HasHardwareConfiguration)
                        {
                            if (ProgramVersion != ProgramVersions.InternalVersion)
                            {
                                RichTextMessageForm msgForm = new RichTextMessageForm(Properties.Resources.HardwareFailureCaption, Properties.Resources.HardwareFailureMessage, MessagePicture.Error, MessageFormButtons.Ok);
                                msgForm.AddText("\n\n" + Properties.Resources.ContactSupportMessage);
                                msgForm.ShowDialog();
                            }
                            transducerFrame.ClingyErrorMessage = Properties.Resources.HardwareFailureCaption + ".";
                            transducerFrame.SetInstanceParameters();
                        }
                        else
                        {
                            // A calibrated transducer with hardware configuration clears any
                            // earlier sticky message.
                            transducerFrame.ClingyErrorMessage = string.Empty;
                        }

                        // Without write permission the connection remains and the error label
                        // reports read-only use.
                        if (!transducerFrame.Transducer.CanCommitChanges)
                        {
                            MessageForm msgForm = new MessageForm(Properties.Resources.PasswordErrorCaption, Properties.Resources.PasswordErrorMessage, MessagePicture.Info, MessageFormButtons.Ok);
                            msgForm.ShowDialog();
                            this.SetErrorLabelText(Properties.Resources.ReadOnlyMessage);
                        }

                        // GetValue returns text, so it is compared with "True". The log name is
                        // the serial number plus the port, for example "12345(COM3).log". If the
                        // serial number is 0, the name is "ValneVik (COM3).log".
                        if (transducerFrame.Transducer.GetValue(TransducerValue.Trace).Equals("True") && transducerFrame.Transducer.IsConnected)
                        {
                            // Serial number 0 falls back to the generic name; otherwise the serial
                            // number and port form the name.
                            string fileName = "ValneVik (" + transducerFrame.Transducer.Port + ").log";
                            if (transducerFrame.Transducer.SerialNumber != 0)
                            {
                                fileName = transducerFrame.Transducer.SerialNumber.ToString() + "(" + transducerFrame.Transducer.Port + ").log";
                            }

                            // The trace logger joins the shared static driver at Information
                            // level, so it also gets every other Information message logged while
                            // it is attached.
                            _logDriver.AddLogger(new FileLogger(fileName, LoggingLevels.Information, true));
                        }
                    }
                    // Checked outside the dialog branch, so after a cancelled dialog an already
                    // connected transducer is refreshed the same way; a transducer dropped for a
                    // version conflict skips these steps.
                    if (transducerFrame.Transducer.IsConnected)
                    {
                        transducerFrame.ContextMenuStripItem.Items["Reset"].Enabled = false;
                        transducerFrame.VisibleConnectionStatus = VisibleConnectionStatus.Connected;
                        this.SetPictureLabel(Properties.Resources.ConnectedLED);

                        // Let anyone that's interested know a transducer was connected.
                        OnTransducerConnected();
                    }
                    // Conditional frames, instance parameters and redraw follow every click that
                    // found a transducer frame, connected or not.
                    transducerFrame.AddRemoveConditionalFrames();
                    transducerFrame.SetInstanceParameters();
                    this.ReDrawSelectedPlugIn();
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the dialogs, version checks or the transducer, is shown in a
                // message box instead of leaving the handler.
                MessageBox.Show(string.Format("Caught the following exception, {0}.", ex.Message));
            }
        }

        // We need to disconnect manually if no parent
        // frames are connected for some reason.
        internal void DoDisconnectTransducer()
        {
            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
            if (transducerFrame != null)
            {
                // Disconnect errors are dropped; the IsConnected check below decides whether the
                // UI shows the disconnected state.
                try
                {
                    transducerFrame.Transducer.DisConnect();
                    this.ClearErrorLabelText();
                }
                catch { }

                // This is the main frame's override, so the sticky label, version label and menu
                // state are refreshed.
                this.SetInstanceParameters();
                if (!transducerFrame.Transducer.IsConnected)
                {
                    transducerFrame.ContextMenuStripItem.Items["Reset"].Enabled = true;
                    transducerFrame.VisibleConnectionStatus = VisibleConnectionStatus.Disconnected;
                    this.SetPictureLabel(Properties.Resources.DisconnectedLED);
                }
                transducerFrame.AddRemoveConditionalFrames();
                this.ReDrawSelectedPlugIn();
            }
            else
            {
                // With no transducer frame above the selection, only direct children of the
                // selected node are searched and the first connected one is disconnected; no UI
                // state is refreshed on this path.
                List<TransducerFrame> transducerFrames = GetTransducerFrames(this.treeNode.TreeView.SelectedNode);

                // If there are no child transducer frames, we have nothing to do.
                if (transducerFrames.Count == 0)
                {
                    return;
                }

                // Find the first one that is connected and disconnect it.
                foreach (TransducerFrame tf in transducerFrames)
                {
                    if (tf.Transducer.IsConnected)
                    {
                        tf.Transducer.DisConnect();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Only OK proceeds; the sticky error label is cleared after the disconnect.
        /// </summary>
        private void disconnectTransducer_Click(object sender, System.EventArgs e)
        {
            DisconnectForm dcForm = new DisconnectForm();
            if (dcForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            DoDisconnectTransducer();
            this.ClearClingyErrorLabelText();
        }
        private void print_Click(object sender, System.EventArgs e)
        {
            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
            // Only IPrinting nodes that are instant-values or output-values reading frames print;
            // any other IPrinting node returns without output.
            if (this.treeNode.TreeView.SelectedNode.Tag is IPrinting)
            {
                LocalReport localReport = new LocalReport();
                string assemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // Cuts at the last backslash to get the assembly folder, so C:\App\ValneVik.dll
                // gives C:\App, and the .rdlc files are read from its Reports subfolder.
                assemblyPath = assemblyPath.Substring(0, assemblyPath.LastIndexOf("\\"));
                if (this.treeNode.TreeView.SelectedNode.Tag is InstantValuesReadingFrame)
                {
                    localReport.ReportPath = assemblyPath + "\\Reports\\InstantValues.rdlc";
                }
                else if (this.treeNode.TreeView.SelectedNode.Tag is OutputValuesReadingFrame)
                {
                    localReport.ReportPath = assemblyPath + "\\Reports\\OutputValues.rdlc";
                }
                else
                {
                    return;
                }
                // External images and the sandbox AppDomain are set before the frame adds its
                // parameters, and the prepared report is then handed to PrintHelper.
                localReport.EnableExternalImages = true;
                localReport.ExecuteReportInSandboxAppDomain();
                (this.treeNode.TreeView.SelectedNode.Tag as IPrinting).DoAddPrintParameters(localReport);
                PrintHelper printHelper = new PrintHelper(localReport);
            }
        }
        private void reportView_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                // The clicked item's Tag is the ReportViewerFrame to fill; the summary and label
                // items choose the caption and the .rdlc file.
                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                bool discreteTransducer = false;

                string assemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                StringBuilder reportPath = new StringBuilder();
                reportPath.Append(assemblyPath.Substring(0, assemblyPath.LastIndexOf("\\")));
                reportPath.Append("\\Reports\\");

                ReportViewerFrame reportViewerFrame = (tsmi.Tag as ReportViewerFrame);
                if (tsmi == this._transducerConfigSummaryTsmi)
                {
                    reportViewerFrame.Caption = reportsStringList.Items[0];
                    reportPath.Append("ConfigurationSummary.rdlc");
                }
                else if (tsmi == this._transducerLabelTsmi)
                {
                    TransducerFrame labelTransducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                    
                    reportViewerFrame.Caption = reportsStringList.Items[1];

                    InternalsReader internalsReader = labelTransducerFrame.Transducer.InternalsReader;
                    // Product types DPT and STK use TransducerLabel.rdlc; any other type uses
                    // TransducerLabel_DT.rdlc and leads to the info frame's discrete lock at the
                    // end.
                    if (internalsReader.ProductType.ProductType == "DPT" || internalsReader.ProductType.ProductType == "STK")
                    {                        
                        reportPath.Append("TransducerLabel.rdlc");
                    }
                    else
                    {                      
                        reportPath.Append("TransducerLabel_DT.rdlc");
                        discreteTransducer = true;
                    }
                }

                reportViewerFrame.Dock = System.Windows.Forms.DockStyle.Fill;
                reportViewerFrame.CurrentReportPath = reportPath.ToString();

                List<ReportParameter> reportParameters = new List<ReportParameter>();
                reportParameters.Add(new ReportParameter("Caption", reportViewerFrame.Caption));
                // The caption parameter is set before the transducer check, so a click with no
                // transducer still updates it and then returns.
                reportViewerFrame.LocalReport.SetParameters(reportParameters);

                TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                if (transducerFrame == null)
                {
                    return;
                }

                (transducerFrame as IPrinting).DoAddPrintParameters(reportViewerFrame.LocalReport);
                ((IPrinting)this._transducerInfoFrame).DoAddPrintParameters(reportViewerFrame.LocalReport);

                // The base menu handler runs only after both frames have added their print
                // parameters, and Lock_DiscreteTransducer runs after it.
                this.menu_Click(sender, e);

                if (discreteTransducer)
                {
                    this._transducerInfoFrame.Lock_DiscreteTransducer();
                }
            }
        }
        /// <summary>
        /// Base state first, then the sticky error label and version label, and menu enabling last
        /// so it sees the updated state.
        /// </summary>
        public override void SetInstanceParameters()
        {
            base.SetInstanceParameters();
            base.SetClingyErrorLabelText(base.ClingyErrorMessage);
            base.ClearVersionLabelText();
            this.EnableMenuItems();
        }

        private void changeLoggingLevelTsmi_Click(object sender, EventArgs e)
        {
            LoggingLevelForm llf = new LoggingLevelForm();
            llf.ShowDialog();
        }

        /// <summary>
        /// Reruns EnableMenuItems with the list box layout suspended, so the list is laid out once
        /// afterwards.
        /// </summary>
        private void internalFramesTsmi_Click(object sender, EventArgs e)
        {
            this.childFramesLB.SuspendLayout();
            this.EnableMenuItems();
            this.childFramesLB.ResumeLayout();
        }

        private void aboutTsmi_Click(object sender, System.EventArgs e)
        {
            // If Branding\PlugInBranding.xml exists beside the assembly, the first CompanyName
            // element's text replaces the CompanyName setting in memory before the About box
            // opens; it is not saved here, and load errors are dropped.
            string s = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            s = Path.Combine(s, "Branding");
            s = Path.Combine(s, "PlugInBranding.xml");
            if (File.Exists(s))
            {
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // A null resolver keeps the document from loading external entities or DTDs.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(s);

                    XmlNode xmlNode = xmlDoc.SelectSingleNode("//CompanyName");
                    if (xmlNode != null)
                    {
                        ValneVik.Properties.Settings.Default.CompanyName = xmlNode.InnerText;
                    }
                }
                catch { }
            }

            AboutBoxForm abf = new AboutBoxForm();
            abf.ShowDialog();
        }

        private void settingsTsmi_Click(object sender, EventArgs e)
        {
            SettingsForm sf = new SettingsForm();
            // The selected plug-in is redrawn only when the settings are confirmed.
            if (sf.ShowDialog() == DialogResult.OK)
                this.ReDrawSelectedPlugIn();
        }

        private void changePasswordTsmi_Click(object sender, EventArgs e)
        {
            // Opens the password form for the transducer at or above the selection; with none,
            // nothing happens.
            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
            if (transducerFrame != null)
            {
                ChangePasswordForm cpf = new ChangePasswordForm(transducerFrame);
                cpf.ShowDialog();
            }
        }

        private void enterBootloaderTsmi_Click(object sender, EventArgs e)
        {
            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
            if (transducerFrame != null)
            {
                // Success and failure show messageSL items 1 and 2 under caption 0;
                // SetInstanceParameters then refreshes menu state after the command.
                if (transducerFrame.Transducer.EnterBootloader().Success())
                {
                    MessageBox.Show(this.messageSL.Items[1], this.messageSL.Items[0], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this.messageSL.Items[2], this.messageSL.Items[0], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                this.SetInstanceParameters();
            }
        }

        private void resetTransducerTsmi_Click(object sender, EventArgs e)
        {
            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
            if (transducerFrame != null)
            {
                // Texts come from Resources rather than messageSL; menu state is refreshed
                // afterwards as for the bootloader.
                if (transducerFrame.Transducer.ResetTransducer().Success())
                {
                    MessageBox.Show(Properties.Resources.ResetTransducerSuccess, Properties.Resources.ResetTransducerCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ResetTransducerFailure, Properties.Resources.ResetTransducerCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                this.SetInstanceParameters();
            }
        }

        private void zeroEventLogTsmi_Click(object sender, EventArgs e)
        {
            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
            if (transducerFrame != null)
            {
                // Items 4 and 5 under caption 3; unlike the bootloader and reset handlers, no
                // SetInstanceParameters follows.
                if (transducerFrame.Transducer.ZeroEventlog().Success())
                {
                    MessageBox.Show(this.messageSL.Items[4], this.messageSL.Items[3], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this.messageSL.Items[5], this.messageSL.Items[3], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void resetMDValuesTsmi_Click(object sender, EventArgs e)
        {
            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
            if (transducerFrame != null)
            {
                // Items 7 and 8 under caption 6; menu state is not refreshed afterwards.
                if(transducerFrame.Transducer.ResetMDValues().Success())
                {
                    MessageBox.Show(this.messageSL.Items[7], this.messageSL.Items[6], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this.messageSL.Items[8], this.messageSL.Items[6], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        public string GetProductName()
        {
            return ProductName;
        }

        /// <summary>
        /// Three fields, matching ProductVersionPT.
        /// </summary>
        public Version GetProductVersion()
        {
            return GetProductVersion(3);
        }

        /// <summary>
        /// The customer version adds no label text; any value other than the three known versions
        /// reports an invalid license.
        /// </summary>
        public string GetProgramVersion()
        {
            switch (_programVersion)
            {
                case ProgramVersions.DemoVersion:
                    return Properties.Resources.DemoVersion;
                case ProgramVersions.CustomerVersion:
                    return string.Empty;
                case ProgramVersions.InternalVersion:
                    return Properties.Resources.InternalVersion;
                default:
                    return Properties.Resources.InvalidLicense;
            }
        }

        /// <summary>
        /// Repositions both pictures on every paint: the transducer picture sits 3 pixels inside
        /// the bottom-right corner, the logo 43 pixels from the right and 102 from the bottom. A
        /// 600 by 400 frame with a 100 by 50 logo puts the logo at (457, 248).
        /// </summary>
        private void MainFrame_Paint(object sender, PaintEventArgs e)
        {
            transducerPbx.Location = new Point(this.Width - transducerPbx.Size.Width - 3, this.Height - transducerPbx.Size.Height - 3);

            int newX = this.Width - logoPbx.Size.Width - 43;
            int newY = this.Height - logoPbx.Size.Height - 102;

            logoPbx.Location = new Point(newX, newY);
        }

        private void openConfigurationBgw_DoWork(object sender, DoWorkEventArgs e)
        {
            List<object> args = (List<object>)e.Argument;
            // The UI thread's cultures are applied first so resource strings in progress and
            // dialogs match the UI.
            Thread.CurrentThread.CurrentCulture = (CultureInfo)args[2];
            Thread.CurrentThread.CurrentUICulture = (CultureInfo)args[3];

            // The only report with status text; later reports pass 10 without text, and
            // openConfigurationBgw_ProgressChanged forwards each value to
            // ReportProgressChangePercent.
            openConfigurationBgw.ReportProgress(0, ValneVik.Properties.Resources.LoadingConfiguration);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // The file is read twice: here as an XmlDocument for the root Transducer element's
            // AssemblyVersion and ConfigurationVersion attributes, later through XmlSerializer. A
            // missing root or attribute throws before the try block and ends the work.
            xmlDoc.Load((string)args[0]);
            XmlNode transducerNode = xmlDoc.SelectSingleNode("/Transducer");
            XmlAttributeCollection xmlAttributes = transducerNode.Attributes;

            // Only compare the major and minor figures
            int count = 2;

            Version configurationAppVersion = new Version(xmlAttributes["AssemblyVersion"].Value);
            Version confVersion = new Version(configurationAppVersion.ToString(count));

            Version configurationFwVersion = new Version(xmlAttributes["ConfigurationVersion"].Value);
            Version confFwVersion = new Version(configurationFwVersion.ToString(count));

            TransducerFrame transducerFrame = (TransducerFrame)args[1];
            Version appVersion = GetProductVersion(count);
            Version meterFwVersion = new Version(transducerFrame.Transducer.ConfigurationVersion.ToString(count));


            // Any major.minor mismatch of app or firmware version shows one warning listing each
            // difference; a file saved with app 1.3 opened in app 1.4 adds the text for an older
            // file version.
            if (confVersion != appVersion || confFwVersion != meterFwVersion)
            {
                RichTextMessageForm msgForm = new RichTextMessageForm(ValneVik.Properties.Resources.VersionConflictCaption, ValneVik.Properties.Resources.ConfAppOrFWConflictMessage, MessagePicture.Warning, MessageFormButtons.Ok);
                int compared;
                compared = confVersion.CompareTo(appVersion);
                if (compared < 0)
                {
                    msgForm.AddText("\n\n");
                    msgForm.AddText(string.Format(ValneVik.Properties.Resources.ConfFileAppVersionLessThanAppVersion, confVersion, appVersion));
                }
                else if (compared > 0)
                {
                    msgForm.AddText("\n\n");
                    msgForm.AddText(string.Format(ValneVik.Properties.Resources.ConfFileAppVersionGreaterThanAppVersion, confVersion, appVersion));
                }

                compared = confFwVersion.CompareTo(meterFwVersion);
                if (compared < 0)
                {
                    msgForm.AddText("\n\n");
                    msgForm.AddText(string.Format(ValneVik.Properties.Resources.ConfFileFWVersionLessThanMeterFWVersion, confFwVersion, meterFwVersion));
                }
                else if (compared > 0)
                {
                    // For a file with a newer firmware version, a meter below 1.3 without
                    // independent measuring aborts the load only when the file's
                    // InputConfig/MeasuringMethod is Independent; otherwise no firmware text is
                    // added and loading goes on. That node must exist or the lookup throws.
                    if (!Capabilities.IndependantMeasuring && meterFwVersion < new Version("1.3"))
                    {
                        if (transducerNode.SelectSingleNode("InputConfig/MeasuringMethod").InnerText.Equals("Independent"))
                        {
                            msgForm.AddText("\n\n");
                            msgForm.AddText(string.Format(ValneVik.Properties.Resources.MeasuringMethodNotSupported, "Independent", meterFwVersion));
                            msgForm.ShowDialog();
                            return;
                        }

                    }
                    else
                    {
                        msgForm.AddText("\n\n");
                        msgForm.AddText(string.Format(ValneVik.Properties.Resources.ConfFileFWVersionGreaterThanMeterFWVersion, confFwVersion, meterFwVersion));
                    }
                }
                msgForm.ShowDialog();
            }

            // Opened again for deserialization; the finally block closes it whether or not the
            // steps inside succeed.
            FileStream fs = new FileStream((string)args[0], FileMode.Open);
            openConfigurationBgw.ReportProgress(10);

            try
            {

                XmlSerializer serializer = new XmlSerializer(typeof(ProTransducer));
                openConfigurationBgw.ReportProgress(10);

                ProTransducer tempTransducer = new ProTransducer();
                openConfigurationBgw.ReportProgress(10);

                // The deserialized object replaces the empty one created just before.
                tempTransducer = (ProTransducer)serializer.Deserialize(fs);
                openConfigurationBgw.ReportProgress(10);


                Version transducerAssemblyVersion = new Version(transducerFrame.Transducer.AssemblyVersion);
                Version tempTransducerAssemblyVersion = new Version(tempTransducer.AssemblyVersion);
                // The file's assembly version must not be newer than the live transducer's;
                // otherwise nothing is copied and the work ends with no message.
                if (transducerAssemblyVersion >= tempTransducerAssemblyVersion)
                {

                    if (transducerFrame.Transducer.IsConnected)
                    {
                        // Compared with the != operator of the InternalsReader type; a difference
                        // shows the analogue range labels side by side and aborts the load.
                        if (transducerFrame.Transducer.InternalsReader != tempTransducer.InternalsReader)
                        {
                            RichTextMessageForm msgForm = new RichTextMessageForm(Properties.Resources.ConfigurationErrorCaption,
                                string.Format("{0}\n", Properties.Resources.ConfigurationErrorMessage1), MessagePicture.Info, MessageFormButtons.Ok);
                            msgForm.AddText(string.Format("{0}\n\n", Properties.Resources.ConfigurationErrorMessage2));

                            string productList = string.Format("\t{0}\t{1}\n", Properties.Resources.ConfigurationMessage1, Properties.Resources.ConfigurationMessage2);

                            int channels = transducerFrame.Transducer.InternalsReader.AnalogueHardwareConfiguration.NumberOfOutputs;
                            int tempChannels = tempTransducer.InternalsReader.AnalogueHardwareConfiguration.NumberOfOutputs;
                            // One row per output of the connected transducer, labelled A1, A2 and
                            // on; with 3 live outputs and 2 in the file, row A3 shows NA in the
                            // file column.
                            for (int i = 0; i < channels; i++)
                            {
                                string c1 = "NA";
                                string c2 = "NA";
                                if (i < channels)
                                {
                                    c1 = transducerFrame.Transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[i].RangeLabel;
                                }
                                if (i < tempChannels)
                                {
                                    c2 = tempTransducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[i].RangeLabel;
                                }

                                productList += string.Format("A{0}\t{1}\t\t{2}\n", i + 1, c1, c2);
                            }
                            msgForm.AddText(productList);
                            // The dialog grows by 40 pixels and is then held at that size.
                            msgForm.Height += 40;
                            msgForm.MinimumSize = msgForm.Size;
                            msgForm.MaximumSize = msgForm.Size;
                            msgForm.ShowDialog();
                            return;
                        }
                        else
                        {
                            // Matching internals clear the flag, so the assignment below leaves
                            // UpdateCustomerSerialNumber false.
                            _updateCustomerSerialNumber = false;
                        }
                    }

                    // Order matters: the live transducer takes the file's values, child frames
                    // refresh from them, the flag is set, and only then are changes committed.
                    transducerFrame.Transducer.CopyFrom(tempTransducer);
                    openConfigurationBgw.ReportProgress(10);
                    transducerFrame.UpdateChildFrames();
                    openConfigurationBgw.ReportProgress(10);

                    // Set the update flag. This configuration could easily be coming from a different meter.
                    transducerFrame.Transducer.GeneralConfig.UpdateCustomerSerialNumber = this._updateCustomerSerialNumber;

                    transducerFrame.Transducer.CommitCanges(false);
                    openConfigurationBgw.ReportProgress(10);

                    return;
                }


            }
            catch (Exception ex)
            {
                // Errors while deserializing or copying are caught and dropped; the user gets no
                // message and openConfigurationBgw_RunWorkerCompleted cleans up as usual.
                string message = ex.Message;
            }
            finally
            {
                fs.Close();
                openConfigurationBgw.ReportProgress(10);
            }
        }

        private void openConfigurationBgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread; a string UserState updates the status label, and each report,
            // the text-bearing 0 included, passes its percentage on.
            if (e.UserState != null)
            {
                string status = (string)e.UserState;
                this.SetStatusLabelText(status);
            }
            this.ReportProgressChangePercent(e.ProgressPercentage);
        }

        private void openConfigurationBgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restores the cursor and clears progress and status whether the load succeeded,
            // returned early or failed.
            Cursor.Current = Cursors.Default;
            Application.UseWaitCursor = false;
            this.ReDrawSelectedPlugIn();
            this.InitializeProgressBar();
            this.ClearStatusLabelText();
        }

        private void MainFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Clears the picture label each time this frame turns visible, including the Visible
            // toggle in ReDrawSelectedPlugIn when this frame is the selected plug-in.
            if (this.Visible)
            {
                this.ClearPictureLabel();
            }
        }
    }
}
