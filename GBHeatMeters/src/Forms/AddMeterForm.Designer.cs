using System.Drawing;
using System.Windows.Forms;

namespace GBHeatMeters.Forms
{
    partial class AddMeterForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblProduct = new Label();
            this.txtbxProduct = new TextBox();
            this.lblSelectVarFile = new Label();
            this.txtbxSelectVarFile = new TextBox();
            this.btnSelectVarFile = new Button();
            this.lblVersion = new Label();
            this.txtbxVersion = new TextBox();
            this.lblTariffType = new Label();
            this.cmbxTariffType = new ComboBox();
            this.lblChargingSchimp = new Label();
            this.cmbxChargingSchemeImport = new ComboBox();
            this.lblChargingSchexp = new Label();
            this.cmbxChargingSchemeExport = new ComboBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new Point(21, 19);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Text = "Product";
            // 
            // txtbxProduct
            // 
            this.txtbxProduct.Location = new Point(175, 16);
            this.txtbxProduct.Name = "txtbxProduct";
            this.txtbxProduct.ReadOnly = true;
            this.txtbxProduct.Size = new Size(200, 20);
            // 
            // lblSelectVarFile
            // 
            this.lblSelectVarFile.AutoSize = true;
            this.lblSelectVarFile.Location = new Point(21, 49);
            this.lblSelectVarFile.Name = "lblSelectVarFile";
            this.lblSelectVarFile.Text = "Clem Variable File";
            // 
            // txtbxSelectVarFile
            // 
            this.txtbxSelectVarFile.Location = new Point(175, 46);
            this.txtbxSelectVarFile.Name = "txtbxSelectVarFile";
            this.txtbxSelectVarFile.ReadOnly = true;
            this.txtbxSelectVarFile.Size = new Size(166, 20);
            // 
            // btnSelectVarFile
            // 
            this.btnSelectVarFile.Location = new Point(347, 44);
            this.btnSelectVarFile.Name = "btnSelectVarFile";
            this.btnSelectVarFile.Size = new Size(28, 23);
            this.btnSelectVarFile.Text = "...";
            this.btnSelectVarFile.Click += new System.EventHandler(this.btnSelectVarFile_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(21, 79);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Text = "Version";
            // 
            // txtbxVersion
            // 
            this.txtbxVersion.Location = new Point(175, 76);
            this.txtbxVersion.Name = "txtbxVersion";
            this.txtbxVersion.ReadOnly = true;
            this.txtbxVersion.Size = new Size(200, 20);
            // 
            // lblTariffType
            // 
            this.lblTariffType.AutoSize = true;
            this.lblTariffType.Location = new Point(21, 109);
            this.lblTariffType.Name = "lblTariffType";
            this.lblTariffType.Text = "Tariff Type";
            // 
            // cmbxTariffType
            // 
            this.cmbxTariffType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxTariffType.Location = new Point(175, 106);
            this.cmbxTariffType.Name = "cmbxTariffType";
            this.cmbxTariffType.Size = new Size(200, 21);
            this.cmbxTariffType.SelectedIndexChanged += new System.EventHandler(this.cmbxTariffType_SelectedIndexChanged);
            // 
            // lblChargingSchimp
            // 
            this.lblChargingSchimp.AutoSize = true;
            this.lblChargingSchimp.Location = new Point(21, 139);
            this.lblChargingSchimp.Name = "lblChargingSchimp";
            this.lblChargingSchimp.Text = "Charging Scheme Import";
            // 
            // cmbxChargingSchemeImport
            // 
            this.cmbxChargingSchemeImport.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxChargingSchemeImport.Location = new Point(175, 136);
            this.cmbxChargingSchemeImport.Name = "cmbxChargingSchemeImport";
            this.cmbxChargingSchemeImport.Size = new Size(200, 21);
            // 
            // lblChargingSchexp
            // 
            this.lblChargingSchexp.AutoSize = true;
            this.lblChargingSchexp.Location = new Point(21, 169);
            this.lblChargingSchexp.Name = "lblChargingSchexp";
            this.lblChargingSchexp.Text = "Charging Scheme Export";
            // 
            // cmbxChargingSchemeExport
            // 
            this.cmbxChargingSchemeExport.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxChargingSchemeExport.Location = new Point(175, 166);
            this.cmbxChargingSchemeExport.Name = "cmbxChargingSchemeExport";
            this.cmbxChargingSchemeExport.Size = new Size(200, 21);
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new Point(219, 205);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(300, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddMeterForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 245);
            this.Controls.AddRange(new Control[] { this.lblProduct, this.txtbxProduct, this.lblSelectVarFile, this.txtbxSelectVarFile,
                this.btnSelectVarFile, this.lblVersion, this.txtbxVersion, this.lblTariffType, this.cmbxTariffType, this.lblChargingSchimp,
                this.cmbxChargingSchemeImport, this.lblChargingSchexp, this.cmbxChargingSchemeExport, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMeterForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Meter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblProduct;
        private TextBox txtbxProduct;
        private Label lblSelectVarFile;
        private TextBox txtbxSelectVarFile;
        private Button btnSelectVarFile;
        private Label lblVersion;
        private TextBox txtbxVersion;
        private Label lblTariffType;
        private ComboBox cmbxTariffType;
        private Label lblChargingSchimp;
        private ComboBox cmbxChargingSchemeImport;
        private Label lblChargingSchexp;
        private ComboBox cmbxChargingSchemeExport;
        private Button btnOk;
        private Button btnCancel;
    }
}
