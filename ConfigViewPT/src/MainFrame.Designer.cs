namespace ConfigViewPT
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using ConfigViewPT.Frames;
    using ConfigViewPT.Properties;
    using JalnoDor;
    using Evnevio.Logging;

    public class MainFrame : BaseListboxFrame, IProductInformation
    {
        #region Declarations

        internal new const string ProductName = "Transducer";

        private IContainer components;
        public static System.Windows.Forms.ToolStripMenuItem _saveTransducerConfigTsmi = null;
        public static System.Windows.Forms.ToolStripMenuItem _disconnectToolStripTsmi = null;

        #region Events
        /// <summary>
        /// Occurs when the transducer is connected.
        /// </summary>
        public static event System.EventHandler TransducerConnected;

        /// <summary>
        /// Occurs when the OK button is pressed.
        /// </summary>
        public static event System.EventHandler ApplyConfiguration = delegate { };
        #endregion
        #region Data members
        private MenuStrip _menuStrip;
        private ConfigViewPT.Frames.TransducerFrame transducerFrame;

        private ConfigViewPT.Components.stringList menuStringList;
        private ConfigViewPT.Components.stringList messageSL;
        private ConfigViewPT.Frames.ReportViewerFrame _labelSummaryFrame;
        private System.ComponentModel.BackgroundWorker openConfigurationBgw;
        private System.Globalization.CultureInfo _cultureInfo;
        private ImageList imageList2;
        private ToolStripSeparator _transducerTss = new ToolStripSeparator();
        private ToolStripMenuItem _openTransducerConfigTsmi;
        private ToolStripMenuItem _addTransducerContextTsmi;
        private ToolStripMenuItem _addTransducerTsmi;
        private ToolStripMenuItem _removeTransducerTsmi;
        private ToolStripSeparator _connectionTss = new ToolStripSeparator();
        private ToolStripMenuItem _connectTsmi;
        private ToolStripMenuItem _connectToolStripTsmi;
        private ToolStripMenuItem _disconnectTsmi;
        private ToolStripSeparator _printTss = new ToolStripSeparator();
        private ToolStripMenuItem _printToolStripTsmi;
        private ToolStripSeparator _toolsThirdTss = new ToolStripSeparator();
        private ToolStripMenuItem _settingsTsmi;
        private ToolStripMenuItem _modbusSettingsTsmi = null;
        private ToolStripMenuItem _transducerLabelTsmi;
        private ToolStripSeparator _helpFirstTss = new ToolStripSeparator();
        private ToolStripMenuItem _aboutTsmi;
        private ResourceManager resources = null;
        private static ProgramVersions _programVersion = ProgramVersions.DemoVersion;
        private MenuStrip hiddenMenuStrip;
        private ToolStripMenuItem changeLoggingLevelTsmi;
        private ToolStripMenuItem internalTsmi;
        private ToolStripMenuItem internalFramesTsmi;
        private static LogDriver _logDriver = null;
        #endregion
        private OpenFileDialog openFileDialog1;

        public static bool IsXmlRead = false;

        public static bool IsSaveConfig = false;

        private SaveFileDialog saveFileDialog1;
        private PictureBox transducerPbx;

        /// <summary>
        /// Gets or sets the caption of the plug-in.
        /// </summary>
        [Localizable(false)]
        public override string Caption { 
            get {
                return base.Caption;
            }

            set {
                base.Caption= value;
            }
        }

        #endregion

        /// <summary>
        /// Initializes the component.
        /// </summary>
        public MainFrame()
        {
            InitializeComponent();

            Type t = this.GetType();

            _logDriver = new LogDriver();

            if (Settings.Default.InternalDebugLogging)
            {
                _logDriver.AddLogger(new FileLogger("M.log", (LoggingLevels)LoggingLevelsEx.Debug, false));
            }

            _logDriver.StartLogging();

            LogString("**********************************************************************");
            LogString("* Start appending in the log");
            LogString("* " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            LogString("* User:" + Environment.UserName);
            LogString("* Computer:" + Environment.MachineName);
            LogString("**********************************************************************");

            LogString(FormatLogMessage("Starting ConfigViewPT.", new StackFrame(true)));

            LogDebugString(FormatLogMessage("Creating MainFrame in ConfigViewPT.", new StackFrame(true)));

            this._labelSummaryFrame = new Frames.ReportViewerFrame();
            this.AddChildPlugIn(_labelSummaryFrame);

            this.ImageIndex = 0;

            // Create menu items that is to be placed in the MainForm menu.
            CreateMenuItems();

            // Create toolbar items that is to be placed in the MainForm toolbar.
            CreateToolBarItems();

            // Assign the context menu.
            this.ContextMenuStrip = this.ContextMenuStripItem;

            this.SupportedLanguages.Clear();
            this.SupportedLanguages.Add(new System.Globalization.CultureInfo("en-GB"));
            this.SupportedLanguages.Add(new System.Globalization.CultureInfo("sv-SE"));

            LogDebugString(FormatLogMessage("Finished creating MainFrame in ConfigViewPT.", new StackFrame(true)));
        }

        /// <summary>
        /// Tells which path this plug-in is located in.
        /// </summary>
        /// <returns>The path where this plug-in is located.</returns>
        public override string GetPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            LogString(FormatLogMessage("Stopping ConfigViewPT.", new StackFrame(true)));

            if (_logDriver != null)
            {
                _logDriver.StopLogging();
                _logDriver.RemoveLoggers();
            }

            DoDisconnectTransducer();

            base.Dispose(disposing);
        }

        #region Static methods
        internal static void LogString(String logMessage)
        {
            LogString(logMessage, (LoggingLevels)LoggingLevelsEx.Information);
        }

        internal static void LogDebugString(String logMessage)
        {
            LogString(logMessage, (LoggingLevels)LoggingLevelsEx.Debug);
        }

        internal static void LogString(String logMessage, LoggingLevels level)
        {
            if (_logDriver != null)
            {
                switch ((LoggingLevelsEx)level)
                {
                    case LoggingLevelsEx.Information:
                        {
                            _logDriver.LogInformation(logMessage);
                        }
                        break;
                    case LoggingLevelsEx.Warning:
                        {
                            _logDriver.LogWarning(logMessage);
                        }
                        break;
                    case LoggingLevelsEx.Error:
                        {
                            _logDriver.LogError(logMessage);
                        }
                        break;
                    case LoggingLevelsEx.Critical:
                        {
                            _logDriver.LogCritical(logMessage);
                        }
                        break;
                    case LoggingLevelsEx.Debug:
                        {
                            _logDriver.LogDebug(logMessage);
                        }
                        break;
                }
            }
        }

        internal static String FormatLogMessage(String logMessage)
        {
            return FormatLogMessage(logMessage, new StackFrame(true));
        }

        internal static String FormatLogMessage(String logMessage, StackFrame stackFrame)
        {
            StringBuilder sb = new StringBuilder();

            DateTime now = DateTime.Now;
            String dateTimeStamp = now.ToString() + "." + now.Millisecond.ToString("D3");

            sb.Append(dateTimeStamp);
            if (stackFrame != null)
            {
                String fileName = stackFrame.GetFileName();
                if ((fileName != null) && (fileName.Length > 0))
                {
                    fileName = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                    sb.Append(" File: ");
                    sb.Append(fileName);
                }

                int lineNumber = stackFrame.GetFileLineNumber();
                if (lineNumber > 0)
                {
                    sb.Append(" Line: ");
                    sb.Append(lineNumber);
                }
            }
            sb.Append(" : ");
            sb.Append(logMessage);

            return sb.ToString();
        }
        #endregion
  
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            this.hiddenMenuStrip = new System.Windows.Forms.MenuStrip();
            this.changeLoggingLevelTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.internalTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.internalFramesTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.transducerPbx = new System.Windows.Forms.PictureBox();
            this.openConfigurationBgw = new System.ComponentModel.BackgroundWorker();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.menuStringList = new ConfigViewPT.Components.stringList(this.components);
            this.messageSL = new ConfigViewPT.Components.stringList(this.components);
            this.hiddenMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transducerPbx)).BeginInit();
            this.SuspendLayout();
            // 
            // childFramesLB
            // 
            resources.ApplyResources(this.childFramesLB, "childFramesLB");
            // 
            // contentPanel
            // 
            resources.ApplyResources(this.contentPanel, "contentPanel");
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
            this.transducerPbx.Name = "transducerPbx";
            this.transducerPbx.TabStop = false;
            // 
            // openConfigurationBgw
            // 
            this.openConfigurationBgw.WorkerReportsProgress = true;
            this.openConfigurationBgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.openConfigurationBgw_DoWork);
            this.openConfigurationBgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.openConfigurationBgw_ProgressChanged);
            this.openConfigurationBgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.openConfigurationBgw_RunWorkerCompleted);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "ConnectTransducer.png");
            this.imageList2.Images.SetKeyName(1, "DisconnectTransducer.png");
            this.imageList2.Images.SetKeyName(2, "Printer.gif");
            this.imageList2.Images.SetKeyName(3, "ConnectedLED.gif");
            this.imageList2.Images.SetKeyName(4, "DisconnectedLED.gif");
            // 
            // menuStringList
            // 
            resources.ApplyResources(this.menuStringList, "menuStringList");
            // 
            // messageSL
            // 
            resources.ApplyResources(this.messageSL, "messageSL");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.transducerPbx);
            this.Controls.Add(this.hiddenMenuStrip);
            this.MinimumSize = new System.Drawing.Size(300, 270);
            this.Name = "MainFrame";
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.VisibleChanged += new System.EventHandler(this.MainFrame_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainFrame_Paint);
            this.Controls.SetChildIndex(this.hiddenMenuStrip, 0);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.Controls.SetChildIndex(this.childFramesLB, 0);
            this.Controls.SetChildIndex(this.transducerPbx, 0);
            this.hiddenMenuStrip.ResumeLayout(false);
            this.hiddenMenuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transducerPbx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Eventhandlers

        public void OnTransducerConnected()
        {
            System.EventHandler handler = TransducerConnected;

            // Event will be null if there are no subscribers.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        } 
        #endregion

        #region Getter methods

        /// <summary>
        /// Tells which product this is.
        /// </summary>
        /// <returns>Name of this product.</returns>
        public string GetProductName()
        {
            return ProductName;
        }

        /// <summary>
        /// Tells the version of this product.
        /// </summary>
        /// <returns>The version of this product.</returns>
        public System.Version GetProductVersion()
        {
            return GetProductVersion(3);
        }

        /// <summary>
        /// Tells the program version of this product. The program versions are:
        /// DemoVersion,
        /// CustomerVersion
        /// and InternalVersion.
        /// </summary>
        /// <returns>The program version of this product.</returns>
        public String GetProgramVersion()
        {
            switch (_programVersion)
            {
                case ProgramVersions.DemoVersion:
                    return Resources.DemoVersion;

                case ProgramVersions.CustomerVersion:
                    return String.Empty;

                case ProgramVersions.InternalVersion:
                    return Resources.InternalVersion;

                default:
                    break;
            }
            return Resources.InvalidLicense;
        }
        public static ProgramVersions ProgramVersion
        {
            get
            {
                return _programVersion;
            }
        }

        public static System.Version ProductVersionPT
        {
            get
            {
                return GetProductVersion(3);
            }
        }
        #endregion

        #region Static methods

        public static System.Version GetProductVersion(int positions) {
            System.Version version =  System.Reflection.Assembly.GetAssembly(typeof(MainFrame)).GetName().Version;

            if (positions > 0 && positions < 4) {
                return new Version(version.ToString(positions));
            } else {
                return version;
            }
        }


        public static String GetDisplayFormat(uint value)
        {
            return GetDisplayFormat((double)value, 0);
        }

        public static String GetDisplayFormat(double value, decimal decimals)
        {
            return value.ToString(String.Format("F{0}", decimals));
        }

        public static String GetDisplayFormat(double value)
        {
            decimal decimals = 0;
            
            if (Math.Abs(value) >= 100000)
            {
                decimals = 0;
            }
            else if(Math.Abs(value) >= 10000)
            {
                decimals = Settings.Default.DisplayDigits - 5;
            }
            else if (Math.Abs(value) >= 1000)
            {
                decimals = Settings.Default.DisplayDigits - 4;
            }
            else if (Math.Abs(value) >= 100)
            {
                decimals = Settings.Default.DisplayDigits - 3;
            }
            else if (Math.Abs(value) >= 10)
            {
                decimals = Settings.Default.DisplayDigits - 2;
            }
            else
            {
                decimals = Settings.Default.DisplayDigits - 1;
            }

            if (decimals < 0)
            {
                decimals = 4;
            }

            return value.ToString(String.Format("F{0}", decimals));
        }

        public static double GetMinimumAllowedDifference(double value)
        {
            double decimals = 0;

            if (Math.Abs(value) >= 100000)
            {
                decimals = 0;
            }
            else if (Math.Abs(value) >= 10000)
            {
                decimals = (double)(Settings.Default.DisplayDigits - 4);
            }
            else if (Math.Abs(value) >= 1000)
            {
                decimals = (double)(Settings.Default.DisplayDigits - 3);
            }
            else if (Math.Abs(value) >= 100)
            {
                decimals = (double)(Settings.Default.DisplayDigits - 2);
            }
            else if (Math.Abs(value) >= 10)
            {
                decimals = (double)(Settings.Default.DisplayDigits - 1);
            }
            else
            {
                decimals = (double)Settings.Default.DisplayDigits;
            }

            return Math.Pow(10, -decimals);
        } 

        #endregion

        #region MenuItems
        public void CreateMenuItems()
        {
            LogDebugString(FormatLogMessage("Creating menus in ConfigViewPT.", new StackFrame(true)));
            #region Context menus
            // Context menu items.         

            // "Add transducer to COM.." context menu.
            _addTransducerContextTsmi = new ToolStripMenuItem(Resources.AddTransducer, null, new EventHandler(addTransducer_Click),Keys.Control | Keys.Alt | Keys.N);
            _addTransducerContextTsmi.Enabled = true;
            _addTransducerContextTsmi.Tag = this;
            this.ContextMenuStripItem.Items.Add(_addTransducerContextTsmi);

            // "Open transducer configuration..." context menu.
            _openTransducerConfigTsmi = new ToolStripMenuItem(Resources.OpenConfiguration, null, new EventHandler(openTransducerConfig_Click), Keys.Control | Keys.Alt | Keys.O);
            _saveTransducerConfigTsmi = new ToolStripMenuItem(Resources.SaveConfiguration, null, new EventHandler(saveTransducerConfig_Click), Keys.Control | Keys.Alt | Keys.S);
            ConfigViewPT.Frames.ConfigFrame.SaveTransducerConfig += this.saveTransducerConfig;


            #endregion
            #region Menus that are to be placed in File, Edit, View, Tools etc of MainForm.

            // "Add transducer to COM.." file menu.
            _addTransducerTsmi = new ToolStripMenuItem(Resources.AddTransducer, null, new EventHandler(addTransducer_Click), Keys.Control | Keys.Alt | Keys.N);
            _removeTransducerTsmi = new ToolStripMenuItem(Resources.RemoveTransducer, null, new EventHandler(removeTransducer_Click), Keys.Control | Keys.Alt | Keys.R);
            _addTransducerTsmi.Tag = this;
            _addTransducerTsmi.Enabled = true;
            
            // "Connect transducer" file menu.
            _connectTsmi = 
                new ToolStripMenuItem(Resources.ConnectTransducer, imageList2.Images[0], new EventHandler(connectTransducer_Click), Keys.Control | Keys.Alt | Keys.C);

            // "Disconnect transducer" file menu.
            _disconnectTsmi = new ToolStripMenuItem(Resources.DisconnectTransducer, imageList2.Images[1], new EventHandler(disconnectTransducer_Click), Keys.Control | Keys.Alt | Keys.D);
            _disconnectTsmi.Enabled = false;

            // Settings menu.
            _settingsTsmi =
            new ToolStripMenuItem(String.Format(Resources.SettingsIn, ProductName), null, new EventHandler(ChangeCSN_Click));

            // Set modbus settings
            _modbusSettingsTsmi = new ToolStripMenuItem(String.Format(Resources.ModbusSettings, ProductName), null, new EventHandler(ModbusSettings_Click));

            // "Print" label menu.
            _transducerLabelTsmi = new ToolStripMenuItem(Resources.Label, null, new EventHandler(this.reportView_Click), Keys.Control | Keys.L);
            _transducerLabelTsmi.Tag = _labelSummaryFrame;

            // "About this product" menu.
            _aboutTsmi = new ToolStripMenuItem(String.Format(Resources.About, ProductName), null, new EventHandler(aboutTsmi_Click));
            #endregion
            LogDebugString(FormatLogMessage("Finished creating menus in ConfigViewPT.", new StackFrame(true)));
        }

        private void CreateToolBarItems()
        {
            LogDebugString(FormatLogMessage("Creating toolbar items in ConfigViewPT.", new StackFrame(true)));
            #region "Toolbar items"
            // "Connect transducer" toolbar.
            this._connectToolStripTsmi = 
                new ToolStripMenuItem(Resources.ConnectTransducer, imageList2.Images[0], new EventHandler(connectTransducer_Click), Keys.Control | Keys.Alt | Keys.C);

            // "Disconnect transducer" menu.
            _disconnectToolStripTsmi = new ToolStripMenuItem(Resources.DisconnectTransducer, imageList2.Images[1], new EventHandler(disconnectTransducer_Click), Keys.Control | Keys.Alt | Keys.D);
            _disconnectToolStripTsmi.Enabled = false;
            _disconnectToolStripTsmi.Visible = false;

            // "Print to printer" toolbar.
            this._printToolStripTsmi = new ToolStripMenuItem(Resources.Print, imageList2.Images[2], new EventHandler(this.reportView_Click), Keys.Control | Keys.P);
            this._printToolStripTsmi.Enabled = false;
            this._printToolStripTsmi.Tag = _labelSummaryFrame;

            #endregion
            LogDebugString(FormatLogMessage("Finished creating toolbar items in ConfigViewPT.", new StackFrame(true)));
        }
        #endregion
        #region Overrided
        public override void InsertMenuItems(MenuStrip menuStrip)
        {
            _menuStrip = menuStrip;
            ToolStripMenuItem menu = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];

            int index = 0;

            menu.DropDownItems.Insert(index++, _addTransducerTsmi);

            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                menu.DropDownItems.Insert(index++, _removeTransducerTsmi);
            }

            menu.DropDownItems.Insert(index++, _transducerTss);

            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                menu.DropDownItems.Insert(index++, _openTransducerConfigTsmi);
                menu.DropDownItems.Insert(index++, _saveTransducerConfigTsmi);                
                menu.DropDownItems.Insert(index++, _connectTsmi);

                // Enable menus if no transducer is connected.
                TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                _connectTsmi.Enabled = !transducerFrame.Transducer.IsConnected;

                menu.DropDownItems.Insert(index++, _disconnectTsmi);

                // Enable menus if a transducer is connected.
                _disconnectTsmi.Enabled = transducerFrame.Transducer.IsConnected;

                menu.DropDownItems.Insert(index++, _connectionTss); 
            }

            // Show menu
            menu = (ToolStripMenuItem)menuStrip.Items["showToolStripMenuItem"];

            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                index = 0;

                menu.DropDownItems.Insert(index++, _transducerLabelTsmi);

                // Enable menus if a transducer is connected.
                TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                _transducerLabelTsmi.Enabled = transducerFrame.Transducer.IsConnected;
            }

            // Tools menu
            menu = (ToolStripMenuItem)menuStrip.Items["toolsToolStripMenuItem"];            

            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                index = 0;

                // Enable menus if a transducer is connected.
                TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                _settingsTsmi.Enabled = transducerFrame.Transducer.IsConnected;

                menu.DropDownItems.Insert(index++, _settingsTsmi);
                menu.DropDownItems.Insert(index++, _modbusSettingsTsmi);

                _settingsTsmi.Enabled = transducerFrame.Transducer.IsConnected;
                _modbusSettingsTsmi.Enabled = transducerFrame.Transducer.IsConnected && transducerFrame.Transducer.GeneralConfig.MeasurmentType == PTransducer.Enum_MeasurementType.ResistanceT;
            }

            // Help menu
            index = 2;
            menu = (ToolStripMenuItem)menuStrip.Items["helpToolStripMenuItem"];

            hiddenMenuStrip.Enabled = true;
        }

        #region Menu state
        /* Programmatically enables/disables menu and toolbar items */
        internal void EnableMenuItems()
        {
            // Enable/disable depending on transducer connection status.
            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
            if (transducerFrame != null)
            {
                bool isConnected = transducerFrame.Transducer.IsConnected;

                if (this.treeNode.TreeView.SelectedNode.Level > 0)
                {
                    
                    _connectTsmi.Enabled = !isConnected;
                    _connectTsmi.Visible = !isConnected;
                    _disconnectTsmi.Enabled = isConnected;
                    _disconnectTsmi.Visible = isConnected;

                    _connectToolStripTsmi.Enabled = !isConnected;
                    _connectToolStripTsmi.Visible = !isConnected;
                    _disconnectToolStripTsmi.Enabled = isConnected;
                    _disconnectToolStripTsmi.Visible = isConnected;

                    _transducerLabelTsmi.Enabled = isConnected;
                    _settingsTsmi.Enabled = isConnected;
                    _modbusSettingsTsmi.Enabled = isConnected && transducerFrame.Transducer.GeneralConfig.MeasurmentType == PTransducer.Enum_MeasurementType.ResistanceT;
       
                    _printToolStripTsmi.Enabled = isConnected;
                }
            }
        }

        internal void UpdateMenuItems()
        {
            if (_menuStrip != null)
            {
                this.RemoveMenuItems(_menuStrip);
                this.InsertMenuItems(_menuStrip);
            }
        }
        #endregion 

        public override void RemoveMenuItems(MenuStrip menuStrip)
        {
            ToolStripMenuItem menu = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];

            menu.DropDownItems.Remove(_addTransducerTsmi);
            menu.DropDownItems.Remove(_removeTransducerTsmi);
            menu.DropDownItems.Remove(_transducerTss);
            menu.DropDownItems.Remove(_openTransducerConfigTsmi);
            menu.DropDownItems.Remove(_saveTransducerConfigTsmi);
            
            menu.DropDownItems.Remove(_connectTsmi);
            menu.DropDownItems.Remove(_disconnectTsmi);
            menu.DropDownItems.Remove(_connectionTss);

            ToolStripMenuItem showMenu = (ToolStripMenuItem)menuStrip.Items["showToolStripMenuItem"];
            showMenu.DropDownItems.Remove(_transducerLabelTsmi);

            ToolStripMenuItem toolsMenu = (ToolStripMenuItem)menuStrip.Items["toolsToolStripMenuItem"];
            toolsMenu.DropDownItems.Remove(_settingsTsmi);
            toolsMenu.DropDownItems.Remove(_modbusSettingsTsmi);

            ToolStripMenuItem helpMenu = (ToolStripMenuItem)menuStrip.Items["helpToolStripMenuItem"];

            this.hiddenMenuStrip.Enabled = false;
        }

        public override void InsertToolBarItems(ToolStrip toolStrip)
        {
            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                toolStrip.Items.Add(_connectToolStripTsmi);
                toolStrip.Items.Add(_disconnectToolStripTsmi);
                toolStrip.Items.Add(_printToolStripTsmi);

                _printToolStripTsmi.Enabled = transducerFrame.Transducer.IsConnected;
            }
        }
        public override void RemoveToolBarItems(ToolStrip toolStrip)
        {
            toolStrip.Items.Remove(_connectToolStripTsmi);
            toolStrip.Items.Remove(_disconnectToolStripTsmi);
            toolStrip.Items.Remove(_printToolStripTsmi);
        }
        #endregion
        #region Eventhandlers

        private void addTransducer_Click(Object sender, System.EventArgs e)
        {
            resources = new System.Resources.ResourceManager(typeof(MainFrame));

            if (sender is ToolStripMenuItem)
            {
                LogDebugString(FormatLogMessage("Adding a new transducer in ConfigViewPT.", new StackFrame(true)));
                try
                {
                    CeweMCPlugIn plugIn = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;

                        if (System.Configuration.ConfigurationManager.AppSettings["Brand"].ToString() == PTransducer.Enum_Brand.Secure.ToString())
                        {
                            this.Caption = resources.GetString("secureProduct");
                        }
                        else
                        {
                            this.Caption = resources.GetString("ceweProduct");
                        }
                        transducerFrame = new Frames.TransducerFrame(1, this);
                        transducerFrame.onDisconnect += new DisconnectHandler(DoDisconnectTransducer);

                    
                    // Dynamically or statically added plugin?
                    AddDynamicChildPlugIn(transducerFrame, plugIn.treeNode);
                    
                    transducerFrame.StatusPanel = StatusPanel;
                }
                catch
                {
                    throw;
                }

                LogDebugString(FormatLogMessage("Finished adding a new transducer in ConfigViewPT.", new StackFrame(true)));
                
            }
        }

        internal void removeTransducer_Click(Object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                DoDisconnectTransducer();
                LogDebugString(FormatLogMessage("Removing a transducer in ConfigViewPT.", new StackFrame(true)));

                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                Frames.TransducerFrame transducerFrame = null;

                if (tsmi.Name.Equals("Context"))
                {
                    transducerFrame = tsmi.Tag as Frames.TransducerFrame;
                }
                else
                {
                    transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                }

                RemoveDynamicChildPlugIn(transducerFrame, this.treeNode);
                this.RemoveChildPlugIn(transducerFrame);
                LogDebugString(FormatLogMessage("Finished removing a transducer in ConfigViewPT.", new StackFrame(true)));
            }
        }

        private void resetTransducerTsmi_Click(Object sender, System.EventArgs e)
        {
        }

        internal void resetTransducer_Click(Object sender, System.EventArgs e)
        {
        }

        public void openTransducerConfig_Click(Object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                resources = new System.Resources.ResourceManager(typeof(MainFrame));
                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                Frames.TransducerFrame transducerFrame = null;

                if (tsmi.Name.Equals("Context"))
                {
                    transducerFrame = tsmi.Tag as Frames.TransducerFrame;
                }
                else
                {
                    transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                }
                try
                {
                    String fileName = "";

                    ObteVan.LibraryCommandLineArguments cmdLine = VelriNex.GenricClass.Singleton<ObteVan.LibraryCommandLineArguments>.Instance;
                    if (cmdLine.FISPATLaunchCorrectly && (!string.IsNullOrEmpty(cmdLine.FPATLoadTariffFileName)))
                    {
                        if ((resources.GetString("secureProduct").ToUpper() == transducerFrame.Caption.ToUpper()) ||
                            (resources.GetString("ceweProduct").ToUpper() == transducerFrame.Caption.ToUpper()))
                        {
                            fileName = cmdLine.FPATLoadTariffFileName;
                        }
                    }
                    else
                    {
                        if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {                         
                            IsXmlRead = true;
                            fileName = openFileDialog1.FileName;
                        }
                    }

                    if (fileName != "")
                    {
                        if (transducerFrame.Transducer.IsConnected &&
                            (new Forms.MessageForm(Resources.OverwriteConfigurationCaption, Resources.OverwriteConfigurationMessage, Forms.MessagePicture.Warning).ShowDialog() ==
                            DialogResult.Cancel))
                        {
                            return;
                        }



                        InitializeProgressBar();
                        SetStatusLabelText(Resources.LoadingConfiguration);
                        System.Windows.Forms.Application.UseWaitCursor = true;
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        List<Object> list = new List<Object>();
                        list.Add(fileName);
                        list.Add(transducerFrame);
                        list.Add(System.Threading.Thread.CurrentThread.CurrentCulture);
                        list.Add(System.Threading.Thread.CurrentThread.CurrentUICulture);

                        this.openConfigurationBgw.RunWorkerAsync(list);
                    }
                    InitializeProgressBar();

                    ClearStatusLabelText();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }

        public void saveTransducerConfig(Object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                Frames.TransducerFrame transducerFrame = null;

                if (tsmi.Name.Equals("Context"))
                {
                    transducerFrame = tsmi.Tag as Frames.TransducerFrame;
                }
                else
                {
                    transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                }
               
                TextWriter tw = null;
                string fileName=null;

                try
                {
                    ObteVan.LibraryCommandLineArguments cmdLine = VelriNex.GenricClass.Singleton<ObteVan.LibraryCommandLineArguments>.Instance;
                    if (cmdLine.FISPATLaunchCorrectly)
                    {
                        tw = new StreamWriter(cmdLine.FPATSaveTariffFileName);

                        System.Xml.Serialization.XmlSerializer xmlSerializer =
                          new System.Xml.Serialization.XmlSerializer(typeof(PTransducer.Transducer));

                        xmlSerializer.Serialize(tw, transducerFrame.Transducer);

                        tw.Close();                        
                                                

                        AddCRC(cmdLine.FPATSaveTariffFileName);


                        PublishReport(cmdLine.FPATSaveTariffFileName, transducerFrame.Transducer);                        

                        System.Windows.Forms.MessageBox.Show("File saved successfully");

                        System.Windows.Forms.Application.Exit();
                    }
                    else
                    {
                        if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            fileName = saveFileDialog1.FileName;
                            tw = new StreamWriter(saveFileDialog1.FileName);

                            System.Xml.Serialization.XmlSerializer xmlSerializer =
                              new System.Xml.Serialization.XmlSerializer(typeof(PTransducer.Transducer));

                            xmlSerializer.Serialize(tw, transducerFrame.Transducer);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (tw != null)
                    {
                        tw.Close();
                        if (fileName != null)
                        {
                            AddCRC(fileName);
                        }
                    }
                }
            }
        }

        public void saveTransducerConfig_Click(Object sender, System.EventArgs e)
        {
            ConfigViewPT.MainFrame.IsSaveConfig = true;
            ApplyConfiguration(sender, new System.EventArgs());

            MainFrame.IsSaveConfig = false;

        }

        private void AddCRC(string fileName)
        {
            System.Xml.Linq.XDocument d = System.Xml.Linq.XDocument.Load(fileName);
            System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(d.Descendants(ProductName), protocol => protocol)).ForEach(entry =>
            {
                System.Xml.XmlReader reader = entry.CreateReader();
                reader.MoveToContent();
                entry.SetAttributeValue("CheckString", System.Convert.ToString(PTransducer.CommonFunction.GetV41CRC(PTransducer.CommonFunction.GetBytes(reader.ReadInnerXml()))));
            });
            d.Save(fileName);
        }
        private void PublishReport(string FileName, PTransducer.Transducer trasducer)
        {
            try
            {
                Frames.Report repor = new ConfigViewPT.Frames.Report(trasducer, System.IO.Path.ChangeExtension(FileName, ".pdf"));
            }
            catch
            {
            }
        }

        private void connectTransducer_Click(Object sender, System.EventArgs e)
        {
            try
            {
                TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);

                if (transducerFrame != null)
                {
                    PTransducer.FileLogger.WriteLog("serialConnectionClose_StartTime" + DateTime.Now.Millisecond);
                    transducerFrame.Transducer.serialConnectionClose();
                    PTransducer.FileLogger.WriteLog("serialConnectionClose_EndTime" + DateTime.Now.Millisecond);
                    
                    Forms.ConnectForm connectForm = new Forms.ConnectForm(transducerFrame);

                    if (connectForm.ShowDialog() == DialogResult.OK)
                    {
                        GetProductVersion(2);

                        if (transducerFrame.Transducer.IsConnected)
                        {
                            transducerFrame.VisibleConnectionStatus = Frames.VisibleConnectionStatus.Connected;
                            SetPictureLabel(Resources.ConnectedLED);
                            OnTransducerConnected();
                        }

                        ((CeweMCPlugIn)transducerFrame).SetInstanceParameters();

                        IsXmlRead = false;
                        ReDrawSelectedPlugIn();
                    }

                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Caught the following exception, {0}.", ex.Message));
               
            }
          
        }

        internal void DoDisconnectTransducer()
        {
            TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);

            if (transducerFrame != null)
            {
                try
                {
                    if (transducerFrame.Transducer.IsConnected)
                    {
                        CommonUIFunctions.ShowErrorMessage(_cultureInfo,transducerFrame.Transducer);
                        transducerFrame.Transducer.Disconnect();
                        ClearErrorLabelText();                       
                    }                  

                    SetInstanceParameters();

                    if (!transducerFrame.Transducer.IsConnected)
                    {
                        transducerFrame.VisibleConnectionStatus =
                            Frames.VisibleConnectionStatus.Disconnected;
                    }

                    ((CeweMCPlugIn)transducerFrame).SetInstanceParameters();
                    ReDrawSelectedPlugIn();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);

                    PTransducer.FileLogger.WriteLog("DoDisconnectTransducer :" + ex.Message);
                }

            }
            else
            {
                List<TransducerFrame> frameList = GetTransducerFrames(this.treeNode.TreeView.SelectedNode);

                if (frameList == null || frameList.Count == 0)
                {
                    return;
                }

                foreach (Frames.TransducerFrame transducerFrame1 in frameList)
                {
                    if (transducerFrame1 != null && transducerFrame1.Transducer != null && transducerFrame1.Transducer.IsConnected)
                    {
                        CommonUIFunctions.ShowErrorMessage(_cultureInfo, transducerFrame1.Transducer);
                        transducerFrame1.Transducer.Disconnect();
                        return;
                    }
                }
            }
           
        }

        private void disconnectTransducer_Click(Object sender, System.EventArgs e)
        {
            Forms.DisconnectForm disconnectForm = new Forms.DisconnectForm();

            if (disconnectForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            while (Frames.ConfigFrame.IsBackGroundWorkerStarts)
            {
                System.Threading.Thread.Sleep(100);
            }

            PTransducer.Transducer.Error = PTransducer.Enum_ErrorCode.None;
            DoDisconnectTransducer();
            ClearClingyErrorLabelText();
        }

        private void print_Click(Object sender, System.EventArgs e)
        {
        }

        private void aboutTsmi_Click(Object sender, System.EventArgs e)
        {
            String assemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            assemblyDirectory = Path.Combine(assemblyDirectory, "Branding");
            String configFile = Path.Combine(assemblyDirectory, "PlugInBranding.xml");

            if (File.Exists(configFile))
            {
                try
                {
                    System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(configFile);
                    xmlDocument.SelectSingleNode("//CompanyName");
                }
                catch
                {
                    /* Avoid crash if configuration file is something else than expected. */
                }
            }
        }

        private void ChangeCSN_Click(Object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                Frames.TransducerFrame transducerFrame = null;

                if (tsmi.Name.Equals("Context"))
                {
                    transducerFrame = tsmi.Tag as Frames.TransducerFrame;
                }
                else
                {
                    transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                }

                Forms.ChangeCSNForm changeCSN = new Forms.ChangeCSNForm (transducerFrame.Transducer);
                if (ConfigViewPT.Forms.ChangeCSNForm.status)
                {
                    Forms.ChangeCSNForm.isCanceled = false;
                    changeCSN.ShowDialog();
                    if (!Forms.ChangeCSNForm.isCanceled)
                    {
                        ReDrawSelectedPlugIn();
                    }
                }

            }
        }

        private void ModbusSettings_Click(Object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                Frames.TransducerFrame transducerFrame = null;

                if (tsmi.Name.Equals("Context"))
                {
                    transducerFrame = tsmi.Tag as Frames.TransducerFrame;
                }
                else
                {
                    transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);
                }

                Forms.ModbusSettings modbus = new ConfigViewPT.Forms.ModbusSettings(transducerFrame.Transducer);
                if (ConfigViewPT.Forms.ModbusSettings.status)
                {
                    ConfigViewPT.Forms.ModbusSettings.isCanceled = false;
                    modbus.ShowDialog();
                    if (!ConfigViewPT.Forms.ModbusSettings.isCanceled)
                    {
                        ReDrawSelectedPlugIn();
                    }
                }

            }
        }

        private void changeLoggingLevelTsmi_Click(System.Object sender, System.EventArgs e)
        {
        }

        private void internalFramesTsmi_Click(System.Object sender, System.EventArgs e)
        {
            childFramesLB.SuspendLayout();
            EnableMenuItems();
            childFramesLB.ResumeLayout();
        }

        #endregion

        private void MainFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                ClearPictureLabel();
            }
        }

        #region Backgroudworker

        #region Fields

        const int PER10 = 10;
        const int PER20 = 20;

        #endregion fields

        #region methods
        private void openConfigurationBgw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // backgroundworker thread no longer uses caller threads culture but default locale.
            // Following lines make the backgroud workers use the parent threads culture.

            List<Object> list = (List<Object>)e.Argument;
            System.Threading.Thread.CurrentThread.CurrentCulture = (System.Globalization.CultureInfo)list[2];
            System.Threading.Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)list[3];

            openConfigurationBgw.ReportProgress(0, Resources.LoadingConfiguration);


            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load((string)list[0]);
            string crcFromXML = xmlDocument.SelectSingleNode("/Transducer").Attributes["CheckString"].Value;
            var doc = System.Xml.Linq.XDocument.Load((string)list[0]);


            var xmldoc = from protocol in doc.Descendants(ProductName)   select protocol;
            String crcCalculated = null;

            System.Linq.Enumerable.ToList(xmldoc).ForEach(entry =>
            {
                System.Xml.XmlReader reader = entry.CreateReader();
                reader.MoveToContent();
                crcCalculated = System.Convert.ToString(PTransducer.CommonFunction.GetV41CRC(PTransducer.CommonFunction.GetBytes(reader.ReadInnerXml())));
            });

            if (crcFromXML.Equals(crcCalculated))
            {

            TransducerFrame transducerFrame = (Frames.TransducerFrame)list[1];
            System.IO.FileStream fs = new System.IO.FileStream((string)list[0], System.IO.FileMode.Open);

            openConfigurationBgw.ReportProgress(PER10, null);

            try
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(PTransducer.Transducer));
                openConfigurationBgw.ReportProgress(PER10, null);

                openConfigurationBgw.ReportProgress(PER10, null);

                PTransducer.Transducer newTransducer = (PTransducer.Transducer)xmlSerializer.Deserialize(fs);

                PTransducer.GeneralConfig gc = new PTransducer.GeneralConfig();

                PTransducer.ItemCodeHandler codeHandler = new PTransducer.ItemCodeHandler();

                codeHandler.GenConfig = gc;
                codeHandler.SetTransducerInfo_New(newTransducer.ItemCode);
                codeHandler.GenConfig.OutputType = newTransducer.GeneralConfig.OutputType;



                codeHandler.GenConfig.XmlFileConfigurationVersion = newTransducer.GeneralConfig.XmlFileConfigurationVersion;
                newTransducer.GeneralConfig = codeHandler.GenConfig;

                openConfigurationBgw.ReportProgress(PER10, null);

                PTransducer.Transducer t = transducerFrame.Transducer;
                newTransducer.IsConnected = t.IsConnected;

                newTransducer.GeneralConfig.FwConfigurationVersion = t.GeneralConfig.FwConfigurationVersion;

                if (newTransducer.ItemCode != t.ItemCode && t.IsConnected)
                {
                    MessageBox.Show(this.resources.GetString("CantLoadProductCodeMismatch"), this.resources.GetString("XMLFileError"));
                    return;
                }


                if (Convert.ToInt32(newTransducer.GeneralConfig.XmlFileConfigurationVersion) > Convert.ToInt32(t.GeneralConfig.SwConfigurationVersion))
                {
                    PTransducer.Transducer.Error = PTransducer.Enum_ErrorCode.NewFileOldConfigViewError;
                    CommonUIFunctions.ShowErrorMessage(System.Globalization.CultureInfo.CurrentCulture, transducerFrame.Transducer);
                }
                else
                {
                    Boolean br = true;
                    if (Convert.ToInt32(newTransducer.GeneralConfig.XmlFileConfigurationVersion) <= Convert.ToInt32(t.GeneralConfig.SwConfigurationVersion))
                    {
                        if (Convert.ToInt32(newTransducer.GeneralConfig.XmlFileConfigurationVersion) < Convert.ToInt32(t.GeneralConfig.SwConfigurationVersion))
                        {
                            PTransducer.Transducer.Error = PTransducer.Enum_ErrorCode.BackwardCompatiblityWarning;
                            br = CommonUIFunctions.ShowErrorMessage(System.Globalization.CultureInfo.CurrentCulture, transducerFrame.Transducer);
                        }

                        if (br)
                        {
                            if (newTransducer.IsValidConfiguration())
                            {
                                transducerFrame.Transducer.CopyFrom(newTransducer);

                                openConfigurationBgw.ReportProgress(PER20, null);
                                transducerFrame.AssignObjects();
                            }
                            else
                            {
                                PTransducer.Transducer.Error = PTransducer.Enum_ErrorCode.UnCompatibleXMLData;
                                CommonUIFunctions.ShowErrorMessage(System.Globalization.CultureInfo.CurrentCulture, transducerFrame.Transducer);
                            }
                        }

                    }


                }

                openConfigurationBgw.ReportProgress(PER20, null);
                openConfigurationBgw.ReportProgress(PER10, null);


            }
            catch (System.Exception exception)
            {
                string message = exception.Message;
                /* Ignore exception as xml file not valid. */

                return;
            }
            finally
            {
                fs.Close();

                openConfigurationBgw.ReportProgress(PER10, null);
            }
            }
            else
            {
                MessageBox.Show(this.resources.GetString("CantLoadProductCodeInvalid"), this.resources.GetString("XMLFileError"));
            }
        }

        private void openConfigurationBgw_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                String s = (String)e.UserState;
                SetStatusLabelText(s);
            }

            ReportProgressChangePercent(e.ProgressPercentage);
        }

        private void openConfigurationBgw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.Application.UseWaitCursor = false;

            ReDrawSelectedPlugIn();

            InitializeProgressBar();
            ClearStatusLabelText();

            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, this.resources.GetString("XMLFileError"));
            }
        }
        #endregion methods
        #endregion backgroundworker

        #region Xml stuff
        #region Loading xml file
        #region Overrided
        public override void AddChilds(System.Xml.XmlNodeList nodes)
        {
            LogDebugString(FormatLogMessage("Adding childs in ConfigViewPT.", new StackFrame(true)));
            foreach (System.Xml.XmlNode node in nodes)
            {
                try
                {
                    Frames.TransducerFrame p = new ConfigViewPT.Frames.TransducerFrame(node, this);
                    p.onDisconnect+=new DisconnectHandler(DoDisconnectTransducer);
                    AddDynamicChildPlugIn(p, this.treeNode);
                    p.StatusPanel = StatusPanel;
                }
                catch
                {
                    throw;
                }
            }
            LogDebugString(FormatLogMessage("Finished adding childs in ConfigViewPT.", new StackFrame(true)));
        }
        #endregion
        #endregion loading xml file
        #endregion
      
          
        internal static TransducerFrame GetTransducerFrame(TreeNode treeNode)
        {
            // Traverse up the treeview for the transducer frame.
            try
            {
                if (treeNode != null)
                {
                    if (treeNode.Tag is Frames.TransducerFrame)
                    {
                        return treeNode.Tag as Frames.TransducerFrame;
                    }
                }
                else
                {
                    return null;
                }
                return GetTransducerFrame(treeNode.Parent);
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal static List<TransducerFrame> GetTransducerFrames(TreeNode treeNode)
        {
            // Collect the transducer frames among the child nodes.
            try
            {
                List<Frames.TransducerFrame> lstTransducerFrame = new List<Frames.TransducerFrame>();
                foreach (TreeNode subNode in treeNode.Nodes)
                {
                    if (subNode.Tag is Frames.TransducerFrame)
                    {
                        lstTransducerFrame.Add(subNode.Tag as Frames.TransducerFrame);
                    }
                }

                return lstTransducerFrame;
            }
            catch (Exception )
            {
                return null;
            }
        }

        internal static MainFrame GetMainFrame(TreeNode treeNode)
        {
            TransducerFrame transducerFrame = GetTransducerFrame(treeNode);
            if (transducerFrame != null)
            {
                return (transducerFrame.treeNode.Parent.Tag as MainFrame);
            }

            return null;
        }

        private void ReDrawSelectedPlugIn()
        {
            // Hide and show the selected plug-in to force a redraw.
            try
            {
                CeweMCPlugIn p = (CeweMCPlugIn)this.treeNode.TreeView.SelectedNode.Tag;

                Control c = (System.Windows.Forms.Control)p;

                Frames.TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);

                if (transducerFrame != null)
                {
                    transducerFrame.treeNode.Text = transducerFrame.ToString();
                    RenameChildPlugIn(transducerFrame);
                }

                c.Visible = false;
                c.Visible = true;
            }
            catch (Exception)
            {
                /* Nothing to be done here. */
            }
        } 

        private void reportView_Click(Object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsi = sender as ToolStripMenuItem;

                bool isLabel = false;
                String reportPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                StringBuilder sb = new StringBuilder();
                sb.Append(reportPath.Substring(0, reportPath.LastIndexOf(Path.DirectorySeparatorChar)));
                sb.Append("\\Reports\\");
                ReportViewerFrame reportViewerFrame = tsi.Tag as ReportViewerFrame;

                if( tsi == this._transducerLabelTsmi || tsi == this._printToolStripTsmi )
                {
                    String csn = GetTransducerFrame(this.treeNode.TreeView.SelectedNode).Transducer.ReadCustomerSerialNumber();
                    reportViewerFrame.Caption = Resources.LabelSummary +"- csn: "+ csn;
                    sb.Append("RptLabel.rdlc");
                    isLabel = true;
                }

                reportViewerFrame.Dock = DockStyle.Fill;

                // Set the path to the report file.
                reportViewerFrame.CurrentReportPath = sb.ToString();

                List<Microsoft.Reporting.WinForms.ReportParameter> reportParameters = new List<Microsoft.Reporting.WinForms.ReportParameter>();
                reportParameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("Caption", reportViewerFrame.Caption));
                reportViewerFrame.LocalReport.SetParameters(reportParameters);



                TransducerFrame transducerFrame = GetTransducerFrame(this.treeNode.TreeView.SelectedNode);

                if (transducerFrame == null)
                {
                    return;
                }
                if (transducerFrame.DoAddPrintParameters(reportViewerFrame.LocalReport))
                {
                    this.menu_Click(sender, e);
                }
            }
        }


        /// <summary>
        /// Sets the instance parameters.
        /// </summary>
        public override void SetInstanceParameters()
        {
            base.SetInstanceParameters();
            SetClingyErrorLabelText(ClingyErrorMessage);
            ClearVersionLabelText();
            EnableMenuItems();
        }

        private void MainFrame_Paint(object sender, PaintEventArgs e)
        {
            String brand = System.Configuration.ConfigurationManager.AppSettings["Brand"].ToString();
            transducerPbx.Location = new Point(this.Width - transducerPbx.Size.Width - 3, this.Height - transducerPbx.Size.Height - 3);

            if (brand.ToUpper() == PTransducer.Enum_Brand.Secure.ToString().ToUpper())
            {
                transducerPbx.Image = Resources.PTx;
            }
            else
            {
                transducerPbx.Image = Resources.DPTx00;
            }

        }

        #region Language and persistence
        /// <summary>
        /// Sets the language to use for this plug-in and its children.
        /// </summary>
        /// <param name="cultureInfo">The CultureInfo object representing the culture to use in this plug-in.</param>

        #region Language
        public override void SetLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            if (this.SupportsLanguage(cultureInfo))
            {
                base.SetLanguage(cultureInfo);
                _cultureInfo = cultureInfo;
            }
            else
            {
                // Set the default language.
                base.SetLanguage(Settings.Default.DefaultLanguage);
                _cultureInfo = Settings.Default.DefaultLanguage;
            }

            resources = new System.Resources.ResourceManager(this.GetType());

            Helpers.ApplyCulture(this, cultureInfo);
                if (System.Configuration.ConfigurationManager.AppSettings["Brand"].ToString() == PTransducer.Enum_Brand.Secure.ToString())
                {
                    this.Caption = resources.GetString("secureProduct");

                }
                else
                {
                    this.Caption = resources.GetString("ceweProduct");
                }

            base.SuspendLayout();
            //
            //addTransducerContextTsmi
            //
            _addTransducerContextTsmi.Text = Resources.AddTransducer;
            //
            //openTransducerConfigTsmi
            //
            _openTransducerConfigTsmi.Text = Resources.OpenConfiguration;
            //
            //saveTransducerConfigTsmi
            //
            _saveTransducerConfigTsmi.Text = Resources.SaveConfiguration;
            //
            //addTransducerTsmi
            //
            _addTransducerTsmi.Text = Resources.AddTransducer;
            //
            //removeTransducerTsmi
            //
            this._removeTransducerTsmi.Text = Resources.RemoveTransducer;
            //
            //connectTsmi
            //
            _connectTsmi.Text = Resources.ConnectTransducer;
            //
            //disconnectTsmi
            //
            _disconnectTsmi.Text = Resources.DisconnectTransducer;
            //
            //transducerLabelTsmi
            //
            _transducerLabelTsmi.Text = Resources.Label;
            //
            //_settingsTsmi
            //
            _settingsTsmi.Text = String.Format(Resources.SettingsIn, ProductName);
            _modbusSettingsTsmi.Text = String.Format(Resources.ModbusSettings, ProductName);
            //
            //aboutTsmi
            //
            _aboutTsmi.Text = String.Format(Resources.About, ProductName);
            //
            //connectToolStripTsmi
            //
            this._connectToolStripTsmi.Text = Resources.ConnectTransducer;
            //
            //disconnectToolStripTsmi
            //
            _disconnectToolStripTsmi.Text = Resources.DisconnectTransducer;
            //
            //printToolStripTsmi
            //
            this._printToolStripTsmi.Text = Resources.Print;
            //
            base.ResumeLayout();

        }
        #endregion

        public override void WritePersistData(System.Xml.XmlWriter writer)
        {
            base.WritePersistData(writer);

            foreach (Frames.TransducerFrame transducerFrame in this.childFramesLB.Items)
            {
                writer.WriteStartElement("ConfiguredPlugIn");
                ((CeweMCPlugIn)transducerFrame).WritePersistData(writer);
                writer.WriteEndElement();
            }
        }
        #endregion
    }

}
