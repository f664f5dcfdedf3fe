namespace ConfigViewPT.Frames
{
    partial class ActionFrame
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
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ActionFrame));
            this.txtItemCode1 = new System.Windows.Forms.TextBox();
            this.toolTipSL = new ConfigViewPT.Components.stringList(this.components);
            this.pnlItemCode = new System.Windows.Forms.Panel();
            this.lblTransducerDetail = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtItemCode2 = new System.Windows.Forms.TextBox();
            this.lblProductCode = new System.Windows.Forms.Label();
            this.lblInvalidItemcode = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlIO = new System.Windows.Forms.Panel();
            this.pnlOutput = new System.Windows.Forms.Panel();
            this.grpBoxZeroAdjustment = new System.Windows.Forms.GroupBox();
            this.lblPresentOutputRequired = new System.Windows.Forms.Label();
            this.cmbOutput2 = new System.Windows.Forms.ComboBox();
            this.cmbOutput1 = new System.Windows.Forms.ComboBox();
            this.pnl3PhaseCtrl = new System.Windows.Forms.Panel();
            this.cmbOutput4 = new System.Windows.Forms.ComboBox();
            this.cmbOutput3 = new System.Windows.Forms.ComboBox();
            this.chkChannel4 = new System.Windows.Forms.CheckBox();
            this.lblPresentOutput3 = new System.Windows.Forms.Label();
            this.chkChannel3 = new System.Windows.Forms.CheckBox();
            this.lblPresentOutput4 = new System.Windows.Forms.Label();
            this.chkChannel2 = new System.Windows.Forms.CheckBox();
            this.chkChannel1 = new System.Windows.Forms.CheckBox();
            this.lblPresentOutput2 = new System.Windows.Forms.Label();
            this.lblPresentOutput1 = new System.Windows.Forms.Label();
            this.upDatetimer = new System.Windows.Forms.Timer(this.components);
            this.lblNote = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.pnlItemCode.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlIO.SuspendLayout();
            this.pnlOutput.SuspendLayout();
            this.grpBoxZeroAdjustment.SuspendLayout();
            this.pnl3PhaseCtrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(this.applyBtn, "applyBtn");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            resources.ApplyResources(this.readBtn, "readBtn");
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // txtItemCode1
            // 
            resources.ApplyResources(this.txtItemCode1, "txtItemCode1");
            this.txtItemCode1.Name = "txtItemCode1";
            this.txtItemCode1.TextChanged += new System.EventHandler(this.txtItemCode_TextChanged);
            this.txtItemCode1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtItemCode1_KeyPress);
            // 
            // toolTipSL
            // 
            resources.ApplyResources(this.toolTipSL, "toolTipSL");
            // 
            // pnlItemCode
            // 
            this.pnlItemCode.Controls.Add(this.lblTransducerDetail);
            this.pnlItemCode.Controls.Add(this.label7);
            this.pnlItemCode.Controls.Add(this.txtItemCode2);
            this.pnlItemCode.Controls.Add(this.txtItemCode1);
            this.pnlItemCode.Controls.Add(this.lblProductCode);
            this.pnlItemCode.Controls.Add(this.lblInvalidItemcode);
            resources.ApplyResources(this.pnlItemCode, "pnlItemCode");
            this.pnlItemCode.Name = "pnlItemCode";
            // 
            // lblTransducerDetail
            // 
            resources.ApplyResources(this.lblTransducerDetail, "lblTransducerDetail");
            this.lblTransducerDetail.Name = "lblTransducerDetail";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtItemCode2
            // 
            resources.ApplyResources(this.txtItemCode2, "txtItemCode2");
            this.txtItemCode2.Name = "txtItemCode2";
            this.txtItemCode2.TextChanged += new System.EventHandler(this.txtItemCode_TextChanged);
            this.txtItemCode2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtItemCode2_KeyPress);
            // 
            // lblProductCode
            // 
            resources.ApplyResources(this.lblProductCode, "lblProductCode");
            this.lblProductCode.Name = "lblProductCode";
            // 
            // lblInvalidItemcode
            // 
            resources.ApplyResources(this.lblInvalidItemcode, "lblInvalidItemcode");
            this.lblInvalidItemcode.ForeColor = System.Drawing.Color.Red;
            this.lblInvalidItemcode.Name = "lblInvalidItemcode";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.pnlIO);
            this.panel1.Controls.Add(this.pnlItemCode);
            this.panel1.Name = "panel1";
            // 
            // pnlIO
            // 
            resources.ApplyResources(this.pnlIO, "pnlIO");
            this.pnlIO.Controls.Add(this.pnlOutput);
            this.pnlIO.Name = "pnlIO";
            // 
            // pnlOutput
            // 
            this.pnlOutput.Controls.Add(this.lblNote);
            this.pnlOutput.Controls.Add(this.grpBoxZeroAdjustment);
            resources.ApplyResources(this.pnlOutput, "pnlOutput");
            this.pnlOutput.Name = "pnlOutput";
            // 
            // grpBoxZeroAdjustment
            // 
            this.grpBoxZeroAdjustment.Controls.Add(this.lblPresentOutputRequired);
            this.grpBoxZeroAdjustment.Controls.Add(this.cmbOutput2);
            this.grpBoxZeroAdjustment.Controls.Add(this.cmbOutput1);
            this.grpBoxZeroAdjustment.Controls.Add(this.pnl3PhaseCtrl);
            this.grpBoxZeroAdjustment.Controls.Add(this.chkChannel2);
            this.grpBoxZeroAdjustment.Controls.Add(this.chkChannel1);
            this.grpBoxZeroAdjustment.Controls.Add(this.lblPresentOutput2);
            this.grpBoxZeroAdjustment.Controls.Add(this.lblPresentOutput1);
            resources.ApplyResources(this.grpBoxZeroAdjustment, "grpBoxZeroAdjustment");
            this.grpBoxZeroAdjustment.Name = "grpBoxZeroAdjustment";
            this.grpBoxZeroAdjustment.TabStop = false;
            // 
            // lblPresentOutputRequired
            // 
            resources.ApplyResources(this.lblPresentOutputRequired, "lblPresentOutputRequired");
            this.lblPresentOutputRequired.Name = "lblPresentOutputRequired";
            // 
            // cmbOutput2
            // 
            this.cmbOutput2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutput2.FormattingEnabled = true;
            resources.ApplyResources(this.cmbOutput2, "cmbOutput2");
            this.cmbOutput2.Name = "cmbOutput2";
            // 
            // cmbOutput1
            // 
            this.cmbOutput1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutput1.FormattingEnabled = true;
            resources.ApplyResources(this.cmbOutput1, "cmbOutput1");
            this.cmbOutput1.Name = "cmbOutput1";
            // 
            // pnl3PhaseCtrl
            // 
            this.pnl3PhaseCtrl.Controls.Add(this.cmbOutput4);
            this.pnl3PhaseCtrl.Controls.Add(this.cmbOutput3);
            this.pnl3PhaseCtrl.Controls.Add(this.chkChannel4);
            this.pnl3PhaseCtrl.Controls.Add(this.lblPresentOutput3);
            this.pnl3PhaseCtrl.Controls.Add(this.chkChannel3);
            this.pnl3PhaseCtrl.Controls.Add(this.lblPresentOutput4);
            resources.ApplyResources(this.pnl3PhaseCtrl, "pnl3PhaseCtrl");
            this.pnl3PhaseCtrl.Name = "pnl3PhaseCtrl";
            // 
            // cmbOutput4
            // 
            this.cmbOutput4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutput4.FormattingEnabled = true;
            this.cmbOutput4.Items.AddRange(new object[] {
            resources.GetString("cmbOutput4.Items"),
            resources.GetString("cmbOutput4.Items1"),
            resources.GetString("cmbOutput4.Items2"),
            resources.GetString("cmbOutput4.Items3"),
            resources.GetString("cmbOutput4.Items4")});
            resources.ApplyResources(this.cmbOutput4, "cmbOutput4");
            this.cmbOutput4.Name = "cmbOutput4";
            // 
            // cmbOutput3
            // 
            this.cmbOutput3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutput3.FormattingEnabled = true;
            this.cmbOutput3.Items.AddRange(new object[] {
            resources.GetString("cmbOutput3.Items"),
            resources.GetString("cmbOutput3.Items1"),
            resources.GetString("cmbOutput3.Items2"),
            resources.GetString("cmbOutput3.Items3"),
            resources.GetString("cmbOutput3.Items4")});
            resources.ApplyResources(this.cmbOutput3, "cmbOutput3");
            this.cmbOutput3.Name = "cmbOutput3";
            // 
            // chkChannel4
            // 
            resources.ApplyResources(this.chkChannel4, "chkChannel4");
            this.chkChannel4.Name = "chkChannel4";
            this.chkChannel4.UseVisualStyleBackColor = true;
            // 
            // lblPresentOutput3
            // 
            resources.ApplyResources(this.lblPresentOutput3, "lblPresentOutput3");
            this.lblPresentOutput3.Name = "lblPresentOutput3";
            // 
            // chkChannel3
            // 
            resources.ApplyResources(this.chkChannel3, "chkChannel3");
            this.chkChannel3.Name = "chkChannel3";
            this.chkChannel3.UseVisualStyleBackColor = true;
            // 
            // lblPresentOutput4
            // 
            resources.ApplyResources(this.lblPresentOutput4, "lblPresentOutput4");
            this.lblPresentOutput4.Name = "lblPresentOutput4";
            // 
            // chkChannel2
            // 
            resources.ApplyResources(this.chkChannel2, "chkChannel2");
            this.chkChannel2.Name = "chkChannel2";
            this.chkChannel2.UseVisualStyleBackColor = true;
            // 
            // chkChannel1
            // 
            resources.ApplyResources(this.chkChannel1, "chkChannel1");
            this.chkChannel1.Name = "chkChannel1";
            this.chkChannel1.UseVisualStyleBackColor = true;
            // 
            // lblPresentOutput2
            // 
            resources.ApplyResources(this.lblPresentOutput2, "lblPresentOutput2");
            this.lblPresentOutput2.Name = "lblPresentOutput2";
            // 
            // lblPresentOutput1
            // 
            resources.ApplyResources(this.lblPresentOutput1, "lblPresentOutput1");
            this.lblPresentOutput1.Name = "lblPresentOutput1";
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // ActionFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ActionFrame";
            this.NoConnectionPanelVisible = false;
            this.VisibleChanged += new System.EventHandler(this.ActionFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.pnlItemCode.ResumeLayout(false);
            this.pnlItemCode.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlIO.ResumeLayout(false);
            this.pnlOutput.ResumeLayout(false);
            this.pnlOutput.PerformLayout();
            this.grpBoxZeroAdjustment.ResumeLayout(false);
            this.grpBoxZeroAdjustment.PerformLayout();
            this.pnl3PhaseCtrl.ResumeLayout(false);
            this.pnl3PhaseCtrl.PerformLayout();
            this.ResumeLayout(false);
            
        }     

        #endregion        

        #region Fields     

        /// <summary>
        /// Tool Tip String List
        /// </summary>
        private ConfigViewPT.Components.stringList toolTipSL;

        /// <summary>
        /// Panel 1
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Panel Item code
        /// </summary>
        private System.Windows.Forms.Panel pnlItemCode;

        /// <summary>
        /// Panel IO
        /// </summary>
        private System.Windows.Forms.Panel pnlIO;

        /// <summary>
        /// Panel output
        /// </summary>
        private System.Windows.Forms.Panel pnlOutput;

        /// <summary>
        /// Product code
        /// </summary>
        private System.Windows.Forms.Label lblProductCode;

        /// <summary>
        /// Invalid item code
        /// </summary>
        private System.Windows.Forms.Label lblInvalidItemcode;

        /// <summary>
        /// Label transducer detail
        /// </summary>
        private System.Windows.Forms.Label lblTransducerDetail;

        /// <summary>
        /// Label 7
        /// </summary>
        private System.Windows.Forms.Label label7;

        /// <summary>
        /// Item code 2
        /// </summary>
        private System.Windows.Forms.TextBox txtItemCode2;

        /// <summary>
        /// Item Code 1
        /// </summary>
        private System.Windows.Forms.TextBox txtItemCode1;

        /// <summary>
        /// Date time updater timer
        /// </summary>
        private System.Windows.Forms.Timer upDatetimer;

        /// <summary>
        /// Group zero
        /// </summary>
        private System.Windows.Forms.GroupBox grpBoxZeroAdjustment;

        /// <summary>
        /// Combo box output
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOutput2;

        /// <summary>
        /// Combo box output 1
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOutput1;

        /// <summary>
        /// The 3 Phase control panel
        /// </summary>
        private System.Windows.Forms.Panel pnl3PhaseCtrl;

        /// <summary>
        /// CombobBox Channel 4
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOutput4;

        /// <summary>
        /// CombobBox Channel 3
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOutput3;

        /// <summary>
        /// CheckBox Channel 4
        /// </summary>
        private System.Windows.Forms.CheckBox chkChannel4;

        /// <summary>
        /// Label Channel 3
        /// </summary>
        private System.Windows.Forms.Label lblPresentOutput3;

        /// <summary>
        /// CheckBox Channel 3
        /// </summary>
        private System.Windows.Forms.CheckBox chkChannel3;

        /// <summary>
        /// Label Channel 4
        /// </summary>
        private System.Windows.Forms.Label lblPresentOutput4;

        /// <summary>
        /// CheckBox Channel 2
        /// </summary>
        private System.Windows.Forms.CheckBox chkChannel2;

        /// <summary>
        /// Checkbox Channel 1
        /// </summary>
        private System.Windows.Forms.CheckBox chkChannel1;

        /// <summary>
        /// Present Output 2
        /// </summary>
        private System.Windows.Forms.Label lblPresentOutput2;

        /// <summary>
        /// Present Output 1
        /// </summary>
        private System.Windows.Forms.Label lblPresentOutput1;

        /// <summary>
        /// Label Present Output Required
        /// </summary>
        private System.Windows.Forms.Label lblPresentOutputRequired;

        /// <summary>
        /// Label Note
        /// </summary>
        private System.Windows.Forms.Label lblNote;
        #endregion        
    }
}
