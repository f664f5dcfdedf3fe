namespace IxraRen.Forms.IEC61850
{
    partial class IEC61850IEDDetailsEditior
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblIEDName = new System.Windows.Forms.Label();
            this.txtBxIEDName = new System.Windows.Forms.TextBox();
            this.lblConfigRev = new System.Windows.Forms.Label();
            this.txtBxConfigRev = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblIEDName
            // 
            this.lblIEDName.Location = new System.Drawing.Point(12, 15);
            this.lblIEDName.Name = "lblIEDName";
            this.lblIEDName.Size = new System.Drawing.Size(120, 20);
            this.lblIEDName.TabIndex = 0;
            this.lblIEDName.Text = IxraRen.ResourceFile.Rx_IEC61850.RS_IEDName;
            // 
            // txtBxIEDName
            // 
            this.txtBxIEDName.Location = new System.Drawing.Point(140, 12);
            this.txtBxIEDName.Name = "txtBxIEDName";
            this.txtBxIEDName.Size = new System.Drawing.Size(220, 20);
            this.txtBxIEDName.TabIndex = 1;
            this.txtBxIEDName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBxIEDName_KeyPress);
            // 
            // lblConfigRev
            // 
            this.lblConfigRev.Location = new System.Drawing.Point(12, 45);
            this.lblConfigRev.Name = "lblConfigRev";
            this.lblConfigRev.Size = new System.Drawing.Size(120, 20);
            this.lblConfigRev.TabIndex = 2;
            this.lblConfigRev.Text = IxraRen.ResourceFile.Rx_IEC61850.RS_ConfigRev;
            // 
            // txtBxConfigRev
            // 
            this.txtBxConfigRev.Location = new System.Drawing.Point(140, 42);
            this.txtBxConfigRev.Name = "txtBxConfigRev";
            this.txtBxConfigRev.Size = new System.Drawing.Size(220, 20);
            this.txtBxConfigRev.TabIndex = 3;
            this.txtBxConfigRev.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBxConfigRev_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(204, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(285, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // IEC61850IEDDetailsEditior
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(374, 117);
            this.Controls.Add(this.lblIEDName);
            this.Controls.Add(this.txtBxIEDName);
            this.Controls.Add(this.lblConfigRev);
            this.Controls.Add(this.txtBxConfigRev);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IEC61850IEDDetailsEditior";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = IxraRen.ResourceFile.Rx_IEC61850.RS_EditIEDDetails;
            this.Load += new System.EventHandler(this.IEC61850IEDDetailsEditior_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblIEDName;
        private System.Windows.Forms.TextBox txtBxIEDName;
        private System.Windows.Forms.Label lblConfigRev;
        private System.Windows.Forms.TextBox txtBxConfigRev;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
