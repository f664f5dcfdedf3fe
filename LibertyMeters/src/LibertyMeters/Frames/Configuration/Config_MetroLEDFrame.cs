/*
 * The page keeps the two chosen energy indexes in fields rather than in the combo boxes, so that a
 * choice survives each rebuild of the lists. Clear, LoadConfig, SaveConfig and the page being
 * shown all call FillEnergies. FillEnergies reloads both lists from the shared product data, keeps
 * the indexes in range and then enables the controls for the current secondary mode. The selection
 * handlers write back into the fields. SaveConfig copies the fields and radio state into the
 * configuration and stores the event mode in the shared data.
 */
using System;
using System.Windows.Forms;
using LibertyMeters.Common;

namespace LibertyMeters.Frames.Configuration
{
    /// <summary>
    /// Wizard page for the metrological LEDs: the energy the primary LED pulses for, and whether
    /// the secondary LED pulses for an energy too or signals events (then with its reset method).
    /// Energy indexes point into the product's Energies, which the energy definition page fills,
    /// so the energy lists are refreshed each time the page is shown.
    /// </summary>
    public class Config_MetroLEDFrame : JalnoDor.BaseConfigFrame, ILiberty150MetrologicalLEDFrame
    {
        private PanelMeter _panelMeter;
        private readonly MainFrame _mainFrame;
        private GlobalData globaldata;
        /// <summary>
        /// Clearing the combo box items sets SelectedIndex to -1, which the handlers ignore, so
        /// this value is still there to reselect after a refill.
        /// </summary>
        private int primaryIndex;
        private int secondaryIndex;

        private System.ComponentModel.IContainer components = null;
        private Button nextBtn;
        private Button previousBtn;
        private GroupBox grpbxPrimary;
        private Label lblPrimaryEnergy;
        private ComboBox cmbxPrimaryEnergy;
        private GroupBox grpbxSecondary;
        private RadioButton rdoSecAsMetrology;
        private RadioButton rdoSecAsEvent;
        private Label lblSecondaryEnergy;
        private ComboBox cmbxSecondaryEnergy;
        private Label lblResetMethod;
        private ComboBox cmbxResetMethod;

        public Config_MetroLEDFrame(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            InitializeComponent();
            // Clear sets controls, so it has to run after InitializeComponent has created them.
            Clear();
        }

        #region ILiberty150MetrologicalLEDFrame Members

        /// <summary>
        /// Sets the product defaults from the parameter file.
        /// </summary>
        public void Clear()
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            primaryIndex = globaldata.DfPriLed;
            secondaryIndex = globaldata.DfSecLed;
            // Both radios are set explicitly: a type of 0 means metrology, and any other value,
            // such as 2, means event.
            rdoSecAsMetrology.Checked = globaldata.DfSecLEDType == 0;
            rdoSecAsEvent.Checked = globaldata.DfSecLEDType != 0;
            // Any nonzero method maps to the second entry, so the index always fits the two-item
            // list.
            cmbxResetMethod.SelectedIndex = globaldata.DfSecLEDResetMethod == 0 ? 0 : 1;
            FillEnergies();
        }

        public void LoadConfig(ConfigurationData.MetrologicalLED config)
        {
            // A failure is only reported in a message box, and any fields already set before the
            // throw keep their new values.
            try
            {
                // A missing configuration or a missing secondary part falls back to the product
                // defaults.
                if (config == null || config.secLEDconfig == null)
                {
                    Clear();
                    return;
                }
                primaryIndex = config.PrimaryLEDEngyIndex;
                secondaryIndex = config.secLEDconfig.SecondaryLEDEngyIndex;
                rdoSecAsMetrology.Checked = config.secLEDconfig.SecondaryLEDConfigtype == 0;
                rdoSecAsEvent.Checked = config.secLEDconfig.SecondaryLEDConfigtype != 0;
                cmbxResetMethod.SelectedIndex = config.secLEDconfig.ResetMethod == 0 ? 0 : 1;
                FillEnergies();
            }
            catch (Exception ex)
            {
                MessageBox.Show("METROLOGY LED : " + ex.Message);
            }
        }

        public bool SaveConfig(ConfigurationData.MetrologicalLED config, DateTime activationTime, uint issuerId)
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Refilling first brings the indexes into range before they are copied. For example, a
            // secondaryIndex of 4 with three energies is saved as 0.
            FillEnergies();
            if (config.secLEDconfig == null)
            {
                config.secLEDconfig = new ConfigurationData.SecondaryLEDConfig();
            }
            config.PrimaryLEDEngyIndex = (ushort)primaryIndex;
            // This writes 0 for metrology and 1 for event, which matches the zero test in
            // LoadConfig.
            config.secLEDconfig.SecondaryLEDConfigtype = (ushort)(rdoSecAsMetrology.Checked ? 0 : 1);
            config.secLEDconfig.SecondaryLEDEngyIndex = (ushort)secondaryIndex;
            config.secLEDconfig.ResetMethod = (ushort)cmbxResetMethod.SelectedIndex;
            // The events page offers LED indication only while the secondary LED signals events.
            globaldata.blnSecLEDasEvent = rdoSecAsEvent.Checked;
            // The result is true on every path that returns.
            return true;
        }

        #endregion

        /// <summary>
        /// Lists the configured energies and selects the kept indexes; an index beyond the list
        /// falls back to the first energy.
        /// </summary>
        private void FillEnergies()
        {
            string[] energies = globaldata.Energies ?? new string[0];
            cmbxPrimaryEnergy.Items.Clear();
            cmbxSecondaryEnergy.Items.Clear();
            cmbxPrimaryEnergy.Items.AddRange(energies);
            cmbxSecondaryEnergy.Items.AddRange(energies);
            // With no energies, the indexes are left unchanged and nothing is selected, so a later
            // non-empty list can still restore them.
            if (energies.Length > 0)
            {
                if (primaryIndex >= energies.Length) primaryIndex = 0;
                if (secondaryIndex >= energies.Length) secondaryIndex = 0;
                cmbxPrimaryEnergy.SelectedIndex = primaryIndex;
                cmbxSecondaryEnergy.SelectedIndex = secondaryIndex;
            }
            // The enabled states are refreshed last, after the radio state has been set by the
            // caller.
            ShowSecondaryChoice();
        }

        private void ShowSecondaryChoice()
        {
            // Only one of the two follow-up choices is ever enabled: the energy for metrology, or
            // the reset method for event.
            lblSecondaryEnergy.Enabled = cmbxSecondaryEnergy.Enabled = rdoSecAsMetrology.Checked;
            lblResetMethod.Enabled = cmbxResetMethod.Enabled = rdoSecAsEvent.Checked;
        }

        /// <summary>
        /// Only this radio is wired, but its CheckedChanged event fires on both checking and
        /// unchecking. Because the two radios share a group box, this covers a switch in either
        /// direction.
        /// </summary>
        private void rdoSecAsMetrology_CheckedChanged(object sender, EventArgs e)
        {
            ShowSecondaryChoice();
        }

        private void cmbxPrimaryEnergy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbxPrimaryEnergy.SelectedIndex >= 0) primaryIndex = cmbxPrimaryEnergy.SelectedIndex;
        }

        private void cmbxSecondaryEnergy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbxSecondaryEnergy.SelectedIndex >= 0) secondaryIndex = cmbxSecondaryEnergy.SelectedIndex;
        }

        private void Config_MetroLEDFrame_VisibleChanged(object sender, EventArgs e)
        {
            // The page refreshes only when it is shown, so energy edits made on the definition
            // page appear here.
            if (contentPanel.Visible)
            {
                globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                FillEnergies();
            }
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.PreviousBtn_Click(sender, e, base.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.NextBtn_Click(sender, e, base.treeNode, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this hides the base frame's apply and read buttons and wires up the
        /// handlers that keep the index fields and enabled states current.
        /// </summary>
        private void InitializeComponent()
        {
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.grpbxPrimary = new GroupBox();
            this.lblPrimaryEnergy = new Label();
            this.cmbxPrimaryEnergy = new ComboBox();
            this.grpbxSecondary = new GroupBox();
            this.rdoSecAsMetrology = new RadioButton();
            this.rdoSecAsEvent = new RadioButton();
            this.lblSecondaryEnergy = new Label();
            this.cmbxSecondaryEnergy = new ComboBox();
            this.lblResetMethod = new Label();
            this.cmbxResetMethod = new ComboBox();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxPrimary.SuspendLayout();
            this.grpbxSecondary.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Visible = false;
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxSecondary);
            this.contentPanel.Controls.Add(this.grpbxPrimary);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new EventHandler(this.previousBtn_Click);
            // 
            // grpbxPrimary
            // 
            this.grpbxPrimary.Controls.Add(this.lblPrimaryEnergy);
            this.grpbxPrimary.Controls.Add(this.cmbxPrimaryEnergy);
            this.grpbxPrimary.Location = new System.Drawing.Point(0, 0);
            this.grpbxPrimary.Name = "grpbxPrimary";
            this.grpbxPrimary.Size = new System.Drawing.Size(460, 60);
            this.grpbxPrimary.Text = "Primary LED";
            // 
            // lblPrimaryEnergy
            // 
            this.lblPrimaryEnergy.AutoSize = true;
            this.lblPrimaryEnergy.Location = new System.Drawing.Point(6, 27);
            this.lblPrimaryEnergy.Name = "lblPrimaryEnergy";
            this.lblPrimaryEnergy.Text = "Energy Configuration for Primary LED";
            // 
            // cmbxPrimaryEnergy
            // 
            this.cmbxPrimaryEnergy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxPrimaryEnergy.Location = new System.Drawing.Point(230, 24);
            this.cmbxPrimaryEnergy.Name = "cmbxPrimaryEnergy";
            this.cmbxPrimaryEnergy.Size = new System.Drawing.Size(220, 21);
            this.cmbxPrimaryEnergy.SelectedIndexChanged += new EventHandler(this.cmbxPrimaryEnergy_SelectedIndexChanged);
            // 
            // grpbxSecondary
            // 
            this.grpbxSecondary.Controls.Add(this.rdoSecAsMetrology);
            this.grpbxSecondary.Controls.Add(this.rdoSecAsEvent);
            this.grpbxSecondary.Controls.Add(this.lblSecondaryEnergy);
            this.grpbxSecondary.Controls.Add(this.cmbxSecondaryEnergy);
            this.grpbxSecondary.Controls.Add(this.lblResetMethod);
            this.grpbxSecondary.Controls.Add(this.cmbxResetMethod);
            this.grpbxSecondary.Location = new System.Drawing.Point(0, 70);
            this.grpbxSecondary.Name = "grpbxSecondary";
            this.grpbxSecondary.Size = new System.Drawing.Size(460, 120);
            this.grpbxSecondary.Text = "Set Secondary LED Functionality";
            // 
            // rdoSecAsMetrology
            // 
            this.rdoSecAsMetrology.AutoSize = true;
            this.rdoSecAsMetrology.Location = new System.Drawing.Point(9, 22);
            this.rdoSecAsMetrology.Name = "rdoSecAsMetrology";
            this.rdoSecAsMetrology.Text = "as Metrological LED";
            this.rdoSecAsMetrology.CheckedChanged += new EventHandler(this.rdoSecAsMetrology_CheckedChanged);
            // 
            // rdoSecAsEvent
            // 
            this.rdoSecAsEvent.AutoSize = true;
            this.rdoSecAsEvent.Location = new System.Drawing.Point(230, 22);
            this.rdoSecAsEvent.Name = "rdoSecAsEvent";
            this.rdoSecAsEvent.Text = "as Event";
            // 
            // lblSecondaryEnergy
            // 
            this.lblSecondaryEnergy.AutoSize = true;
            this.lblSecondaryEnergy.Location = new System.Drawing.Point(6, 55);
            this.lblSecondaryEnergy.Name = "lblSecondaryEnergy";
            this.lblSecondaryEnergy.Text = "Energy Configuration for Secondary LED";
            // 
            // cmbxSecondaryEnergy
            // 
            this.cmbxSecondaryEnergy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxSecondaryEnergy.Location = new System.Drawing.Point(230, 52);
            this.cmbxSecondaryEnergy.Name = "cmbxSecondaryEnergy";
            this.cmbxSecondaryEnergy.Size = new System.Drawing.Size(220, 21);
            this.cmbxSecondaryEnergy.SelectedIndexChanged += new EventHandler(this.cmbxSecondaryEnergy_SelectedIndexChanged);
            // 
            // lblResetMethod
            // 
            this.lblResetMethod.AutoSize = true;
            this.lblResetMethod.Location = new System.Drawing.Point(6, 87);
            this.lblResetMethod.Name = "lblResetMethod";
            this.lblResetMethod.Text = "Secondary LED (as Event) Reset Method";
            // 
            // cmbxResetMethod
            // 
            this.cmbxResetMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxResetMethod.Items.AddRange(new object[] { "OFF After Event Restored", "OFF After Event Restored and Event Read" });
            this.cmbxResetMethod.Location = new System.Drawing.Point(230, 84);
            this.cmbxResetMethod.Name = "cmbxResetMethod";
            this.cmbxResetMethod.Size = new System.Drawing.Size(220, 21);
            // 
            // Config_MetroLEDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Metrology LED";
            this.Name = "Config_MetroLEDFrame";
            this.NoConnectionPanelVisible = false;
            this.VisibleChanged += new EventHandler(this.Config_MetroLEDFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.grpbxPrimary.ResumeLayout(false);
            this.grpbxPrimary.PerformLayout();
            this.grpbxSecondary.ResumeLayout(false);
            this.grpbxSecondary.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
