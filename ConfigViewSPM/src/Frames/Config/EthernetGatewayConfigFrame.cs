/*
 * Shows and edits the TCP/IP settings of a meter's Ethernet module: three editable address boxes
 * above six read-only identity rows. Read and Apply each first fetch the meter's general
 * information and compare three characters of its product code with the panel meter's product ID
 * before touching the module. Reading fills the boxes and grid and copies the values into a public
 * print object. Applying validates the boxes into the panel meter's Ethernet card object, asks for
 * confirmation, then writes on a background worker while a modal progress dialog blocks. The
 * worker's completion handler closes that dialog, which lets the apply handler go on to report the
 * shared result and error fields.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using JalnoDor;
using ESL.ModbusDriver;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Text.RegularExpressions;
using ESL.ModbusDriver.DO;
namespace ConfigViewSPM.Frames.Config
{
    public partial class EthernetGatewayConfigFrame : BaseConfigFrame
    {
        /// <summary>
        /// Panel meter taken from the owning frame. Its ApplicationController makes every module
        /// read and write, and its EthernetCardInfo is the object that apply fills and sends.
        /// </summary>
        private PanelMeter _panelMeter = null;
        private PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// General information from the latest read or apply attempt. The product-code check runs
        /// only while this is not null.
        /// </summary>
        ESL.ModbusDriver.DO.MBS_o_MeterGeneralInformation objMeterInformation = null;

        private string _fullPathFileName = Properties.Resources.OnOffHourValuesFilename;
        
        private MBS_o_MeterGeneralInformation _generalInformation = new MBS_o_MeterGeneralInformation();
        private MBS_o_ConfigMetroLED _ledInfo = new MBS_o_ConfigMetroLED();
        private MBS_o_ProcessorTypeInfo _processorTypeInfo = new MBS_o_ProcessorTypeInfo();
        private MBS_o_EthernetCardInfo _ethernetCardInfo = new MBS_o_EthernetCardInfo();
        /// <summary>
        /// Gathers values from both module reads so other code can print them. Address fields and
        /// identity fields are copied by separate methods, so all nine are refreshed only when both
        /// reads succeed.
        /// </summary>
        public MBS_o_EthernetCardInfo _ethernetCardInfoPrint = new MBS_o_EthernetCardInfo();
        /// <summary>
        /// Reused by every read and apply. After each call its exceptionMsg is checked as well as
        /// catching thrown exceptions, since either can carry a fetch failure.
        /// </summary>
        MeterGeneralInformationForm meterGeneralInfoForm = null;
        /// <summary>
        /// Written on the worker thread and read on the UI thread after the progress dialog closes.
        /// Apply resets it to false before each write.
        /// </summary>
        bool tcpIPSettingresult = false;
        /// <summary>
        /// Message of the exception caught by the worker, appended to the failure text that apply
        /// shows.
        /// </summary>
        string errorMsg = string.Empty;
        /// <summary>
        /// Keeps the owning frame for navigation and its panel meter for all device calls, and
        /// creates the single general-information form used by read and apply.
        /// </summary>
        public EthernetGatewayConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();
        }



        /// <summary>
        /// Builds the six fixed rows whose indices 0 to 5 the reset and display methods address
        /// directly. Row order here must match theirs, and those methods need this to have run
        /// first.
        /// </summary>
        private void EthernetGatewayConfigFrame_Load(object sender, EventArgs e)
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            // Bold gray for the parameter column; the value cells get the same style when a read
            // fills them.
            style.Font = new Font(dgvEhternetInfo.Font.FontFamily, this.Font.Size, FontStyle.Bold);
            dgvEhternetInfo.Rows.Clear();
            style.ForeColor = Color.Gray;

            object[] objSerialNo = { "Serial Number" };
            dgvEhternetInfo.Rows.Add(objSerialNo);
            dgvEhternetInfo.Rows[0].Cells[0].Style.ApplyStyle(style);
            dgvEhternetInfo.Rows[0].Cells[1].ReadOnly = true;

            object[] objMacAdd = { "Mac Address" };
            dgvEhternetInfo.Rows.Add(objMacAdd);
            dgvEhternetInfo.Rows[1].Cells[0].Style.ApplyStyle(style);
            dgvEhternetInfo.Rows[1].Cells[1].ReadOnly = true;

            object[] objProductMode = { "Product Mode" };
            dgvEhternetInfo.Rows.Add(objProductMode);
            dgvEhternetInfo.Rows[2].Cells[0].Style.ApplyStyle(style);
            dgvEhternetInfo.Rows[2].Cells[1].ReadOnly = true;

            object[] objVersionr = { "Modbus TCP Protocol Version" };
            dgvEhternetInfo.Rows.Add(objVersionr);
            dgvEhternetInfo.Rows[3].Cells[0].Style.ApplyStyle(style);
            dgvEhternetInfo.Rows[3].Cells[1].ReadOnly = true;

            object[] objReversion = { "Modbus TCP Protocol Revision" };
            dgvEhternetInfo.Rows.Add(objReversion);
            dgvEhternetInfo.Rows[4].Cells[0].Style.ApplyStyle(style);
            dgvEhternetInfo.Rows[4].Cells[1].ReadOnly = true;

            object[] objFirm = { "Firmware Version" };
            dgvEhternetInfo.Rows.Add(objFirm);
            dgvEhternetInfo.Rows[5].Cells[0].Style.ApplyStyle(style);
            dgvEhternetInfo.Rows[5].Cells[1].ReadOnly = true;

            // Clears the default first-row selection so no row appears highlighted.
            dgvEhternetInfo.ClearSelection();

        }



        /// <summary>
        /// Each time the frame is shown, moves Apply and Read from their off-screen designer
        /// positions to the right edge and re-enables them. For an 800-pixel-wide frame, Apply
        /// lands at X 680 and Read at X 563.
        /// </summary>
        private void EthernetGatewayConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            if (Visible)
            {
                // Always update the locations of the buttons
                // NOTE: Calculated this way due to the docking of the panel at the bottom
                Point point = applyBtn.Location;
                point.X = Size.Width - 120;
                applyBtn.Location = point;

                point = readBtn.Location;
                point.X = Size.Width - 237;
                readBtn.Location = point;
                readBtn.Enabled = true;

                // Hides any status left over from the last time the frame was visible.
                readingErrorMsgLbl.Visible = false;

                applyBtn.Enabled = true;


            }
            this.ResumeLayout();




        }



        /// <summary>
        /// Clears the boxes and grid first, so a failed read leaves them empty rather than showing
        /// values from an earlier read.
        /// </summary>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            // Reset Reading Error Message Label
            this.readingErrorMsgLbl.Visible = false;
            ResetEthernetParam();
            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    this.readingErrorMsgLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    // This path shows the message only if the frame itself is visible, unlike the
                    // other status paths.
                    readingErrorMsgLbl.Visible = Visible;
                    this.readingErrorMsgLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception meterException)
            {
                this.readingErrorMsgLbl.Text = meterException.Message;
                this.readingErrorMsgLbl.Visible = true;
                this.readingErrorMsgLbl.ForeColor = System.Drawing.Color.Red;
            }

            if (objMeterInformation != null)
            {
                // Takes the three characters after the first dash. For a code like AB-123X,
                // IndexOf gives 2, so Substring(3, 3) yields 123, which must equal ProductId. With
                // no dash, IndexOf gives -1 and the first three characters are compared.
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    try
                    {
                        // Addresses and identity data come from two separate calls. Each result is
                        // displayed and copied for printing before the field is reassigned by the
                        // next call.
                        _ethernetCardInfo = _panelMeter.ApplicationController.GetEthernetCardSetting();
                        DisplayEthernetGatewaySetting(_ethernetCardInfo);
                        SetEthernetCardForPrint(_ethernetCardInfo);

                        _ethernetCardInfo = _panelMeter.ApplicationController.GetEthernetCardInfo();
                        DisplayEthernetGatewayInfo(_ethernetCardInfo);
                        SetEthernetCardInfoForPrint(_ethernetCardInfo);


                        // A green timestamp marks success. An exception from either call instead
                        // shows red text and ends the handler.
                        readingErrorMsgLbl.Text = "Configuration read at: " + DateTime.Now.ToString();
                        readingErrorMsgLbl.Visible = true;
                        readingErrorMsgLbl.ForeColor = System.Drawing.Color.Green;
                    }
                    catch (Exception eX)
                    {
                        readingErrorMsgLbl.Text = eX.Message;
                        readingErrorMsgLbl.ForeColor = System.Drawing.Color.Red;
                        readingErrorMsgLbl.Visible = true;
                        return;
                    } 
                }

                else
                {
                    // The status shows the full product code that failed the three-character
                    // comparison.
                    readingErrorMsgLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMsgLbl.Visible = true;
                    readingErrorMsgLbl.ForeColor = System.Drawing.Color.Red;
                }
            }

        }

        /// <summary>
        /// Copies only the three address fields; the identity fields come from
        /// SetEthernetCardInfoForPrint.
        /// </summary>
        private void SetEthernetCardForPrint(MBS_o_EthernetCardInfo _ethernetCardInfo)
        {
            _ethernetCardInfoPrint.IPAddress = _ethernetCardInfo.IPAddress;
            _ethernetCardInfoPrint.SubnetMask = _ethernetCardInfo.SubnetMask;
            _ethernetCardInfoPrint.DefaultGateway = _ethernetCardInfo.DefaultGateway;
        }

        private void SetEthernetCardInfoForPrint(MBS_o_EthernetCardInfo _ethernetCardInfo)
        {
            _ethernetCardInfoPrint.SerialNo = _ethernetCardInfo.SerialNo;
            _ethernetCardInfoPrint.MacAddress = _ethernetCardInfo.MacAddress;
            _ethernetCardInfoPrint.ProductMode = _ethernetCardInfo.ProductMode;
            _ethernetCardInfoPrint.EthernetProtocolVersion = _ethernetCardInfo.EthernetProtocolVersion;
            _ethernetCardInfoPrint.EthernetProtocolRevision = _ethernetCardInfo.EthernetProtocolRevision;
            _ethernetCardInfoPrint.FirmwareVersion = _ethernetCardInfo.FirmwareVersion;
        }
        /// <summary>
        /// Empties the three address boxes and the value column of all six grid rows.
        /// </summary>
        private void ResetEthernetParam()
        {
            textBoxIPAdress.Text = string.Empty;
            textBoxSubnetMask.Text = string.Empty;
            textBoxDefaultGateway.Text = string.Empty;
            dgvEhternetInfo.Rows[0].Cells["ethernetParamValue"].Value = "";
            dgvEhternetInfo.Rows[1].Cells["ethernetParamValue"].Value = string.Empty;
            dgvEhternetInfo.Rows[2].Cells["ethernetParamValue"].Value = string.Empty;
            dgvEhternetInfo.Rows[3].Cells["ethernetParamValue"].Value = string.Empty;
            dgvEhternetInfo.Rows[4].Cells["ethernetParamValue"].Value = string.Empty;
            dgvEhternetInfo.Rows[5].Cells["ethernetParamValue"].Value = string.Empty;

        }
        /// <summary>
        /// Does nothing when the module returns null, leaving the boxes as the reset left them.
        /// </summary>
        private void DisplayEthernetGatewaySetting(MBS_o_EthernetCardInfo ethernetCardInfo)
        {
            try
            {
                if (ethernetCardInfo != null)
                {
                    textBoxIPAdress.Text = ethernetCardInfo.IPAddress;
                    textBoxSubnetMask.Text = ethernetCardInfo.SubnetMask;
                    textBoxDefaultGateway.Text = ethernetCardInfo.DefaultGateway;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        /// <summary>
        /// Fills the value column row by row, in the order Load created the rows.
        /// </summary>
        private void DisplayEthernetGatewayInfo(MBS_o_EthernetCardInfo ethernetCardInfo)
        {
            try
            {
                if (ethernetCardInfo != null)
                {
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.Font = new Font(dgvEhternetInfo.Font.FontFamily, this.Font.Size, FontStyle.Bold);
                    style.ForeColor = Color.Gray;


                    dgvEhternetInfo.Rows[0].Cells["ethernetParamValue"].Style.ApplyStyle(style);
                    dgvEhternetInfo.Rows[0].Cells["ethernetParamValue"].Value = ethernetCardInfo.SerialNo;

                    dgvEhternetInfo.Rows[1].Cells["ethernetParamValue"].Style.ApplyStyle(style);
                    dgvEhternetInfo.Rows[1].Cells["ethernetParamValue"].Value = ethernetCardInfo.MacAddress;

                    dgvEhternetInfo.Rows[2].Cells["ethernetParamValue"].Style.ApplyStyle(style);
                    // ProductMode "0" shows Ethernet Only; any other value, including null, shows
                    // Ethernet Gateway.
                    if (string.Equals(ethernetCardInfo.ProductMode, "0"))
                    {
                        dgvEhternetInfo.Rows[2].Cells["ethernetParamValue"].Value = "Ethernet Only";
                    }
                    else
                    {
                        dgvEhternetInfo.Rows[2].Cells["ethernetParamValue"].Value = "Ethernet Gateway";
                    }
                    dgvEhternetInfo.Rows[3].Cells["ethernetParamValue"].Style.ApplyStyle(style);
                    dgvEhternetInfo.Rows[3].Cells["ethernetParamValue"].Value = ethernetCardInfo.EthernetProtocolVersion;

                    dgvEhternetInfo.Rows[4].Cells["ethernetParamValue"].Style.ApplyStyle(style);
                    dgvEhternetInfo.Rows[4].Cells["ethernetParamValue"].Value = ethernetCardInfo.EthernetProtocolRevision;

                    dgvEhternetInfo.Rows[5].Cells["ethernetParamValue"].Style.ApplyStyle(style);
                    dgvEhternetInfo.Rows[5].Cells["ethernetParamValue"].Value = ethernetCardInfo.FirmwareVersion;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Repeats the general-information fetch and product check done by read, so a meter changed
        /// since the last read is caught before writing.
        /// </summary>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // Write configuration to the meter
            bool result = false;
            this.readingErrorMsgLbl.Visible = false;
         
            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    this.readingErrorMsgLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorMsgLbl.Visible = Visible;
                    this.readingErrorMsgLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception meterException)
            {
                this.readingErrorMsgLbl.Text = meterException.Message;
                this.readingErrorMsgLbl.Visible = true;
                this.readingErrorMsgLbl.ForeColor = System.Drawing.Color.Red;
            }

            if (objMeterInformation != null)
            {

                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
            try
            {
                        // FillEthernetCardInfo shows its own validation message, so a false result
                        // simply returns without setting status text.
                        result = FillEthernetCardInfo();
                        if (!result)
                        {
                            return;
                        }
                   
                        DialogResult confirmResult = MessageBox.Show("Are you sure want to change TCP/IP setting?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (confirmResult == DialogResult.Yes)
                        {
                            this.tcpIPSettingresult = false;
                            this.applyBtn.Enabled = false;
                            // A missing TCPIPInProgressTime setting yields null, which
                            // Convert.ToInt32 turns into 0, so no wait follows the write. A
                            // non-numeric value throws FormatException, which the catch below
                            // reports as a failed configuration.
                            int delayInterval = Convert.ToInt32(ConfigurationManager.AppSettings["TCPIPInProgressTime"]);
                            List<object> parameters = new List<object>();
                            parameters.Add(_panelMeter);
                            parameters.Add(delayInterval);
                            // The panel meter and delay travel as a list in the worker argument,
                            // in the order DoWork unpacks them.
                            this.backgroundWorker1.RunWorkerAsync(parameters);
                           
                            // The dialog is created after the worker starts. The completion
                            // handler runs on the UI thread, which stays busy until ShowDialog
                            // starts its message loop, so the dialog exists before that handler
                            // closes it.
                            if (tcpipSettingForm != null) tcpipSettingForm.Close();
                            tcpipSettingForm = new Forms.TCPIPSettingForm();
                            // ShowDialog blocks until the completion handler closes the dialog, so
                            // tcpIPSettingresult and errorMsg hold the worker's outcome when the
                            // next line reads them.
                            tcpipSettingForm.ShowDialog();

                            if (this.tcpIPSettingresult)
                            {
                                readingErrorMsgLbl.ForeColor = System.Drawing.Color.Green;
                                readingErrorMsgLbl.Text = "Ethernet Configuration done at:" + System.DateTime.Now.ToString();
                                readingErrorMsgLbl.Visible = true;
                            }
                            else
                            {
                                readingErrorMsgLbl.ForeColor = System.Drawing.Color.Red;
                                readingErrorMsgLbl.Text = "Ethernet Configuration failed. " + errorMsg;
                                readingErrorMsgLbl.Visible = true;
                            }
                        }
                        else
                        {
                            this.readingErrorMsgLbl.ForeColor = System.Drawing.Color.Red;
                            readingErrorMsgLbl.Text = "Ethernet Configuration canceled.";
                            readingErrorMsgLbl.Visible = true;
                        }

                    }
                    
                    
                    catch (Exception error)
                    {
                        this.readingErrorMsgLbl.ForeColor = System.Drawing.Color.Red;
                        this.readingErrorMsgLbl.Text = "Ethernet Configuration failed. " + error.Message;
                        readingErrorMsgLbl.Visible = true;
                    }
                }

                else
                {
                    readingErrorMsgLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMsgLbl.Visible = true;
                    readingErrorMsgLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
           
        }



        /// <summary>
        /// Runs on a worker thread and writes the panel meter's EthernetCardInfo, as filled by
        /// FillEthernetCardInfo, through the application controller. On success it sleeps for the
        /// configured delay, keeping the progress dialog up. A thrown exception leaves the result
        /// false and stores its message for apply to show.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            List<object> inputParams= (List<object>)e.Argument;
            PanelMeter _panelMeter = (PanelMeter)inputParams[0];
            int delayInterval=(int)inputParams[1];
            try
            {
                if (_panelMeter != null)
                {
                   this.tcpIPSettingresult = _panelMeter.ApplicationController.PerformEthernetConfigSetting(_panelMeter.EthernetCardInfo);
                   if (tcpIPSettingresult)
                   {
                       Thread.Sleep(delayInterval);
                   }
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
            }
        }

        /// <summary>
        /// Re-enables Apply and closes the progress dialog, which releases the apply handler from
        /// ShowDialog.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.applyBtn.Enabled = true;
            tcpipSettingForm.Close();

        }

        /// <summary>
        /// Checks each of the three boxes on its own and copies each valid value into the panel
        /// meter's card object, even when another box fails. Failed names are joined with commas.
        /// For an IP of abc, a valid mask and an empty gateway, the message reads "An invalid IP
        /// address, Default Gateway was specified." and the method returns false.
        /// </summary>
        private bool FillEthernetCardInfo()
        {
            try
            {
                IPAddress ipAddress;
                string errorString = string.Empty;
                // IPAddress.TryParse also accepts IPv6 text and shortened IPv4 forms such as a
                // single number.
                if ((string.IsNullOrEmpty(textBoxIPAdress.Text)) || (!IPAddress.TryParse(textBoxIPAdress.Text, out ipAddress)))
                {
                    errorString = "IP address";
                }
                else
                {
                    _panelMeter.EthernetCardInfo.IPAddress = textBoxIPAdress.Text;
                }
                if ((string.IsNullOrEmpty(textBoxSubnetMask.Text)) || (!IPAddress.TryParse(textBoxSubnetMask.Text, out ipAddress)))
                {
                    if (!string.IsNullOrEmpty(errorString))
                        errorString += ", ";
                    errorString += "Subnet Mask";
                }
                else
                {
                    _panelMeter.EthernetCardInfo.SubnetMask = textBoxSubnetMask.Text;
                }

                if ((string.IsNullOrEmpty(textBoxDefaultGateway.Text)) || (!IPAddress.TryParse(textBoxDefaultGateway.Text, out ipAddress)))
                {
                    if (!string.IsNullOrEmpty(errorString))
                        errorString += ", ";
                    errorString += "Default Gateway";
                }
                else
                {
                    _panelMeter.EthernetCardInfo.DefaultGateway = textBoxDefaultGateway.Text;
                }


                if (!string.IsNullOrEmpty(errorString))
                {
                    MessageBox.Show("An invalid " + errorString + " was specified.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                    return true;

                
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Assumes a previous tree node exists and that its Tag is a CeweMCPlugIn. If either
            // assumption fails, the handler throws.
            CeweMCPlugIn plugIn = (treeNode.PrevNode.Tag as CeweMCPlugIn);
            plugIn.DoClick(e);
        }

        /// <summary>
        /// Acts only on the last tree node, where it triggers the save-configuration plug-in stored
        /// in the Tag of the main frame's menu item. On any other node the click does nothing here.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {

            if (treeNode.NextNode == null)
            {
                CeweMCPlugIn plugIn =
                (CeweMCPlugIn)_panelMeterFrame.MainFrame.SaveConfigurationTsmi.Tag;
               
                plugIn.DoClick(e);
            }
        }

        /// <summary>
        /// Blocks every key except digits, dot, Backspace, Enter and lowercase n, so other
        /// characters never reach the text.
        /// </summary>
        private void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !(e.KeyChar.Equals('.')) && (e.KeyChar != (char)Keys.Back)
                         && (e.KeyChar != (char)Keys.Enter) && (e.KeyChar != 'n'))
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// The cast to TextBox throws if this handler is attached to another control type.
        /// SetErrorResult is called only when the regex check fails.
        /// </summary>
        private void txtBox_Validating(object sender, CancelEventArgs e)
        {
            string inputIpValue = ((TextBox)sender).Text;
            Control commonControl = (TextBox)sender;
            if (!IsValidIPaddress(inputIpValue))
            {
                SetErrorResult(commonControl, "An invalid IP address was specified.");
            }
        }
        private void SetErrorResult(Control commonControl, string errorMsg)
        {
          
        }
        private bool IsValidIPaddress(string ipValue)
        {
            string patternIP = @"^(?:[0-9]{1,3}\.){3}[0-9]{1,3}$";
            Regex checkIp = new Regex(patternIP);
            bool flagIP;
            if (ipValue.Trim() == "")
            {
                flagIP = false;
            }
            else
            {
                flagIP = checkIp.IsMatch(ipValue, 0);
            }
            return flagIP;
        }
        
    }
}
