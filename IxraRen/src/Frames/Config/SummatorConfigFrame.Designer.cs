namespace IxraRen.Frames.Config
{
    partial class SummatorConfigFrame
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummatorConfigFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSummator = new System.Windows.Forms.Panel();
            this.grpBxInputFeeder = new System.Windows.Forms.GroupBox();
            this.lvFeeders = new System.Windows.Forms.ListView();
            this.colFeederID = new System.Windows.Forms.ColumnHeader();
            this.colFeederSerialNo = new System.Windows.Forms.ColumnHeader();
            this.colPrimaryVoltage = new System.Windows.Forms.ColumnHeader();
            this.colSecondaryVoltage = new System.Windows.Forms.ColumnHeader();
            this.colPrimaryCurrent = new System.Windows.Forms.ColumnHeader();
            this.colSecondaryCurrent = new System.Windows.Forms.ColumnHeader();
            this.colMaxCurrent = new System.Windows.Forms.ColumnHeader();
            this.grpBxFeederDetails = new System.Windows.Forms.GroupBox();
            this.lblFeederSerialNo = new System.Windows.Forms.Label();
            this.txtFeederSerialNo = new System.Windows.Forms.TextBox();
            this.lblFeederID = new System.Windows.Forms.Label();
            this.cmbxFeederID = new System.Windows.Forms.ComboBox();
            this.lblPrimaryVoltage = new System.Windows.Forms.Label();
            this.txtPrimaryVoltage = new System.Windows.Forms.TextBox();
            this.lblSecondaryVoltage = new System.Windows.Forms.Label();
            this.txtSecondaryVoltage = new System.Windows.Forms.TextBox();
            this.lblPrimaryCurrent = new System.Windows.Forms.Label();
            this.txtPrimaryCurrent = new System.Windows.Forms.TextBox();
            this.lblSecondaryCurrent = new System.Windows.Forms.Label();
            this.txtSecondaryCurrent = new System.Windows.Forms.TextBox();
            this.lblMaxCurrent = new System.Windows.Forms.Label();
            this.txtMaxCurrent = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.grpBxNote = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.toolTipSummator = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlSummator.SuspendLayout();
            this.grpBxInputFeeder.SuspendLayout();
            this.grpBxFeederDetails.SuspendLayout();
            this.grpBxNote.SuspendLayout();
            this.pnlStatusMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // readBtn
            // 
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlSummator, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlSummator
            // 
            this.pnlSummator.Controls.Add(this.pnlStatusMsg);
            this.pnlSummator.Controls.Add(this.grpBxNote);
            this.pnlSummator.Controls.Add(this.grpBxFeederDetails);
            this.pnlSummator.Controls.Add(this.grpBxInputFeeder);
            resources.ApplyResources(this.pnlSummator, "pnlSummator");
            this.pnlSummator.Name = "pnlSummator";
            // 
            // grpBxInputFeeder
            // 
            this.grpBxInputFeeder.Controls.Add(this.lvFeeders);
            resources.ApplyResources(this.grpBxInputFeeder, "grpBxInputFeeder");
            this.grpBxInputFeeder.Name = "grpBxInputFeeder";
            this.grpBxInputFeeder.TabStop = false;
            // 
            // lvFeeders
            // 
            this.lvFeeders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFeederID,
            this.colFeederSerialNo,
            this.colPrimaryVoltage,
            this.colSecondaryVoltage,
            this.colPrimaryCurrent,
            this.colSecondaryCurrent,
            this.colMaxCurrent});
            resources.ApplyResources(this.lvFeeders, "lvFeeders");
            this.lvFeeders.FullRowSelect = true;
            this.lvFeeders.GridLines = true;
            this.lvFeeders.HideSelection = false;
            this.lvFeeders.Name = "lvFeeders";
            this.lvFeeders.UseCompatibleStateImageBehavior = false;
            this.lvFeeders.View = System.Windows.Forms.View.Details;
            this.lvFeeders.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvFeeders_ItemSelectionChanged);
            // 
            // colFeederID
            // 
            resources.ApplyResources(this.colFeederID, "colFeederID");
            // 
            // colFeederSerialNo
            // 
            resources.ApplyResources(this.colFeederSerialNo, "colFeederSerialNo");
            // 
            // colPrimaryVoltage
            // 
            resources.ApplyResources(this.colPrimaryVoltage, "colPrimaryVoltage");
            // 
            // colSecondaryVoltage
            // 
            resources.ApplyResources(this.colSecondaryVoltage, "colSecondaryVoltage");
            // 
            // colPrimaryCurrent
            // 
            resources.ApplyResources(this.colPrimaryCurrent, "colPrimaryCurrent");
            // 
            // colSecondaryCurrent
            // 
            resources.ApplyResources(this.colSecondaryCurrent, "colSecondaryCurrent");
            // 
            // colMaxCurrent
            // 
            resources.ApplyResources(this.colMaxCurrent, "colMaxCurrent");
            // 
            // grpBxFeederDetails
            // 
            this.grpBxFeederDetails.Controls.Add(this.btnDelete);
            this.grpBxFeederDetails.Controls.Add(this.btnUpdate);
            this.grpBxFeederDetails.Controls.Add(this.btnAdd);
            this.grpBxFeederDetails.Controls.Add(this.txtMaxCurrent);
            this.grpBxFeederDetails.Controls.Add(this.lblMaxCurrent);
            this.grpBxFeederDetails.Controls.Add(this.txtSecondaryCurrent);
            this.grpBxFeederDetails.Controls.Add(this.lblSecondaryCurrent);
            this.grpBxFeederDetails.Controls.Add(this.txtPrimaryCurrent);
            this.grpBxFeederDetails.Controls.Add(this.lblPrimaryCurrent);
            this.grpBxFeederDetails.Controls.Add(this.txtSecondaryVoltage);
            this.grpBxFeederDetails.Controls.Add(this.lblSecondaryVoltage);
            this.grpBxFeederDetails.Controls.Add(this.txtPrimaryVoltage);
            this.grpBxFeederDetails.Controls.Add(this.lblPrimaryVoltage);
            this.grpBxFeederDetails.Controls.Add(this.cmbxFeederID);
            this.grpBxFeederDetails.Controls.Add(this.lblFeederID);
            this.grpBxFeederDetails.Controls.Add(this.txtFeederSerialNo);
            this.grpBxFeederDetails.Controls.Add(this.lblFeederSerialNo);
            resources.ApplyResources(this.grpBxFeederDetails, "grpBxFeederDetails");
            this.grpBxFeederDetails.Name = "grpBxFeederDetails";
            this.grpBxFeederDetails.TabStop = false;
            // 
            // lblFeederSerialNo
            // 
            resources.ApplyResources(this.lblFeederSerialNo, "lblFeederSerialNo");
            this.lblFeederSerialNo.Name = "lblFeederSerialNo";
            // 
            // txtFeederSerialNo
            // 
            resources.ApplyResources(this.txtFeederSerialNo, "txtFeederSerialNo");
            this.txtFeederSerialNo.Name = "txtFeederSerialNo";
            // 
            // lblFeederID
            // 
            resources.ApplyResources(this.lblFeederID, "lblFeederID");
            this.lblFeederID.Name = "lblFeederID";
            // 
            // cmbxFeederID
            // 
            this.cmbxFeederID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbxFeederID, "cmbxFeederID");
            this.cmbxFeederID.FormattingEnabled = true;
            this.cmbxFeederID.Name = "cmbxFeederID";
            // 
            // lblPrimaryVoltage
            // 
            resources.ApplyResources(this.lblPrimaryVoltage, "lblPrimaryVoltage");
            this.lblPrimaryVoltage.Name = "lblPrimaryVoltage";
            // 
            // txtPrimaryVoltage
            // 
            resources.ApplyResources(this.txtPrimaryVoltage, "txtPrimaryVoltage");
            this.txtPrimaryVoltage.Name = "txtPrimaryVoltage";
            // 
            // lblSecondaryVoltage
            // 
            resources.ApplyResources(this.lblSecondaryVoltage, "lblSecondaryVoltage");
            this.lblSecondaryVoltage.Name = "lblSecondaryVoltage";
            // 
            // txtSecondaryVoltage
            // 
            resources.ApplyResources(this.txtSecondaryVoltage, "txtSecondaryVoltage");
            this.txtSecondaryVoltage.Name = "txtSecondaryVoltage";
            // 
            // lblPrimaryCurrent
            // 
            resources.ApplyResources(this.lblPrimaryCurrent, "lblPrimaryCurrent");
            this.lblPrimaryCurrent.Name = "lblPrimaryCurrent";
            // 
            // txtPrimaryCurrent
            // 
            resources.ApplyResources(this.txtPrimaryCurrent, "txtPrimaryCurrent");
            this.txtPrimaryCurrent.Name = "txtPrimaryCurrent";
            // 
            // lblSecondaryCurrent
            // 
            resources.ApplyResources(this.lblSecondaryCurrent, "lblSecondaryCurrent");
            this.lblSecondaryCurrent.Name = "lblSecondaryCurrent";
            // 
            // txtSecondaryCurrent
            // 
            resources.ApplyResources(this.txtSecondaryCurrent, "txtSecondaryCurrent");
            this.txtSecondaryCurrent.Name = "txtSecondaryCurrent";
            // 
            // lblMaxCurrent
            // 
            resources.ApplyResources(this.lblMaxCurrent, "lblMaxCurrent");
            this.lblMaxCurrent.Name = "lblMaxCurrent";
            // 
            // txtMaxCurrent
            // 
            resources.ApplyResources(this.txtMaxCurrent, "txtMaxCurrent");
            this.txtMaxCurrent.Name = "txtMaxCurrent";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grpBxNote
            // 
            this.grpBxNote.Controls.Add(this.lblNote);
            resources.ApplyResources(this.grpBxNote, "grpBxNote");
            this.grpBxNote.Name = "grpBxNote";
            this.grpBxNote.TabStop = false;
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Controls.Add(this.FdgLblErrorMsg);
            resources.ApplyResources(this.pnlStatusMsg, "pnlStatusMsg");
            this.pnlStatusMsg.Name = "pnlStatusMsg";
            // 
            // FdgLblErrorMsg
            // 
            resources.ApplyResources(this.FdgLblErrorMsg, "FdgLblErrorMsg");
            this.FdgLblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblErrorMsg.ChangeRate = 5;
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.HeightAutoResize = false;
            this.FdgLblErrorMsg.Interval = 16;
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipSummator.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // toolTipSummator
            // 
            this.toolTipSummator.IsBalloon = true;
            // 
            // SummatorConfigFrame
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(this, "$this");
            this.Name = "SummatorConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.SummatorConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.SummatorConfigFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlSummator.ResumeLayout(false);
            this.pnlSummator.PerformLayout();
            this.grpBxInputFeeder.ResumeLayout(false);
            this.grpBxFeederDetails.ResumeLayout(false);
            this.grpBxFeederDetails.PerformLayout();
            this.grpBxNote.ResumeLayout(false);
            this.grpBxNote.PerformLayout();
            this.pnlStatusMsg.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlSummator;
        private System.Windows.Forms.GroupBox grpBxInputFeeder;
        private System.Windows.Forms.ListView lvFeeders;
        private System.Windows.Forms.ColumnHeader colFeederID;
        private System.Windows.Forms.ColumnHeader colFeederSerialNo;
        private System.Windows.Forms.ColumnHeader colPrimaryVoltage;
        private System.Windows.Forms.ColumnHeader colSecondaryVoltage;
        private System.Windows.Forms.ColumnHeader colPrimaryCurrent;
        private System.Windows.Forms.ColumnHeader colSecondaryCurrent;
        private System.Windows.Forms.ColumnHeader colMaxCurrent;
        private System.Windows.Forms.GroupBox grpBxFeederDetails;
        private System.Windows.Forms.Label lblFeederSerialNo;
        private System.Windows.Forms.TextBox txtFeederSerialNo;
        private System.Windows.Forms.Label lblFeederID;
        private System.Windows.Forms.ComboBox cmbxFeederID;
        private System.Windows.Forms.Label lblPrimaryVoltage;
        private System.Windows.Forms.TextBox txtPrimaryVoltage;
        private System.Windows.Forms.Label lblSecondaryVoltage;
        private System.Windows.Forms.TextBox txtSecondaryVoltage;
        private System.Windows.Forms.Label lblPrimaryCurrent;
        private System.Windows.Forms.TextBox txtPrimaryCurrent;
        private System.Windows.Forms.Label lblSecondaryCurrent;
        private System.Windows.Forms.TextBox txtSecondaryCurrent;
        private System.Windows.Forms.Label lblMaxCurrent;
        private System.Windows.Forms.TextBox txtMaxCurrent;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.GroupBox grpBxNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Panel pnlStatusMsg;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ToolTip toolTipSummator;
    }
}
