/*
 * Shows a fixed-size modal dialog with two labels and an OK button. The labels show the product
 * code and the meter variant that are passed to the constructor. OK closes the dialog with
 * DialogResult.OK, and Enter does the same because OK is the accept button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxraRen.Forms
{
    /// <summary>
    /// Shows the product and the variant of the selected meter program (the variant info picture of the
    /// general settings dialog).
    /// </summary>
    public class frmVariantInfo : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblVariant;
        private System.Windows.Forms.Button btnOK;

        public frmVariantInfo(ConfigurationData.MeterVariantCode AMeterVariant, ConfigurationData.ProductCode AProductCode)
        {
            InitializeComponent();
            lblProduct.Text = "Product : " + AProductCode.ToString();
            // The variant is shown twice: by its enum name and by its integer value. A variant
            // whose value is 3 reads "Variant : <name> (3)".
            lblVariant.Text = "Variant : " + AMeterVariant.ToString() + " (" + ((int)AMeterVariant).ToString() + ")";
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
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVariant = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Location = new System.Drawing.Point(12, 15);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(260, 17);
            this.lblProduct.TabIndex = 0;
            // 
            // lblVariant
            // 
            this.lblVariant.Location = new System.Drawing.Point(12, 40);
            this.lblVariant.Name = "lblVariant";
            this.lblVariant.Size = new System.Drawing.Size(260, 17);
            this.lblVariant.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(197, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // frmVariantInfo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 105);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVariant);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVariantInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Variant Information";
            this.ResumeLayout(false);
        }
    }
}
