/*
 * Shows the module settings held in the panel meter's configuration as a read-only two-column
 * list, and lets the user ask the connected meter for its external module. Each time the page
 * becomes visible it rebuilds the list from PanelMeterConfiguration.ModuleConfig, with a bold
 * heading for each section and indented rows beneath it. The read button asks for the general
 * information first, because its ExternalModule value selects which module configs are fetched.
 * The result is stored on the panel meter and summarised in the label above the list, while the
 * list keeps showing the configuration.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using JalnoDor;
using ESL.EliteConfigLibrary;
using ESL.ModbusDriver.DO;

namespace ConfigViewSPM.Frames.Config
{
    /// <summary>
    /// Shows the module cards of the configuration (cards in their slots, analogue outputs, pulse
    /// inputs and outputs, alarm and control outputs of the maximum demand controller), as the
    /// configuration file holds them. Read configuration reads the external module the meter
    /// reports and the settings of its maximum demand controller into the meter's module data.
    /// Which cards a product takes is product catalogue data, so the page shows, it does not edit.
    /// </summary>
    public class ModulesConfigFrame : BaseConfigFrame
    {
        /// <summary>
        /// Both come from the frame passed to the constructor; _panelMeter is that frame's
        /// PanelMeter, used both for the configuration shown and for the meter reads.
        /// </summary>
        private PanelMeter _panelMeter = null;
        private PanelMeterFrame _panelMeterFrame = null;

        private ListView modulesLvw;
        private ColumnHeader itemCol;
        private ColumnHeader settingCol;
        private Label meterModuleLbl;
        private ToolTip toolTip;
        private System.ComponentModel.IContainer components = null;

        public ModulesConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
        }

        public override void SetLanguage(CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);
            SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;
            ResumeLayout();
        }

        private void ModulesConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // The buttons keep their place at the right edge, as on the other pages.
                applyBtn.Location = new Point(this.Size.Width - 120, applyBtn.Location.Y);
                // The 117-pixel gap keeps the 111-wide read button to the left of apply with a
                // small margin; on a 576-wide page apply goes to x 456 and read to x 339.
                readBtn.Location = new Point(this.Size.Width - 237, readBtn.Location.Y);
                readBtn.Enabled = true;
                // Apply stays disabled because this page changes nothing that could be applied.
                applyBtn.Enabled = false;
                // Rebuilding on every show picks up a configuration loaded or changed since the
                // page was last visible.
                ShowConfiguration(_panelMeter.PanelMeterConfiguration.ModuleConfig);
            }
        }

        /// <summary>
        /// Heading rows are bold on pale yellow; the empty sub-item gives the heading a blank
        /// Setting cell.
        /// </summary>
        private void AddHeading(string text)
        {
            ListViewItem item = new ListViewItem(text);
            item.BackColor = Color.FromArgb(255, 255, 210);
            item.Font = new Font(item.Font, FontStyle.Bold);
            item.SubItems.Add(string.Empty);
            modulesLvw.Items.Add(item);
        }

        private void AddRow(string item, string setting)
        {
            // The four-space prefix indents each entry under its heading.
            modulesLvw.Items.Add(new ListViewItem(new string[] { "    " + item, setting }));
        }

        /// <summary>One heading a kind of module setting, one row each configured entry ("None" for none).</summary>
        private void ShowConfiguration(ELT_Cfg_o_ModuleConfiguration modules)
        {
            // BeginUpdate and EndUpdate stop the list from repainting for each row while it is
            // rebuilt.
            modulesLvw.BeginUpdate();
            modulesLvw.Items.Clear();
            // A null configuration leaves the list cleared, with no headings at all.
            if (modules != null)
            {
                AddHeading("Module Cards");
                foreach (ELT_Cfg_o_ModuleCardInfo card in modules.ModuleCardInfo)
                {
                    AddRow("Slot " + card.SlotNum, "Card " + card.ModuleCardNum);
                }
                AddNoneWhenEmpty(modules.ModuleCardInfo.Count);

                AddHeading("Analogue Outputs");
                foreach (ELT_Cfg_o_AnalogOutput output in modules.AnalogOutputs)
                {
                    AddRow("Output " + output.OutputNum, string.Format("Parameter {0}, {1} to {2}", output.ParameterType, output.LowerLimit, output.UpperLimit));
                }
                AddNoneWhenEmpty(modules.AnalogOutputs.Count);

                AddHeading("Pulse Inputs");
                foreach (ELT_Cfg_o_CounterPulseInput input in modules.CounterPulseInputs)
                {
                    AddRow("Input " + input.InputNum, "Identifier " + input.Identifier);
                }
                AddNoneWhenEmpty(modules.CounterPulseInputs.Count);

                AddHeading("Pulse Outputs");
                foreach (ELT_Cfg_o_PulseOutput output in modules.PulseOutputs2)
                {
                    AddRow("Output " + output.OutputNum, string.Format("Channel {0}, identifier {1}, multiplier {2}", output.ChannelNum, output.Identifier, output.Multiplier));
                }
                AddNoneWhenEmpty(modules.PulseOutputs2.Count);

                AddHeading("Alarm and Control Outputs");
                foreach (ELT_Cfg_o_AlarmAndControlOutput output in modules.AlarmAndControlOutput)
                {
                    AddRow("Output " + output.OutputNum, string.Format("{0}, {1} {2}, contract demand {3}, mode {4}, trip counts {5}",
                        output.Definition, output.EnergyType, output.EnergyUnit, output.ContractDemand, output.Mode, output.TripCounts));
                    // Shift rows get four more spaces on top of AddRow's own, so they sit under
                    // their output; an output with three shifts adds four rows in all.
                    foreach (ELT_Cfg_o_ShiftInfo shift in output.Shift_Info)
                    {
                        AddRow("    Shift ending " + shift.TODEndTimes, string.Format("Allowed demand {0}, alarm limit {1}", shift.AllowedDemand, shift.AlarmLimit));
                    }
                }
                // This counts outputs, not shifts, so a single output without shifts still
                // suppresses the None row.
                AddNoneWhenEmpty(modules.AlarmAndControlOutput.Count);
            }
            modulesLvw.EndUpdate();
        }

        /// <summary>
        /// Adds one "None" row under the heading just written when that section had no entries.
        /// </summary>
        private void AddNoneWhenEmpty(int count)
        {
            if (count == 0)
            {
                AddRow("None", string.Empty);
            }
        }

        /// <summary>
        /// Reads the meter's external module and, where it has one, the settings of its maximum
        /// demand controller into the meter's module data.
        /// </summary>
        protected override void readBtn_Click(object sender, EventArgs e)
        {
            // Disabled while the read runs so a second click can't start another; it is enabled
            // again after both the success path and the error path.
            readBtn.Enabled = false;
            // Resets the colour that an earlier failure turned red.
            meterModuleLbl.ForeColor = Color.Black;
            try
            {
                MBS_o_MeterGeneralInformation information = _panelMeter.ApplicationController.GetMeterGeneralInformation();
                // If either call throws, the assignment never happens, so ModuleConfgiData keeps
                // whatever it held before.
                _panelMeter.ModuleConfgiData = _panelMeter.ApplicationController.GetModuleConfigs(information.ExternalModule);
                MBS_o_Config_MDC_AlarmAndControlOutput mdc = _panelMeter.ModuleConfgiData.MDC_Configs;
                meterModuleLbl.Text = "External module of the meter: " + information.ExternalModule;
                if (mdc != null)
                {
                    meterModuleLbl.Text += string.Format("; maximum demand controller: energy type {0}, mode {1}, trip counts {2}",
                                                         mdc.EnergyTypeIndex, mdc.MDCMode, mdc.TripCounts);
                }
            }
            catch (Exception exception)
            {
                // The message of the failed call follows the resource text in red; the list is
                // left untouched.
                meterModuleLbl.Text = Properties.Resources.ConfigurationReadingError + " " + exception.Message;
                meterModuleLbl.ForeColor = Color.Red;
            }
            readBtn.Enabled = true;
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
            this.components = new System.ComponentModel.Container();
            this.modulesLvw = new System.Windows.Forms.ListView();
            this.itemCol = new System.Windows.Forms.ColumnHeader();
            this.settingCol = new System.Windows.Forms.ColumnHeader();
            this.meterModuleLbl = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.contentPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = false;
            this.applyBtn.Location = new System.Drawing.Point(449, 6);
            this.applyBtn.Size = new System.Drawing.Size(110, 23);
            this.applyBtn.Text = "&Apply";
            // 
            // readBtn
            // 
            this.readBtn.Location = new System.Drawing.Point(332, 6);
            this.readBtn.Size = new System.Drawing.Size(111, 23);
            this.readBtn.Text = "&Read configuration";
            this.toolTip.SetToolTip(this.readBtn, "Read the module settings from the meter");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.modulesLvw);
            this.contentPanel.Controls.Add(this.meterModuleLbl);
            // 
            // modulesLvw
            // 
            this.modulesLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemCol,
            this.settingCol});
            this.modulesLvw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modulesLvw.GridLines = true;
            this.modulesLvw.Name = "modulesLvw";
            this.modulesLvw.TabIndex = 1;
            this.modulesLvw.UseCompatibleStateImageBehavior = false;
            this.modulesLvw.View = System.Windows.Forms.View.Details;
            // 
            // itemCol
            // 
            this.itemCol.Text = "Module";
            this.itemCol.Width = 220;
            // 
            // settingCol
            // 
            this.settingCol.Text = "Setting";
            this.settingCol.Width = 330;
            // 
            // meterModuleLbl
            // 
            this.meterModuleLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.meterModuleLbl.Name = "meterModuleLbl";
            this.meterModuleLbl.Padding = new System.Windows.Forms.Padding(4);
            this.meterModuleLbl.Size = new System.Drawing.Size(576, 40);
            this.meterModuleLbl.TabIndex = 0;
            // 
            // ModulesConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Modules";
            this.Name = "ModulesConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Configuration_Child;
            this.VisibleChanged += new System.EventHandler(this.ModulesConfigFrame_VisibleChanged);
            this.contentPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
