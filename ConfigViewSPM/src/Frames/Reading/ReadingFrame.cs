using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalnoDor;
using ESL;
using System.Linq;
using ConfigViewSPM.Properties;
using System.Resources;
using System.Globalization;

namespace ConfigViewSPM.Frames.Reading
{
    public class ReadingFrame : BaseListboxFrame
    {
        #region members

        /// <summary>
        /// Pages a product does not support keep their fields null, so code reading these fields
        /// must allow for null.
        /// </summary>
        private MainFrame _mainFrame = null;
        private string _NotSupportedReading = string.Empty;
        PanelMeterInformationFrame _panelMeterInfoFrame = null;
        InstantValuesReadingFrame _instantValuesFrame = null;
        MinMaxReadingFrame _minMaxReadingFrame = null;
        EnergyReadingFrame _energyReadingFrame = null;
        LoadSurveyReadingFrame _loadSurveyReadingFrame = null;
        OnOffHoursReadingFrame _onOffHoursReadingFrame = null;
        SystemConditionsFrame _systemConditionsFrame = null;
        MDCEventsReadingFrame _mDcEventsReadingFrame = null;
        MDCParameterReadingFrame _mdcParameterReadingFrame = null;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region constructor
        public ReadingFrame(PanelMeterFrame panelMeterFrame, PanelMeter panelMeter, MainFrame mainFrame)
        {
            // The field is set before InitializeComponent and before any child page is created.
            _mainFrame = mainFrame;

            InitializeComponent();
            // Only the first product whose Id matches the meter's ProductId is used. With no match
            // the list stays empty and every page is added.
            for (int i = 0; i < panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
            {
                if (panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Id == panelMeterFrame.PanelMeter.ProductId)
                {
                    _NotSupportedReading = panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].NotSupportedReading.ToString();
                    break;
                }
            }
            // Matching is on whole comma-separated tokens: "1,12" hides pages 1 and 12 but not 2.
            // Spaces stay in the tokens, so "1, 2" hides page 1 only, because " 2" does not equal
            // "2".
            string[] ReadingNotSupported = _NotSupportedReading.Split(',');
            // Each page is hidden when its number appears in the product's list. Pages are added
            // in the order 1 to 9, which fixes their order in the list box.
            if (!ReadingNotSupported.Contains("1"))
            {
                _panelMeterInfoFrame = new PanelMeterInformationFrame(panelMeter);
                this.AddChildPlugIn(_panelMeterInfoFrame);
            }
            if (!ReadingNotSupported.Contains("2"))
            {
                _instantValuesFrame = new InstantValuesReadingFrame(panelMeter);
                this.AddChildPlugIn(_instantValuesFrame);
            }
            if (!ReadingNotSupported.Contains("3"))
            {
                _minMaxReadingFrame = new MinMaxReadingFrame(panelMeter);
                this.AddChildPlugIn(_minMaxReadingFrame);
            }
            if (!ReadingNotSupported.Contains("4"))
            {
                // Unlike the other pages, the energy page takes the whole panel meter frame
                // instead of the panel meter.
                _energyReadingFrame = new EnergyReadingFrame(panelMeterFrame);
                this.AddChildPlugIn(_energyReadingFrame);
            }
            if (!ReadingNotSupported.Contains("5"))
            {
                _loadSurveyReadingFrame = new LoadSurveyReadingFrame(panelMeter);
                this.AddChildPlugIn(_loadSurveyReadingFrame);
            }
            if (!ReadingNotSupported.Contains("6"))
            {
                _onOffHoursReadingFrame = new OnOffHoursReadingFrame(panelMeter);
                this.AddChildPlugIn(_onOffHoursReadingFrame);
            }
            if (!ReadingNotSupported.Contains("7"))
            {
                _systemConditionsFrame = new SystemConditionsFrame(panelMeter);
                this.AddChildPlugIn(_systemConditionsFrame);
            }
            if (!ReadingNotSupported.Contains("8"))
            {
                _mDcEventsReadingFrame = new MDCEventsReadingFrame(panelMeter);
                this.AddChildPlugIn(_mDcEventsReadingFrame);
            }
            if (!ReadingNotSupported.Contains("9"))
            {
                _mdcParameterReadingFrame = new MDCParameterReadingFrame(panelMeter);
                this.AddChildPlugIn(_mdcParameterReadingFrame);
            }
        }

        #endregion constructor

        #region public methods

        public override void SetLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);

            this.SuspendLayout();
            // The wait cursor is set here and is not reset in this method.
            Cursor.Current = Cursors.WaitCursor;

            this.ResumeLayout();

        }

        #endregion public methods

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
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Caption = "Reading";
            this.Name = "ReadingFrame";
            this.PlugInImage = ConfigViewSPM.Properties.Resources.Reading;
            this.ResumeLayout(false);

        }

    }
}
