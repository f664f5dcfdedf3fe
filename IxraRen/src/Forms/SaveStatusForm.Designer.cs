namespace IxraRen.Forms
{
    partial class SaveStatusForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveStatusForm));
            this.tbCtrlStatus = new System.Windows.Forms.TabControl();
            this.tbField = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lvSelSection = new System.Windows.Forms.ListView();
            this.colSectionNo = new System.Windows.Forms.ColumnHeader();
            this.colSectionName = new System.Windows.Forms.ColumnHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lvFactoryStatus = new System.Windows.Forms.ListView();
            this.colSno = new System.Windows.Forms.ColumnHeader();
            this.colSecName = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tbCtrlStatus.SuspendLayout();
            this.tbField.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbCtrlStatus
            // 
            resources.ApplyResources(this.tbCtrlStatus, "tbCtrlStatus");
            this.tbCtrlStatus.Controls.Add(this.tbField);
            this.tbCtrlStatus.Controls.Add(this.tabPage2);
            this.tbCtrlStatus.Name = "tbCtrlStatus";
            this.tbCtrlStatus.SelectedIndex = 0;
            // 
            // tbField
            // 
            resources.ApplyResources(this.tbField, "tbField");
            this.tbField.Controls.Add(this.groupBox1);
            this.tbField.Name = "tbField";
            this.tbField.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lvSelSection);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lvSelSection
            // 
            this.lvSelSection.CheckBoxes = true;
            this.lvSelSection.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSectionNo,
            this.colSectionName});
            resources.ApplyResources(this.lvSelSection, "lvSelSection");
            this.lvSelSection.FullRowSelect = true;
            this.lvSelSection.GridLines = true;
            this.lvSelSection.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvSelSection.Name = "lvSelSection";
            this.lvSelSection.UseCompatibleStateImageBehavior = false;
            this.lvSelSection.View = System.Windows.Forms.View.Details;
            this.lvSelSection.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvSelSection_ItemCheck);
            // 
            // colSectionNo
            // 
            resources.ApplyResources(this.colSectionNo, "colSectionNo");
            // 
            // colSectionName
            // 
            resources.ApplyResources(this.colSectionName, "colSectionName");
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Controls.Add(this.lvFactoryStatus);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Name = "panel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label1.Name = "label1";
            // 
            // lvFactoryStatus
            // 
            this.lvFactoryStatus.CheckBoxes = true;
            this.lvFactoryStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSno,
            this.colSecName});
            resources.ApplyResources(this.lvFactoryStatus, "lvFactoryStatus");
            this.lvFactoryStatus.GridLines = true;
            this.lvFactoryStatus.Name = "lvFactoryStatus";
            this.lvFactoryStatus.SmallImageList = this.imageList1;
            this.lvFactoryStatus.UseCompatibleStateImageBehavior = false;
            this.lvFactoryStatus.View = System.Windows.Forms.View.Details;
            this.lvFactoryStatus.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvFactoryStatus_ItemCheck);
            // 
            // colSno
            // 
            resources.ApplyResources(this.colSno, "colSno");
            // 
            // colSecName
            // 
            resources.ApplyResources(this.colSecName, "colSecName");
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Name = "panel1";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // SaveStatusForm
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tbCtrlStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveStatusForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SaveStatusForm_Load);
            this.tbCtrlStatus.ResumeLayout(false);
            this.tbField.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TabControl tbCtrlStatus;
        private System.Windows.Forms.TabPage tbField;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView lvSelSection;
        private System.Windows.Forms.ColumnHeader colSectionNo;
        private System.Windows.Forms.ColumnHeader colSectionName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView lvFactoryStatus;
        private System.Windows.Forms.ColumnHeader colSno;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader colSecName;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
