/*
 * A small dialog with one OK button; SetConfigurationObject only stores the given configuration
 * reference in a field.
 */
using System;
using System.Windows.Forms;
using GBHUBDevices.ConfigurationData;
namespace GBHUBDevices.Forms
{
	public class SaveStatusForm : Form
	{
		private ConfigurationParams objGatewayConfig;
		private const string FDEFAULTFILENAME = "NewTariff1";
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btn_Save;
		public SaveStatusForm()
		{
			this.InitializeComponent();
		}
		private void btn_Save_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
			// caller.
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
		private void SaveStatusForm_Load(object sender, System.EventArgs e)
		{
		}
		public void SetConfigurationObject(GBHUBDevices.ConfigurationData.ConfigurationParams aObjCfgData)
		{
			this.objGatewayConfig = aObjCfgData;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.btn_Save = new System.Windows.Forms.Button();
			base.SuspendLayout();
			this.btn_Save.Location = new System.Drawing.Point(77, 217);
			this.btn_Save.Name = "btn_Save";
			this.btn_Save.Size = new System.Drawing.Size(75, 23);
			this.btn_Save.TabIndex = 0;
			this.btn_Save.Text = "OK";
			this.btn_Save.UseVisualStyleBackColor = true;
			this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(292, 266);
			base.Controls.Add(this.btn_Save);
			base.Name = "SaveStatusForm";
			this.Text = "SaveStatusForm";
			base.Load += new System.EventHandler(this.SaveStatusForm_Load);
			base.ResumeLayout(false);
		}
	}
}
