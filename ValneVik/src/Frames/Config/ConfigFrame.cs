using System.Diagnostics;
using System.Drawing;
using System.Linq;

using Microsoft.Reporting.WinForms;

using Evnevio.Common;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;


namespace ValneVik.Frames.Config
{
    /// <summary>
    /// Holds the transducer configuration plugin tree node and its children.
    /// </summary>
    public class ConfigFrame : JalnoDor.BaseListboxFrame
    {

        #region Fields (12) 

        /// <summary>
        /// Private reference to the transducer at the top of the tree
        /// </summary>
        private ProTransducer _transducer;

        /// <summary>
        /// True when the internal VirtualModbusConfigFrame is added to the tree
        /// </summary>
        private bool _internalFramesAdded = false;

        /// <summary>
        /// True when the internal HardwareConfigFrame is added to the tree
        /// </summary>
        private bool _conditionalFramesAdded = false;

		/// <summary>
		/// General configuration tree node
		/// </summary>
		private GeneralConfigFrame _generalFrame = null;

		/// <summary>
		/// Communication configuration tree node
		/// </summary>
		private CommunicationConfigFrame _communicationFrame = null;

		/// <summary>
		/// Input configuration tree node
		/// </summary>
		private InputConfigFrame _inputFrame = null;

		/// <summary>
		/// Analogue output configuration tree node
		/// </summary>
		private AnalogueOutputConfigFrame _analogueFrame = null;

		/// <summary>
		/// Analogue outputs configuration tree node
		/// </summary>
		private AnalogueOutputsConfigFrame _analogueOutputConfigFrame = null;

        /// <summary>
        /// Digital channel configuration tree node
        /// </summary>
        private DigitalOutputConfigFrame _digitalFrame = null;

		/// <summary>
		/// Virtual Modbus configuration tree node
		/// </summary>
		private VirtualModbusConfigFrame _modbusFrame = null;

        /// <summary>
        /// Analogue output hardware configuration tree node
        /// </summary>
        private HardwareConfigFrame _analogueHardwareFrame = null;

        /// <summary>
        /// Designer components container
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Fields 



        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transducer">Reference to the transducer to be configured</param>
		public ConfigFrame(ProTransducer transducer)
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Config frame.",
                        new StackFrame(true)));

            _transducer = transducer;

            InitializeComponent();

            // Config frames created at startup (Internal frames are added dynamically)
            _inputFrame = new InputConfigFrame(transducer);
            // The Modbus and hardware frames are built here but not added; the AddRemove methods
            // insert or remove these same instances, so they must exist before either method runs.
            _analogueOutputConfigFrame = new AnalogueOutputsConfigFrame(transducer);
            _digitalFrame = new DigitalOutputConfigFrame(transducer);
			_communicationFrame = new CommunicationConfigFrame(transducer);
			_generalFrame = new GeneralConfigFrame(transducer);
			_modbusFrame = new VirtualModbusConfigFrame(transducer);
            _analogueHardwareFrame = new HardwareConfigFrame(transducer);

            // Add the child plugins to the tree
            AddChildPlugIn(_inputFrame);
            // Order of these calls sets the order of the child nodes in the tree.
            AddChildPlugIn(_analogueOutputConfigFrame);
            AddChildPlugIn(_digitalFrame);
            AddChildPlugIn(_communicationFrame);
            AddChildPlugIn(_generalFrame);

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Config frame.",
                        new StackFrame(true)));
        }

        /// <summary>
        /// Public method to add or remove frames dynamically
        /// from the ConfigFrame when software level changes
        /// </summary>
		public void AddRemoveConditionalFrames() 
		{
            // The hardware frame is in the tree only while the program is the internal version and
            // no transducer is connected; it is removed once both conditions flip, and left as is
            // while only one of them has changed.
            if (_conditionalFramesAdded)
            {
                // Remove hardware configuration frame
                if (_transducer.IsConnected &&
                    MainFrame.ProgramVersion != ProgramVersions.InternalVersion)
                {
                    this.RemoveDynamicChildPlugIn(_analogueHardwareFrame, this.treeNode);
                    // Inside this branch the flag is true, so this always sets it false; it must
                    // track the tree, or a later call would add the frame twice or try to remove
                    // one that is not there.
                    _conditionalFramesAdded = !_conditionalFramesAdded;
                }
            }
            else
            {
                // Add hardware configuration frame
                if (!_transducer.IsConnected &&
                    MainFrame.ProgramVersion == ProgramVersions.InternalVersion)
                {
                    this.AddDynamicChildPlugIn(_analogueHardwareFrame, this.treeNode);
                    _conditionalFramesAdded = true;
                }
            }
		}

        /// <summary>
        /// Add/remove frames from the Config frame when connection status and program version change
        /// </summary>
		public void AddRemoveInternalFrames()
		{
			// Each call toggles: if the Modbus frame is present it is removed regardless of
			// program version, so two calls in a row in the internal version remove and then
			// re-add it.
			if (_internalFramesAdded)
			{
                // Remove the internal virtual modbus config frame
                this.RemoveDynamicChildPlugIn(_modbusFrame, this.treeNode);
                _internalFramesAdded = false;
			}
			else
			{
                // Outside the internal version the frame is never added and the flag stays false.
                if (MainFrame.ProgramVersion == ProgramVersions.InternalVersion)
                {
                    // Add the internal virtual modbus config frame
                    AddDynamicChildPlugIn(_modbusFrame, this.treeNode);
                    _internalFramesAdded = true;
                }
			}
		}

        /// <summary>
        /// This method is silly for this frame, as there are no instance parameters
        /// to set, but we don't want the base class doing anything when called
        /// from a settings dialog
        /// </summary>
        public override void SetInstanceParameters()
        {
			// We don't want the main frame to get to this
			((JalnoDor.CeweMCPlugIn) (this.treeNode.Parent).Tag).SetInstanceParameters();
        }

        /// <summary>
        /// Called when a new transducer is opened after a config frame has been created,
        /// this re-sets the pointers in the child frames to the new transducers parts
        /// </summary>
        /// <param name="transducer"></param>
        internal void UpdateChildFrames(ProTransducer transducer)
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Updating child frames in config frame.",
                        new StackFrame(true)));

            // Every child frame holds its own reference into the transducer, so each must be
            // repointed here; a frame left out would keep editing the previous transducer's
            // settings.
            _transducer = transducer;

            _inputFrame.Config                              = transducer.InputConfig;
            // All four analogue output pages share the one analogue output configuration object.
            _analogueOutputConfigFrame.AnalogueFrame1.Config = transducer.AnalogueOutputConfig;
            _analogueOutputConfigFrame.AnalogueFrame2.Config = transducer.AnalogueOutputConfig;
            _analogueOutputConfigFrame.AnalogueFrame3.Config = transducer.AnalogueOutputConfig;
            _analogueOutputConfigFrame.AnalogueFrame4.Config = transducer.AnalogueOutputConfig;
            _digitalFrame.Config                            = transducer.DigitalOutputConfig;
            _communicationFrame.Config                      = transducer.CommunicationConfig;
            _generalFrame.Config                            = transducer.GeneralConfig;
            // The hardware and Modbus frames are updated even while not in the tree, so they are
            // current when added later.
            _analogueHardwareFrame.Config                   = transducer.InternalsReader;
            _modbusFrame.Config                             = transducer.VirtualModbusConfig;

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished updating child frames in config frame.",
                        new StackFrame(true)));
        }



        /// <summary>
        /// Adds print parameters only from the five frames always in the tree; the Modbus and
        /// hardware frames contribute nothing to the report.
        /// </summary>
        public void DoAddPrintParameters(LocalReport lp)
        {
            _inputFrame.DoAddPrintParameters(lp);
            _analogueOutputConfigFrame.DoAddPrintParameters(lp);
            _digitalFrame.DoAddPrintParameters(lp);
            _communicationFrame.DoAddPrintParameters(lp);
            _generalFrame.DoAddPrintParameters(lp);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigFrame));
            this.SuspendLayout();
            // 
            // ConfigFrame
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ConfigFrame";
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.ResumeLayout(false);
        }
    }
}
