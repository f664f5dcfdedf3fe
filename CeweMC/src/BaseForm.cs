/*
 * Hosts plug-in configuration screens in one window. Main allows a single running copy through a
 * machine-wide named mutex, handles two special arguments and runs BaseForm. The BaseForm
 * constructor reads the command line to pick standalone or launched mode, builds the licence from
 * app settings or through DesktopAgent, shows the splash and starts logging. BaseForm_Load reads a
 * saved XML file to restore the language and load each plug-in assembly as a root node of
 * treeView, and BaseForm_FormClosing writes both back. _handledPlugIns must stay in the same order
 * as treeView.Nodes, and selectedProduct must be set before each AddPlugIn call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

using Evnevio.Logging;
using ESL.Hawk;
using VelriNex;
using ObteVan;
using System.Xml.Linq;
using System.Drawing.Drawing2D;
using CommandLineLib;
namespace CeweMC
{
    public class BaseForm : Form
    {
        /// <summary>
        /// Used as the window title, as the log sub-folder name in InitializeLogComponent and as
        /// BaseListboxFrame.BaseProductName when the program starts with no arguments;
        /// ChangeFormLanguage appends the localized title after it.
        /// </summary>
        internal const string ProductName = "ConfigView";
        /// <summary>
        /// Handed only to the DesktopAgent constructor, together with the product code and name
        /// chosen from the command line.
        /// </summary>
        private const string webServiceAddress = @"http://licensing.example/webservice/netwindow.asmx";
        /// <summary>
        /// Base product code for launched mode. BaseForm_Load and BaseForm_FormClosing compare
        /// against it to choose the Grid.xml file in the database folder instead of the Config.xml
        /// under common application data, so both must agree on it.
        /// </summary>
        private const int MCUBEDPRODUCTCODE = 2;
        
        /// <summary>
        /// Kept in a static field so the mutex object stays referenced for the whole
        /// Application.Run call; a second process that opens the same name gets createdNew false
        /// and quits.
        /// </summary>
        private static Mutex mutex;

        /// <summary>
        /// Plug-in currently shown in splitContainer2.Panel2. ShowPlugIn hides the previous one
        /// before replacing it; RemoveChildPlugIn sets it to null when the last node of a
        /// collection goes.
        /// </summary>
        private JalnoDor.CeweMCPlugIn _currentPlugIn;
        /// <summary>
        /// Root plug-in whose menu and toolbar items are merged into the main strips.
        /// treeView_AfterSelect removes its items before another root's items are inserted, so only
        /// one root's items are present at a time.
        /// </summary>
        private JalnoDor.CeweMCPlugIn _basePlugIn;
        private Forms.Splash sp;
        private ESL.Hawk.DesktopAgent _desktopAgent;
        private ESL.Hawk.LicenseInfo _licenseInfo;
        private CeweMC.ProductOptions.SupportedProductsProvider supportedProductProvider;
        private string LaunchProductName = "";
        /// <summary>
        /// Static so the static LogString helpers can reach it. It stays null until the constructor
        /// reaches the logging step, and LogString silently drops every message until then.
        /// </summary>
        private static LogDriver _logDriver = null;

        /// <summary>
        /// Cleared by Main before the form is built when any argument contains NOSPLASH, so the
        /// constructor skips the splash dialog and its timer.
        /// </summary>
        private static bool showSplash = true;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripMenuItem archiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutCeweMCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem swedishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem frenchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spansihToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem germanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addPlugInTsmi;
        private System.Windows.Forms.ToolStripMenuItem removePlugInTsmi;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Timer clockTmr;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.ToolStripMenuItem onTheWebToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onTheWebWindowedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem licenseInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addOnKeysToolStripMenuItem;
        private System.Windows.Forms.Timer Splashtimer;
        private System.Windows.Forms.ToolStripProgressBar progressBarStatus;
        private System.Windows.Forms.ToolStripStatusLabel versionStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel pictureStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel textStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel errorStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel clingyErrorStatusLabel;
        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.ToolStripMenuItem ContentstoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ContentstoolStripSeparator;
        private System.Windows.Forms.ToolStripStatusLabel treeViewAddresslabel;
        private System.Windows.Forms.ToolStripStatusLabel meterstatusdetailsLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripResultStatus;
        private System.Windows.Forms.ToolStripButton btn_ShowHide;

        internal DesktopAgent DesktopAgent
        {
            get
            {
                return _desktopAgent;
            }
        }

        internal LicenseInfo LicenseInfo
        {
            get
            {
                return _licenseInfo;
            }
        }

        internal CeweMC.ProductOptions.SupportedProductsProvider supportedProducts
        {
            get
            {
                return supportedProductProvider;
            }
        }

        /// <summary>
        /// Builds the log folder as the database path for the numbered comm-log folder plus a
        /// backslash and ProductName, then starts a monthly log whose files use the given prefix.
        /// Only the two launched-mode branches of the constructor call it.
        /// </summary>
        private void InitializeLogComponent()
        {
            string folderName = "05-CommLogFolder";
            string strLogFilePath = ObteVan.LibraryRegistery.GetDatabasePath("", folderName) + @"\" + ProductName;
            Spark.Extensions.Logger.Start(
                "ConfigView-",
                Spark.Extensions.LogPeriod.Monthly,
                strLogFilePath,
                true);
        }
        #region ProductGroup
        /// <summary>
        /// Product names of the root plug-ins, appended by AddPlugIn right after each node is added
        /// to treeView, so entry i names treeView.Nodes[i]. Removal code uses one RemovePluginForm
        /// index for both lists, and addPlugInTsmi_Click uses it to refuse a product that is
        /// already loaded.
        /// </summary>
        private List<string> _handledPlugIns = new List<string>();
        /// <summary>
        /// Scratch product name that AddPlugIn reads for the plug-in's caption and records in
        /// _handledPlugIns; callers set it immediately before each AddPlugIn call.
        /// </summary>
        private string selectedProduct = string.Empty;
        /// <summary>
        /// Holds the ProductGroup of the entry being compared while addPlugInTsmi_Click searches
        /// InitialAddProductConfig.xml.
        /// </summary>
        private string selectedXMLProduct = string.Empty;
        #endregion


        /// <summary>
        /// Created with the form and wired up by SetUpPlugIn in the constructor, but never given a
        /// tree node; the web menu handler shows it directly in the right panel.
        /// </summary>
        JalnoDor.BrowserPlugIn _browserPlugin = new JalnoDor.BrowserPlugIn();

        /// <summary>
        /// Expected argument layout: args[1] is a mode tag such as MMM or PAT, args[2] a product
        /// name optionally followed by @ and an item code, and args[3] onward are mode-specific
        /// values. An empty array means standalone mode with product code 12; the if/else chain
        /// below picks one branch, and the licence, menus and supported-products file all follow
        /// from that choice.
        /// </summary>
        public BaseForm(string[] args)
        {
			#region Elite_5000
            // Uninstall request: an argument whose part before the first '=' is /u (any case)
            // starts msiexec /x with the text after '='.
            foreach (string argument in args)
            {
                if (argument.Split(new char[] { '=' })[0].ToLower() == "/u")
                {
                    string productCode = argument.Split(new char[] { '=' })[1];
                    // The product code has its quotes stripped and is then wrapped in a fresh
                    // pair, so /u="code" and /u=code give the same command line.
                    Process.Start(new ProcessStartInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + "/msiexec.exe", "/x \"" + productCode.Replace("\"", string.Empty) + "\""));
                    this.Close();
                    System.Windows.Forms.Application.Exit();
                }
            }
            #endregion
            //Added for LV SO Automation through ConfigView
            if (args.Length == 5 && args[1] == "PAT" && args[3] == "Auto")
            {
                // Batch automation runs only with exactly five arguments, args[1] PAT and args[3]
                // Auto; args[4] is converted to an int and args[2] picks the runner. For the first
                // name group the ConfigurationController singleton performs the batch, and
                // Environment.Exit(-1) then ends the process without the window ever showing.
                if (args[2].ToUpper().Equals("APEX 100") || args[2].ToUpper().Equals("APEX 150") || args[2].ToUpper().Equals("PROMETER 100") || args[2].ToUpper().Equals("APEX 200") || args[2].ToUpper().Contains("SUMMATOR"))
                {
                    CyvoVex.ConfigurationController oConfigurationController = VelriNex.GenricClass.Singleton<CyvoVex.ConfigurationController>.ClearInstance;
                    // Convert.ToInt32 throws on non-numeric text; this branch has no catch of its
                    // own, so the exception leaves the constructor and reaches the catch-all in
                    // Main, which ends the program quietly.
                    VelriNex.GenricClass.Singleton<CyvoVex.ConfigurationController>.Instance.PerformBatchSOAutomation(Convert.ToInt32(args[4]), args[2]);
                    this.Close();
                    Environment.Exit(-1);
                }
                else if (args[2].ToUpper().Equals("LIBERTY 150"))
                {
                    // Any failure in the second runner is swallowed, and construction continues
                    // into the normal launched-mode setup below with the same arguments.
                    try
                    {
                        LibertyMeters.MainFrame oMainFrame = new LibertyMeters.MainFrame();
                        oMainFrame.PerformBatchSOAutomation(Convert.ToInt32(args[4]));
                        this.Close();
                        Environment.Exit(-1);
                    }
                    catch (Exception) { }
                }
            }


       

            System.Windows.Forms.Application.EnableVisualStyles();

            // Must run before the label and menu assignments that follow, because those controls
            // are only created inside InitializeComponent.
            InitializeComponent();
            #region ProductGroup
            // Standalone default; both launched-mode branches replace it with the MMM
            // supported-products resource before it is combined with the executable directory
            // further down.
            string xmlFilePath = Properties.Resources.ConfigViewSupportedProductFile;
            #endregion
            meterstatusdetailsLabel.Visible = false;
            toolStripResultStatus.Text = "";
            versionStatusLabel.Visible = false;  
            try
            {
                #region License
                // Standalone mode builds the licence locally instead of asking DesktopAgent: Brand
                // is parsed from the Brand app setting, Features[0] comes from the ModeFactory
                // setting, and features 1 and 3 to 6 are forced on. A missing or unknown Brand
                // value makes Enum.Parse throw, which skips everything up to the catch at the end
                // of the constructor.
                if (args.Length == 0)
                {
                    JalnoDor.BaseListboxFrame.BaseProductName = ProductName;
                    JalnoDor.BaseListboxFrame.BaseProductCode = 12;
                    JalnoDor.BaseListboxFrame.LaunchedProductName = "";
                    _licenseInfo = new LicenseInfo();
                    _licenseInfo.Brand = (Brand)Enum.Parse(typeof(Brand), ConfigurationManager.AppSettings["Brand"]);
                    _licenseInfo.Success = true;
                    _licenseInfo.Features[0] = Convert.ToBoolean(ConfigurationManager.AppSettings["ModeFactory"]); //Factory Mode 
                    _licenseInfo.Features[1] = true;
                    _licenseInfo.Features[3] = true;
                    _licenseInfo.Features[4] = true;
                    _licenseInfo.Features[5] = true;
                    _licenseInfo.Features[6] = true;
                    
                }
                else if (args.Length >= 3 && args[1] == "MMM" || (args.Length > 3 && args[3].ToString().ToUpper() != "PP" && args[1] != "PAT"))
                {
                    InitializeLogComponent();
                    #region ProductGroup
                    xmlFilePath = Properties.Resources.MMMSupportedProductFile;
                    #endregion
                    
                    JalnoDor.BaseListboxFrame.BaseProductName = "M-Cubed 100";
                    JalnoDor.BaseListboxFrame.BaseProductCode = MCUBEDPRODUCTCODE;
                    JalnoDor.BaseListboxFrame.LaunchedProductName = args[2];

                    // For this fixed group of launched names, args[4] and args[5] are optional
                    // connection and access-level strings that default to empty; the about,
                    // licence, address-label and show/hide controls are hidden.
                    if (JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("PROQ 100") ||
                        JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("PROMETER 100") ||
                        JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 200") ||
                        JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 150") ||
                        JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 100") ||
                        JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Contains("SUMMATOR")
                        )
                    {
                        JalnoDor.BaseListboxFrame.BaseConnectionProperty = args.Length >= 5 ? args[4] : string.Empty;
                        JalnoDor.BaseListboxFrame.BaseAccessLevelDetail = args.Length >= 6 ? args[5] : string.Empty;
                        aboutCeweMCToolStripMenuItem.Visible = false;
                        licenseInformationToolStripMenuItem.Visible = false;
                        treeViewAddresslabel.Visible = false;
                        this.btn_ShowHide.Visible = false;
                    }
                    // Inside this branch args[3] can only be PP when the first alternative of the
                    // outer condition matched, because the second alternative requires args[3] not
                    // to be PP.
                    if (args.Length > 4 && args[3].ToString().ToUpper() == "PP")
                    {
                        LibraryCommandLineArguments CommandLineArguments = VelriNex.GenricClass.Singleton<LibraryCommandLineArguments>.Instance;
                        // A name like "Name@Code" is split on '@': the product name and
                        // LaunchedProductName get "Name" and the item code gets "Code"; with more
                        // than one '@' only the first two parts are used.
                        if (args[2].Contains("@")==false)
                            CommandLineArguments.FPATProductName = args[2];
                        else
                        {
                            CommandLineArguments.FPATProductName = args[2].Split(new char[] { '@' })[0];
                            CommandLineArguments.FPATItemCode = args[2].Split(new char[] { '@' })[1];
                            JalnoDor.BaseListboxFrame.LaunchedProductName = args[2].Split(new char[] { '@' })[0];
                        
                        }
                       

                        if(args[3].ToString().ToUpper()=="PP")
                        {
                            // Here args[3] holds the PP tag itself, so the save-tariff and both
                            // meter-number fields receive that tag and only the load-tariff field
                            // takes a real value from args[4].
                            CommandLineArguments.FPATSaveTariffFileName = args[3];
                            CommandLineArguments.FPATLoadTariffFileName = args[4];
                            CommandLineArguments.FPATLib150StartMeterNo = args[3];
                            CommandLineArguments.FPATLib150EndMeterNo = args[3];
                        }
                        // ValidatePATArguments is expected to set FISPATLaunchCorrectly, which is
                        // read next; when it is false the user sees a message and the process
                        // exits with -1 before the window exists.
                        CommandLineArguments.ValidatePATArguments();

                        if (CommandLineArguments.FISPATLaunchCorrectly == false)
                        {
                            MessageBox.Show("Application launched with invalid arguments.");
                            Environment.Exit(-1);
                        }
                    }
                }
                else if ((args.Length > 4 && args[1] == "PAT")||(args.Length > 4 && args[3].ToString().ToUpper() == "PP"))
                {
                   
                    InitializeLogComponent();
                    xmlFilePath = Properties.Resources.MMMSupportedProductFile;
                    
                    JalnoDor.BaseListboxFrame.BaseProductName = "M-Cubed 100";
                    // Same value as MCUBEDPRODUCTCODE, so BaseForm_Load and BaseForm_FormClosing
                    // treat this mode like the MMM branch and use Grid.xml.
                    JalnoDor.BaseListboxFrame.BaseProductCode = 2;
                    JalnoDor.BaseListboxFrame.LaunchedProductName = args[2];
					#region ProductGroup
                    LibraryCommandLineArguments CommandLineArguments = VelriNex.GenricClass.Singleton<LibraryCommandLineArguments>.Instance;
                    if (args[2].Contains("@")==false)
                        CommandLineArguments.FPATProductName = args[2];
                    else
                    {
                        CommandLineArguments.FPATProductName = args[2].Split(new char[] { '@' })[0];
                        CommandLineArguments.FPATItemCode = args[2].Split(new char[] { '@' })[1];
                        JalnoDor.BaseListboxFrame.LaunchedProductName = args[2].Split(new char[] { '@' })[0];
                        
                    }
                    // For this product the layout is args[3] save-tariff file, args[4] second file
                    // name, then optional args[5] load-tariff file, args[6] start meter number and
                    // args[7] end meter number; each optional field is set only when the array
                    // reaches that index, so eight arguments fill all of them.
                    if (CommandLineArguments.FPATProductName.ToUpper() == "LIBERTY 150")
                    {
                        if (args[3].ToString().ToUpper() == "PP")
                        {
                            CommandLineArguments.FPATSaveTariffFileName = args[3];
                            CommandLineArguments.FPATLoadTariffFileName = args[4];
                            CommandLineArguments.FPATLib150StartMeterNo = args[3];
                            CommandLineArguments.FPATLib150EndMeterNo = args[3];
                        }
                        else
                        {
                            CommandLineArguments.FPATSaveTariffFileName = args[3];
                            CommandLineArguments.FPATClemFileName = args[4];
                            if (args.Length>5)
                                CommandLineArguments.FPATLoadTariffFileName = args[5];
                            if (args.Length > 6)
                            {
                                CommandLineArguments.FPATLib150StartMeterNo = args[6];
                                if (args.Length > 7)
                                    CommandLineArguments.FPATLib150EndMeterNo = args[7];
                            }
                        }
                    }
                    else if (CommandLineArguments.FPATProductName.ToUpper() == "PROQ 100")
                    {
                        CommandLineArguments.FPATSaveTariffFileName = args[3];
                    }
                    else
                    {
                        CommandLineArguments.FPATSaveTariffFileName = args[3];
                        CommandLineArguments.FPATClemFileName = args[4];
                        if (args.Length > 5)
                            CommandLineArguments.FPATLoadTariffFileName = args[5];
                    }
                    #endregion
                    CommandLineArguments.ValidatePATArguments();

                    if (CommandLineArguments.FISPATLaunchCorrectly == false)
                    {
                        MessageBox.Show("Application launched with invalid arguments.");
                        Environment.Exit(-1);
                    }

                }
                #endregion
                // The agent is built in every mode from the product code and name chosen above;
                // COM port is the default method and the available methods are the Modem and
                // Comport flags combined.
                _desktopAgent = new DesktopAgent(JalnoDor.BaseListboxFrame.BaseProductCode, JalnoDor.BaseListboxFrame.BaseProductName, Modes.AutoConfiguration, webServiceAddress);
                _desktopAgent.DefaultMethod = Method.Comport;
                _desktopAgent.AvailableMethods = Method.Modem | Method.Comport;

                // Only launched modes ask the agent for a licence; standalone keeps the one built
                // from app settings. MMM with args[3] of -1 uses ExecuteWithoutGUI and forces
                // Success true; every other launch uses Execute. Features[84] is copied to
                // FreeLicenseProductKey, which addPlugInTsmi_Click later uses to filter the
                // product list.
                if (args.Length != 0)
                {
                    if (args.Length >= 4 && args[1] == "MMM" && args[3] == "-1")
                    {
                        _licenseInfo = _desktopAgent.ExecuteWithoutGUI();
                        _licenseInfo.Success = true;
                    }
                    else
                    {
                        _licenseInfo = _desktopAgent.Execute();
                    }
                    JalnoDor.BaseListboxFrame.FreeLicenseProductKey = _licenseInfo.Features[84];
                }

                // A PAT launch with more than four arguments needs licence feature 60; without it
                // the process exits with -1 and no message.
                if (args.Length > 4 && !_licenseInfo.Features[60] && args[1] == "PAT")
                {
                    Environment.Exit(-1);
                }

                // Close is requested on a failed licence, but the rest of the constructor still
                // runs.
                if (!_licenseInfo.Success)
                {
                    Close();
                }
				#region Splash
                // The splash picture is loaded from the Branding folder next to the executable
                // according to the licence brand; for any other brand the default background is
                // kept. A missing image file makes Image.FromFile throw, which skips logging and
                // plug-in setup through the outer catch.
                if (showSplash)
                {
                    sp = new Forms.Splash();
                    if (_licenseInfo.Brand == Brand.Secure)
                    {
                        sp.BackgroundImage = Image.FromFile(Path.GetDirectoryName(
                            Assembly.GetExecutingAssembly().Location) + "\\Branding\\ConfigView.jpg");
                    }
                    else if (_licenseInfo.Brand == Brand.Cewe)
                    {
                        sp.BackgroundImage = Image.FromFile(Path.GetDirectoryName(
                            Assembly.GetExecutingAssembly().Location) + "\\Branding\\ConfigView_for_Cewe.jpg");
                        sp.Controls["lblProductCopyright"].Text = "© Example Meters 2009-2019";
                    }
                    // The timer is enabled before ShowDialog because ShowDialog blocks this
                    // thread; the timer runs on the same message loop, and its 3000 ms Tick
                    // handler closes the dialog and disables itself so construction can continue.
                    Splashtimer.Enabled = true;
                    sp.ShowDialog();
                }
				#endregion
				#region Log
                // The only place the static driver is created. A file logger is attached only when
                // the InternalDebugLogging setting is true, with the append flag taken from
                // InternalDebugLoggingAppend; otherwise logging starts with no loggers attached.
                _logDriver = new LogDriver();
                if (Properties.Settings.Default.InternalDebugLogging == true)
                {
                    _logDriver.AddLogger(new FileLogger("Internal(ConfigViewMC).log",
                        LoggingLevels.Debug, Properties.Settings.Default.InternalDebugLoggingAppend));
                }
                _logDriver.StartLogging();
                LogInformationString("**********************************************************************");
                LogInformationString("* Start appending in the log");
                LogInformationString("* " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                LogInformationString("**********************************************************************");
                #endregion
                LogDebugString(FormatLogMessage("Starting ConfigViewMC.",
                    new StackFrame(true)));
				#region ProductGroup
                // The supported-products file name from resources is resolved against the
                // executable's folder; Path.Combine returns xmlFilePath unchanged if it is already
                // rooted.
                string aXmlFilePath = Path.Combine(Path.GetDirectoryName(
                    Assembly.GetExecutingAssembly().Location), xmlFilePath);
				#endregion
               
               supportedProductProvider = new CeweMC.ProductOptions.SupportedProductsProvider(aXmlFilePath);
				#region Browser Plugin
                // The browser plug-in gets the same docking, visibility and event wiring as tree
                // plug-ins even though it never gets a node.
                SetUpPlugIn(_browserPlugin);
				#endregion
                // Add-on keys and licence information become available when the product code is
                // not 12 and feature 3, feature 0 or an attached debugger allows it, or when the
                // code is 2 and feature 60 is set. Standalone mode uses code 12 and fails both
                // parts, so these items keep their designer state.
                if ((JalnoDor.BaseListboxFrame.BaseProductCode != 12 && (_licenseInfo.Features[3] || _licenseInfo.Features[0] || Debugger.IsAttached))
                   || (JalnoDor.BaseListboxFrame.BaseProductCode == 2 && _licenseInfo.Features[60]))
                {
                    addOnKeysToolStripMenuItem.Visible = true;
                    addOnKeysToolStripMenuItem.Enabled = true;
                    licenseInformationToolStripMenuItem.Visible = true;
                    licenseInformationToolStripMenuItem.Enabled = true;
                }
                // For the fixed launched-product group these settings override the block above:
                // tools, add-on keys and licence menus are hidden, and the Show menu is hidden
                // only when the base code is MCUBEDPRODUCTCODE.
                if (JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("PROQ 100") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("PROMETER 100") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 200") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 150") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 100") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Contains("SUMMATOR")
                    )
                {
                    toolsToolStripMenuItem.Visible = false;
                    if (JalnoDor.BaseListboxFrame.BaseProductCode == MCUBEDPRODUCTCODE)
                    {
                        showToolStripMenuItem.Visible = false;
                    }
                    else
                    {
                        showToolStripMenuItem.Visible = true;
                    }
                    addOnKeysToolStripMenuItem.Visible = false;
                    addOnKeysToolStripMenuItem.Enabled = false;
                    licenseInformationToolStripMenuItem.Visible = false;
                    licenseInformationToolStripMenuItem.Enabled = false;
                }
                this.Text = ProductName;
                // Plug-ins are only added in BaseForm_Load, so the tree is normally still empty
                // here and the remove item is disabled; BaseForm_Load repeats this check after
                // loading.
                if (treeView.Nodes.Count > 0)
                {
                    removePlugInTsmi.Enabled = true;
                }
                else
                {
                    removePlugInTsmi.Enabled = false;
                }
                // PerformClick raises languageToolStripMenuItem_Click with the English item as
                // sender, so English is the culture until BaseForm_Load applies the saved
                // language.
                this.englishToolStripMenuItem.PerformClick();
            }
            catch (Exception e)
            {
                // Any failure in the constructor is logged, if logging has started, and shown only
                // under a debugger; the form is still created and goes on to Load.
                LogDebugString(FormatLogMessage("Leaving BaseForm ex: " + e.Message,
                    new StackFrame(true)));
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        private void addOnKeysTsmi_Click(object sender, EventArgs e)
        {
            DesktopAgent.ShowAddonKeysInformation();
        }


        /// <summary>
        /// Logs the stop message before the driver is stopped, because LogString writes nothing
        /// once it is gone. Exceptions from base.Dispose are swallowed so closing never fails here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LogDebugString(FormatLogMessage("Stopping ConfigViewMC.",
                    new StackFrame(true)));
                if (_logDriver != null)
                {
                    _logDriver.StopLogging();
                    _logDriver.RemoveLoggers();
                }

                if (components != null)
                {
                    components.Dispose();
                }

            }
            try
            {
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }

        }
        private void DoSplash()
        {
            LogDebugString(FormatLogMessage("Show splash screen.",
                new StackFrame(true)));
            Forms.SplashForm sf = new Forms.SplashForm();
            sf.Show();
            Thread.Sleep(3000);
            sf.Close();
            LogDebugString(FormatLogMessage("Splash screen closed.",
                new StackFrame(true)));
        }
        /// <summary>
        /// Windows Forms needs the single-threaded apartment on the UI thread for dialogs and
        /// clipboard work.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
				#region Device Settings
                // Registers MyHandler for exceptions nothing catches; its body is empty, so it
                // only observes them and the runtime still terminates afterwards.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(MyHandler);
                bool createdNew;
                // The Global\ prefix puts the name in the machine-wide namespace, so a copy in
                // another session also counts. The mutex is requested as initially owned, and
                // createdNew is false when the name already exists, which ends Main with an error
                // box.
                mutex = new Mutex(true, @"Global\ConfigViewMC", out createdNew);
                if (!createdNew)
                {
                    MessageBox.Show("ConfigView is already running...", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
               
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                // Arguments are matched case-insensitively by substring: any containing NOSPLASH
                // turns the splash off, and any containing TRANSDUCER-PT opens Transducer_cmdLine
                // with args[1] and args[2] instead of the main window. If those indexes are absent
                // the constructor call throws and the catch reports missing arguments.
                foreach (string argument in args)
                {
                    if (argument.ToUpper().Contains("NOSPLASH"))
                    {
                        showSplash = false;
                    }
                    if (argument.ToUpper().Contains(@"TRANSDUCER-PT"))
                    {
                        Transducer_cmdLine transducerCommandLine;
                        try
                        {
                            transducerCommandLine = new Transducer_cmdLine(args[1],args[2]);
                            transducerCommandLine.ShowDialog();
                            return;
                        }
                        catch (Exception)
                        {

                            MessageBox.Show("Arguments are missing");
                            return;
                        }
                    }
                }
            
				#endregion
                // Application.Run blocks until the main form closes; the mutex is released only
                // after that, and the finally clears the static field whether or not an exception
                // occurred.
                System.Windows.Forms.Application.Run(new BaseForm(args));
               mutex.ReleaseMutex();
            }
            catch
            { 
            }
            finally { mutex = null; }
        }

        static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
        }

        /// <summary>
        /// Folder of the executing assembly; InitializeConfigWithCurrentVersion and
        /// BaseForm_FormClosing build Config.xml paths from it.
        /// </summary>
        public string GetPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        #region ProductGroup
        /// <summary>
        /// Loads Config.xml next to the executable and writes the running assembly version into the
        /// Version attribute of the root element before saving it. XDocument.Element only finds the
        /// root, so a root with another name gives null and the resulting exception lands in the
        /// caller's catch.
        /// </summary>
        private void InitializeConfigWithCurrentVersion()
        {
            //Initlize with updates version of product
            string xmlFilePath = Path.Combine(GetPath(), "Config.xml");
            XDocument xmlDoc = XDocument.Load(xmlFilePath);
            xmlDoc.Element("ConfigViewMC").SetAttributeValue("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            xmlDoc.Save(xmlFilePath);
        }
        #endregion
        /// <summary>
        /// Restores the saved state: after stamping the version it picks the configuration file for
        /// the mode, applies the stored language, edits the Plug-In list for launched products and
        /// then loads every listed plug-in into the tree. Any exception stops at the first failing
        /// plug-in, is shown only under a debugger, and still reaches the closing log line.
        /// </summary>
        private void BaseForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.SuspendLayout();
                LogDebugString(FormatLogMessage("Entering BaseForm_Load.",
                    new StackFrame(true)));
                InitializeConfigWithCurrentVersion();
                string path = Path.Combine(GetPath(), "Config.xml");
                #region ProductGroup
                // The Config.xml path built just above is replaced in both branches: launched mode
                // reads Grid.xml from the numbered modem-configuration database folder, and
                // standalone mode reads Config.xml under common application data and also hides
                // the progress bar.
                if (JalnoDor.BaseListboxFrame.BaseProductCode == MCUBEDPRODUCTCODE)
                {
                    string xmlFileName = "Grid.xml";
                    string folderName = "31-ModemConfigurationFolder";
                    path = ObteVan.LibraryRegistery.GetDatabasePath(xmlFileName, folderName); // To get "Grid.xml" file path
                }
                else
                {
                    this.progressBarStatus.Visible = false;
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"My Entity\Config View\Config.xml");
                }
                #endregion
                XmlDocument doc = new XmlDocument();
                // With no resolver the document loads without fetching any external resources it
                // references.
                doc.XmlResolver = null;
                doc.Load(path);
                XmlNode node = doc.SelectSingleNode("//ConfigViewMC");
                XmlAttributeCollection attributes = node.Attributes;
                // The Version constructor throws on a missing attribute or malformed text, which
                // ends the load through the catch blocks before any plug-in is loaded.
                Version version = new Version(attributes["Version"].InnerText);


                
                // The stored culture name chooses which menu item to click, so the same handler
                // runs as for a user click. Unknown names fall to Swedish, so a file holding it-IT
                // shows Swedish.
                XmlNode languageNode = doc.SelectSingleNode("//Language");
                string culture = languageNode.InnerText;
                switch (culture)
                {
                    case "en-GB":
                        this.englishToolStripMenuItem.PerformClick();
                        break;
                    case "fr-FR":
                        this.frenchToolStripMenuItem.PerformClick();
                        break;
                    case "es-ES":
                        this.spansihToolStripMenuItem.PerformClick();
                        break;
                    case "de-DE":
                        this.germanToolStripMenuItem.PerformClick();
                        break;
                    case "sv-SE":
                    default:
                        this.swedishToolStripMenuItem.PerformClick();
                        break;
                }

                // First pass: the first Plug-In entry whose ProductGroup belongs to the
                // launched-only group is removed and the loop stops, so at most one such entry
                // goes per load.
                XmlNode rootPlugInsNode1 = doc.SelectSingleNode("//Plug-Ins");
                XmlNodeList childPlugInNodes1 = doc.SelectNodes("//Plug-In");
                foreach (XmlNode childPlugInNode in childPlugInNodes1)
                {
                    selectedProduct = childPlugInNode.Attributes["ProductGroup"].InnerText;
                    if (selectedProduct.ToUpper().Equals("PROMETER 100") || selectedProduct.ToUpper().Equals("APEX 200") ||
                        selectedProduct.ToUpper().Equals("APEX 150") || selectedProduct.ToUpper().Equals("APEX 100") ||
                        selectedProduct.ToUpper().Equals("LIBERTY 150") || selectedProduct.ToUpper().Equals("PROQ 100") ||
                        selectedProduct.ToUpper().Contains("SUMMATOR"))
                    {
                        rootPlugInsNode1.RemoveChild(childPlugInNode);
                        break;
                    }
                }
                // Second pass, only after a validated PAT launch: every entry whose ProductGroup
                // is in the second fixed list is removed, with no early exit.
                if (VelriNex.GenricClass.Singleton<LibraryCommandLineArguments>.Instance.FISPATLaunchCorrectly == true)
                {
                    foreach (XmlNode childPlugInNode in childPlugInNodes1)
                    {
                        selectedProduct = childPlugInNode.Attributes["ProductGroup"].InnerText;
                        if (selectedProduct.ToUpper().Equals("LIBERTY 120") || selectedProduct.ToUpper().Equals("I-CREDIT 511") || selectedProduct.ToUpper().Equals("SPRINT 211") || selectedProduct.ToUpper().Equals("SPRINT 215") || selectedProduct.ToUpper().Equals("SPRINT 231") || selectedProduct.ToUpper().Equals("PREMIER 211") || selectedProduct.ToUpper().Equals("LIBERTY 100") || selectedProduct.ToUpper().Equals("LIBERTY EG4V 10") || selectedProduct.ToUpper().Equals("LIBERTY EG4V 11") || selectedProduct.ToUpper().Equals("LIBERTY EG4V 15") || selectedProduct.ToUpper().Equals("LIBERTY 140") || selectedProduct.ToUpper().Equals("LIBERTY 115") || selectedProduct.ToUpper().Equals("LIBERTY 110") || selectedProduct.ToUpper().Equals("ELITE 440") || selectedProduct.ToUpper().Equals("LIBERTY 112") || selectedProduct.ToUpper().Equals("LIBERTY 114"))
                        {
                            rootPlugInsNode1.RemoveChild(childPlugInNode);
                        }
                    }
                }
                // When launched for any listed product, a new Plug-In element is appended with
                // Location, Name, Version and ProductGroup in that order. Name is the assembly
                // file name plus .MainFrame, so a Location ending in X.dll gives X.MainFrame. The
                // file is saved, and the connection and access-level strings from the command line
                // are passed on to CommonLibrary.
                if (JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("PROMETER 100") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 200") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 150") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 100") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Contains("SUMMATOR") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("PROQ 100") || 
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("LIBERTY 120") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("I-CREDIT 511") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("SPRINT 211") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("SPRINT 215") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("SPRINT 231") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("PREMIER 211") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("LIBERTY 100") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("LIBERTY EG4V 10") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("LIBERTY EG4V 11") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("LIBERTY EG4V 15") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("LIBERTY 140") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("LIBERTY 115") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("LIBERTY 110") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("LIBERTY 150") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("LIBERTY 112") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("LIBERTY 114") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("ELITE 440"))
                {
                    this.selectedProduct = JalnoDor.BaseListboxFrame.LaunchedProductName;
                    string fileName = this.GetDefaultPluginLocation(selectedProduct);
                    XmlElement childPlugInNode = doc.CreateElement("Plug-In");
                    childPlugInNode.SetAttribute("Location", fileName);
                    childPlugInNode.SetAttribute("Name", Path.GetFileNameWithoutExtension(fileName) + ".MainFrame");
                    childPlugInNode.SetAttribute("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                    childPlugInNode.SetAttribute("ProductGroup", selectedProduct);
                    rootPlugInsNode1.AppendChild(childPlugInNode);

                    //Saving Config.Xml with updated child's
                    doc.Save(path);
                    // The INI properties are loaded before the two CommonLibrary values are
                    // assigned, as written.
                    ObteVan.LibraryIniProperties.LoadIniProperties();
                    ObteVan.CommonLibrary.CLConnectionArgument = JalnoDor.BaseListboxFrame.BaseConnectionProperty;
                    ObteVan.CommonLibrary.CLAccessLevelDetail = JalnoDor.BaseListboxFrame.BaseAccessLevelDetail;
                }


                // Selected again after the edits so the loop sees the removals and the appended
                // entry.
                XmlNodeList childPlugInNodes = doc.SelectNodes("//Plug-In");
                JalnoDor.CeweMCPlugIn plugIn = new JalnoDor.CeweMCPlugIn();
                foreach (XmlNode childPlugInNode in childPlugInNodes)
                {
                   
                    XmlAttributeCollection childAttributes = childPlugInNode.Attributes;
                    selectedProduct = childAttributes["ProductGroup"].InnerText;
                    // Attributes are read by position: [0] must be the assembly location and [1]
                    // the type name. AddPlugIn rethrows on failure, so one bad entry stops all
                    // later entries from loading.
                    plugIn = AddPlugIn(childAttributes[0].InnerText, childAttributes[1].InnerText);

                    // For the launched group, the entry matching the launched name receives every
                    // Plug-In node of the document as children instead of its own ConfiguredPlugIn
                    // nodes, is clicked, and skips the normal path through continue.
                    if (JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("PROMETER 100") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 200") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 150") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("APEX 100") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Contains("SUMMATOR") ||
                    JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("PROQ 100"))
                    {
                        if (selectedProduct.ToUpper().Equals((JalnoDor.BaseListboxFrame.LaunchedProductName).ToUpper()))
                        {
                            plugIn.AddChilds(childPlugInNodes);
                            PlugIn_Clicked(plugIn, null);
                            continue;
                        }
                    }
                    // The relative XPath only finds direct ConfiguredPlugIn children of this
                    // entry, and AddChilds is called only when there are some.
                    XmlNodeList gettChildPlugInNodes = childPlugInNode.SelectNodes("ConfiguredPlugIn");
                    if (gettChildPlugInNodes.Count > 0)
                    {
                        plugIn.AddChilds(gettChildPlugInNodes);
                    }
                    // For a tree plug-in this selects its node, which raises treeView_AfterSelect
                    // and shows it, so the last loaded plug-in ends up selected.
                    PlugIn_Clicked(plugIn, null);
                }

                if (treeView.Nodes.Count > 0)
                {
                    removePlugInTsmi.Enabled = true;
                }
                else
                {
                    removePlugInTsmi.Enabled = false;
                }
                this.WindowState = FormWindowState.Maximized;
                this.ResumeLayout();



            }
            catch (System.IO.FileNotFoundException fnfe)
            {
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(fnfe.Message); 
                } 
         }
            catch (System.Xml.XPath.XPathException xpe)
            {
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(xpe.Message);
                }
            }
            catch (System.NullReferenceException ne)
            {
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(ne.Message);
                } 
            }
            catch (Exception se)
            
            {
                if (Debugger.IsAttached)
                  MessageBox.Show(se.Message);
            }
            LogDebugString(FormatLogMessage("Leaving BaseForm_Load.",
                new StackFrame(true)));
        }

        /// <summary>
        /// Loads the assembly at location and creates controlName by full type name. CreateInstance
        /// returns null for an unknown type, and then nothing is added and null is returned; a type
        /// that is not a CeweMCPlugIn throws on the cast and is rethrown after a debugger-only
        /// message. On success the plug-in gets a root node, its children are attached and
        /// selectedProduct is recorded.
        /// </summary>
        private JalnoDor.CeweMCPlugIn AddPlugIn(string location, string controlName)
        {
            JalnoDor.CeweMCPlugIn plugIn = null;
            try
            {
               
                plugIn = (JalnoDor.CeweMCPlugIn)Assembly.LoadFrom(location).CreateInstance(controlName);
                if (plugIn != null)
                {
                    plugIn.Caption = selectedProduct;
                    // For this one product the second SupportedLanguages entry is dropped, which
                    // needs at least two entries.
                    if (plugIn.Caption.ToUpper() == "PROMETER 100")
                    {
                        plugIn.SupportedLanguages.RemoveAt(1);
                    }
                    StringBuilder message = new StringBuilder();
                    message.Append("Setup plugin [");
                    message.Append(controlName);
                    message.Append("] from [");
                    message.Append(location);
                    message.Append("].");
                    LogDebugString(FormatLogMessage(message.ToString(),
                        new StackFrame(true)));
                    SetUpPlugIn(plugIn);
                    // The node's Tag holds the plug-in; treeView_AfterSelect, the remove handlers
                    // and the language handler all read plug-ins back from Tag.
                    TreeNode newNode = new TreeNode(plugIn.ToString());
                    plugIn.treeNode = newNode;
                    newNode.ImageIndex = plugIn.ImageIndex;
                    newNode.SelectedImageIndex = plugIn.ImageIndex;
                    newNode.Tag = plugIn;
                    newNode.ContextMenuStrip = plugIn.ContextMenuStripItem;

                    // Only first-level children are sorted by type: tree-type children become
                    // child nodes, menu-strip children are just wired up without a node, and any
                    // other type is skipped.
                    JalnoDor.CeweMCPlugIn[] childPlugIns = plugIn.GetChildPlugIns();
                    if (childPlugIns != null)
                    {
                        foreach (JalnoDor.CeweMCPlugIn childPlugIn in childPlugIns)
                        {
                            if (childPlugIn.PlugInType == JalnoDor.CewePlugInType.TREEVIEW_PLUGIN)
                            {
                                AddChildPlugIn(childPlugIn, newNode.Nodes);
                            }
                            else if (childPlugIn.PlugInType == JalnoDor.CewePlugInType.MENUSTRIP_PLUGIN)
                            {
                                AddChildPlugIn(childPlugIn);
                            }
                        }
                    }



                    // The node joins the tree only after all its descendants are built, and
                    // _handledPlugIns is appended right after, keeping the two lists in step.
                    treeView.Nodes.Add(newNode);

                    if (treeView.Nodes.Count > 0)
                    {
                        removePlugInTsmi.Enabled = true;
                    }
                    else
                    {
                        removePlugInTsmi.Enabled = false;
                    }
                    _handledPlugIns.Add(selectedProduct);
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message);
                }
                throw;
            }
            return plugIn;
        }

        /// <summary>
        /// Recursive node builder for tree children. Unlike AddPlugIn, it turns every descendant
        /// into a node whatever its PlugInType, and attaches each node to its parent's collection
        /// only after its own subtree is built.
        /// </summary>
        private void AddChildPlugIn(JalnoDor.CeweMCPlugIn plugIn, TreeNodeCollection NodeCollection)
        {
            SetUpPlugIn(plugIn);
            TreeNode newNode = new TreeNode(plugIn.ToString());
            plugIn.treeNode = newNode;
            newNode.ImageIndex = plugIn.ImageIndex;
            newNode.SelectedImageIndex = plugIn.ImageIndex;
            newNode.Tag = plugIn;
            newNode.ContextMenuStrip = plugIn.ContextMenuStripItem;

            JalnoDor.CeweMCPlugIn[] childPlugIns = plugIn.GetChildPlugIns();
            if (childPlugIns != null)
            {
                foreach (JalnoDor.CeweMCPlugIn childPlugIn in childPlugIns)
                {
                    AddChildPlugIn(childPlugIn, newNode.Nodes);
                }
            }

            NodeCollection.Add(newNode);
        }

        /// <summary>
        /// Recursive setup for menu-strip plug-ins: each plug-in and its descendants are wired to
        /// this form's events and status strip, but none get tree nodes.
        /// </summary>
        private void AddChildPlugIn(JalnoDor.CeweMCPlugIn plugIn)
        {
            SetUpPlugIn(plugIn);

            JalnoDor.CeweMCPlugIn[] childPlugIns = plugIn.GetChildPlugIns();
            if (childPlugIns != null)
            {
                foreach (JalnoDor.CeweMCPlugIn childPlugIn in childPlugIns)
                {
                    AddChildPlugIn(childPlugIn);
                }
            }
        }

        /// <summary>
        /// Prepares any plug-in for ShowPlugIn: placed at the origin, docked to fill, and hidden
        /// until shown. Tree plug-ins without an image borrow the tree ImageList picture at their
        /// ImageIndex; those with one append it and point ImageIndex at the new last slot, so a
        /// list of 10 images gives index 10. Event handlers and the status strip are then attached.
        /// </summary>
        private void SetUpPlugIn(JalnoDor.CeweMCPlugIn plugIn)
        {
            plugIn.Location = new Point(0, 0);
            plugIn.Dock = DockStyle.Fill;
            plugIn.Visible = false;

            if (plugIn.PlugInType == JalnoDor.CewePlugInType.TREEVIEW_PLUGIN)
            {
                if (plugIn.PlugInImage == null)
                {
                    plugIn.PlugInImage = treeView.ImageList.Images[plugIn.ImageIndex];
                }
                else
                {
                    treeView.ImageList.Images.Add(plugIn.PlugInImage);
                    plugIn.ImageIndex = treeView.ImageList.Images.Count - 1;
                }
            }

            plugIn.Clicked += new JalnoDor.ClickDelegate(PlugIn_Clicked);
            plugIn.SetMenu += new JalnoDor.SetMenuDelegate(PlugIn_SetMenu);
            plugIn.AddRemovePlugin += new JalnoDor.AddRemovePluginDelegate(PlugIn_AddRemovePluginDelegate);
            plugIn.UpdateMeterStatusDetail += new JalnoDor.UpdateMeterStatusDetailDelegate(PlugIn_UpdateMeterStatusDetailDelegate);
            plugIn.UpdateProgressStatus += new JalnoDor.UpdateProgressStatusDelegate(PlugIn_UpdateProgressStatusDelegate);
            plugIn.ShowHelpUsingContextID += new JalnoDor.ShowHelpUsingContextIDDelegate(PlugIn_ShowHelpUsingContextID);
            plugIn.StatusPanel = mainStatusStrip;

        }

        /// <summary>
        /// The label is shown only while the text is non-empty, so sending an empty string hides
        /// it.
        /// </summary>
        private void PlugIn_UpdateMeterStatusDetailDelegate(string desc)
        {
                meterstatusdetailsLabel.Text = desc;
                meterstatusdetailsLabel.Visible = desc.Length > 0;
        }

        /// <summary>
        /// Result code 0 shows the success text; any other code just clears the label.
        /// </summary>
        private void PlugIn_UpdateProgressStatusDelegate(int ResultCode)
        {            
            toolStripResultStatus.Text = "";
            if (ResultCode == 0)
            {
                toolStripResultStatus.Text = "Operation Successful";
                return;
            }
        }

        /// <summary>
        /// Chooses a help file from the text of the selected node's top-level ancestor. The first
        /// three names are compared case-sensitively and the rest after upper-casing; branches that
        /// do not reset HelpContextID keep whatever value it already had. With no selection nothing
        /// happens, and with no matching name the user is told help is unavailable.
        /// </summary>
        private void PlugIn_ShowHelpUsingContextID()
        {
            string helpPath = "";
            if (treeView.SelectedNode != null)
            {
                TreeNode topTreeNode = GetTopLevelNode(treeView.SelectedNode);
                if (topTreeNode != null)
                {
                    if (string.Equals(topTreeNode.Text, "Elite 440"))
                    {
                        JalnoDor.BaseListboxFrame.HelpContextID = string.Empty;
                        helpPath = Application.StartupPath+@"\Help\ConfigView_Elite440.chm";
                    }
                    else if (string.Equals(topTreeNode.Text, "Maxchek 400"))
                    {
                        JalnoDor.BaseListboxFrame.HelpContextID = string.Empty;
                        helpPath = Application.StartupPath+@"\Help\ConfigView_Maxchek400.chm";
                    }
                    else if (string.Equals(topTreeNode.Text, "Apex 100"))
                    {
                        JalnoDor.BaseListboxFrame.HelpContextID = string.Empty;
                        helpPath = Application.StartupPath+@"\Help\Apex100.chm";
                    }
                    else if (topTreeNode.Text.ToUpper().Equals("PROMETER 100"))
                    {
                        helpPath = Application.StartupPath+@"\Help\ConfigView_Prometer100.chm";
                    }
                    else if (topTreeNode.Text.ToUpper().Equals("PROQ 100"))
                    {
                        helpPath = Application.StartupPath + @"\Help\ConfigView_ProQ_100.chm";
                    }
                    else if (topTreeNode.Text.ToUpper().Equals("PT1/ PT3") || topTreeNode.Text.ToUpper().Equals("DPT100/ DPT300"))
                    {
                        // This pair of names shares one branch: the Brand app setting picks which
                        // help file opens, and context ID 3 is used only when the selected node
                        // itself contains one of the names.
                        if (ConfigurationManager.AppSettings["Brand"].ToUpper().Equals("SECURE"))
                        {
                            helpPath = Application.StartupPath + @"\Help\ConfigView_PT1_PT3.chm";
                        }
                        else
                        {
                            helpPath = Application.StartupPath + @"\Help\ConfigView_DPT100_DPT300.chm";
                        }
                        if (treeView.SelectedNode.Text.Contains("PT1/ PT3") || treeView.SelectedNode.Text.Contains("DPT100/ DPT300"))
                        {
                            JalnoDor.BaseListboxFrame.HelpContextID = "3";
                        }
                    }
                    else if (topTreeNode.Text.ToUpper().Equals("APEX 150"))
                    {
                        JalnoDor.BaseListboxFrame.HelpContextID = string.Empty;                         
                        helpPath = Application.StartupPath + @"\Help\ConfigView_Apex150.chm";
                    }
                    else if (topTreeNode.Text.ToUpper().Contains("SUMMATOR"))
                    {
                        helpPath = Application.StartupPath + @"\Help\ConfigView_Summator100.chm";
                    }
                    else if (topTreeNode.Text.ToUpper().Equals("APEX 200"))
                    {
                        helpPath = Application.StartupPath + @"\Help\ConfigView_Apex200.chm";
                    }

                    if (string.Equals(helpPath,""))
                    {
                        MessageBox.Show("Help not available", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // An empty context ID opens the help file at its start; otherwise the ID is
                    // passed as a topic to jump to.
                    if (string.IsNullOrEmpty(JalnoDor.BaseListboxFrame.HelpContextID))
                    {
                        Help.ShowHelp(this, @"file://" + helpPath);
                    }
                    else
                    {
                        Help.ShowHelp(this, @"file://" + helpPath, HelpNavigator.TopicId, JalnoDor.BaseListboxFrame.HelpContextID);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the status labels, then detaches a node. Only when the plug-in's node is a root
        /// are its merged menu and toolbar items removed and the plug-in disposed; child plug-ins
        /// are just unlinked. The first remaining sibling is then clicked, or the panel is emptied
        /// and _currentPlugIn cleared when none remain.
        /// </summary>
        private void RemoveChildPlugIn(JalnoDor.CeweMCPlugIn plugIn, TreeNodeCollection nodeCollection)
        {
            TreeNode topTreeNode = plugIn.treeNode;
            this.meterstatusdetailsLabel.Text = "";
            this.meterstatusdetailsLabel.Visible = false;
            this.toolStripResultStatus.Text = "";

            if (GetTopLevelNode(topTreeNode) == plugIn.treeNode)
            {
                plugIn.RemoveMenuItems(mainMenuStrip);
                plugIn.RemoveToolBarItems(mainToolStrip);
                plugIn.Dispose();
            }

            nodeCollection.Remove(topTreeNode);

            if (nodeCollection.Count > 0)
            {
                PlugIn_Clicked(nodeCollection[0].Tag, null);
            }
            else
            {
                _currentPlugIn = null;
                splitContainer2.Panel2.Controls.Clear();
            }

            if (treeView.Nodes.Count > 0)
            {
                removePlugInTsmi.Enabled = true;
            }
            else
            {
                removePlugInTsmi.Enabled = false;
            }
        }

        /// <summary>
        /// Returns true only when the current plug-in is a BaseConfigFrame with unapplied changes
        /// and a live connection and the user cancels the warning; callers then keep the current
        /// plug-in. Because &amp;&amp; short-circuits, the dialog appears only when both flags are
        /// set, and picking the current plug-in again returns false without asking.
        /// </summary>
        private bool HasUnsavedDataAndShouldSave(JalnoDor.CeweMCPlugIn selectedPlugIn)
        {
            if (selectedPlugIn != null
                && selectedPlugIn == _currentPlugIn)
            {
                return false;
            }
            if (_currentPlugIn is JalnoDor.BaseConfigFrame)
            {
                JalnoDor.BaseConfigFrame plugIn = _currentPlugIn as JalnoDor.BaseConfigFrame;
                if (plugIn.IsDirty && plugIn.IsPTConnected &&
                    new Forms.MessageForm(Properties.Resources.UnappliedConfigurationCaption,
                        Properties.Resources.UnappliedConfigurationMessage, Forms.MessagePicture.Warning).ShowDialog() == DialogResult.Cancel)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Dispatches a click by plug-in type: tree plug-ins only move the selection and leave the
        /// rest to treeView_AfterSelect, while menu-strip plug-ins are shown directly after the
        /// unsaved-data check. Senders that are not CeweMCPlugIn are ignored, and tree plug-ins
        /// without a node are left alone.
        /// </summary>
        private void PlugIn_Clicked(object sender, EventArgs e)
        {
            Console.WriteLine(sender.ToString() + " Click");
            if (sender is JalnoDor.CeweMCPlugIn)
            {
                JalnoDor.CeweMCPlugIn plugIn = sender as JalnoDor.CeweMCPlugIn;
                if (plugIn.PlugInType == JalnoDor.CewePlugInType.TREEVIEW_PLUGIN)
                {
                    if (plugIn.treeNode == null)
                    {
                        return;
                    }
                    treeView.SelectedNode = plugIn.treeNode;

                }
                else if (plugIn.PlugInType == JalnoDor.CewePlugInType.MENUSTRIP_PLUGIN)
                {
                    bool userWantsToSaveUnappliedData = HasUnsavedDataAndShouldSave(plugIn);

                    if (userWantsToSaveUnappliedData)
                    {//return to the selected in treeView (current) PlugIn
                        // _currentPlugIn is non-null here, because HasUnsavedDataAndShouldSave
                        // returns true only when it is a BaseConfigFrame.
                        treeView.SelectedNode = _currentPlugIn.treeNode;
                        return;
                    }

                    ShowPlugIn(plugIn);
                }
                plugIn.StatusPanel = mainStatusStrip;
            }
        }

        /// <summary>
        /// Lets a plug-in add its menu items to the main menu strip or take them off again; a null
        /// collection is ignored.
        /// </summary>
        private void PlugIn_SetMenu(bool Install, ToolStripItemCollection ToolStripItems)
        {
            if (ToolStripItems == null)
            {
                return;
            }

            if (Install)
            {
                mainMenuStrip.Items.AddRange(ToolStripItems);
            }
            else
            {
                foreach (ToolStripItem toolStripItem in ToolStripItems)
                {
                    mainMenuStrip.Items.Remove(toolStripItem);
                }
            }
        }

        /// <summary>
        /// Called by plug-ins to add or remove a child plug-in under the given node.
        /// </summary>
        private void PlugIn_AddRemovePluginDelegate(bool add, JalnoDor.CeweMCPlugIn plugIn, TreeNode treeNode)
        {
            if (add)
            {
                this.AddChildPlugIn(plugIn, treeNode.Nodes);
            }
            else
            {
                this.RemoveChildPlugIn(plugIn, treeNode.Nodes);
            }
        }

        /// <summary>
        /// Climbs Parent links until a node without a parent; a root returns itself.
        /// </summary>
        private TreeNode GetTopLevelNode(TreeNode treeNode)
        {
            if (treeNode.Parent != null)
            {
                return GetTopLevelNode(treeNode.Parent);
            }
            else
            {
                return treeNode;
            }
        }

        /// <summary>
        /// Switches plug-ins when the selection changes. If the same plug-in is picked or the user
        /// cancels over unsaved data, the selection goes back to the current plug-in's node; that
        /// assignment raises this handler again, which then sees the same plug-in and stops.
        /// Otherwise the old root's merged items are removed before the new root's are inserted.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {

            JalnoDor.CeweMCPlugIn selectedPlugIn = (JalnoDor.CeweMCPlugIn)treeView.SelectedNode.Tag;

            if (selectedPlugIn == this._currentPlugIn ||
                this.HasUnsavedDataAndShouldSave(selectedPlugIn))
            {
                if (treeView.SelectedNode != this._currentPlugIn.treeNode)
                {
                    treeView.SelectedNode = this._currentPlugIn.treeNode;
                }
                return;
            }

            TreeNode topLevelTreeNode = GetTopLevelNode(treeView.SelectedNode);

            if (_basePlugIn != null)
            {
                _basePlugIn.RemoveMenuItems(mainMenuStrip);
                _basePlugIn.RemoveToolBarItems(mainToolStrip);
            }

            _basePlugIn = (JalnoDor.CeweMCPlugIn)topLevelTreeNode.Tag;
            // The Caption comparison is case-sensitive, and the tools menu is found by the item
            // name given in InitializeComponent.
            if (_basePlugIn.Caption == "ProQ 100")
                this.mainMenuStrip.Items["toolsToolStripMenuItem"].Visible = false;
            else
                this.mainMenuStrip.Items["toolsToolStripMenuItem"].Visible = true;

            _basePlugIn.InsertMenuItems(mainMenuStrip);
            _basePlugIn.InsertToolBarItems(mainToolStrip);
            // The show/hide button is appended again only when it is missing, so repeated
            // selections never add it twice.
            if (!mainToolStrip.Items.Contains(this.btn_ShowHide))
                this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.btn_ShowHide});
            // Language items follow the root plug-in's list; the selected plug-in's instance
            // parameters are set before it is shown and given the status strip.
            EnableDisableLanguages(_basePlugIn.SupportedLanguages);
            selectedPlugIn.SetInstanceParameters();
            ShowPlugIn(selectedPlugIn);
            selectedPlugIn.StatusPanel = mainStatusStrip;
            if (this.treeView.TopNode != null)
            {
                treeViewAddresslabel.Text = GetTreeViewNavigationPath(treeView.SelectedNode);
            }
        }

        /// <summary>
        /// Builds the address text from treeView.SelectedNode rather than the argument, joining up
        /// to four levels with backslashes: Root &gt; A &gt; B gives Root\A\B, and a node five
        /// levels deep shows only its last four levels.
        /// </summary>
        private string GetTreeViewNavigationPath(TreeNode treeNode)
        {

            string RootPath = string.Empty;
            if (treeView.SelectedNode != null)
            {
                RootPath = treeView.SelectedNode.Text;
                if (treeView.SelectedNode.Parent != null)
                {
                    RootPath = treeView.SelectedNode.Parent.Text + @"\" + RootPath;
                    if (treeView.SelectedNode.Parent.Parent != null)
                    {
                        RootPath = treeView.SelectedNode.Parent.Parent.Text + @"\" + RootPath;
                        if (treeView.SelectedNode.Parent.Parent.Parent != null)
                        {
                            RootPath = treeView.SelectedNode.Parent.Parent.Parent.Text + @"\" + RootPath;
                        }
                    }

                }
            }
            return RootPath;
        }

        /// <summary>
        /// CultureInfo equality compares by culture, so the fresh instances created here match
        /// those in the plug-in's list.
        /// </summary>
        private void EnableDisableLanguages(List<CultureInfo> languages)
        {
            this.englishToolStripMenuItem.Visible = languages.Contains(new CultureInfo("en-GB"));
            this.frenchToolStripMenuItem.Visible = languages.Contains(new CultureInfo("fr-FR"));
            this.spansihToolStripMenuItem.Visible = languages.Contains(new CultureInfo("es-ES"));
            this.germanToolStripMenuItem.Visible = languages.Contains(new CultureInfo("de-DE"));
            this.swedishToolStripMenuItem.Visible = languages.Contains(new CultureInfo("sv-SE"));
        }


        /// <summary>
        /// Once a menu-strip plug-in has been shown, the tree selection has not moved, so clicking
        /// the already selected node raises no AfterSelect; this calls the handler directly to
        /// bring that node's plug-in back.
        /// </summary>
        private void treeView_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode != null)
            {
                if (_currentPlugIn != null
                    && treeView.SelectedNode != _currentPlugIn.treeNode
                    && _currentPlugIn.PlugInType == JalnoDor.CewePlugInType.MENUSTRIP_PLUGIN)
                {
                    treeView_AfterSelect(sender, null);
                }
            }
        }

        /// <summary>
        /// Hides the old plug-in, adds the new one to Panel2, hides every other control there and
        /// sets the form's minimum size. Width is SplitterDistance plus the plug-in's minimum
        /// width, so 200 and 600 give 800; height is twice the menu height plus the status strip
        /// and the plug-in's minimum height, so 24, 22 and 400 give 470. A null argument only hides
        /// the old plug-in.
        /// </summary>
        public void ShowPlugIn(JalnoDor.CeweMCPlugIn plugIn)
        {
            if (_currentPlugIn != null)
            {
                _currentPlugIn.Visible = false;
            }

            _currentPlugIn = plugIn;
            if (_currentPlugIn != null)
            {
                splitContainer2.Panel2.SuspendLayout();

                JalnoDor.IProductInformation productInformation = _currentPlugIn as JalnoDor.IProductInformation;
                if (productInformation != null)
                {
                    if (productInformation.GetProgramVersion().Length > 0)
                    {
                        this.Text = string.Format("{0}", ProductName);
                    }
                    else
                    {
                        this.Text = string.Format("{0}", ProductName);
                    }
                }
                splitContainer2.Panel2.Controls.Add(_currentPlugIn);

                foreach (Control control in splitContainer2.Panel2.Controls)
                {
                    if (control != _currentPlugIn)
                    {
                        control.Visible = false;
                    }
                }

                int minWidth = splitContainer2.SplitterDistance + _currentPlugIn.MinimumSize.Width;
                int minHeight = mainMenuStrip.Height * 2 + mainStatusStrip.Height + _currentPlugIn.MinimumSize.Height;
                Size minSize = new Size(minWidth, minHeight);
                this.MinimumSize = minSize;

                _currentPlugIn.Visible = true;

                splitContainer2.Panel2.ResumeLayout();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the configured browser program on BrowserUrl, or on DefaultBrowserUrl when that
        /// setting is empty.
        /// </summary>
        private void påWebbenINyttFönsterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.BrowserUrl.Length > 0)
            {
                Process.Start(Properties.Settings.Default.Browser, Properties.Settings.Default.BrowserUrl);
            }
            else
            {
                Process.Start(Properties.Settings.Default.Browser, Properties.Settings.Default.DefaultBrowserUrl);
            }
        }

        /// <summary>
        /// A custom page needs both BrowserUrl and BrowserCaption set; otherwise both defaults are
        /// used. The browser plug-in is then shown directly, without a tree node.
        /// </summary>
        private void påWebbenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.BrowserUrl.Length > 0 && Properties.Settings.Default.BrowserCaption.Length > 0)
            {
                this._browserPlugin.Caption = Properties.Settings.Default.BrowserCaption;
                this._browserPlugin.Url = Properties.Settings.Default.BrowserUrl;
            }
            else
            {
                this._browserPlugin.Caption = Properties.Settings.Default.DefaultBrowserCaption;
                this._browserPlugin.Url = Properties.Settings.Default.DefaultBrowserUrl;
            }
            ShowPlugIn(_browserPlugin);
        }

        private void languageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNodeCollection rootPlugInNodes = this.treeView.Nodes;
            // Runs only when the sender is the remove item; the five language items skip this
            // block and take the path from SuspendLayout below.
            if (rootPlugInNodes.Count > 0 && sender == this.removePlugInTsmi)
            {
                CeweMC.Forms.RemovePluginForm removePlugInForm = new CeweMC.Forms.RemovePluginForm(rootPlugInNodes, treeView.SelectedNode.Text);
                if (removePlugInForm.ShowDialog() == DialogResult.OK)
                {
                    JalnoDor.CeweMCPlugIn plugIn = treeView.Nodes[removePlugInForm.SelectedIndex].Tag as JalnoDor.CeweMCPlugIn;
                    this.RemoveChildPlugIn(plugIn, treeView.Nodes);
                    _handledPlugIns.RemoveAt(removePlugInForm.SelectedIndex);
                    if (treeView.Nodes.Count == 0)
                    {
                        removePlugInTsmi.Enabled = false;
                    }
                    else
                    {
                        removePlugInTsmi.Enabled = true;
                    }
                    this.SuspendLayout();
                    ToolStripMenuItem toolstripmenu = sender as ToolStripMenuItem;
                    if (toolstripmenu != null)
                    {
                        this.englishToolStripMenuItem.Checked = false;
                        this.frenchToolStripMenuItem.Checked = false;
                        this.spansihToolStripMenuItem.Checked = false;
                        this.germanToolStripMenuItem.Checked = false;
                        this.swedishToolStripMenuItem.Checked = false;
                        toolstripmenu.Checked = true;
                        CultureInfo culture;
                        switch (toolstripmenu.Name)
                        {
                            case "englishToolStripMenuItem":
                                culture = new CultureInfo("en-GB");
                                break;
                            case "frenchToolStripMenuItem":
                                culture = new CultureInfo("fr-FR");
                                break;
                            case "spansihToolStripMenuItem":
                                culture = new CultureInfo("es-ES");
                                break;
                            case "germanToolStripMenuItem":
                                culture = new CultureInfo("de-DE");
                                break;
                            case "swedishToolStripMenuItem":
                            default:
                                culture = new CultureInfo("sv-SE");
                                break;
                        }
                        Thread.CurrentThread.CurrentCulture = culture;
                        Thread.CurrentThread.CurrentUICulture = culture;
                        for (int j = 0; j < treeView.Nodes.Count; j++)
                        {
                            JalnoDor.CeweMCPlugIn rootPlugIn = (treeView.Nodes[j].Tag as JalnoDor.CeweMCPlugIn);
                            if (rootPlugIn != null)
                                rootPlugIn.SetLanguage(culture);
                        }
                        ChangeFormLanguage(culture);

                        if (_currentPlugIn != null)
                        {
                            _currentPlugIn.Visible = false;
                            _currentPlugIn.Visible = true;
                        }
                    }
                    this.ResumeLayout();
                    return;
                }
                (sender as ToolStripMenuItem).Checked = !(sender as ToolStripMenuItem).Checked;
                return;
            }

            this.SuspendLayout();
            // All five items are unchecked and the sender is checked; since the items use
            // CheckOnClick, the click has already toggled Checked, and this reset keeps a
            // re-clicked language checked.
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem != null)
            {
                this.englishToolStripMenuItem.Checked = false;
                this.frenchToolStripMenuItem.Checked = false;
                this.spansihToolStripMenuItem.Checked = false;
                this.germanToolStripMenuItem.Checked = false;
                this.swedishToolStripMenuItem.Checked = false;
                menuItem.Checked = true;
                CultureInfo language;
                // An unrecognised item name falls to the Swedish culture, the same default
                // BaseForm_Load uses.
                switch (menuItem.Name)
                {
                    case "englishToolStripMenuItem":
                        language = new CultureInfo("en-GB");
                        break;
                    case "frenchToolStripMenuItem":
                        language = new CultureInfo("fr-FR");
                        break;
                    case "spansihToolStripMenuItem":
                        language = new CultureInfo("es-ES");
                        break;
                    case "germanToolStripMenuItem":
                        language = new CultureInfo("de-DE");
                        break;
                    case "swedishToolStripMenuItem":
                    default:
                        language = new CultureInfo("sv-SE");
                        break;
                }
                // Both the formatting culture and the UI culture of the UI thread change, so later
                // resource lookups use the new language. Each root plug-in then gets SetLanguage,
                // the form's own texts are refreshed, and the current plug-in is hidden and shown
                // again with the new culture in place.
                Thread.CurrentThread.CurrentCulture = language;
                Thread.CurrentThread.CurrentUICulture = language;
                for (int i = 0; i < treeView.Nodes.Count; i++)
                {
                    JalnoDor.CeweMCPlugIn rootPlugIn = (treeView.Nodes[i].Tag as JalnoDor.CeweMCPlugIn);
                    if (rootPlugIn != null)
                        rootPlugIn.SetLanguage(language);
                }
                ChangeFormLanguage(language);

                if (_currentPlugIn != null)
                {
                    _currentPlugIn.Visible = false;
                    _currentPlugIn.Visible = true;
                }
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Reads BaseForm's resources for the given culture: the localized title is appended after
        /// ProductName and each menu item's text is reapplied. The tooltip uses GetString without a
        /// culture, which reads CurrentUICulture, already set by the caller. The about item's text
        /// is reset from resources first, so the suffix never piles up.
        /// </summary>
        private void ChangeFormLanguage(CultureInfo cultureInfo)
        {
            this.SuspendLayout();
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            System.Resources.ResourceManager r = new System.Resources.ResourceManager(this.GetType());
            string title = r.GetString("$this.Text", cultureInfo);
            if ((title != null))
            {

                this.Text = ProductName + @" " + title;
            }
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.archiveToolStripMenuItem, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.addPlugInTsmi, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.removePlugInTsmi, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.exitToolStripMenuItem, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.showToolStripMenuItem, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.languageToolStripMenuItem, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.swedishToolStripMenuItem, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.englishToolStripMenuItem, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.frenchToolStripMenuItem, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.germanToolStripMenuItem, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.spansihToolStripMenuItem, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.toolsToolStripMenuItem, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.helpToolStripMenuItem, cultureInfo, this);
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.ContentstoolStripMenuItem, cultureInfo, this);
            btn_ShowHide.ToolTipText = this.splitContainer2.Panel1Collapsed ? r.GetString("ShowTreeView") : r.GetString("HideTreeView");
            Evnevio.FormUtilities.ResourceUtilities.ApplyResourceText(this.aboutCeweMCToolStripMenuItem, cultureInfo, this);
            aboutCeweMCToolStripMenuItem.Text += " ConfigView...";
            if (JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("PROQ 100") || JalnoDor.BaseListboxFrame.LaunchedProductName.ToUpper().Equals("PROMETER 100"))
            {
                toolsToolStripMenuItem.Visible = false;
            }
             
            this.ResumeLayout();
        }

        /// <summary>
        /// Rewrites the configuration file that BaseForm_Load reads, choosing its location by the
        /// same product-code test. The written shape is ConfigViewMC with a Version attribute,
        /// containing Configuration, which holds Language and Plug-Ins with one Plug-In per root
        /// node. Any exception is swallowed so closing always proceeds.
        /// </summary>
        private void BaseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                string path = Path.Combine(GetPath(), "Config.xml");
				#region
                if (JalnoDor.BaseListboxFrame.BaseProductCode == MCUBEDPRODUCTCODE)
                {
                    string folderName = "31-ModemConfigurationFolder";
                    path = ObteVan.LibraryRegistery.GetDatabasePath("", folderName) + "Grid.xml"; // To get "Grid.xml" file path
                }
                else
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"My Entity\Config View\Config.xml");
                }
				#endregion
                XmlWriter writer = XmlWriter.Create(path, settings);
                writer.WriteStartDocument();
                writer.WriteStartElement("ConfigViewMC");
                writer.WriteAttributeString("Version",
                    Assembly.GetExecutingAssembly().GetName().Version.ToString());
                writer.WriteStartElement("Configuration");
                CultureInfo ci =
                    System.Threading.Thread.CurrentThread.CurrentCulture;
                // The culture name, such as de-DE, is what BaseForm_Load's switch maps back to a
                // menu item.
                writer.WriteElementString("Language", ci.Name);

                writer.WriteStartElement("Plug-Ins");
                foreach (TreeNode plugInParentNode in treeView.Nodes)
                {
                    // Products in the launched-only group are not saved; BaseForm_Load appends
                    // them again when the program is launched for them.
                    if (!(plugInParentNode.Text.ToUpper().Equals("PROMETER 100") || plugInParentNode.Text.ToUpper().Equals("APEX 200") ||
                        plugInParentNode.Text.ToUpper().Equals("APEX 150") || plugInParentNode.Text.ToUpper().Equals("APEX 100") || 
                        plugInParentNode.Text.ToUpper().Contains("SUMMATOR") || plugInParentNode.Text.ToUpper().Equals("PROQ 100")))
                    {
                        writer.WriteStartElement("Plug-In");
                        (plugInParentNode.Tag as JalnoDor.CeweMCPlugIn).WritePersistData(writer);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
                foreach (var treeNode in treeView.Nodes)
                {
                    if(((System.Windows.Forms.TreeNode)treeNode).Text.ToUpper().Equals("PROQ 100"))
                        e.Cancel = false;
                }
            }
            catch
            {
            }
        }
        #region ProductGroup
        /// <summary>
        /// Finds the assembly path for a product name. The install root is the start-up path cut
        /// off before the last segment named ConfigViewMC: C:\Apps\ConfigViewMC\bin gives C:\Apps\.
        /// The first product whose Description matches case-insensitively and whose Name folder
        /// exists under that root supplies root plus Path. With no ConfigViewMC segment the root is
        /// the first segment alone, and no match returns an empty string.
        /// </summary>
        private string GetDefaultPluginLocation(string aProductName)
        {
            string[] subStrings = null;
            int count = 0;
            string filePath = string.Empty;
            string listValue = string.Empty;
            try
            {
                subStrings = Application.StartupPath.Split(new char[] { '\\' });

                for (int i = subStrings.Length - 1; i > 0; i--)
                {
                    if (string.Compare(subStrings[i], "ConfigViewMC", true) == 0)
                    {
                        count = i - 1;
                        break;
                    }
                }
                for (int i = 0; i <= count; i++)
                {
                    listValue = listValue + subStrings[i] + "\\";
                }

                for (int i = 0; i < supportedProductProvider.Products.Count; i++)
                {
                    if ((supportedProductProvider.Products[i].Description.ToUpper().Equals(aProductName.ToUpper())) &&
                        Directory.Exists(listValue + supportedProductProvider.Products[i].Name))
                    {
                        filePath = listValue + supportedProductProvider.Products[i].Path;                        
                        break;
                    }
                }
                
                return filePath;
            }
            catch
            {
                throw;
            }
            finally
            {
                subStrings = null;
                listValue = null;
            }
        }
        #endregion
        private void aboutCeweMCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forms.AboutForm aboutForm = new Forms.AboutForm(this);
            aboutForm.ShowDialog();
        }

        /// <summary>
        /// Information-level helper; like every logging helper here it does nothing until the
        /// constructor creates the driver.
        /// </summary>
        public static void LogInformationString(string logMessage)
        {
            LogString(logMessage, LoggingLevels.Information);
        }


        public static void LogDebugString(string logMessage)
        {
            LogString(logMessage, LoggingLevels.Debug);
        }

        /// <summary>
        /// Maps each level to the matching driver call; a level outside the five cases is dropped.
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
                    case LoggingLevels.Error:
                        _logDriver.LogError(logMessage);
                        break;
                    case LoggingLevels.Information:
                        _logDriver.LogInformation(logMessage);
                        break;
                    case LoggingLevels.Warning:
                        _logDriver.LogWarning(logMessage);
                        break;
                    case LoggingLevels.Debug:
                        _logDriver.LogDebug(logMessage);
                        break;
                }
            }
        }

        /// <summary>
        /// new StackFrame(true) here describes this method's own frame, so the file and line
        /// written are this overload's rather than the caller's; callers that want their own
        /// location pass a frame, as the constructor does.
        /// </summary>
        internal static string FormatLogMessage(string logMessage)
        {
            return FormatLogMessage(logMessage, new StackFrame(true));
        }

        /// <summary>
        /// Produces text such as "yyyy-MM-dd HH:mm:ss.123 File: BaseForm.cs Line: 380 : message".
        /// The file name is cut after the last backslash, and file and line appear only when the
        /// frame has them, which needs debug symbols.
        /// </summary>
        internal static string FormatLogMessage(string logMessage, StackFrame stackFrame)
        {
            StringBuilder sb = new StringBuilder();
            DateTime time = DateTime.Now;
            sb.Append(time.ToString("yyyy-MM-dd HH:mm:ss"));
            sb.Append(".");
            sb.Append(time.Millisecond.ToString("D3"));
            if (stackFrame != null)
            {
                string fileName = stackFrame.GetFileName();
                if (fileName != null && fileName.Length > 0)
                {
                    fileName = fileName.Substring(fileName.LastIndexOf(@"\") + 1);
                    sb.Append(" File: ");
                    sb.Append(fileName);
                }
                int line = stackFrame.GetFileLineNumber();
                if (line > 0)
                {
                    sb.Append(" Line: ");
                    sb.Append(line);
                }
            }
            sb.Append(" : ");
            sb.Append(logMessage);
            return sb.ToString();
        }
        /// <summary>
        /// Builds the same install root as GetDefaultPluginLocation and offers every product whose
        /// folder exists there, minus the filtered ones. After the user picks one, PAT launches
        /// refuse certain products, the assembly path is looked up, duplicates are refused, the
        /// plug-in is added and selected, and its default children are read from
        /// InitialAddProductConfig.xml in the start-up folder. Failures are logged and shown only
        /// under a debugger.
        /// </summary>
        private void addPlugInTsmi_Click(object sender, EventArgs e)
        {
            string path = string.Empty;
            string[] subStrings;
            int count = 0;
            string helperPath = string.Empty;
            string filePath = string.Empty;

            List<string> buttonList = new List<string>();

            try
            {
                path = Application.StartupPath;
                subStrings = path.Split(new char[] { '\\' });  
                for (int i = subStrings.Length - 1; i > 0; i--)  
                {
                    if (string.Compare(subStrings[i], "ConfigViewMC", true) == 0)
                    {
                        count = i - 1;
                        break;
                    }                           
                }
                for (int i = 0; i <= count; i++)  
                {
                    helperPath = helperPath + subStrings[i] + "\\";
                }

                for (int i = 0; i < supportedProductProvider.Products.Count; i++)
                {
                    
                    if (Directory.Exists(helperPath + supportedProductProvider.Products[i].Name))  
                    {
                        // A product is excluded only when all three hold: the free-licence key is
                        // set, the mode is not standalone (code 12), and the description contains
                        // a listed name. In standalone mode every product with a folder stays in
                        // the list.
                        if (!(JalnoDor.BaseListboxFrame.FreeLicenseProductKey && (JalnoDor.BaseListboxFrame.BaseProductCode != 12)
                            && (supportedProductProvider.Products[i].Description.ToUpper().Contains("APEX 100") || supportedProductProvider.Products[i].Description.ToUpper().Contains("APEX 150") || supportedProductProvider.Products[i].Description.ToUpper().Contains("SUMMATOR")
                            || supportedProductProvider.Products[i].Description.ToUpper().Contains("LIBERTY 150")
                            || supportedProductProvider.Products[i].Description.ToUpper().Contains("LIBERTY 120")  ||
                            supportedProductProvider.Products[i].Description.ToUpper().Contains("I-CREDIT 511")  ||
                             supportedProductProvider.Products[i].Description.ToUpper().Contains("SPRINT 211") ||
                             supportedProductProvider.Products[i].Description.ToUpper().Contains("SPRINT 215") ||
                              supportedProductProvider.Products[i].Description.ToUpper().Contains("SPRINT 231") ||
                               supportedProductProvider.Products[i].Description.ToUpper().Contains("PT1/ PT3") ||
                               supportedProductProvider.Products[i].Description.ToUpper().Contains("PREMIER 211") ||
                               supportedProductProvider.Products[i].Description.ToUpper().Contains("LIBERTY 100") ||
                               supportedProductProvider.Products[i].Description.ToUpper().Contains("LIBERTY EG4V 10") ||
                               supportedProductProvider.Products[i].Description.ToUpper().Contains("LIBERTY EG4V 11") ||
                               supportedProductProvider.Products[i].Description.ToUpper().Contains("LIBERTY EG4V 15") ||
                               supportedProductProvider.Products[i].Description.ToUpper().Contains("LIBERTY 140") ||
                               supportedProductProvider.Products[i].Description.ToUpper().Contains("LIBERTY 115") ||
							   supportedProductProvider.Products[i].Description.ToUpper().Contains("LIBERTY 110") ||
                               supportedProductProvider.Products[i].Description.ToUpper().Contains("LIBERTY 112") ||
                               supportedProductProvider.Products[i].Description.ToUpper().Contains("LIBERTY 114"))))
                        {
                            // Brand filtering: the upper-cased Brand setting is compared against
                            // each value, and each brand hides one of a pair of alternative names,
                            // matched against the description exactly.
                            if (!(ConfigurationManager.AppSettings["Brand"].ToUpper() == "CEWE" && supportedProductProvider.Products[i].Description.Equals("PT1/ PT3")))
                            {
                                if (!(ConfigurationManager.AppSettings["Brand"].ToUpper() == "SECURE" && supportedProductProvider.Products[i].Description.Equals("DPT100/ DPT300")))
                                {
                                    buttonList.Add(supportedProductProvider.Products[i].Description);
                                }
                            }
                        }
                    }
                }
                if (buttonList.Count == 0)
                {
                    removePlugInTsmi.Enabled = false;
                }
                else
                {
                    removePlugInTsmi.Enabled = true;
                }


                LibraryCommandLineArguments CommandLineArguments = VelriNex.GenricClass.Singleton<LibraryCommandLineArguments>.Instance;
                if (CommandLineArguments.FISPATLaunchCorrectly)
                {
                    // After a validated PAT launch, the preselected name is swapped for the other
                    // name of the pair when the brand filter has removed the one given on the
                    // command line.
                    if (CommandLineArguments.FPATProductName == "DPT100/ DPT300" && buttonList.IndexOf("DPT100/ DPT300") == -1)
                    {
                        JalnoDor.BaseListboxFrame.LaunchedProductName = "PT1/ PT3";
                    }
                    else if (CommandLineArguments.FPATProductName == "PT1/ PT3" && buttonList.IndexOf("PT1/ PT3") == -1)
                    {
                        JalnoDor.BaseListboxFrame.LaunchedProductName = "DPT100/ DPT300";
                    }
                }
                CeweMC.Forms.AddProductForm productForm = new CeweMC.Forms.AddProductForm(buttonList, JalnoDor.BaseListboxFrame.LaunchedProductName);
                
                if (productForm.ShowDialog() == DialogResult.OK)
                {
                    if (CommandLineArguments.FISPATLaunchCorrectly)
                    {
                        if (productForm.ProductName.ToUpper().Contains("LIBERTY 120") || 
                            productForm.ProductName.ToUpper().Contains("I-CREDIT 511") || productForm.ProductName.ToUpper().Contains("SPRINT 211") || productForm.ProductName.ToUpper().Contains("SPRINT 215") || productForm.ProductName.ToUpper().Contains("SPRINT 231") || productForm.ProductName.ToUpper().Contains("PREMIER 211") || productForm.ProductName.ToUpper().Contains("LIBERTY 100") || productForm.ProductName.ToUpper().Contains("LIBERTY EG4V 10") || productForm.ProductName.ToUpper().Contains("LIBERTY EG4V 11") || productForm.ProductName.ToUpper().Contains("LIBERTY EG4V 15") || productForm.ProductName.ToUpper().Contains("LIBERTY 140") || productForm.ProductName.ToUpper().Contains("LIBERTY 115") || productForm.ProductName.ToUpper().Contains("LIBERTY 110") || productForm.ProductName.ToUpper().Contains("LIBERTY 112") || productForm.ProductName.ToUpper().Contains("LIBERTY 114"))
                        {
                            MessageBox.Show("You cannot select '" + productForm.ProductName + "'  product in the automation process", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    for (int i = 0; i < supportedProductProvider.Products.Count; i++)
                    {
                        // With no matching product filePath stays empty; Assembly.LoadFrom then
                        // throws on the empty path inside AddPlugIn, and the outer catch logs it.
                        if ((productForm.ProductName == supportedProductProvider.Products[i].Description) &&
                            Directory.Exists(helperPath + supportedProductProvider.Products[i].Name))
                        {
                            filePath = helperPath + supportedProductProvider.Products[i].Path;                        
							break;
                        }
                    }
                    this.selectedProduct = productForm.ProductName;
                    string fileName = Path.GetFileNameWithoutExtension(filePath);
                    StringBuilder aBuilder = new StringBuilder();
                    aBuilder.Append(fileName);
                    aBuilder.Append(".MainFrame");

                    // Checked after the path lookup but before anything loads, using the exact
                    // product name recorded by AddPlugIn.
                    if (_handledPlugIns.Contains(selectedProduct))
                    {
                        MessageBox.Show(Properties.Resources.PluginAlreadyInstalledCaption,
                            Properties.Resources.AddPluginCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    JalnoDor.CeweMCPlugIn plugIn = AddPlugIn(filePath, aBuilder.ToString());
                    PlugIn_Clicked(plugIn, null);

                    //Load Child Plugin based from XML Selection
                    string aXmlFilePath = Path.Combine(path, "InitialAddProductConfig.xml");
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(aXmlFilePath);
                    XmlNode node = doc.SelectSingleNode("//ConfigViewMC");

                    XmlNode rootPlugInsNode1 = doc.SelectSingleNode("//Plug-Ins");
                    XmlNodeList childPlugInNodes1 = doc.SelectNodes("//Plug-In");
                    // Only the first entry whose ProductGroup equals the chosen product exactly,
                    // including case, supplies ConfiguredPlugIn children.
                    foreach (XmlNode childPlugInNode in childPlugInNodes1)
                    {
                        selectedXMLProduct = childPlugInNode.Attributes["ProductGroup"].InnerText;
                        if(selectedXMLProduct == selectedProduct )
                        {                            
                            XmlNodeList childPlugInlst = childPlugInNode.SelectNodes("ConfiguredPlugIn");
                            plugIn.AddChilds(childPlugInlst);                        
                            break;
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("BaseForm", "addPlugInTsmi_Click :" + ex.Message);
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }


        /// <summary>
        /// Works only on a root node; PAT launches block removing certain products. The dialog's
        /// SelectedIndex is used for both treeView.Nodes and _handledPlugIns, which relies on the
        /// two lists being kept in the same order.
        /// </summary>
        private void removePlugInTsmi_Click(object sender, EventArgs e)
        {
            if (this.treeView.SelectedNode == null) { return; }
            if (this.treeView.SelectedNode.Level > 0)
            { MessageBox.Show("Select Product name to remove from list", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
            TreeNodeCollection rootPlugInNodes = this.treeView.Nodes;

            if (VelriNex.GenricClass.Singleton<LibraryCommandLineArguments>.Instance.FISPATLaunchCorrectly == true)
            {
                if (this.treeView.SelectedNode.Text.ToUpper() == "LIBERTY 120" || this.treeView.SelectedNode.Text.ToUpper() == "I-CREDIT 511" || this.treeView.SelectedNode.Text.ToUpper() == "SPRINT 211" || this.treeView.SelectedNode.Text.ToUpper() == "SPRINT 215" || this.treeView.SelectedNode.Text.ToUpper() == "SPRINT 231" || this.treeView.SelectedNode.Text.ToUpper() == "PREMIER 211" || this.treeView.SelectedNode.Text.ToUpper() == "LIBERTY 100" || this.treeView.SelectedNode.Text.ToUpper() == "LIBERTY EG4V 10" || this.treeView.SelectedNode.Text.ToUpper() == "LIBERTY EG4V 11" || this.treeView.SelectedNode.Text.ToUpper() == "LIBERTY EG4V 15" || this.treeView.SelectedNode.Text.ToUpper() == "LIBERTY 140" || this.treeView.SelectedNode.Text.ToUpper() == "LIBERTY 115" || this.treeView.SelectedNode.Text.ToUpper() == "LIBERTY 112" || this.treeView.SelectedNode.Text.ToUpper() == "LIBERTY 110" || this.treeView.SelectedNode.Text.ToUpper() == "LIBERTY 114")
                {
                    MessageBox.Show("You cannot remove " + this.treeView.SelectedNode.Text + "  product in the automation process", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            CeweMC.Forms.RemovePluginForm removePlugInForm = new CeweMC.Forms.RemovePluginForm(rootPlugInNodes, treeView.SelectedNode.Text);
            if (removePlugInForm.ShowDialog() == DialogResult.OK)
            {
                JalnoDor.CeweMCPlugIn plugIn = treeView.Nodes[removePlugInForm.SelectedIndex].Tag as JalnoDor.CeweMCPlugIn;
                this.RemoveChildPlugIn(plugIn, treeView.Nodes);
                _handledPlugIns.RemoveAt(removePlugInForm.SelectedIndex);
            }
            if (treeView.Nodes.Count == 0)
            {
                removePlugInTsmi.Enabled = false;
            }
            else
            {
                removePlugInTsmi.Enabled = true;
            }
        }

        /// <summary>
        /// Every time the form becomes active the current plug-in is told, so it can react to focus
        /// returning from dialogs or other programs.
        /// </summary>
        private void BaseForm_Activated(object sender, EventArgs e)
        {
            if (_currentPlugIn != null)
            {
                _currentPlugIn.DoActivatePlugIn();
            }
        }

        private void licenseInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LicenseInfo.Brand == Brand.Cewe)
            {
                DesktopAgent.Copyright = "© Example Meters 2009-2019";
            }
            DesktopAgent.ShowLicenseInformation();
        }

        private void addOnKeysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DesktopAgent.ShowAddonKeysInformation();
        }



        /// <summary>
        /// Fires once after the 3000 ms interval set in InitializeComponent; closing the splash
        /// dialog lets its ShowDialog call in the constructor return.
        /// </summary>
        private void Splashtimer_Tick(object sender, EventArgs e)
        {
            sp.Close();
            Splashtimer.Enabled = false;
        }

        /// <summary>
        /// Exceptions from choosing or opening a help file are swallowed, so a missing help file
        /// never reaches the user as an error.
        /// </summary>
        private void ContentstoolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PlugIn_ShowHelpUsingContextID();

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Re-evaluated each time the mouse enters Help, so Contents is enabled only while a tree
        /// node is selected.
        /// </summary>
        private void helpToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            if (treeView.SelectedNode != null)
            {
                ContentstoolStripMenuItem.Enabled = true;
            }
            else
            {
                ContentstoolStripMenuItem.Enabled = false;
            }
        }
        /// <summary>
        /// A right click selects the node under the pointer, so context menus and
        /// treeView_AfterSelect act on the node that was clicked.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                treeView.SelectedNode = e.Node;
            }
        }


        private void mainMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
        /// <summary>
        /// Toggles the tree panel, then sets the arrow icon and tooltip from the new collapsed
        /// state; GetString reads the current UI culture, which the language handler keeps up to
        /// date.
        /// </summary>
        private void btn_ShowHide_Click(object sender, EventArgs e)
        {
            ComponentResourceManager cr = new ComponentResourceManager(typeof(BaseForm));
            splitContainer2.Panel1Collapsed = !splitContainer2.Panel1Collapsed;
            btn_ShowHide.Image = splitContainer2.Panel1Collapsed ? Properties.Resources.right_treeview_icon : Properties.Resources.left_treeview_icon;
            btn_ShowHide.ToolTipText = splitContainer2.Panel1Collapsed ? cr.GetString("ShowTreeView") : cr.GetString("HideTreeView");

        }

        /// <summary>
        /// Builds and wires the controls: the menu strip with its merge indexes, the toolbar with
        /// the show/hide button, the split containers holding the tree, the status strip labels,
        /// and the timers. English starts checked and every language item uses CheckOnClick, which
        /// languageToolStripMenuItem_Click relies on. The splash timer gets its 3000 ms interval,
        /// and the form's Load, Activated and FormClosing handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.archiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPlugInTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.removePlugInTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.swedishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frenchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spansihToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContentstoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContentstoolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.aboutCeweMCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addOnKeysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.btn_ShowHide = new System.Windows.Forms.ToolStripButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.clockTmr = new System.Windows.Forms.Timer(this.components);
            this.onTheWebToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onTheWebWindowedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Splashtimer = new System.Windows.Forms.Timer(this.components);
            this.progressBarStatus = new System.Windows.Forms.ToolStripProgressBar();
            this.versionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.pictureStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.textStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.errorStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.clingyErrorStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.treeViewAddresslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripResultStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.meterstatusdetailsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.mainMenuStrip);
            this.splitContainer1.Panel2.Controls.Add(this.mainToolStrip);
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.archiveToolStripMenuItem,
            this.showToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.mainMenuStrip, "mainMenuStrip");
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainMenuStrip_ItemClicked);
            // 
            // archiveToolStripMenuItem
            // 
            this.archiveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPlugInTsmi,
            this.removePlugInTsmi,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.archiveToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.archiveToolStripMenuItem.MergeIndex = 0;
            this.archiveToolStripMenuItem.Name = "archiveToolStripMenuItem";
            resources.ApplyResources(this.archiveToolStripMenuItem, "archiveToolStripMenuItem");
            // 
            // addPlugInTsmi
            // 
            this.addPlugInTsmi.Name = "addPlugInTsmi";
            resources.ApplyResources(this.addPlugInTsmi, "addPlugInTsmi");
            this.addPlugInTsmi.Click += new System.EventHandler(this.addPlugInTsmi_Click);
            // 
            // removePlugInTsmi
            // 
            this.removePlugInTsmi.Name = "removePlugInTsmi";
            resources.ApplyResources(this.removePlugInTsmi, "removePlugInTsmi");
            this.removePlugInTsmi.Click += new System.EventHandler(this.removePlugInTsmi_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.exitToolStripMenuItem.MergeIndex = 20;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripMenuItem});
            this.showToolStripMenuItem.MergeIndex = 1;
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            resources.ApplyResources(this.showToolStripMenuItem, "showToolStripMenuItem");
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.swedishToolStripMenuItem,
            this.englishToolStripMenuItem,
            this.frenchToolStripMenuItem,
            this.spansihToolStripMenuItem,
            this.germanToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // swedishToolStripMenuItem
            // 
            this.swedishToolStripMenuItem.CheckOnClick = true;
            this.swedishToolStripMenuItem.Name = "swedishToolStripMenuItem";
            resources.ApplyResources(this.swedishToolStripMenuItem, "swedishToolStripMenuItem");
            this.swedishToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Checked = true;
            this.englishToolStripMenuItem.CheckOnClick = true;
            this.englishToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // frenchToolStripMenuItem
            // 
            this.frenchToolStripMenuItem.CheckOnClick = true;
            this.frenchToolStripMenuItem.Name = "frenchToolStripMenuItem";
            resources.ApplyResources(this.frenchToolStripMenuItem, "frenchToolStripMenuItem");
            this.frenchToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // spansihToolStripMenuItem
            // 
            this.spansihToolStripMenuItem.CheckOnClick = true;
            this.spansihToolStripMenuItem.Name = "spansihToolStripMenuItem";
            resources.ApplyResources(this.spansihToolStripMenuItem, "spansihToolStripMenuItem");
            this.spansihToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // germanToolStripMenuItem
            // 
            this.germanToolStripMenuItem.CheckOnClick = true;
            this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
            resources.ApplyResources(this.germanToolStripMenuItem, "germanToolStripMenuItem");
            this.germanToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.MergeIndex = 2;
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContentstoolStripMenuItem,
            this.ContentstoolStripSeparator,
            this.aboutCeweMCToolStripMenuItem,
            this.licenseInformationToolStripMenuItem,
            this.addOnKeysToolStripMenuItem});
            this.helpToolStripMenuItem.MergeIndex = 3;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.MouseEnter += new System.EventHandler(this.helpToolStripMenuItem_MouseEnter);
            // 
            // ContentstoolStripMenuItem
            // 
            this.ContentstoolStripMenuItem.Name = "ContentstoolStripMenuItem";
            resources.ApplyResources(this.ContentstoolStripMenuItem, "ContentstoolStripMenuItem");
            this.ContentstoolStripMenuItem.Click += new System.EventHandler(this.ContentstoolStripMenuItem_Click);
            // 
            // ContentstoolStripSeparator
            // 
            this.ContentstoolStripSeparator.Name = "ContentstoolStripSeparator";
            resources.ApplyResources(this.ContentstoolStripSeparator, "ContentstoolStripSeparator");
            // 
            // aboutCeweMCToolStripMenuItem
            // 
            this.aboutCeweMCToolStripMenuItem.Name = "aboutCeweMCToolStripMenuItem";
            resources.ApplyResources(this.aboutCeweMCToolStripMenuItem, "aboutCeweMCToolStripMenuItem");
            this.aboutCeweMCToolStripMenuItem.Click += new System.EventHandler(this.aboutCeweMCToolStripMenuItem_Click);
            // 
            // licenseInformationToolStripMenuItem
            // 
            this.licenseInformationToolStripMenuItem.Name = "licenseInformationToolStripMenuItem";
            resources.ApplyResources(this.licenseInformationToolStripMenuItem, "licenseInformationToolStripMenuItem");
            this.licenseInformationToolStripMenuItem.Click += new System.EventHandler(this.licenseInformationToolStripMenuItem_Click);
            // 
            // addOnKeysToolStripMenuItem
            // 
            resources.ApplyResources(this.addOnKeysToolStripMenuItem, "addOnKeysToolStripMenuItem");
            this.addOnKeysToolStripMenuItem.Name = "addOnKeysToolStripMenuItem";
            this.addOnKeysToolStripMenuItem.Click += new System.EventHandler(this.addOnKeysToolStripMenuItem_Click);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_ShowHide});
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.TabStop = true;
            // 
            // btn_ShowHide
            // 
            resources.ApplyResources(this.btn_ShowHide, "btn_ShowHide");
            this.btn_ShowHide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ShowHide.Name = "btn_ShowHide";
            this.btn_ShowHide.Click += new System.EventHandler(this.btn_ShowHide_Click);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.panel2);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.treeView);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // treeView
            // 
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.ImageList = this.imageList;
            this.treeView.ItemHeight = 18;
            this.treeView.Name = "treeView";
            this.treeView.ShowNodeToolTips = true;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView.Click += new System.EventHandler(this.treeView_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "TableWrite.bmp");
            this.imageList.Images.SetKeyName(5, "TableRead.bmp");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.RestoreDirectory = true;
            // 
            // onTheWebToolStripMenuItem
            // 
            this.onTheWebToolStripMenuItem.Name = "onTheWebToolStripMenuItem";
            resources.ApplyResources(this.onTheWebToolStripMenuItem, "onTheWebToolStripMenuItem");
            this.onTheWebToolStripMenuItem.Click += new System.EventHandler(this.påWebbenToolStripMenuItem_Click);
            // 
            // onTheWebWindowedToolStripMenuItem
            // 
            this.onTheWebWindowedToolStripMenuItem.Name = "onTheWebWindowedToolStripMenuItem";
            resources.ApplyResources(this.onTheWebWindowedToolStripMenuItem, "onTheWebWindowedToolStripMenuItem");
            this.onTheWebWindowedToolStripMenuItem.Click += new System.EventHandler(this.påWebbenINyttFönsterToolStripMenuItem_Click);
            // 
            // Splashtimer
            // 
            this.Splashtimer.Interval = 3000;
            this.Splashtimer.Tick += new System.EventHandler(this.Splashtimer_Tick);
            // 
            // progressBarStatus
            // 
            this.progressBarStatus.Name = "progressBarStatus";
            resources.ApplyResources(this.progressBarStatus, "progressBarStatus");
            // 
            // versionStatusLabel
            // 
            this.versionStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.versionStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.versionStatusLabel.Name = "versionStatusLabel";
            resources.ApplyResources(this.versionStatusLabel, "versionStatusLabel");
            // 
            // pictureStatusLabel
            // 
            this.pictureStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.pictureStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.pictureStatusLabel.ForeColor = System.Drawing.Color.Lime;
            this.pictureStatusLabel.Name = "pictureStatusLabel";
            resources.ApplyResources(this.pictureStatusLabel, "pictureStatusLabel");
            // 
            // textStatusLabel
            // 
            this.textStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.textStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.textStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.textStatusLabel.Name = "textStatusLabel";
            resources.ApplyResources(this.textStatusLabel, "textStatusLabel");
            // 
            // errorStatusLabel
            // 
            this.errorStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.errorStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.errorStatusLabel.ForeColor = System.Drawing.Color.Red;
            this.errorStatusLabel.Name = "errorStatusLabel";
            resources.ApplyResources(this.errorStatusLabel, "errorStatusLabel");
            // 
            // clingyErrorStatusLabel
            // 
            this.clingyErrorStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.clingyErrorStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources(this.clingyErrorStatusLabel, "clingyErrorStatusLabel");
            this.clingyErrorStatusLabel.ForeColor = System.Drawing.Color.Red;
            this.clingyErrorStatusLabel.Image = Properties.Resources.Warning;
            this.clingyErrorStatusLabel.Name = "clingyErrorStatusLabel";
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBarStatus,
            this.versionStatusLabel,
            this.pictureStatusLabel,
            this.textStatusLabel,
            this.errorStatusLabel,
            this.clingyErrorStatusLabel,
            this.treeViewAddresslabel,
            this.toolStripResultStatus,
            this.meterstatusdetailsLabel});
            resources.ApplyResources(this.mainStatusStrip, "mainStatusStrip");
            this.mainStatusStrip.Name = "mainStatusStrip";
            // 
            // treeViewAddresslabel
            // 
            this.treeViewAddresslabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources(this.treeViewAddresslabel, "treeViewAddresslabel");
            this.treeViewAddresslabel.ForeColor = System.Drawing.SystemColors.Desktop;
            this.treeViewAddresslabel.Name = "treeViewAddresslabel";
            // 
            // toolStripResultStatus
            // 
            this.toolStripResultStatus.ForeColor = System.Drawing.Color.Green;
            this.toolStripResultStatus.Name = "toolStripResultStatus";
            resources.ApplyResources(this.toolStripResultStatus, "toolStripResultStatus");
            // 
            // meterstatusdetailsLabel
            // 
            resources.ApplyResources(this.meterstatusdetailsLabel, "meterstatusdetailsLabel");
            this.meterstatusdetailsLabel.Name = "meterstatusdetailsLabel";
            this.meterstatusdetailsLabel.Spring = true;
            // 
            // BaseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mainStatusStrip);
            this.DoubleBuffered = true;
            this.Name = "BaseForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.BaseForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseForm_FormClosing);
            this.Load += new System.EventHandler(this.BaseForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
