/*
 * Builds the reading node of a meter by creating five reading child frames, each given the same
 * panel meter frame, and registering them with the base list frame. The caption, name and font
 * scaling are set first, then the children are added. The components container is never assigned
 * here, so Dispose only passes on to the base frame.
 */
using JalnoDor;

namespace IxraRen.Frames.Reading
{
    /// <summary>
    /// The reading node of a meter: its children read the meter's profiles and values.
    /// </summary>
    public class ReadingFrame : BaseListboxFrame
    {
        private System.ComponentModel.IContainer components = null;
        BillingReadingFrame _billingReadingFrame;
        EnergyReadingFrame _energyReadingFrame;
        EventReadingFrame _eventReadingFrame;
        InstantaneousReadingFrame _instantaneousReadingFrame;
        LoadSurveyReadingFrame _loadSurveyReadingFrame;

        public ReadingFrame(PanelMeterFrame panelMeterFrame)
        {
            InitializeComponent();
            // The order of the AddChildPlugIn calls is the order in which the children are
            // registered: instantaneous, energy, billing, event, then load survey.
            _instantaneousReadingFrame = new InstantaneousReadingFrame(panelMeterFrame);
            AddChildPlugIn(_instantaneousReadingFrame);
            _energyReadingFrame = new EnergyReadingFrame(panelMeterFrame);
            AddChildPlugIn(_energyReadingFrame);
            _billingReadingFrame = new BillingReadingFrame(panelMeterFrame);
            AddChildPlugIn(_billingReadingFrame);
            _eventReadingFrame = new EventReadingFrame(panelMeterFrame);
            AddChildPlugIn(_eventReadingFrame);
            _loadSurveyReadingFrame = new LoadSurveyReadingFrame(panelMeterFrame);
            AddChildPlugIn(_loadSurveyReadingFrame);
        }

        protected override void Dispose(bool disposing)
        {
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
            // ReadingFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Reading";
            this.Name = "ReadingFrame";
            this.ResumeLayout(false);
        }
    }
}
