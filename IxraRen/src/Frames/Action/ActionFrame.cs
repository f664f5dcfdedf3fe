/*
 * Builds a meter's actions page as a list frame that hosts six child pages. The constructor
 * creates each one with the same PanelMeterFrame and registers it through AddChildPlugIn, keeping
 * a field for each.
 */
using JalnoDor;

namespace IxraRen.Frames.Action
{
    /// <summary>
    /// The actions node of a meter: its children act on the meter (time set, network, diagnostics, firmware,
    /// recustomization, unlock).
    /// </summary>
    public class ActionFrame : BaseListboxFrame
    {
        private System.ComponentModel.IContainer components = null;
        TimeSetFrame _timeSetFrame;
        EthernetConfigurationFrame _ethernetConfigurationFrame;
        FTPDiagnosticsLogFrame _ftpDiagnosticsLogFrame;
        FirmwareUpgrdeFrame _firmwareUpgrdeFrame;
        MeterRecustomizationFrame _meterRecustomizationFrame;
        MeterUnlockFrame _meterUnlockFrame;

        public ActionFrame(PanelMeterFrame panelMeterFrame)
        {
            // Designer setup runs first, so the caption and name are set before any child page is
            // added.
            InitializeComponent();
            _timeSetFrame = new TimeSetFrame(panelMeterFrame);
            AddChildPlugIn(_timeSetFrame);
            _ethernetConfigurationFrame = new EthernetConfigurationFrame(panelMeterFrame);
            AddChildPlugIn(_ethernetConfigurationFrame);
            _ftpDiagnosticsLogFrame = new FTPDiagnosticsLogFrame(panelMeterFrame);
            AddChildPlugIn(_ftpDiagnosticsLogFrame);
            _firmwareUpgrdeFrame = new FirmwareUpgrdeFrame(panelMeterFrame);
            AddChildPlugIn(_firmwareUpgrdeFrame);
            _meterRecustomizationFrame = new MeterRecustomizationFrame(panelMeterFrame);
            AddChildPlugIn(_meterRecustomizationFrame);
            _meterUnlockFrame = new MeterUnlockFrame(panelMeterFrame);
            AddChildPlugIn(_meterUnlockFrame);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer code never assigns components, so it stays null and this check keeps
            // Dispose from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ActionFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Actions";
            this.Name = "ActionFrame";
            this.ResumeLayout(false);
        }
    }
}
