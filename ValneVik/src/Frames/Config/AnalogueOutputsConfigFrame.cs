/*
 * Groups four analogue output channel configuration frames under one listbox frame, all built
 * around the same transducer. The constructor creates the channel frames, passes each to
 * AddChildPlugIn, then builds its own designer layout. Printing sets this frame's caption as a
 * report parameter and then asks each channel frame, in order 1 to 4, to add its own parameters to
 * the same report. Instance parameters are handed to the plug-in held by the parent tree node.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using Evnevio.EvviFen;
using JalnoDor;
using Microsoft.Reporting.WinForms;

namespace ValneVik.Frames.Config
{
	/// <summary>
	/// Summary description for AnalogueOutputsConfigFrame.
	/// </summary>
	public class AnalogueOutputsConfigFrame : BaseListboxFrame
	{
        #region Variables
        /// <summary>
        /// Channel frames created in the constructor; the public setters can replace them, and
        /// printing uses whichever frames are held at that time.
        /// </summary>
        private AnalogueOutputConfigFrame _analogueFrame1;
        private AnalogueOutputConfigFrame _analogueFrame2;
        private AnalogueOutputConfigFrame _analogueFrame3;
        private AnalogueOutputConfigFrame _analogueFrame4;
        /// <summary>
        /// The one transducer that every channel frame is built with.
        /// </summary>
        private ProTransducer _transducer;

        private System.ComponentModel.IContainer components;

        public AnalogueOutputConfigFrame AnalogueFrame1
        {
            get { return _analogueFrame1; }
            set { _analogueFrame1 = value; }
        }
        public AnalogueOutputConfigFrame AnalogueFrame2
        {
            get { return _analogueFrame2; }
            set { _analogueFrame2 = value; }
        }
        public AnalogueOutputConfigFrame AnalogueFrame3
        {
            get { return _analogueFrame3; }
            set { _analogueFrame3 = value; }
        }
        public AnalogueOutputConfigFrame AnalogueFrame4
        {
            get { return _analogueFrame4; }
            set { _analogueFrame4 = value; }
        }
        #endregion

        public AnalogueOutputsConfigFrame(ProTransducer transducer)
        {

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Analogue output config frame.", new StackFrame(true)));
           
            _transducer = transducer;
            // The second argument is the channel number, 1 to 4, one per frame.
            _analogueFrame1 = new AnalogueOutputConfigFrame(_transducer, 1);
            _analogueFrame2 = new AnalogueOutputConfigFrame(_transducer, 2);
            _analogueFrame3 = new AnalogueOutputConfigFrame(_transducer, 3);
            _analogueFrame4 = new AnalogueOutputConfigFrame(_transducer, 4);

            AddChildPlugIn(_analogueFrame1);
            AddChildPlugIn(_analogueFrame2);
            AddChildPlugIn(_analogueFrame3);
            AddChildPlugIn(_analogueFrame4);

            InitializeComponent();

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Analogue output config frame.", new StackFrame(true)));
        }

        /// <summary>
        /// The parent node's Tag must be a CeweMCPlugIn, or the cast throws InvalidCastException.
        /// </summary>
        public override void SetInstanceParameters()
        {
            ((CeweMCPlugIn)treeNode.Parent.Tag).SetInstanceParameters();
        }
        public void DoAddPrintParameters(LocalReport lp)
        {

            List<ReportParameter> parameters = new List<ReportParameter>();
            // The report parameter takes an array of values, so the caption is wrapped as a
            // one-element list.
            List<string> list = new List<string>();
            list.Add(_caption);
            parameters.Add(new ReportParameter("AnalogueOutputConfigurations", list.ToArray()));
            try
            {
                // A failure here is only shown in a message box, so the channel frames below still
                // add their parameters.
                lp.SetParameters(parameters);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            _analogueFrame1.DoAddPrintParameters(lp);
            _analogueFrame2.DoAddPrintParameters(lp);
            _analogueFrame3.DoAddPrintParameters(lp);
            _analogueFrame4.DoAddPrintParameters(lp);

        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogueOutputsConfigFrame));
            this.SuspendLayout();
            // 
            // AnalogueOutputsConfigFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AnalogueOutputsConfigFrame";
            this.ResumeLayout(false);

        }
        #endregion
	}
}
