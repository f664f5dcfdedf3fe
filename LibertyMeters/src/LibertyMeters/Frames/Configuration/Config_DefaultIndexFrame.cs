/*
 * Chooses the default tariff index on one wizard page. tariffIndex is the working value: Clear
 * takes it from DfTarIndex, LoadConfig takes it from the section, the combo updates it, and
 * SaveConfig writes it back to both the section and DfTarIndex. FillTariffSets rebuilds the list
 * from TariffSetNames each time and resets an out-of-range index to 0. It runs again whenever the
 * page becomes visible, so tariff set names changed elsewhere show up here.
 */
using System;
using System.Windows.Forms;
using LibertyMeters.Common;

namespace LibertyMeters.Frames.Configuration
{
    /// <summary>
    /// Wizard page for the default tariff index: the tariff set the meter starts on. The index is
    /// zero-based and is kept both in the section and in the product's DfTarIndex, which the
    /// prepayment section and the printout read.
    /// </summary>
    public class Config_DefaultIndexFrame : JalnoDor.BaseConfigFrame, ILiberty150DefaultTarIndexFrame
    {
        private PanelMeter _panelMeter;
        private readonly MainFrame _mainFrame;
        private GlobalData globaldata;
        /// <summary>
        /// This is a zero-based position in the combo list, not a one-based set number.
        /// </summary>
        private int tariffIndex;

        private System.ComponentModel.IContainer components = null;
        private Button nextBtn;
        private Button previousBtn;
        private GroupBox grpbxDefaultIndex;
        private Label lblDefaultIndex;
        private ComboBox cmbxDefaultIndex;

        public Config_DefaultIndexFrame(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            InitializeComponent();
            Clear();
        }

        #region ILiberty150DefaultTarIndexFrame Members

        /// <summary>
        /// Shows the default index the prepayment tariff file gives.
        /// </summary>
        public void Clear()
        {
            // The dictionary indexer throws if ProductInfoKey has no entry.
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            tariffIndex = globaldata.DfTarIndex;
            FillTariffSets();
        }

        public void LoadConfig(ConfigurationData.DefaultTarIndex config)
        {
            try
            {
                if (config == null)
                {
                    Clear();
                    return;
                }
                // The ushort section value widens to int, so it can never be negative here.
                tariffIndex = config.DefTarIndex;
                FillTariffSets();
            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown, so the earlier index stays.
                MessageBox.Show("DEFAULT TARIFF INDEX : " + ex.Message);
            }
        }

        public bool SaveConfig(ConfigurationData.DefaultTarIndex config, DateTime activationTime, uint issuerId)
        {
            // The entry is fetched again so the write goes to the product currently selected.
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The cast cannot go negative, because FillTariffSets has already reset negative
            // values to 0.
            config.DefTarIndex = (ushort)tariffIndex;
            globaldata.DfTarIndex = tariffIndex;
            return true;
        }

        #endregion

        /// <summary>
        /// One entry per tariff set named in the prepayment file, or the six sets by number when
        /// none is named.
        /// </summary>
        private void FillTariffSets()
        {
            // Clearing sets SelectedIndex to -1 and raises the change handler; the >= 0 guard
            // there keeps tariffIndex from being lost.
            cmbxDefaultIndex.Items.Clear();
            for (int i = 0; i < globaldata.TariffSetNames.Length; i++)
            {
                // Null names are skipped, so a list position can differ from the set number: with
                // names only at 0 and 2, picking "Tariff Set 3" stores index 1.
                if (globaldata.TariffSetNames[i] != null)
                {
                    cmbxDefaultIndex.Items.Add("Tariff Set " + (i + 1) + " (" + globaldata.TariffSetNames[i] + ")");
                }
            }
            // When no set is named, there is one numbered entry for every slot in TariffSetNames.
            if (cmbxDefaultIndex.Items.Count == 0)
            {
                for (int i = 0; i < globaldata.TariffSetNames.Length; i++)
                {
                    cmbxDefaultIndex.Items.Add("Tariff Set " + (i + 1));
                }
            }
            // An index outside the list falls back to 0; for example, index 5 with three entries
            // becomes 0.
            if (tariffIndex >= cmbxDefaultIndex.Items.Count || tariffIndex < 0)
            {
                tariffIndex = 0;
            }
            // This raises the change handler, which stores the same value back into tariffIndex.
            cmbxDefaultIndex.SelectedIndex = tariffIndex;
        }

        private void cmbxDefaultIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the -1 that occurs while the list is being rebuilt.
            if (cmbxDefaultIndex.SelectedIndex >= 0) tariffIndex = cmbxDefaultIndex.SelectedIndex;
        }

        private void Config_DefaultIndexFrame_VisibleChanged(object sender, EventArgs e)
        {
            // The list is refreshed only when the content panel is showing; hiding the page does
            // nothing.
            if (contentPanel.Visible)
            {
                globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                FillTariffSets();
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

        private void InitializeComponent()
        {
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.grpbxDefaultIndex = new GroupBox();
            this.lblDefaultIndex = new Label();
            this.cmbxDefaultIndex = new ComboBox();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxDefaultIndex.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.grpbxDefaultIndex);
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
            // grpbxDefaultIndex
            // 
            this.grpbxDefaultIndex.Controls.Add(this.lblDefaultIndex);
            this.grpbxDefaultIndex.Controls.Add(this.cmbxDefaultIndex);
            this.grpbxDefaultIndex.Location = new System.Drawing.Point(0, 0);
            this.grpbxDefaultIndex.Name = "grpbxDefaultIndex";
            this.grpbxDefaultIndex.Size = new System.Drawing.Size(460, 60);
            this.grpbxDefaultIndex.Text = "Default Tariff Index Information";
            // 
            // lblDefaultIndex
            // 
            this.lblDefaultIndex.AutoSize = true;
            this.lblDefaultIndex.Location = new System.Drawing.Point(6, 27);
            this.lblDefaultIndex.Name = "lblDefaultIndex";
            this.lblDefaultIndex.Text = "Default Tariff Index";
            // 
            // cmbxDefaultIndex
            // 
            this.cmbxDefaultIndex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxDefaultIndex.Location = new System.Drawing.Point(190, 24);
            this.cmbxDefaultIndex.Name = "cmbxDefaultIndex";
            this.cmbxDefaultIndex.Size = new System.Drawing.Size(260, 21);
            this.cmbxDefaultIndex.SelectedIndexChanged += new EventHandler(this.cmbxDefaultIndex_SelectedIndexChanged);
            // 
            // Config_DefaultIndexFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Default Tariff Index";
            this.Name = "Config_DefaultIndexFrame";
            this.NoConnectionPanelVisible = false;
            this.VisibleChanged += new EventHandler(this.Config_DefaultIndexFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.grpbxDefaultIndex.ResumeLayout(false);
            this.grpbxDefaultIndex.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
