/*
 * Provides a frame with one button that resets the MD registers of the connected panel meter. A
 * click first reads the meter's general information through a reused MeterGeneralInformationForm.
 * It goes on only when that read succeeds and the product id inside the reported product code
 * matches the configured ProductId. Results and errors share one fading label, green on success
 * and red otherwise, which is hidden at the start of each click and whenever the frame's
 * visibility changes.
 */
using JalnoDor;
using ConfigViewSPM.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using ESL.ModbusDriver.DO;

namespace ConfigViewSPM.Frames.Actions
{
    /// <summary>
    /// MD Reset.
    /// </summary>
    public partial class MDResetFrame : BaseReadingFrame
    {
        #region 'Fields'

        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Holds the latest general-information read; null means the read failed, which blocks the
        /// reset step.
        /// </summary>
        private MBS_o_MeterGeneralInformation objMeterInformation = null;
        /// <summary>
        /// Created once in the constructor and reused for every click; its exceptionMsg reports a
        /// failed read that did not throw.
        /// </summary>
        MeterGeneralInformationForm meterGeneralInfoForm = null;
        #endregion

        #region 'Constructor'
        public MDResetFrame(PanelMeter panelMeter)
        {
            _panelMeter = panelMeter;
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();
        }

        #endregion

        #region 'Private Methods'

        /// <summary>
        /// MD Reset Button click
        /// </summary>
        private void mResetBtn_Click(object sender, EventArgs e)
        {
            // Hides the previous result so only this click's outcome is shown.
            readingErrorFLl.Visible = false;
            try
            {
                // A failed read clears objMeterInformation, so the reset below never runs
                // against a stale result.
                objMeterInformation = null;
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    objMeterInformation = null;
                    readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    // Shows the read error only if the frame itself is visible at that moment.
                    readingErrorFLl.Visible = this.Visible;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                // An exception leaves objMeterInformation null from the earlier assignment, so the
                // reset is skipped.
                readingErrorFLl.Text = ex.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
            }
            if (objMeterInformation != null)
            {
                // Takes the three characters after the first '-' of the product code, e.g.
                // "ABC-123-X" gives "123". With no '-', IndexOf gives -1 and it reads from index
                // 0. Fewer than three characters after the dash is treated as a mismatch.
                int productIdStart = objMeterInformation.ProductCode.IndexOf('-') + 1;
                // The length check keeps Substring from throwing on short codes, e.g. "AB-12" has
                // only two characters after the dash.
                if (objMeterInformation.ProductCode.Length >= productIdStart + 3 &&
                    objMeterInformation.ProductCode.Substring(productIdStart, 3) == _panelMeter.ProductId)
                {
                    try
                    {
                        // Success means an exact match of the returned status with the
                        // OperationSuccess resource text; any other string counts as a failure.
                        String resetStatus = _panelMeter.ResetMDValues();
                        if (resetStatus.Equals(Resources.OperationSuccess))
                        {
                            readingErrorFLl.ForeColor = Color.Green;
                            // Appends the local time so repeated resets can be told apart.
                            readingErrorFLl.Text = Resources.MDResetSuccess + " " + DateTime.Now.ToString();
                            readingErrorFLl.Visible = true;
                        }
                        else
                        {
                            readingErrorFLl.ForeColor = Color.Red;
                            readingErrorFLl.Text = Resources.MDResetFail;
                            readingErrorFLl.Visible = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        readingErrorFLl.Text = ex.Message;
                        readingErrorFLl.ForeColor = Color.Red;
                        readingErrorFLl.Visible = true;
                    }
                }
                else
                {
                    // Appends the reported product code so the user can see which variant is
                    // connected.
                    readingErrorFLl.Text = Resources.VariantMismatch + ". The connected product is "+objMeterInformation.ProductCode;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
            
        }

        private void MDResetFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Clears any leftover result whenever the frame is shown or hidden.
            readingErrorFLl.Visible = false;
        }
        #endregion
    }
}
