using System;

namespace ConfigViewPT.Frames
{
    /// <summary>
    /// This class represents the shared stuff between configuration frames regarding communication and user parameters....
    /// </summary>
    public class BasePTConfigFrame : JalnoDor.BaseConfigFrame
    {
        private object _baseObject;
        /// <summary>
        /// Stays false until a read succeeds, so a failed or pending read counts as not connected.
        /// </summary>
        private bool _readConfigurationStatus=false;
        private System.ComponentModel.IContainer components;
        protected System.ComponentModel.BackgroundWorker backgroundWorker;

        internal object BaseObject
        {
            get { return _baseObject; }
            set { _baseObject = value; }
        }

        /// <summary>
        /// Standard constructor
        /// </summary>
        public BasePTConfigFrame()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This handles the apply request and applies the displayed data to the current instance only
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override void readBtn_Click(object sender, EventArgs e)
        {
            // Unsaved edits would be overwritten by the read, so anything other than OK in the
            // dialog keeps them and reads nothing.
            if (IsDirty)
            {
                ConfigViewPT.Forms.MessageForm form = new ConfigViewPT.Forms.MessageForm(ConfigViewPT.Properties.Resources.PendingChangesCaption, ConfigViewPT.Properties.Resources.PendingChangesMessage, ConfigViewPT.Forms.MessagePicture.Warning);
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }
            // No read starts while the background worker is busy; the wait cursor is set only when
            // a read actually starts.
            if (!backgroundWorker.IsBusy)
            {
                // Both the application-wide flag and the current cursor are set; Read and the
                // completion handler reset both.
                System.Windows.Forms.Application.UseWaitCursor = true;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                Read();
            }
        }


        /// <summary>
        /// This is the checkchanged-callback called whenever any of the controls has been changed. Do note: that checkchanged will not be called if the text of a control is changed programmatically....!!
        /// Override this member to catch checkchanged events...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void CheckChanged(object sender, EventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Call this method in order to update the user frame...
        /// </summary>
        protected override void UpdateParameters()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// This method reads the new configuration parameters from the datasource.
        /// </summary>
        public void Read()
        {
            //Read the data into the local storage:
            _readConfigurationStatus = DoReadConfigurationParameters();
            //Update the control values accordingly
            UpdateParameters();
            // Runs after UpdateParameters, so the controls show whatever was read before the
            // connection status is changed.
            CheckReadSuccess();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.Application.UseWaitCursor = false;
            // Cleared on both the direct and the background read path.
            ConfigViewPT.Frames.ConfigFrame.IsBackGroundWorkerStarts = false;
        }

        /// <summary>
        /// Method to execute when backgroundWorker func runs with this io thread.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            _readConfigurationStatus = DoReadConfigurationParameters();
            // A failed read is reported as cancelled; the completion handler still runs and
            // decides from _readConfigurationStatus, not from e.Cancelled.
            e.Cancel = !_readConfigurationStatus;
        }

        /// <summary>
        /// This method runs when io thread finishes and background thread resumes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            UpdateParameters();
            CheckReadSuccess();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.Application.UseWaitCursor = false;
            ConfigViewPT.Frames.ConfigFrame.IsBackGroundWorkerStarts = false;
        }

        /// <summary>
        /// Reads the configuration parameters. Override to change how they are read...
        /// </summary>
        protected virtual bool DoReadConfigurationParameters()
        {
            // Override point; both read paths go through this method.
            return ReadConfiguration();
        }

        /// <summary>
        /// Sets the device-instance parameters using the parent plug-in.
        /// </summary>
        public override void SetInstanceParameters()
        {
            ((JalnoDor.CeweMCPlugIn)this.treeNode.Parent.Tag).SetInstanceParameters();
        }

        /// <summary>
        /// This function is called when a thread or program wants the window to read the configuration parameters...
        /// </summary>
        /// <returns></returns>
        protected virtual bool ReadConfiguration()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Maps the last read result onto the transducer frame's connection status; it must run
        /// after _readConfigurationStatus has been set for the current read.
        /// </summary>
        protected virtual void CheckReadSuccess()
        {
            //Here we check if the transducer was connected to successfully....
            ConfigViewPT.Frames.TransducerFrame tf = ConfigViewPT.MainFrame.GetTransducerFrame(treeNode);
            if (_readConfigurationStatus)
            {
                // A status already shown as Disconnected is left alone, so a successful read never
                // reconnects it by itself.
                if (tf.VisibleConnectionStatus != VisibleConnectionStatus.Disconnected &&
                    tf.Transducer.IsConnected)
                {
                    //Ignore onDisconnect... because we are obviously connected anyway.
                    tf.VisibleConnectionStatus = VisibleConnectionStatus.Connected;
                    this.SetInstanceParameters();
                }
            }
            else
            {
                // Status changes and SetInstanceParameters runs only when the link has actually
                // dropped and the status still shows otherwise, so repeated failures don't set it
                // again.
                if (tf.VisibleConnectionStatus != VisibleConnectionStatus.Disconnected &&
                    tf.Transducer.IsConnected == false)
                {
                    tf.VisibleConnectionStatus = VisibleConnectionStatus.Disconnected;
                    this.SetInstanceParameters();
                }
                //Ensure that the transducer is disconnected
                if (tf.Transducer.IsConnected == true)
                {
                    // If no main frame is found for this node, the transducer stays connected.
                    ConfigViewPT.MainFrame mf = ConfigViewPT.MainFrame.GetMainFrame(treeNode);
                    if (mf != null)
                        mf.DoDisconnectTransducer();
                }
            }
        }

        /// <summary>
        /// Internal just dispose stuff...
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only when called from Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Initialize components
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Text = "&Apply";
            // 
            // readBtn
            // 
            this.readBtn.Text = "&Read Configuration";
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Visible = false;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // BasePTConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Caption = "BasePTConfigFrame";
            this.Name = "BasePTConfigFrame";
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
