/*
 * Represents one transducer in the main frame's list. It creates the Transducer object and the
 * child frames that share it: setup and output reading, plus zero adjustment when the
 * ZEROADJUSTMENT setting is true. The disconnect events of all child frames are forwarded to this
 * frame's own onDisconnect event. When the program is launched with a valid command line that
 * carries an item code, default analogue output settings are seeded before the child frames are
 * built. SetInstanceParameters sets the status LED and labels and then refreshes the parent
 * MainFrame. The frame also builds the branding parameter used when printing.
 */
using PTransducer;
using JalnoDor;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Evnevio.Components;
using System.Globalization;
using Microsoft.Reporting.WinForms;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using ObteVan;
using VelriNex.GenricClass;
using System.Configuration;
using Evnevio.Mathematics;
using ConfigViewPT.Properties;

namespace ConfigViewPT.Frames
{
    public class TransducerFrame : BaseListboxFrame, IPrinting
    {
        MainFrame _mainFrame;
        ConfigFrame _configFrame;
        OutputReadingFrame _outputReadingFrame;
        ActionFrame _actionFrame;

        private IContainer components;

        /// <summary>
        /// Read once when the instance is created, before the constructor body. A missing setting
        /// gives false; a value that is not a boolean string throws FormatException.
        /// </summary>
        private readonly bool IsZeroAdjustmentEnabled = Convert.ToBoolean(ConfigurationManager.AppSettings["ZEROADJUSTMENT"]);

        /// <summary>
        /// Event for transducer disconnect
        /// </summary>
        public event DisconnectHandler onDisconnect;

        private ToolStripMenuItem _removeTransducerContextTsmi;

        /// <summary>
        /// The one Transducer instance that every child frame receives and works on.
        /// </summary>
        private Transducer _transducer;
        /// <summary>
        /// Gets or sets the transducer associated with this frame
        /// </summary>
        public Transducer Transducer
        {
            get 
            {
                return _transducer; 
            }
            set 
            { 
                _transducer = value; 
            }
        }


        /// <summary>
        /// Starts as Disconnected, so the LED shows disconnected until a status is assigned.
        /// </summary>
        private VisibleConnectionStatus _visibleConnectionStatus = VisibleConnectionStatus.Disconnected;
        internal VisibleConnectionStatus VisibleConnectionStatus 
        {
            get 
            {
                return this._visibleConnectionStatus; 
            }
            set 
            {                    
                this._visibleConnectionStatus = value; 
            }
        }

        /// <summary>
        /// This constructor is called when the software launches
        /// </summary>
        /// <param name="transducerId"></param>
        /// <param name="mainFrame"></param>
        public TransducerFrame(ushort transducerId, MainFrame mainFrame)
        {
            // Both constructors share InitializeClass, which creates the Transducer, the designer
            // components, the context menu and the child frames.
            InitializeClass(mainFrame);
        }

        /// <summary>
        /// This constructor is called when the software launches
        /// </summary>
        /// <param name="node"></param>
        /// <param name="mainFrame"></param>
        public TransducerFrame(XmlNode node, MainFrame mainFrame)
        {
            InitializeClass(mainFrame);
        }

        /// <summary>
        /// Initializes the class.
        /// </summary>
        private void InitializeClass(MainFrame mainFrame)
        {
            try
            {
                _transducer = new Transducer();

                _mainFrame = mainFrame;
                // The caption is copied from the main frame before InitializeComponent runs.
                this.Caption = _mainFrame.Caption;
                
                InitializeComponent();

                CreateContextMenu();

                var ConfigApp = Singleton<LibraryCommandLineArguments>.Instance;
                // Automated setup applies only when the command line was parsed as a correct
                // launch and supplied an item code. The static flag and default values are set
                // before ConfigFrame is constructed, so the new frame starts from the seeded
                // transducer.
                if (ConfigApp.FISPATLaunchCorrectly && ConfigApp.FPATItemCode != null)
                {
                    _transducer.ItemCode = ConfigApp.FPATItemCode;
                    ConfigFrame.IsConfigMasterCall = true;
                    this.InitDefaultValuesForConfigMasterAutomation(ref _transducer);
                }

                /// Create the "Transducer Setup" frame
                _configFrame = new ConfigFrame(_transducer);
                // Each child frame's disconnect is routed through disconnectTransducer, so
                // subscribers only need to listen to this frame.
                _configFrame.onDisconnect += new DisconnectHandler(disconnectTransducer);

                /// Create the "Output Reading" frame
                _outputReadingFrame = new OutputReadingFrame(_transducer);
                _outputReadingFrame.onDisconnect += new DisconnectHandler(disconnectTransducer);

                /// Create the child frames for this frame
                AddChildPlugIn(_configFrame);
                AddChildPlugIn(_outputReadingFrame);

                // The adjustment frame exists only when the setting is enabled; otherwise
                // _actionFrame stays null.
                if (IsZeroAdjustmentEnabled)
                {
                    /// Create the "Adjust Reference Sensor" frame
                    _actionFrame = new ActionFrame(_transducer);
                    _actionFrame.onDisconnect += new DisconnectHandler(disconnectTransducer);

                    AddChildPlugIn(_actionFrame);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Seeds analogue output defaults from the measurement type, function type and output type
        /// already on the transducer. The seeded values are the nominal primary and secondary
        /// ratings, 60 Hz, the response time, and the wiring. The input limits are then rescaled
        /// and copied to every output.
        /// </summary>
        private void InitDefaultValuesForConfigMasterAutomation(ref Transducer transducer)
        {
            // ResistanceT keeps its existing primary and secondary ratings; all other types get
            // the fixed defaults.
            if (transducer.GeneralConfig.MeasurmentType != Enum_MeasurementType.ResistanceT)
            {
                transducer.InputOutputConfig.PrimaryVoltage = 11; //kV
                transducer.InputOutputConfig.PrimaryCurrent = 3000; //A
                transducer.InputOutputConfig.SecondaryVoltage = 110; //Vac;
                transducer.InputOutputConfig.SecondaryCurrent = 5; //A
            }
            transducer.InputOutputConfig.OperationalFreq = Enum_OperatingFreq.Freq_60;
            transducer.InputOutputConfig.ResponseTime = 5;
            var lineParameter = transducer.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase ? Enum_LineParameter.PN_L1 : Enum_LineParameter.PN_L1;
            // The result is Resistance for ResistanceT and PN_L1 for every other measurement type.
            lineParameter = transducer.GeneralConfig.MeasurmentType == Enum_MeasurementType.ResistanceT ? Enum_LineParameter.Resistance : lineParameter;

            if (transducer.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
            {
                if (transducer.GeneralConfig.FunctionType == Enum_FunctionType.Resistance)
                {
                    lineParameter = Enum_LineParameter.PN_L1;
                }
                transducer.InputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.ThreeElement;
                transducer.InputOutputConfig.Wiring = Enum_Wiring.AsymmetricY;
            }
            else if (transducer.GeneralConfig.MeasurmentType == Enum_MeasurementType.SinglePhase)
            {
                transducer.InputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.SinglePhase;
                transducer.InputOutputConfig.Wiring = Enum_Wiring.L1;
            }
            else
            {
                // The fallback branch covers every type other than three and single phase. It uses
                // two/three wire PT100 wiring and overrides the response time of 5 with 200.
                transducer.InputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.TwoThreeWire;
                transducer.InputOutputConfig.Wiring = Enum_Wiring.PT100;
                transducer.InputOutputConfig.ResponseTime = 200;

            }
            // Must run after the branch above, since the combined value depends on the method and
            // wiring chosen there.
            transducer.InputOutputConfig.MeasuringMethodWithWiring = Transducer.GetMeasuringMethodWithWiring(transducer.InputOutputConfig.MeasuringMethod, transducer.InputOutputConfig.Wiring);
            var measurand = getMeasurand(transducer.GeneralConfig.FunctionType);
            var defaultValues = Transducer.SetDefaultParameter(transducer.GeneralConfig.MeasurmentType, transducer.GeneralConfig.OutputType, measurand, lineParameter, transducer.InputOutputConfig.OperationalFreq, transducer.InputOutputConfig.PrimaryCurrent, transducer.InputOutputConfig.PrimaryVoltage,  Transducer.GetMeasuringMethodWithWiring(transducer.InputOutputConfig.MeasuringMethod, transducer.InputOutputConfig.Wiring));

            // Takes the larger magnitude of the first two default values. For example, with 0 and
            // 3300 the result is 3300.
            float maxNumber = Math.Abs((float)defaultValues[0]);
            float minNumber = Math.Abs((float)defaultValues[1]);
            float number = maxNumber > minNumber ? maxNumber : minNumber;
            double PrefixedValue;
            // Frequency and power factor limits are left unscaled; other measurands are divided by
            // the multiplier that PrefixedValue reports for that magnitude. With a multiplier of
            // 1000, a limit of 3300 becomes 3.3.
            if (measurand == Enum_Measurand.Frequency || measurand == Enum_Measurand.PowerFactor)
            {
                PrefixedValue = 1;
            }
            else
            {
                PrefixedValue = Convert.ToSingle(new Evnevio.Mathematics.PrefixedValue(number).Multiplier);
            }
            defaultValues[0] = defaultValues[0] / PrefixedValue;
            defaultValues[1] = defaultValues[1] / PrefixedValue;

            // Every output up to NrOfOutput gets the same values, so AnalogueOutput must hold at
            // least that many entries.
            for (int i = 0; i < (int)transducer.GeneralConfig.NrOfOutput; i++)
            {
                transducer.InputOutputConfig.AnalogueOutput[i].OutputMeasurand =  measurand;
                transducer.InputOutputConfig.AnalogueOutput[i].LineParameter = lineParameter;
                transducer.InputOutputConfig.AnalogueOutput[i].InputMinValue = Math.Round(defaultValues[0], 3);
                transducer.InputOutputConfig.AnalogueOutput[i].InputMaxValue = Math.Round(defaultValues[1], 3);
                // The breakpoints are the midpoints of each range. An input range of 0 to 3.3
                // gives 1.65, rounded to three decimals. Output limits of 4 and 20 give 12, which
                // is not rounded.
                transducer.InputOutputConfig.AnalogueOutput[i].InputBreakpoint = Math.Round((defaultValues[1] + defaultValues[0]) / 2, 3);
                transducer.InputOutputConfig.AnalogueOutput[i].OutputBreakpoint = (defaultValues[2] + defaultValues[3]) / 2;
                transducer.InputOutputConfig.AnalogueOutput[i].OutputMinValue = defaultValues[2];
                transducer.InputOutputConfig.AnalogueOutput[i].OutputMaxValue = defaultValues[3];
            }
        }

        /// <summary>
        /// Maps each function type to the measurand of the same meaning; any unlisted value falls
        /// back to Voltage.
        /// </summary>
        private Enum_Measurand getMeasurand(Enum_FunctionType funtion )
        {
            switch (funtion)
            {
                case Enum_FunctionType.Voltage:
                    return Enum_Measurand.Voltage;
                case Enum_FunctionType.Current:
                    return Enum_Measurand.Current;
                case Enum_FunctionType.DCCurrent:
                    return Enum_Measurand.DCCurrent;
                case Enum_FunctionType.ActivePower:
                    return Enum_Measurand.ActivePower;
                case Enum_FunctionType.ReactivePower:
                    return Enum_Measurand.ReactivePower;
                case Enum_FunctionType.ApparentPower:
                    return Enum_Measurand.ApparentPower;
                case Enum_FunctionType.PowerFactor:
                    return Enum_Measurand.PowerFactor;
                case Enum_FunctionType.Resistance:
                    return Enum_Measurand.Resistance;
                case Enum_FunctionType.Frequency:
                    return Enum_Measurand.Frequency;
                default:
                    return Enum_Measurand.Voltage;
            }
        }

        /// <summary>
        /// Call this to disconnect the transducer
        /// </summary>
        private void disconnectTransducer()
        {
            // With no subscribers, a disconnect request from a child frame does nothing.
            if (onDisconnect != null)
            {
                onDisconnect();
            }
        }


        /// <summary>
        /// Create context menu items
        /// </summary>
        private void CreateContextMenu()
        {
            // The menu item is created only when a main frame is known, because its click handler
            // belongs to MainFrame.
            if (null != _mainFrame)
            {
                // Shortcut is Ctrl+Alt+R; Tag holds this frame, so the shared handler can reach it
                // through the clicked menu item.
                _removeTransducerContextTsmi = new ToolStripMenuItem(Properties.Resources.RemoveTransducer, null, new EventHandler(_mainFrame.removeTransducer_Click), (Keys.Control | Keys.R | Keys.Alt));
                _removeTransducerContextTsmi.Tag = this;
                _removeTransducerContextTsmi.Name = "Remove";

                this.ContextMenuStripItem.Items.Add(_removeTransducerContextTsmi);
            }
        }

        /// <summary>
        /// This is the first function called from the ConfigLibWrapper
        /// This function is used to assign the local copy of an object 
        /// to the "parent" object to ensure changes to local copy
        /// are reflected in the "parent" object. 
        /// </summary>
        internal void AssignObjects()
        {
            // Store and reassign the output type since this value
            // is initialized in ConfigrationSummary need to store
            // and reassign this
            Enum_OutputType prevOutType = this._transducer.GeneralConfig.OutputType;

            this._configFrame.TransducerObj = this._transducer;
            this._configFrame.TransducerObj.InputOutputConfig = this._transducer.InputOutputConfig;
            this._configFrame.TransducerObj.ItemCode = this._transducer.ItemCode;

            // Restores the saved output type, undoing any change made while the transducer was
            // reassigned.
            this._configFrame.TransducerObj.GeneralConfig.OutputType = prevOutType;
        }

        /// <summary>
        /// Set the parameters for this instance of "TransducerFrame"
        /// </summary>
        public override void SetInstanceParameters() 
        {
            base.SetInstanceParameters();

            //Setup connected or disconnected picture
            switch (_visibleConnectionStatus)
            {
                case VisibleConnectionStatus.Connected:
                {
                    base.SetPictureLabel(Resources.ConnectedLED);
                    break;
                }
                case VisibleConnectionStatus.UnreliableConnection:
                {
                    base.SetPictureLabel(Resources.UnreliableDataLED);
                    break;
                }
                default:
                {
                    base.SetPictureLabel(Resources.DisconnectedLED);
                    break;
                }
            }

            // Setup clingy error message label
            if (_transducer.IsConnected)
            {
                base.SetClingyErrorLabelText(base.ClingyErrorMessage);
            }
            else
            {
                base.ClearClingyErrorLabelText();
                base.ClearVersionLabelText();
            }

            // WARNING: This depends on the structure of this frame being a child
            // of "MainFrame"
            
            // Enable/disable the menu items of MainFrame (parent)
            ((MainFrame)this.treeNode.Parent.Tag).EnableMenuItems();
            // Call SetInstanceParameters() for the parent plug-in
            ((CeweMCPlugIn)treeNode.Parent.Tag).SetInstanceParameters();

        }

        /// <summary>
        /// Overridden only to mark the caption Localizable; both accessors forward to the base
        /// class.
        /// </summary>
        [Localizable(true)]
        public override string Caption
        {
            get
            {
                return base.Caption;
            }
            set
            {
                base.Caption = value;
            }
        }
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);  // NOT NEEDED, EXCEPT TO SET THE BASE CLASS CULTURE

            this.SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;

            // The menu text is reloaded from resources, which now resolve for the new culture.
            _removeTransducerContextTsmi.Text = Properties.Resources.RemoveTransducer;
        
            this.ResumeLayout();
        }

        /// <summary>
        /// The caption, followed by the port and customer serial number when connected. For
        /// example, caption T1, port COM3 and serial A12 give "T1 [COM3] - csn:A12"; the serial
        /// part is left out when it is empty.
        /// </summary>
        public override string ToString()
        {

            System.Text.StringBuilder item = new System.Text.StringBuilder();
           
            item.Append(this.Caption);
            
            if (Transducer.IsConnected)
            {
                item.Append(" [");
                item.Append(Transducer.Port);
                item.Append("]");
                if (!string.IsNullOrEmpty(Transducer.ReadCustomerSerialNumber()))
                {
                    item.Append(" - csn:");
                    item.Append(Transducer.ReadCustomerSerialNumber());
                }
            }
       
            return item.ToString();
        }


        /// <summary>
        /// Builds one BrandingValues parameter holding a single image path and applies it to the
        /// report. Filling in the remaining parameters is delegated to ConfigFrame, whose result is
        /// returned. An exception during either step returns false.
        /// </summary>
        public bool DoAddPrintParameters(LocalReport lp)
        {
            List<ReportParameter> reportParameters = new List<ReportParameter>();
            List<string> imageParameter = new List<string>();
            string CurrentPath = Directory.GetCurrentDirectory();
            Assembly assembly = Assembly.GetExecutingAssembly();
            string BrandingPath =null;
            // The Brand setting is compared to Enum_Brand.Secure without regard to case. Both
            // image paths are resolved against the assembly's folder, not the working directory.
            if (ConfigurationManager.AppSettings["Brand"].ToString().ToUpper() == Enum_Brand.Secure.ToString().ToUpper())
            {
                BrandingPath = Path.Combine(Path.GetDirectoryName(assembly.Location), @"Images\PlugInLogo.gif");
            }
            else
            {
                BrandingPath = Path.Combine(Path.GetDirectoryName(assembly.Location), @"Images\logo-secure-705px.gif");
            }
            imageParameter.Add(BrandingPath);
            reportParameters.Add(new ReportParameter("BrandingValues", imageParameter.ToArray()));
            try
            {
                lp.SetParameters(reportParameters);
                return this._configFrame.DoAddPrintParameters(lp);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Disposes the designer container, if one was created, before base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the frame's name and its plug-in image, read from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransducerFrame));
            this.SuspendLayout();
            // 
            // TransducerFrame
            // 
            this.Name = "TransducerFrame";
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.ResumeLayout(false);

        }
    }
}
