/*
 * Provides a base for frames that read configuration from a transducer and turn the outcome into a
 * visible connection status. A derived frame calls ReadConfiguration with a reader, which stores
 * the result, then calls CheckReadSuccess, which examines that stored result against the
 * TransducerFrame found for this frame's tree node. Each status change shows at most one warning
 * dialog and re-applies instance parameters through the parent node's plug-in.
 */
namespace ValneVik.Frames.Reading
{
    using System.Windows.Forms;

    using Evnevio.EvviFen;
    using Evnevio.EvviFen.Common;
    using Evnevio.EvviFen.Readers;

    using ValneVik.Forms;
    using ValneVik.Properties;

    public class BasePTReadingFrame : JalnoDor.BaseReadingFrame
    {
#region Constructors and Destructors

        public BasePTReadingFrame()
        {
            this.InitializeComponent();
        }

#endregion

#region Fields

        /// <summary>
        /// Read only on the error path of CheckReadSuccess, so a derived class must assign it
        /// before a read can end with an error.
        /// </summary>
        protected ProTransducer _transducer;
        /// <summary>
        /// Shared state: written by ReadConfiguration and read by CheckReadSuccess, which therefore
        /// needs a read to have run first.
        /// </summary>
        protected TransmitResult _transmitResult;
        private System.ComponentModel.IContainer components;
#endregion

#region Methods

        protected virtual void UpdateParameters()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Delegates to the plug-in in the parent tree node's Tag; that Tag must be a
        /// CeweMCPlugIn or the cast throws.
        /// </summary>
        public override void SetInstanceParameters()
        {
            ((JalnoDor.CeweMCPlugIn)(this.treeNode.Parent.Tag)).SetInstanceParameters();
        }

        protected virtual TransmitResult ReadConfiguration(BaseReader reader)
        {
            this._transmitResult = reader.Read();
            return this._transmitResult;
        }

        protected virtual void CheckReadSuccess()
        {
            TransducerFrame transducerFrame = MainFrame.GetTransducerFrame(this.treeNode);
            if (this._transmitResult.Success())
            {
                // Acts only on a change of status, so repeated successful reads do not call
                // SetInstanceParameters again.
                if (transducerFrame.VisibleConnectionStatus != VisibleConnectionStatus.Connected)
                {
                    transducerFrame.VisibleConnectionStatus = VisibleConnectionStatus.Connected;
                    this.SetInstanceParameters();
                }
            }
            else
            {
                // Timeout is tested before error, so a result that includes both flags is handled
                // as an unreliable connection, not a lost one.
                if (this._transmitResult.Includes(TransmitResults.trTimeout))
                {
                    if (transducerFrame.VisibleConnectionStatus != VisibleConnectionStatus.UnreliableConnection)
                    {
                        transducerFrame.VisibleConnectionStatus = VisibleConnectionStatus.UnreliableConnection;
                        var form = new MessageForm(
                                       Resources.ReadTimeoutCaption,
                                       Resources.ReadTimeoutMessage,
                                       MessagePicture.Warning,
                                       MessageFormButtons.Ok);
                        form.ShowDialog();
                        this.SetInstanceParameters();
                    }
                }
                else
                {
                    if (this._transmitResult.Includes(TransmitResults.trError))
                    {
                        if (transducerFrame.VisibleConnectionStatus != VisibleConnectionStatus.Disconnected)
                        {
                            transducerFrame.VisibleConnectionStatus = VisibleConnectionStatus.Disconnected;
                            var form = new MessageForm(
                                Resources.LostConnectionCaption, Resources.LostConnectionMessage, MessagePicture.Warning, MessageFormButtons.Ok);
                            form.ShowDialog();
                            this.SetInstanceParameters();
                        }

                        // Runs on every error result, even when the status was already
                        // Disconnected, so a transducer that is still connected is disconnected
                        // through the main frame if one is found.
                        if (this._transducer.IsConnected)
                        {
                            var mainFrame = MainFrame.GetMainFrame(this.treeNode);
                            if (mainFrame != null)
                            {
                                mainFrame.DoDisconnectTransducer();
                            }
                        }
                    }
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> true if managed resources should be disposed; otherwise, false. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases when disposing is true.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
#endregion
    }
}
