namespace IxraRen.Forms.IEC61850
{
    partial class IEC61850DataSetEditior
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
            this.lblDataSetName = new System.Windows.Forms.Label();
            this.txtBxDataSetName = new System.Windows.Forms.TextBox();
            this.grpBxDataAttributes = new System.Windows.Forms.GroupBox();
            this.tvDataAttributes = new System.Windows.Forms.TreeView();
            this.btnAddMember = new System.Windows.Forms.Button();
            this.btnRemoveMember = new System.Windows.Forms.Button();
            this.grpBxMembers = new System.Windows.Forms.GroupBox();
            this.lstDataSetMembers = new System.Windows.Forms.ListBox();
            this.lblMemberCount = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpBxDataAttributes.SuspendLayout();
            this.grpBxMembers.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDataSetName
            // 
            this.lblDataSetName.Location = new System.Drawing.Point(12, 15);
            this.lblDataSetName.Name = "lblDataSetName";
            this.lblDataSetName.Size = new System.Drawing.Size(100, 20);
            this.lblDataSetName.TabIndex = 0;
            this.lblDataSetName.Text = "DataSet Name";
            // 
            // txtBxDataSetName
            // 
            this.txtBxDataSetName.Location = new System.Drawing.Point(118, 12);
            this.txtBxDataSetName.Name = "txtBxDataSetName";
            this.txtBxDataSetName.Size = new System.Drawing.Size(250, 20);
            this.txtBxDataSetName.TabIndex = 1;
            this.txtBxDataSetName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBxDataSetName_KeyPress);
            // 
            // grpBxDataAttributes
            // 
            this.grpBxDataAttributes.Controls.Add(this.tvDataAttributes);
            this.grpBxDataAttributes.Location = new System.Drawing.Point(12, 44);
            this.grpBxDataAttributes.Name = "grpBxDataAttributes";
            this.grpBxDataAttributes.Size = new System.Drawing.Size(320, 380);
            this.grpBxDataAttributes.TabIndex = 2;
            this.grpBxDataAttributes.TabStop = false;
            this.grpBxDataAttributes.Text = "IED View";
            // 
            // tvDataAttributes
            // 
            this.tvDataAttributes.Location = new System.Drawing.Point(6, 19);
            this.tvDataAttributes.Size = new System.Drawing.Size(308, 355);
            this.tvDataAttributes.HideSelection = false;
            this.tvDataAttributes.Name = "tvDataAttributes";
            this.tvDataAttributes.TabIndex = 0;
            this.tvDataAttributes.DoubleClick += new System.EventHandler(this.btnAddMember_Click);
            // 
            // btnAddMember
            // 
            this.btnAddMember.Location = new System.Drawing.Point(340, 190);
            this.btnAddMember.Name = "btnAddMember";
            this.btnAddMember.Size = new System.Drawing.Size(90, 25);
            this.btnAddMember.TabIndex = 3;
            this.btnAddMember.Text = "Add >>";
            this.btnAddMember.Click += new System.EventHandler(this.btnAddMember_Click);
            // 
            // btnRemoveMember
            // 
            this.btnRemoveMember.Location = new System.Drawing.Point(340, 225);
            this.btnRemoveMember.Name = "btnRemoveMember";
            this.btnRemoveMember.Size = new System.Drawing.Size(90, 25);
            this.btnRemoveMember.TabIndex = 4;
            this.btnRemoveMember.Text = "<< Remove";
            this.btnRemoveMember.Click += new System.EventHandler(this.btnRemoveMember_Click);
            // 
            // grpBxMembers
            // 
            this.grpBxMembers.Controls.Add(this.lstDataSetMembers);
            this.grpBxMembers.Location = new System.Drawing.Point(438, 44);
            this.grpBxMembers.Name = "grpBxMembers";
            this.grpBxMembers.Size = new System.Drawing.Size(340, 380);
            this.grpBxMembers.TabIndex = 5;
            this.grpBxMembers.TabStop = false;
            this.grpBxMembers.Text = "DataSet Members";
            // 
            // lstDataSetMembers
            // 
            this.lstDataSetMembers.Location = new System.Drawing.Point(6, 19);
            this.lstDataSetMembers.Size = new System.Drawing.Size(328, 355);
            this.lstDataSetMembers.HorizontalScrollbar = true;
            this.lstDataSetMembers.Name = "lstDataSetMembers";
            this.lstDataSetMembers.TabIndex = 0;
            this.lstDataSetMembers.DoubleClick += new System.EventHandler(this.btnRemoveMember_Click);
            // 
            // lblMemberCount
            // 
            this.lblMemberCount.Location = new System.Drawing.Point(438, 430);
            this.lblMemberCount.Name = "lblMemberCount";
            this.lblMemberCount.Size = new System.Drawing.Size(150, 20);
            this.lblMemberCount.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(622, 456);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(703, 456);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            // 
            // IEC61850DataSetEditior
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(790, 493);
            this.Controls.Add(this.lblDataSetName);
            this.Controls.Add(this.txtBxDataSetName);
            this.Controls.Add(this.grpBxDataAttributes);
            this.Controls.Add(this.btnAddMember);
            this.Controls.Add(this.btnRemoveMember);
            this.Controls.Add(this.grpBxMembers);
            this.Controls.Add(this.lblMemberCount);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IEC61850DataSetEditior";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.IEC61850DataSetEditior_Load);
            this.grpBxDataAttributes.ResumeLayout(false);
            this.grpBxMembers.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblDataSetName;
        private System.Windows.Forms.TextBox txtBxDataSetName;
        private System.Windows.Forms.GroupBox grpBxDataAttributes;
        private System.Windows.Forms.TreeView tvDataAttributes;
        private System.Windows.Forms.Button btnAddMember;
        private System.Windows.Forms.Button btnRemoveMember;
        private System.Windows.Forms.GroupBox grpBxMembers;
        private System.Windows.Forms.ListBox lstDataSetMembers;
        private System.Windows.Forms.Label lblMemberCount;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
