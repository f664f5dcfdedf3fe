/*
 * Provides a settings frame for reading and writing a meter's Modbus ID. The constructor keeps the
 * panel meter and a MeterGeneralInformationForm used to query the connected device. Loading fills
 * the ID combo box with 1–247. Showing the frame copies the configured ID into the combo box;
 * hiding it writes the ID back when _hasChanges is set. Read and Set first fetch the meter's
 * general information and compare its product code with the panel meter's ProductId before
 * touching the Modbus ID. Each outcome is reported in the fading status label, green for success
 * and red for failure.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;

namespace ConfigViewSPM.Frames.Actions
{
    /// <summary>
    /// Handler for the Modbus Communication plug-in.
    /// </summary>
    public class ModbusCommunicationConfigFrame : BaseReadingFrame
    {
        /// <summary>
        /// The button to view the Next form.
        /// </summary>
        private Button nextBtn;

        /// <summary>
        /// The button to view the Previous form.
        /// </summary>
        private Button previousBtn;
        /// <summary>
        /// Group box containing the communication setting.
        /// </summary>
        private GroupBox communicationParametersGbx;
        /// <summary>
        /// Label with the description for ModBus Id.
        /// </summary>
        private Label modbusIdLbl;

        private PanelMeter _panelMeter = null;

        private PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// Set at the start of each Read or Set click. If that call throws, the assignment is
        /// skipped and the value from an earlier click stays in place for the product check.
        /// </summary>
        private MBS_o_MeterGeneralInformation objMeterInformation = null;

        /// <summary>
        /// Guards the write-back of the combo box value into the configuration when the frame is
        /// hidden.
        /// </summary>
        private bool _hasChanges = false;
        private Evnevio.Components.Common.FadingLabel readingErrorFLl;
        /// <summary>
        /// One instance is reused for every Set click; only its ModbusID is assigned before each
        /// write.
        /// </summary>
        private MBS_o_ModbusCommunication _communicationInfo = new MBS_o_ModbusCommunication();
        private GroupBox groupBox1;
        private Button btnSet;
        private Button btnRead;
        /// <summary>
        /// Used only to fetch general meter information; it reports failures through its
        /// exceptionMsg field.
        /// </summary>
        private MeterGeneralInformationForm meterGeneralInfoForm = null;
        private ToolTip toolTip1;
        private ComboBox cmbBxModbusId;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor Call
        /// </summary>
        public ModbusCommunicationConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            // The meter is taken from the frame before InitializeComponent, so handlers wired
            // there can rely on it.
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();
        }

        /// <summary>
        /// What do do when the view state is changed.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Event Arguments.</param>
        private void ModbusCommunicationConfigFrame_VisibleChanged(object sender, EventArgs e)
        {

            if (Visible)
            {
                readingErrorFLl.Visible = false;
                //TO SET THE CURRENT MODBUS ID SETTING TO THE FORM CONTROL
                ESL.EliteConfigLibrary.ELT_Cfg_o_ModbusSettings modbusSettings = _panelMeter.PanelMeterConfiguration.ModbusSettings;
                if (modbusSettings != null)
                {
                    // Assigning Text raises TextChanged, which rechecks the range and enables or
                    // disables Set.
                    cmbBxModbusId.Text = modbusSettings.ModbusID.ToString();
                }

            }
            else
            {
                if (_hasChanges)
                {
                    // If the text is not an integer, TryParse leaves 0, and 0 is what gets stored.
                    int modbusId = 0; int.TryParse(cmbBxModbusId.Text, out modbusId);
                    _panelMeter.PanelMeterConfiguration.ModbusSettings.ModbusID = modbusId;

                }
            }
        }

        private void ModbusCommunicationConfigFrame_Load(object sender, EventArgs e)
        {
            // The Previous and Next buttons are shown only when a sibling tree node exists in that
            // direction.
            previousBtn.Visible = treeNode.PrevNode != null;
            nextBtn.Visible = treeNode.NextNode != null;
            //ADD THE MODBUS ID RANGE TO THE CONTROL
            for (int iItemId = 1; iItemId < 248; iItemId++)
            {
                cmbBxModbusId.Items.Add(iItemId.ToString());
            }

            // Selecting index 0 puts "1" in the box, which fires TextChanged and enables Set.
            cmbBxModbusId.SelectedIndex = 0;
        }

        #region EVENT HANDLERS

        /// <summary>
        /// Checks the connected product first, then writes the combo box value as the new Modbus
        /// ID. Failures at any stage end up as red text in the status label.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            readingErrorFLl.Visible = false;
            //CHECK IF THE CONNECTION IS VALID:
            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                // A failed query can arrive either through exceptionMsg or as an exception; both
                // paths show red text.
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    // The error is shown only if the frame itself is currently visible.
                    readingErrorFLl.Visible = Visible;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                readingErrorFLl.Text = ex.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
            }

            try
            {
                if (objMeterInformation != null)
                {
                    // Compares the three characters that follow the first '-' with ProductId; for
                    // example, "XX-ABCD" yields "ABC". With no '-', IndexOf returns -1, so the
                    // first three characters are used. A code that is too short or null throws,
                    // and the outer catch reports it.
                    if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == this._panelMeter.ProductId)
                    {                        
                        // Set stays disabled unless TextChanged saw a value from 1 to 247, so this
                        // normally parses to an in-range ID.
                        int iModbusId = 0; int.TryParse(cmbBxModbusId.Text, out iModbusId);
                        _communicationInfo.ModbusID = iModbusId;

                        try
                        {
                           string response= _panelMeter.PerformModbusCommunicationSetting(_communicationInfo);
                            // Success is judged by exact equality with the OperationSuccess
                            // resource string; any other reply is treated as a failure.
                            if (response.Equals(ConfigViewSPM.Properties.Resources.OperationSuccess))
                            {
                                readingErrorFLl.ForeColor = Color.Green;
                                // The timestamp lets repeated successful writes be told apart.
                                readingErrorFLl.Text = ConfigViewSPM.Properties.Resources.ModbsuIdSetSuccessful + " " + DateTime.Now.ToString();
                                readingErrorFLl.Visible = true;
                            }
                            else
                            {
                                readingErrorFLl.ForeColor = Color.Red;
                                readingErrorFLl.Text = ConfigViewSPM.Properties.Resources.ModbusIdSetFail;
                                readingErrorFLl.Visible = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            readingErrorFLl.Text = ex.Message;
                            readingErrorFLl.Visible = true;
                            readingErrorFLl.ForeColor = Color.Red;

                        }
                    }
                    else
                    {
                        readingErrorFLl.Text = ConfigViewSPM.Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.ForeColor = Color.Red;
                    }
                }
            }

            catch (Exception ex)
            {
                readingErrorFLl.Text = ex.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
            }
        }      

        /// <summary>
        /// Mirrors btnSet_Click but reads the ID from the meter instead of writing it.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            readingErrorFLl.Visible = false;
            //CHECK IF THE CONNECTION IS VALID:
            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorFLl.Visible = Visible;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                readingErrorFLl.Text = ex.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
            }

            // As in btnSet_Click, the product check here has an outer try, so an exception from
            // the Substring call is reported in the status line.
            try
            {
            if (objMeterInformation != null)
            {
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == this._panelMeter.ProductId)
                {
                    //READING THE MODBUS COMMUNICATON INFORMATION -- START
                    try
                    {
                        MBS_o_ModbusCommunication response = _panelMeter.GetModbusCommunicationInfo();
                        // A null reply leaves the combo box unchanged and the status label hidden.
                        if (response != null)
                        {
                            // Assigning the read ID goes through TextChanged, so an out-of-range
                            // value from the meter turns the box red and disables Set.
                            cmbBxModbusId.Text = response.ModbusID.ToString();
                            readingErrorFLl.Text = ConfigViewSPM.Properties.Resources.ModbusIdReadSuccessfull + " " + DateTime.Now.ToString();
                            readingErrorFLl.Visible = true;
                            readingErrorFLl.ForeColor = Color.Green;
                        }
                    }
                    catch (Exception ex)
                    {
                        readingErrorFLl.Text = ex.Message;
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.ForeColor = Color.Red;
                    }

                    //READING THE MODBUS COMMUNICATIONINFORMATION -- END	

                }
                else
                {
                    readingErrorFLl.Text = ConfigViewSPM.Properties.Resources.VariantMismatch+ ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
            }
            catch (Exception ex)
            {
                readingErrorFLl.Text = ex.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
            }
        }

        #endregion

        #region CLASS METHODS

        /// <summary>
        /// Returns true only for 1–247 inclusive. For example, 0 (what a failed TryParse gives)
        /// returns false, 247 returns true, and 248 returns false.
        /// </summary>
        private bool CheckRange(int value)
        {
            bool retVal = false;
            int min = 1;
            int max = 247;

            if (value == int.MinValue)
            {
                return retVal;
            }

            if (value >= min && value <= max)
            {
                retVal = true;
            }

            return retVal;
        }

        private void cmbBxModbusId_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only digits, '.' and backspace (character 8). Pasted text skips this
            // filter, so TextChanged still performs the range check.
            if (char.IsDigit(e.KeyChar) == false && (e.KeyChar != '.') && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validates every text change. Non-numeric text such as "1.5" parses to 0 and so counts as
        /// out of range.
        /// </summary>
        private void cmbBxModbusId_TextChanged(object sender, EventArgs e)
        {
            int modbusId = 0; int.TryParse(cmbBxModbusId.Text, out modbusId);
            if (CheckRange(modbusId))
            {
                cmbBxModbusId.BackColor = Color.White;
                btnSet.Enabled = true;
            }
            else
            {
                cmbBxModbusId.BackColor = Color.Red;
                // Keeps focus in the combo box while its value is invalid.
                cmbBxModbusId.Focus();
                btnSet.Enabled = false;
            }
        }

        #endregion
        /// <summary>
        /// The components container owns the status label and the tooltip, so disposing it releases
        /// both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. The status label sits at the top, the ID group box is below it, and
        /// the Read/Set group box is below that. It also wires the KeyPress, TextChanged, Click,
        /// Load and VisibleChanged handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.communicationParametersGbx = new System.Windows.Forms.GroupBox();
            this.cmbBxModbusId = new System.Windows.Forms.ComboBox();
            this.modbusIdLbl = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.communicationParametersGbx.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.groupBox1);
            this.contentPanel.Controls.Add(this.communicationParametersGbx);
            this.contentPanel.Controls.Add(this.readingErrorFLl);
            this.contentPanel.Size = new System.Drawing.Size(576, 408);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(0, 0);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 0;
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(0, 0);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 0;
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.readingErrorFLl.ChangeRate = 2;
            this.readingErrorFLl.Cursor = System.Windows.Forms.Cursors.Default;
            this.readingErrorFLl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(0, 0);
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(576, 16);
            this.readingErrorFLl.TabIndex = 11;
            this.readingErrorFLl.Text = "Unable to Read Commissioning Information!";
            this.readingErrorFLl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // communicationParametersGbx
            // 
            this.communicationParametersGbx.Controls.Add(this.cmbBxModbusId);
            this.communicationParametersGbx.Controls.Add(this.modbusIdLbl);
            this.communicationParametersGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.communicationParametersGbx.Location = new System.Drawing.Point(0, 16);
            this.communicationParametersGbx.Name = "communicationParametersGbx";
            this.communicationParametersGbx.Size = new System.Drawing.Size(576, 72);
            this.communicationParametersGbx.TabIndex = 12;
            this.communicationParametersGbx.TabStop = false;
            this.communicationParametersGbx.Text = "Modbus Communication Parameters";
            // 
            // cmbBxModbusId
            // 
            this.cmbBxModbusId.FormattingEnabled = true;
            this.cmbBxModbusId.Location = new System.Drawing.Point(89, 30);
            this.cmbBxModbusId.MaxDropDownItems = 15;
            this.cmbBxModbusId.Name = "cmbBxModbusId";
            this.cmbBxModbusId.Size = new System.Drawing.Size(82, 21);
            this.cmbBxModbusId.TabIndex = 2;
            this.cmbBxModbusId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbBxModbusId_KeyPress);
            this.cmbBxModbusId.TextChanged += new System.EventHandler(this.cmbBxModbusId_TextChanged);
            // 
            // modbusIdLbl
            // 
            this.modbusIdLbl.AutoSize = true;
            this.modbusIdLbl.Location = new System.Drawing.Point(13, 33);
            this.modbusIdLbl.Name = "modbusIdLbl";
            this.modbusIdLbl.Size = new System.Drawing.Size(60, 13);
            this.modbusIdLbl.TabIndex = 0;
            this.modbusIdLbl.Text = "Modbus Id:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSet);
            this.groupBox1.Controls.Add(this.btnRead);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 88);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(576, 57);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            // 
            // btnSet
            // 
            this.btnSet.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSet.Location = new System.Drawing.Point(486, 19);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 23);
            this.btnSet.TabIndex = 1;
            this.btnSet.Text = "&Set";
            this.toolTip1.SetToolTip(this.btnSet, "Set new Modbus Id to the meter");
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnRead
            // 
            this.btnRead.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRead.Location = new System.Drawing.Point(405, 19);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 23);
            this.btnRead.TabIndex = 0;
            this.btnRead.Text = "&Read";
            this.toolTip1.SetToolTip(this.btnRead, "Read existing Modbus Id from the meter");
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // ModbusCommunicationConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Caption = "Modbus Communication";
            this.Name = "ModbusCommunicationConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ConfigViewSPM.Properties.Resources.Actions_Child;
            this.Load += new System.EventHandler(this.ModbusCommunicationConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.ModbusCommunicationConfigFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.communicationParametersGbx.ResumeLayout(false);
            this.communicationParametersGbx.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
