namespace ConfigViewSPM.Frames
{
    partial class SaveBatchFileFrame
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button applyBtn;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox inputFilesGbx;
        private System.Windows.Forms.Button BtnselectClemVariableFile;
        private System.Windows.Forms.GroupBox outputFilenameGbx;
        private System.Windows.Forms.Button BtnSelectOutputFile;
        private System.Windows.Forms.Button BtnSelectTariffFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.TextBox txtSelectClemVariableFile;
        private System.Windows.Forms.Label lblSelectClemVariableFile;
        private System.Windows.Forms.TextBox txtSelectTariffFile;
        private System.Windows.Forms.Label lblSelectTariffFile;
        private System.Windows.Forms.TextBox txtSelectOutPutFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSelectHashFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button BtnSelectHashFile;
        private Evnevio.Components.Common.FadingLabel readingErrorFLl;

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
            this.applyBtn = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.outputFilenameGbx = new System.Windows.Forms.GroupBox();
            this.txtSelectOutPutFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnSelectOutputFile = new System.Windows.Forms.Button();
            this.inputFilesGbx = new System.Windows.Forms.GroupBox();
            this.txtSelectHashFile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BtnSelectHashFile = new System.Windows.Forms.Button();
            this.txtSelectTariffFile = new System.Windows.Forms.TextBox();
            this.lblSelectTariffFile = new System.Windows.Forms.Label();
            this.txtSelectClemVariableFile = new System.Windows.Forms.TextBox();
            this.lblSelectClemVariableFile = new System.Windows.Forms.Label();
            this.BtnSelectTariffFile = new System.Windows.Forms.Button();
            this.BtnselectClemVariableFile = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.outputFilenameGbx.SuspendLayout();
            this.inputFilesGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.readingErrorFLl);
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            this.contentPanel.Controls.Add(this.applyBtn);
            this.contentPanel.Size = new System.Drawing.Size(576, 427);
            // 
            // applyBtn
            // 
            this.applyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyBtn.Location = new System.Drawing.Point(447, 401);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(126, 23);
            this.applyBtn.TabIndex = 4;
            this.applyBtn.Text = "Create O&bject File";
            this.applyBtn.UseVisualStyleBackColor = true;
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Clem variable files|*.VDE|Hash Info files|*.HDE";
            this.openFileDialog.Multiselect = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.outputFilenameGbx, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.inputFilesGbx, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.95652F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.04348F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(576, 299);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // outputFilenameGbx
            // 
            this.outputFilenameGbx.Controls.Add(this.txtSelectOutPutFile);
            this.outputFilenameGbx.Controls.Add(this.label1);
            this.outputFilenameGbx.Controls.Add(this.BtnSelectOutputFile);
            this.outputFilenameGbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputFilenameGbx.Location = new System.Drawing.Point(3, 203);
            this.outputFilenameGbx.Name = "outputFilenameGbx";
            this.outputFilenameGbx.Size = new System.Drawing.Size(570, 93);
            this.outputFilenameGbx.TabIndex = 8;
            this.outputFilenameGbx.TabStop = false;
            this.outputFilenameGbx.Text = "Output File";
            // 
            // txtSelectOutPutFile
            // 
            this.txtSelectOutPutFile.Location = new System.Drawing.Point(12, 50);
            this.txtSelectOutPutFile.Name = "txtSelectOutPutFile";
            this.txtSelectOutPutFile.Size = new System.Drawing.Size(507, 20);
            this.txtSelectOutPutFile.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Object File Path";
            // 
            // BtnSelectOutputFile
            // 
            this.BtnSelectOutputFile.Location = new System.Drawing.Point(525, 47);
            this.BtnSelectOutputFile.Name = "BtnSelectOutputFile";
            this.BtnSelectOutputFile.Size = new System.Drawing.Size(30, 23);
            this.BtnSelectOutputFile.TabIndex = 1;
            this.BtnSelectOutputFile.Text = "...";
            this.BtnSelectOutputFile.UseVisualStyleBackColor = true;
            this.BtnSelectOutputFile.Click += new System.EventHandler(this.BtnSelectOutputFile_Click);
            // 
            // inputFilesGbx
            // 
            this.inputFilesGbx.Controls.Add(this.txtSelectHashFile);
            this.inputFilesGbx.Controls.Add(this.label2);
            this.inputFilesGbx.Controls.Add(this.BtnSelectHashFile);
            this.inputFilesGbx.Controls.Add(this.txtSelectTariffFile);
            this.inputFilesGbx.Controls.Add(this.lblSelectTariffFile);
            this.inputFilesGbx.Controls.Add(this.txtSelectClemVariableFile);
            this.inputFilesGbx.Controls.Add(this.lblSelectClemVariableFile);
            this.inputFilesGbx.Controls.Add(this.BtnSelectTariffFile);
            this.inputFilesGbx.Controls.Add(this.BtnselectClemVariableFile);
            this.inputFilesGbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputFilesGbx.Location = new System.Drawing.Point(3, 3);
            this.inputFilesGbx.Name = "inputFilesGbx";
            this.inputFilesGbx.Size = new System.Drawing.Size(570, 194);
            this.inputFilesGbx.TabIndex = 6;
            this.inputFilesGbx.TabStop = false;
            this.inputFilesGbx.Text = "Input Files";
            // 
            // txtSelectHashFile
            // 
            this.txtSelectHashFile.Location = new System.Drawing.Point(12, 102);
            this.txtSelectHashFile.Name = "txtSelectHashFile";
            this.txtSelectHashFile.Size = new System.Drawing.Size(507, 20);
            this.txtSelectHashFile.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Select Clem File";
            // 
            // BtnSelectHashFile
            // 
            this.BtnSelectHashFile.Location = new System.Drawing.Point(525, 100);
            this.BtnSelectHashFile.Name = "BtnSelectHashFile";
            this.BtnSelectHashFile.Size = new System.Drawing.Size(30, 23);
            this.BtnSelectHashFile.TabIndex = 8;
            this.BtnSelectHashFile.Text = "...";
            this.BtnSelectHashFile.UseVisualStyleBackColor = true;
            this.BtnSelectHashFile.Click += new System.EventHandler(this.BtnSelectHashFile_Click);
            // 
            // txtSelectTariffFile
            // 
            this.txtSelectTariffFile.Location = new System.Drawing.Point(12, 162);
            this.txtSelectTariffFile.Name = "txtSelectTariffFile";
            this.txtSelectTariffFile.Size = new System.Drawing.Size(507, 20);
            this.txtSelectTariffFile.TabIndex = 7;
            // 
            // lblSelectTariffFile
            // 
            this.lblSelectTariffFile.AutoSize = true;
            this.lblSelectTariffFile.Location = new System.Drawing.Point(9, 136);
            this.lblSelectTariffFile.Name = "lblSelectTariffFile";
            this.lblSelectTariffFile.Size = new System.Drawing.Size(121, 13);
            this.lblSelectTariffFile.TabIndex = 6;
            this.lblSelectTariffFile.Text = "Select Configuration File";
            // 
            // txtSelectClemVariableFile
            // 
            this.txtSelectClemVariableFile.Location = new System.Drawing.Point(12, 42);
            this.txtSelectClemVariableFile.Name = "txtSelectClemVariableFile";
            this.txtSelectClemVariableFile.Size = new System.Drawing.Size(507, 20);
            this.txtSelectClemVariableFile.TabIndex = 5;
            // 
            // lblSelectClemVariableFile
            // 
            this.lblSelectClemVariableFile.AutoSize = true;
            this.lblSelectClemVariableFile.Location = new System.Drawing.Point(9, 19);
            this.lblSelectClemVariableFile.Name = "lblSelectClemVariableFile";
            this.lblSelectClemVariableFile.Size = new System.Drawing.Size(123, 13);
            this.lblSelectClemVariableFile.TabIndex = 4;
            this.lblSelectClemVariableFile.Text = "Select Clem Variable File";
            // 
            // BtnSelectTariffFile
            // 
            this.BtnSelectTariffFile.Location = new System.Drawing.Point(525, 160);
            this.BtnSelectTariffFile.Name = "BtnSelectTariffFile";
            this.BtnSelectTariffFile.Size = new System.Drawing.Size(30, 23);
            this.BtnSelectTariffFile.TabIndex = 2;
            this.BtnSelectTariffFile.Text = "...";
            this.BtnSelectTariffFile.UseVisualStyleBackColor = true;
            this.BtnSelectTariffFile.Click += new System.EventHandler(this.BtnSelectTariffFile_Click);
            // 
            // BtnselectClemVariableFile
            // 
            this.BtnselectClemVariableFile.Location = new System.Drawing.Point(525, 42);
            this.BtnselectClemVariableFile.Name = "BtnselectClemVariableFile";
            this.BtnselectClemVariableFile.Size = new System.Drawing.Size(30, 23);
            this.BtnselectClemVariableFile.TabIndex = 0;
            this.BtnselectClemVariableFile.Text = "...";
            this.BtnselectClemVariableFile.UseVisualStyleBackColor = true;
            this.BtnselectClemVariableFile.Click += new System.EventHandler(this.BtnselectClemVariableFile_Click);
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.Color.Transparent;
            this.readingErrorFLl.ChangeRate = -2;
            this.readingErrorFLl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(0, 299);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(576, 16);
            this.readingErrorFLl.TabIndex = 8;
            this.readingErrorFLl.Text = "Could not create object file";
            this.readingErrorFLl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // SaveBatchFileFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Create Object File";
            this.MinimumSize = new System.Drawing.Size(576, 451);
            this.Name = "SaveBatchFileFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInType = JalnoDor.CewePlugInType.MENUSTRIP_PLUGIN;
            this.Size = new System.Drawing.Size(576, 451);
            this.VisibleChanged += new System.EventHandler(this.SaveBatchFileFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.outputFilenameGbx.ResumeLayout(false);
            this.outputFilenameGbx.PerformLayout();
            this.inputFilesGbx.ResumeLayout(false);
            this.inputFilesGbx.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
