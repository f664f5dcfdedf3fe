/*
 * Groups the reading sub-frames of one transducer under a single tree node. The constructor
 * creates four child frames from the same transducer but passes only three to AddChildPlugIn. The
 * event log frame is kept aside, and AddRemoveInternalFrames adds or removes it on demand, using
 * _internalFramesAdded to remember which state it is in. SetInstanceParameters is forwarded to the
 * plug-in of the parent tree node.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;


using Evnevio.EvviFen;

using JalnoDor;
using Evnevio.EvviFen.Communication;

namespace ValneVik.Frames.Reading
{
    public class ReadingFrame : BaseListboxFrame
    {
        private InstantValuesReadingFrame _instantValuesFrame;
        private OutputValuesReadingFrame _outputValuesFrame;
        private HarmonicsReadingFrame _harmonicsReadingFrame;
        private EventLogReadingFrame _eventLogFrame;
        /// <summary>
        /// True only while the event log frame is attached as a dynamic child. Only
        /// AddRemoveInternalFrames changes it.
        /// </summary>
        private bool _internalFramesAdded = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public ReadingFrame(Evnevio.EvviFen.ProTransducer transducer)
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Reading frame.", new StackFrame(true)));

            InitializeComponent();

            _instantValuesFrame = new InstantValuesReadingFrame(transducer);
            _outputValuesFrame = new OutputValuesReadingFrame(transducer); 
            // Built here but not attached. AddRemoveInternalFrames decides later whether it
            // appears in the tree.
            _eventLogFrame = new EventLogReadingFrame(transducer);
            _harmonicsReadingFrame = new HarmonicsReadingFrame(transducer);

            this.AddChildPlugIn(_instantValuesFrame);
            this.AddChildPlugIn(_outputValuesFrame);
            this.AddChildPlugIn(_harmonicsReadingFrame);

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Reading frame.", new StackFrame(true)));
        }

        /// <summary>
        /// Propagate the call to the parent node as this node is just a summary node
        /// </summary>
        public override void SetInstanceParameters()
        {
            ((CeweMCPlugIn)this.treeNode.Parent.Tag).SetInstanceParameters();
        }

        /// <summary>
        /// Works as a toggle. If the frame is attached, it is removed whatever the program version
        /// is. Otherwise it is added only when the program is the internal version. On other
        /// versions every call leaves the flag false and changes nothing.
        /// </summary>
        public void AddRemoveInternalFrames()
        {
            if (_internalFramesAdded)
            {
                this.RemoveDynamicChildPlugIn(_eventLogFrame, this.treeNode);
                _internalFramesAdded = false;
            }
            else
            {
                if (MainFrame.ProgramVersion == ProgramVersions.InternalVersion)
                {
                    this.AddDynamicChildPlugIn(_eventLogFrame, this.treeNode);
                    _internalFramesAdded = true;
                }
            }
        }
        
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);

            this.SuspendLayout();
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            this.ResumeLayout();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this guard skips
            // its disposal.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadingFrame));
            this.SuspendLayout();
            // 
            // ReadingFrame
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ReadingFrame";
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.ResumeLayout(false);

        }

        #endregion
    }
}
