using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ConfigViewSPM.Forms
{
    public partial class SetModbusBaudrateForm : Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button exitBtn;
        private System.Windows.Forms.ComboBox baudRateCbo;
        private System.Windows.Forms.Label label3;


        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Component Designer required method - do not modify.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            okBtn = new Button();
            exitBtn = new Button();
            baudRateCbo = new ComboBox();
            label3 = new Label();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(baudRateCbo);
            groupBox1.Controls.Add(label3);
            groupBox1.Dock = DockStyle.Top;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(292, 62);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // okBtn
            // 
            okBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            okBtn.DialogResult = DialogResult.OK;
            okBtn.ImeMode = ImeMode.NoControl;
            okBtn.Location = new Point(124, 72);
            okBtn.Name = "okBtn";
            okBtn.Size = new Size(75, 23);
            okBtn.TabIndex = 8;
            okBtn.Text = "&Ok";
            okBtn.Click += new EventHandler(okBtn_Click);
            // 
            // exitBtn
            // 
            exitBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            exitBtn.DialogResult = DialogResult.Cancel;
            exitBtn.ImeMode = ImeMode.NoControl;
            exitBtn.Location = new Point(205, 72);
            exitBtn.Name = "exitBtn";
            exitBtn.Size = new Size(75, 23);
            exitBtn.TabIndex = 9;
            exitBtn.Text = "&Cancel";
            // 
            // baudRateCbo
            // 
            baudRateCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            baudRateCbo.FormattingEnabled = true;
            baudRateCbo.Items.AddRange(new object[] { "1200", "2400", "9600" });
            baudRateCbo.Location = new Point(144, 24);
            baudRateCbo.Name = "baudRateCbo";
            baudRateCbo.Size = new Size(121, 21);
            baudRateCbo.TabIndex = 24;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 27);
            label3.Name = "label3";
            label3.Size = new Size(61, 13);
            label3.TabIndex = 23;
            label3.Text = "Baud Rate:";
            // 
            // SetModbusBaudrateForm
            // 
            AcceptButton = okBtn;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = exitBtn;
            ClientSize = new Size(292, 107);
            Controls.Add(okBtn);
            Controls.Add(exitBtn);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SetModbusBaudrateForm";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Set Modbus BaudRate";

            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);

        }
        #endregion
    }
}
