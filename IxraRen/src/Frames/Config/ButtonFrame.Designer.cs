namespace IxraRen.Frames.Config
{
    partial class ButtonFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ButtonFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.grpBxButton = new System.Windows.Forms.GroupBox();
            this.lblEventCaption = new System.Windows.Forms.Label();
            this.lblButtonEvent = new System.Windows.Forms.Label();
            this.lblButtonAction = new System.Windows.Forms.Label();
            this.cmbxButtonAction = new System.Windows.Forms.ComboBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.toolTipButton = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.grpBxButton.SuspendLayout();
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
            this.tableLayoutPanel1.Controls.Add(this.pnlButton, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.pnlStatusMsg);
            this.pnlButton.Controls.Add(this.lblNote);
            this.pnlButton.Controls.Add(this.grpBxButton);
            resources.ApplyResources(this.pnlButton, "pnlButton");
            this.pnlButton.Name = "pnlButton";
            // 
            // grpBxButton
            // 
            this.grpBxButton.Controls.Add(this.cmbxButtonAction);
            this.grpBxButton.Controls.Add(this.lblButtonAction);
            this.grpBxButton.Controls.Add(this.lblButtonEvent);
            this.grpBxButton.Controls.Add(this.lblEventCaption);
            resources.ApplyResources(this.grpBxButton, "grpBxButton");
            this.grpBxButton.Name = "grpBxButton";
            this.grpBxButton.TabStop = false;
            // 
            // lblEventCaption
            // 
            resources.ApplyResources(this.lblEventCaption, "lblEventCaption");
            this.lblEventCaption.Name = "lblEventCaption";
            // 
            // lblButtonEvent
            // 
            resources.ApplyResources(this.lblButtonEvent, "lblButtonEvent");
            this.lblButtonEvent.Name = "lblButtonEvent";
            // 
            // lblButtonAction
            // 
            resources.ApplyResources(this.lblButtonAction, "lblButtonAction");
            this.lblButtonAction.Name = "lblButtonAction";
            // 
            // cmbxButtonAction
            // 
            this.cmbxButtonAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbxButtonAction, "cmbxButtonAction");
            this.cmbxButtonAction.FormattingEnabled = true;
            this.cmbxButtonAction.Name = "cmbxButtonAction";
            this.cmbxButtonAction.SelectionChangeCommitted += new System.EventHandler(this.cmbxButtonAction_SelectionChangeCommitted);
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
            this.toolTipButton.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // toolTipButton
            // 
            this.toolTipButton.IsBalloon = true;
            // 
            // ButtonFrame
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(this, "$this");
            this.Name = "ButtonFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.ButtonFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.ButtonFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            this.grpBxButton.ResumeLayout(false);
            this.grpBxButton.PerformLayout();
            this.pnlStatusMsg.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.GroupBox grpBxButton;
        private System.Windows.Forms.Label lblEventCaption;
        private System.Windows.Forms.Label lblButtonEvent;
        private System.Windows.Forms.Label lblButtonAction;
        private System.Windows.Forms.ComboBox cmbxButtonAction;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Panel pnlStatusMsg;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ToolTip toolTipButton;
    }
}
