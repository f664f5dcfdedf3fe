using System;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;

using Evnevio.Common;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;

using ValneVik.Forms;
using ValneVik.Properties;

using Evnevio.Logging;

namespace ValneVik.Frames.Config
{
    /// <summary>
    /// Base for the transducer configuration pages: reads settings on a background worker and turns
    /// the transmit result into a visible connection status and user warnings.
    /// </summary>
    public class BasePTConfigFrame : JalnoDor.BaseConfigFrame
    {
        #region Fields (7) 

        private object _baseObject = null;
        protected ProTransducer _transducer;
        /// <summary>
        /// Set by ReadConfiguration in derived classes and inspected in CheckReadSuccess after the
        /// worker completes; it must be assigned by then or the check fails.
        /// </summary>
        protected TransmitResult _transmitResult;
        private System.ComponentModel.IContainer components = null;
        protected System.ComponentModel.BackgroundWorker backgroundWorker;
        #endregion Fields 

        #region Properties (1) 

        /// <summary>
        /// General purpose object reference held by the frame
        /// </summary>
        internal object BaseObject
        {
            get { return _baseObject; }
            set { _baseObject = value; }
        }

        #endregion Properties 

        /// <summary>
        /// Parameterless constructor is needed by the designer
        /// to resolve the GUI when used outside of MainFrame...
        /// </summary>
        public BasePTConfigFrame()
        {
            InitializeComponent();
        }

		#region BaseConfigFrame Overridden Methods

		/// <summary>
		/// Derived pages must override this and the other members that throw here; the base
		/// versions are never meant to run.
		/// </summary>
		protected override void applyBtn_Click(object sender, EventArgs e)
		{
			throw new Exception("The method or operation is not implemented.");
		} // End of applyBtn_Click()

        /// <summary>
        /// Reads the configuration parameters from the transducer 
        /// and updates the UI accordingly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		protected override void readBtn_Click(object sender, EventArgs e)
		{
            // Reading overwrites the page, so pending edits are discarded only after the user
            // confirms with OK.
            if (IsDirty)
            {
                MessageForm newMessageForm = new MessageForm(Resources.PendingChangesCaption,
                    Resources.PendingChangesMessage,
                    MessagePicture.Warning);

                if(newMessageForm.ShowDialog() != DialogResult.OK)
                {
                    // User aborted changes
                    return;
                }
            }

            // A second click while a read is running is ignored, since the worker cannot start
            // twice.
            if (!backgroundWorker.IsBusy)
            {
                // The wait cursor is cleared in RunWorkerCompleted, which runs back on the UI
                // thread.
                Application.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;

                backgroundWorker.RunWorkerAsync();
            }

		} // End of readBtn_Click()

		protected override void CheckChanged(object sender, EventArgs e)
		{
			throw new Exception("The method or operation is not implemented.");
		} // End of CheckChanged()

		protected override void UpdateParameters()
		{
			throw new Exception("The method or operation is not implemented.");
		} // End of UpdateParameters()

		#endregion BaseConfigFrame Overridden Methods


		#region Protected Methods (7) 

		protected virtual void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// A failed read marks the work cancelled; RunWorkerCompleted still updates the page
			// and checks _transmitResult either way.
			e.Cancel = !DoReadConfigurationParameters();
		} // End of backgroundWorker_DoWork()

		protected virtual void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// UpdateParameters runs before the status check, so the page shows what was read even
			// when a warning follows.
			if (e.Error == null)
			{
				UpdateParameters();

				CheckReadSuccess();
			}

			// Reset the graphical status
			Cursor.Current = Cursors.Default;
			Application.UseWaitCursor = false;
		} // End of backgroundWorker_RunWorkerCompleted()

        /// <summary>
        /// Workhorse method to do the actual transmission to the transducer.
        /// Virtual method to be overridden by derived classes if directly
        /// calling ReadConfiguration() is not
        /// sufficient or if threading checks are superfluous
        /// </summary>
        /// <returns></returns>
        protected virtual bool DoReadConfigurationParameters()
        {
            return ReadConfiguration();
        }

		public override void SetInstanceParameters()
		{
			// Call SetInstanceParameters() on the parent Plugin
			((JalnoDor.CeweMCPlugIn) (this.treeNode.Parent).Tag).SetInstanceParameters();
		} // End of SetInstanceParameters()

        /// <summary>
        /// This method is meant to be overridden by derived classes in order to
		/// handle the individual specifics of the transducer and return true or 
		/// false depending on the success of the transmission.  True indicates that
		/// there were no communication errors, or that the feature is not included,
		/// which might be seen as the same thing, but from the planes of
		/// different logical levels
        /// </summary>
        /// <returns></returns>
        protected virtual bool ReadConfiguration()
        {
			// Must be overridden: return true when there were no communication errors or the
			// feature is absent.
			throw new Exception("The method or operation is not implemented.");
		} // End of ReadConfiguration()

		protected virtual void CheckReadSuccess()
		{
			// The visible connection status in the transducer frame
			// The configuration might be read correctly, but we need to
			// Disconnect the transducer if there is an unreliable connection
			TransducerFrame transFrame = MainFrame.GetTransducerFrame(this.treeNode);
			// Check the state of the reding and write to the status bar.
			if (_transmitResult.Success())
			{
				// Set the visible connection status
				if (transFrame.VisibleConnectionStatus != VisibleConnectionStatus.Disconnected)
				{
					// A read that succeeds does not mark a disconnected transducer as connected
					// again.
					transFrame.VisibleConnectionStatus = VisibleConnectionStatus.Connected;
					this.SetInstanceParameters();
				}
			}
			else if (_transmitResult.Includes(TransmitResults.trTimeout))
			{
                // Indicate an unreliable connection and give an explanation as to why
                // it was so, giving remedies as well.
                if (transFrame.VisibleConnectionStatus != VisibleConnectionStatus.UnreliableConnection)
                {
                    // The timeout warning is shown only on the change into the unreliable state,
                    // not on every later timed-out read.
                    transFrame.VisibleConnectionStatus = VisibleConnectionStatus.UnreliableConnection;

                    MessageForm newMessageForm = new MessageForm(Resources.ReadTimeoutCaption,
                        Resources.ReadTimeoutMessage,
                        MessagePicture.Warning,
                        MessageFormButtons.Ok);
                    newMessageForm.ShowDialog();
                    this.SetInstanceParameters();
                }
			}
			else if (_transmitResult.Includes(TransmitResults.trError))
			{
                if (transFrame.VisibleConnectionStatus != VisibleConnectionStatus.Disconnected)
                {
                    // The lost connection message appears once, when the status first becomes
                    // disconnected.
                    transFrame.VisibleConnectionStatus = VisibleConnectionStatus.Disconnected;

                    MessageForm newMessageForm = new MessageForm(Resources.LostConnectionCaption,
                        Resources.LostConnectionMessage,
                        MessagePicture.Warning,
                        MessageFormButtons.Ok);
                    newMessageForm.ShowDialog();
                    JalnoDor.CeweMCPlugIn ip = this;
                    ip.SetInstanceParameters();
                }
                // The actual disconnect runs even if the status was already disconnected, as long
                // as the transducer still reports a connection.
                if (_transducer.IsConnected)
                {
                    MainFrame parentFrame = MainFrame.GetMainFrame(this.treeNode);
                    // No disconnect is attempted when the node has no main frame above it.
                    if (parentFrame != null)
                    {
                        parentFrame.DoDisconnectTransducer();
                    }
                }
			}
		} // End of CheckReadSuccess()

		#endregion Protected Methods 

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasePTConfigFrame));
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // BasePTConfigFrame
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "BasePTConfigFrame";
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
