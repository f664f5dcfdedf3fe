namespace LibertyMeters.Frames.Configuration
{
    partial class Config_GeneralFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_GeneralFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.contentPanel.SuspendLayout();
            this.grpbxNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // childFramesLB
            // 
            this.childFramesLB.BackColor = System.Drawing.SystemColors.Control;
            this.childFramesLB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.childFramesLB.Dock = System.Windows.Forms.DockStyle.Top;
            this.childFramesLB.Size = new System.Drawing.Size(592, 351);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxNote);
            this.contentPanel.TabIndex = 0;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 8;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 7;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(90, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "&Next";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(9, 15);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 9;
            this.button2.Text = "&Previous";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // grpbxNote
            // 
            this.grpbxNote.Controls.Add(this.button1);
            this.grpbxNote.Controls.Add(this.button2);
            this.grpbxNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpbxNote.Location = new System.Drawing.Point(0, 361);
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.Size = new System.Drawing.Size(592, 47);
            this.grpbxNote.TabIndex = 32;
            this.grpbxNote.TabStop = false;
            // 
            // Config_GeneralFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Prepayment Parameters";
            this.Name = "Config_GeneralFrame";
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.contentPanel.ResumeLayout(false);
            this.grpbxNote.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox grpbxNote;
    }
}
