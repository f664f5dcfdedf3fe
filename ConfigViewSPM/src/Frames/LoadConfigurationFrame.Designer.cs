using System;
using System.Drawing;
using System.Windows.Forms;
using Evnevio.Components.Common;

namespace ConfigViewSPM.Frames
{
    partial class LoadConfigurationFrame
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
            this.components = new System.ComponentModel.Container();
            this.selectFileGbx = new GroupBox();
            this.readingErrorFLl = new FadingLabel(this.components);
            this.selectFileBtn = new Button();
            this.configurationFileLbl = new Label();
            this.configurationFileLabelLbl = new Label();
            this.configurationFileInformationGbx = new GroupBox();
            this.saveConfigurationGbx = new GroupBox();
            this.configurationPartSelectionMessageLbl = new Label();
            this.replaceConfigurationLbx = new CheckedListBox();
            this.clearAllBtn = new Button();
            this.selectAllBtn = new Button();
            this.configurationNameGbx = new GroupBox();
            this.configurationNameLbl = new Label();
            this.applyBtn = new Button();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.selectFileGbx.SuspendLayout();
            this.configurationFileInformationGbx.SuspendLayout();
            this.saveConfigurationGbx.SuspendLayout();
            this.configurationNameGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.applyBtn);
            this.contentPanel.Controls.Add(this.configurationFileInformationGbx);
            this.contentPanel.Controls.Add(this.selectFileGbx);
            this.contentPanel.Size = new Size(576, 473);
            // 
            // selectFileGbx
            // 
            this.selectFileGbx.Controls.Add(this.readingErrorFLl);
            this.selectFileGbx.Controls.Add(this.selectFileBtn);
            this.selectFileGbx.Controls.Add(this.configurationFileLbl);
            this.selectFileGbx.Controls.Add(this.configurationFileLabelLbl);
            this.selectFileGbx.Dock = DockStyle.Top;
            this.selectFileGbx.Location = new Point(0, 0);
            this.selectFileGbx.Name = "selectFileGbx";
            this.selectFileGbx.Size = new Size(576, 85);
            this.selectFileGbx.TabIndex = 0;
            this.selectFileGbx.TabStop = false;
            this.selectFileGbx.Text = "Select configuration file";
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = SystemColors.Control;
            this.readingErrorFLl.ChangeRate = 2;
            this.readingErrorFLl.Cursor = Cursors.Default;
            this.readingErrorFLl.Dock = DockStyle.Bottom;
            this.readingErrorFLl.FadingEnabled = false;
            this.readingErrorFLl.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorFLl.ForeColor = Color.FromArgb(145, 255, 0, 0);
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new Point(3, 64);
            this.readingErrorFLl.MinimumSize = new Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new Size(570, 18);
            this.readingErrorFLl.TabIndex = 13;
            this.readingErrorFLl.Text = "Selected tariff file is not supported for this product variant";
            this.readingErrorFLl.TextAlign = ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // selectFileBtn
            // 
            this.selectFileBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.selectFileBtn.Location = new Point(495, 25);
            this.selectFileBtn.Name = "selectFileBtn";
            this.selectFileBtn.Size = new Size(75, 23);
            this.selectFileBtn.TabIndex = 2;
            this.selectFileBtn.Text = "Select file...";
            this.selectFileBtn.UseVisualStyleBackColor = true;
            this.selectFileBtn.Click += new EventHandler(this.selectFileBtn_Click);
            // 
            // configurationFileLbl
            // 
            this.configurationFileLbl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.configurationFileLbl.Location = new Point(100, 30);
            this.configurationFileLbl.Name = "configurationFileLbl";
            this.configurationFileLbl.Size = new Size(389, 43);
            this.configurationFileLbl.TabIndex = 1;
            this.configurationFileLbl.Text = "...";
            // 
            // configurationFileLabelLbl
            // 
            this.configurationFileLabelLbl.AutoSize = true;
            this.configurationFileLabelLbl.Location = new Point(6, 30);
            this.configurationFileLabelLbl.Name = "configurationFileLabelLbl";
            this.configurationFileLabelLbl.Size = new Size(88, 13);
            this.configurationFileLabelLbl.TabIndex = 0;
            this.configurationFileLabelLbl.Text = "Configuration file:";
            // 
            // configurationFileInformationGbx
            // 
            this.configurationFileInformationGbx.Controls.Add(this.saveConfigurationGbx);
            this.configurationFileInformationGbx.Controls.Add(this.configurationNameGbx);
            this.configurationFileInformationGbx.Dock = DockStyle.Top;
            this.configurationFileInformationGbx.Location = new Point(0, 85);
            this.configurationFileInformationGbx.Name = "configurationFileInformationGbx";
            this.configurationFileInformationGbx.Size = new Size(576, 352);
            this.configurationFileInformationGbx.TabIndex = 1;
            this.configurationFileInformationGbx.TabStop = false;
            this.configurationFileInformationGbx.Text = "Configuration file information";
            this.configurationFileInformationGbx.Visible = false;
            // 
            // saveConfigurationGbx
            // 
            this.saveConfigurationGbx.BackColor = Color.Transparent;
            this.saveConfigurationGbx.Controls.Add(this.configurationPartSelectionMessageLbl);
            this.saveConfigurationGbx.Controls.Add(this.replaceConfigurationLbx);
            this.saveConfigurationGbx.Controls.Add(this.clearAllBtn);
            this.saveConfigurationGbx.Controls.Add(this.selectAllBtn);
            this.saveConfigurationGbx.Dock = DockStyle.Top;
            this.saveConfigurationGbx.Location = new Point(3, 57);
            this.saveConfigurationGbx.Name = "saveConfigurationGbx";
            this.saveConfigurationGbx.Size = new Size(570, 286);
            this.saveConfigurationGbx.TabIndex = 7;
            this.saveConfigurationGbx.TabStop = false;
            this.saveConfigurationGbx.Text = "Available configuration parts";
            // 
            // configurationPartSelectionMessageLbl
            // 
            this.configurationPartSelectionMessageLbl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.configurationPartSelectionMessageLbl.Location = new Point(220, 19);
            this.configurationPartSelectionMessageLbl.Name = "configurationPartSelectionMessageLbl";
            this.configurationPartSelectionMessageLbl.Size = new Size(344, 229);
            this.configurationPartSelectionMessageLbl.TabIndex = 2;
            this.configurationPartSelectionMessageLbl.Text = "Please select what configuration parts that shall be replaced from the currently selected configuration file.";
            // 
            // replaceConfigurationLbx
            // 
            this.replaceConfigurationLbx.CheckOnClick = true;
            this.replaceConfigurationLbx.FormattingEnabled = true;
            this.replaceConfigurationLbx.Location = new Point(6, 19);
            this.replaceConfigurationLbx.Name = "replaceConfigurationLbx";
            this.replaceConfigurationLbx.Size = new Size(208, 229);
            this.replaceConfigurationLbx.TabIndex = 0;
            // 
            // clearAllBtn
            // 
            this.clearAllBtn.Location = new Point(58, 254);
            this.clearAllBtn.Name = "clearAllBtn";
            this.clearAllBtn.Size = new Size(75, 23);
            this.clearAllBtn.TabIndex = 0;
            this.clearAllBtn.Text = "Clear All";
            this.clearAllBtn.UseVisualStyleBackColor = true;
            this.clearAllBtn.Click += new EventHandler(this.clearOrSelectAllBtn_Click);
            // 
            // selectAllBtn
            // 
            this.selectAllBtn.Location = new Point(139, 254);
            this.selectAllBtn.Name = "selectAllBtn";
            this.selectAllBtn.Size = new Size(75, 23);
            this.selectAllBtn.TabIndex = 1;
            this.selectAllBtn.Text = "Select All";
            this.selectAllBtn.UseVisualStyleBackColor = true;
            this.selectAllBtn.Click += new EventHandler(this.clearOrSelectAllBtn_Click);
            // 
            // configurationNameGbx
            // 
            this.configurationNameGbx.Controls.Add(this.configurationNameLbl);
            this.configurationNameGbx.Dock = DockStyle.Top;
            this.configurationNameGbx.Location = new Point(3, 16);
            this.configurationNameGbx.Name = "configurationNameGbx";
            this.configurationNameGbx.Size = new Size(570, 41);
            this.configurationNameGbx.TabIndex = 1;
            this.configurationNameGbx.TabStop = false;
            this.configurationNameGbx.Text = "Configuration name";
            // 
            // configurationNameLbl
            // 
            this.configurationNameLbl.AutoSize = true;
            this.configurationNameLbl.Location = new Point(6, 16);
            this.configurationNameLbl.Name = "configurationNameLbl";
            this.configurationNameLbl.Size = new Size(16, 13);
            this.configurationNameLbl.TabIndex = 2;
            this.configurationNameLbl.Text = "...";
            // 
            // applyBtn
            // 
            this.applyBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.applyBtn.Location = new Point(342, 447);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new Size(228, 23);
            this.applyBtn.TabIndex = 2;
            this.applyBtn.Text = "Apply selection to present configuration";
            this.applyBtn.UseVisualStyleBackColor = true;
            this.applyBtn.Visible = false;
            this.applyBtn.Click += new EventHandler(this.applyBtn_Click);
            // 
            // LoadConfigurationFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Load configuration";
            this.MinimumSize = new Size(550, 495);
            this.Name = "LoadConfigurationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInType = JalnoDor.CewePlugInType.MENUSTRIP_PLUGIN;
            this.Size = new Size(576, 497);
            this.VisibleChanged += new EventHandler(this.LoadConfigurationFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.selectFileGbx.ResumeLayout(false);
            this.selectFileGbx.PerformLayout();
            this.configurationFileInformationGbx.ResumeLayout(false);
            this.saveConfigurationGbx.ResumeLayout(false);
            this.configurationNameGbx.ResumeLayout(false);
            this.configurationNameGbx.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
