/*
 * Reads a transducer's configuration for this frame and keeps the transducer frame's shown
 * connection status in step with the outcome. ReadConfiguration stores its result in a field, then
 * calls CheckReadSuccess, which reads that field. Each status change calls the parent node
 * plug-in's SetInstanceParameters. A failed read while the transducer still reports a connection
 * makes the main frame disconnect it.
 */
using System;
using System.Windows.Forms;
using JalnoDor;
using PTransducer;
using ObteVan;

namespace ConfigViewPT.Frames
{
    public partial class BasePTReadingFrame : BaseReadingFrame
    {
        /// <summary>
        /// Result of the last read, shared with CheckReadSuccess; reset to false at the start of
        /// each read.
        /// </summary>
        private bool _readConfigurationStatus;

        public BasePTReadingFrame()
        {
            InitializeComponent();
        }

        #region Transducer Reading

        protected virtual void UpdateParameters()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Call the set instance parameters function of the plug-in held by the parent tree node
        /// </summary>
        public override void SetInstanceParameters()
        {
            ((CeweMCPlugIn)treeNode.Parent.Tag).SetInstanceParameters();
        }

        /// <summary>
        /// Read the configurations for the transducer
        /// </summary>
        protected virtual bool ReadConfiguration(Transducer _transducer)
        {
            // Reset first so a null transducer or a throwing read returns false.
            _readConfigurationStatus = false;
            if (_transducer != null)
            {
                try
                {
                    _readConfigurationStatus = _transducer.ReadConfiguration();
                    // Show that there is no connection.
	                if (_readConfigurationStatus == false)
                    {
                        // Only switches toward the no-connection view; a later successful read
                        // does not switch back here.
                        noConnectionPnl.Visible = true;
                        contentPanel.Visible = false;
                    }
                    CheckReadSuccess();  
                }
                catch (Exception err)
                {
                    // Any exception, including one from CheckReadSuccess, is shown and swallowed,
                    // and the status stored so far is returned.
                    MessageBox.Show(err.ToString());
                }
            }
            return _readConfigurationStatus;
        }

        protected virtual void CheckReadSuccess()
        {
            TransducerFrame instance = MainFrame.GetTransducerFrame(treeNode);
            // With no frame for this node, nothing is updated.
            if (instance == null)
            {
                PTransducer.FileLogger.WriteLog("Transducer frame not found");
                return;
            }
            if (_readConfigurationStatus)
            {
                // Acts only on a real change, so repeated successful reads do not reapply
                // parameters.
                if (instance.VisibleConnectionStatus != VisibleConnectionStatus.Connected && instance.Transducer.IsConnected)
                {
                    instance.VisibleConnectionStatus = VisibleConnectionStatus.Connected;
                    SetInstanceParameters();
                }
            }
            else
            {
                if (instance.VisibleConnectionStatus != VisibleConnectionStatus.Disconnected && instance.Transducer.IsConnected == false)
                {
                    instance.VisibleConnectionStatus = VisibleConnectionStatus.Disconnected;
                    SetInstanceParameters();
                }
                // A failed read with the link still up is ended by disconnecting through the main
                // frame.
                if (instance.Transducer.IsConnected)
                {
                    MainFrame main = MainFrame.GetMainFrame(treeNode);
                    if (main != null)
                    {
                        main.DoDisconnectTransducer();
                    }
                }
            }
        }

        #endregion
    }
}
