namespace ConfigViewSPM.Forms
{
    partial class TipsForMDCForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipsForMDCForm));
            this.lblTipsForMDC = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTipsForMDC
            // 
            this.lblTipsForMDC.AutoSize = true;
            this.lblTipsForMDC.BackColor = System.Drawing.SystemColors.HighlightText;
            this.lblTipsForMDC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTipsForMDC.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTipsForMDC.Location = new System.Drawing.Point(15, 42);
            this.lblTipsForMDC.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.lblTipsForMDC.Name = "lblTipsForMDC";
            this.lblTipsForMDC.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblTipsForMDC.Size = new System.Drawing.Size(522, 248);
            this.lblTipsForMDC.TabIndex = 0;
            this.lblTipsForMDC.Text = resources.GetString("lblTipsForMDC.Text");
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.Location = new System.Drawing.Point(12, 21);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(370, 15);
            this.lblHeading.TabIndex = 2;
            this.lblHeading.Text = "Before configuring Max Demand Controller, ensure the following:- \r\n";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(235, 311);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 26);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // TipsForMDCForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 349);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.lblTipsForMDC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TipsForMDCForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prerequisites for MDC Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTipsForMDC;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Button btnOK;
    }
}
