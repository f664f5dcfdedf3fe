/*
 * Sets up the shared global data for field configuration of the product under the given tree node.
 * Pressing OK first writes the fixed field periods, the billing settings and empty DipSip and
 * BillingDates sections into GlobalDataInfo.gGlobalData. If loading is chosen, LoadFieldFiles then
 * overwrites those values from the saved files. ProductInfoKey is set and the data filed only
 * after that step succeeds. On a failed load the key stays as it was and the dialog stays open,
 * but the fields already written to gGlobalData keep their new values.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LibertyMeters.Common;
using LibertyMeters.ConfigurationData;

namespace LibertyMeters.Forms
{
    /// <summary>
    /// "Field Mode Configuration": starts a field configuration (demand and sub-interval periods,
    /// billing dates) of the product under the plug-in node, either new or loaded from the files a
    /// field save writes (name_Energy.edd and name_Bill.bpd). It fills the shared
    /// GlobalDataInfo.gGlobalData and files it under the key of the "Field Mode" meter node.
    /// </summary>
    public class FrmFieldMode : Form
    {
        /// <summary>Caption of the meter node in field mode (PanelMeterFrame).</summary>
        internal const string FieldModeCaption = "Field Mode";

        // The field settings of the meter: demand and sub-interval periods in seconds, the
        // billing script (logical name 0.0.10.0.1.255) and its selector, twelve billing dates,
        // dates bound to the current year.
        internal const string SupportedDIPs = "900,1800,3600";
        internal const string SupportedSIPs = "900,1800,3600";
        internal const int DefaultDIP = 1800;
        internal const int DefaultSIP = 900;
        internal const string BillingScriptName = "00000A0001FF";
        internal const int BillingScriptSelector = 1;
        internal const int MaxBillingDates = 12;
        internal const int SupportOfYear = 0;

        /// <summary>
        /// Its Text is the product name, which becomes the prefix of the meter-info key built in
        /// btnOk_Click.
        /// </summary>
        private readonly TreeNode treeNode;
        private RadioButton rdoNew;
        private RadioButton rdoLoad;
        private Label lblFile;
        private TextBox txtFile;
        private Button btnBrowse;
        private Button btnOk;
        private Button btnCancel;

        public FrmFieldMode(TreeNode tn)
        {
            treeNode = tn;
            InitializeComponent();
            // This must run after InitializeComponent because it touches the controls; rdoNew
            // starts checked, so the file controls start disabled.
            ShowFileChoice();
        }

        private void ShowFileChoice()
        {
            // All three file controls follow the Load radio together, enabled only while it is
            // checked.
            lblFile.Enabled = txtFile.Enabled = btnBrowse.Enabled = rdoLoad.Checked;
        }

        /// <summary>
        /// Only rdoLoad is wired, yet this still covers both radios: checking rdoNew unchecks
        /// rdoLoad in the same container, which raises this handler.
        /// </summary>
        private void rdoLoad_CheckedChanged(object sender, EventArgs e)
        {
            ShowFileChoice();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // Either file type may be picked; LoadFieldFiles derives both sibling names from
                // whichever one is chosen.
                dialog.Filter = "Field configuration files (*.edd;*.bpd)|*.edd;*.bpd";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtFile.Text = dialog.FileName;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            GlobalData mGlobalData = GlobalDataInfo.gGlobalData;
            mGlobalData.blnSwitchToFieldMode = true;
            mGlobalData.selectedproductname = treeNode.Text;
            mGlobalData.selectedproductclem = FieldModeCaption;
            // The Value fields receive the comma list of allowed periods, while CurrentDIP and
            // CurrentSIP hold the chosen ones, here 1800 and 900.
            mGlobalData.DIPValue = SupportedDIPs;
            mGlobalData.SIPValue = SupportedSIPs;
            mGlobalData.CurrentDIP = DefaultDIP;
            mGlobalData.CurrentSIP = DefaultSIP;
            mGlobalData.SCRIPTNAME = BillingScriptName;
            mGlobalData.SELECTORINDEX = BillingScriptSelector;
            mGlobalData.MAXBILLDATE = MaxBillingDates;
            mGlobalData.SUPPORTOFYEAR = SupportOfYear;
            // The empty sections are the new-configuration starting point; a load replaces each
            // one only when its file exists.
            mGlobalData.DipSipConfig = new DipSip();
            mGlobalData.BillingDatesConfig = new BillingDates();

            if (rdoLoad.Checked)
            {
                // Returning here skips setting the key and closing, so the user can pick another
                // file and try again.
                if (!LoadFieldFiles(mGlobalData, txtFile.Text))
                {
                    MessageBox.Show(Properties.Resources.IncorrectLoadFileFrmt.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                mGlobalData.IsOperationTypeLoad = true;
            }

            // For example, a node with Text "Site" gives the key "Site_Field Mode"; the wizard
            // frames look up GlobalDataDic with this same key.
            GlobalDataInfo.ProductInfoKey = mGlobalData.selectedproductname + "_" + FieldModeCaption;
            GlobalDataInfo.FillNewMeterInfo(GlobalDataInfo.ProductInfoKey, mGlobalData);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Reads the energy (.edd) and billing (.bpd) files saved under the chosen file's base
        /// name; at least one of them must exist and unpack.
        /// </summary>
        internal static bool LoadFieldFiles(GlobalData globalData, string fileName)
        {
            // No path chosen counts as a failed load, so the caller shows the format error.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            // Directory and base name without extension, e.g. dir\site_Energy.edd becomes
            // dir\site_Energy before the suffix loop.
            string baseName = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));
            foreach (string suffix in new[] { "_Energy", "_Bill" })
            {
                // The match ignores case, and the two suffixes are tried in order, so
                // "a_Bill_Energy" loses both and reduces to "a".
                if (baseName.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                {
                    baseName = baseName.Substring(0, baseName.Length - suffix.Length);
                }
            }
            // True once at least one file has been unpacked; when neither file exists the method
            // returns false.
            bool loaded = false;
            try
            {
                if (File.Exists(baseName + "_Energy.edd"))
                {
                    DipSip dipSip;
                    // The energy file is unpacked from offset 0, and its DIP and SIP replace the
                    // defaults set by the caller.
                    DipSip.Unpack(File.ReadAllBytes(baseName + "_Energy.edd"), 0, out dipSip);
                    globalData.DipSipConfig = dipSip;
                    globalData.CurrentDIP = dipSip.DIP;
                    globalData.CurrentSIP = dipSip.SIP;
                    loaded = true;
                }
                if (File.Exists(baseName + "_Bill.bpd"))
                {
                    BillingDates billingDates;
                    BillingDates.Unpack(File.ReadAllBytes(baseName + "_Bill.bpd"), 0, out billingDates);
                    globalData.BillingDatesConfig = billingDates;
                    loaded = true;
                }
            }
            catch (Exception)
            {
                // Any read or unpack error gives false, but a section already assigned before the
                // error stays in globalData.
                return false;
            }
            return loaded;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves ProductInfoKey and gGlobalData untouched.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// AcceptButton and CancelButton map Enter and Esc to the OK and Cancel handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.rdoNew = new RadioButton();
            this.rdoLoad = new RadioButton();
            this.lblFile = new Label();
            this.txtFile = new TextBox();
            this.btnBrowse = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // rdoNew
            // 
            this.rdoNew.AutoSize = true;
            this.rdoNew.Checked = true;
            this.rdoNew.Location = new System.Drawing.Point(12, 12);
            this.rdoNew.Name = "rdoNew";
            this.rdoNew.Text = "New Field Configuration";
            // 
            // rdoLoad
            // 
            this.rdoLoad.AutoSize = true;
            this.rdoLoad.Location = new System.Drawing.Point(12, 38);
            this.rdoLoad.Name = "rdoLoad";
            this.rdoLoad.Text = "Load Field Configuration";
            this.rdoLoad.CheckedChanged += new EventHandler(this.rdoLoad_CheckedChanged);
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(30, 68);
            this.lblFile.Name = "lblFile";
            this.lblFile.Text = "File";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(70, 65);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(250, 20);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(326, 63);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 23);
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(200, 100);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(281, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FrmFieldMode
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 135);
            this.Controls.AddRange(new Control[] { this.rdoNew, this.rdoLoad, this.lblFile, this.txtFile, this.btnBrowse, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFieldMode";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Field Mode Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
