namespace ConfigViewSPM.Frames.Actions
{
    partial class MDResetFrame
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.mDResetGbx = new System.Windows.Forms.GroupBox();
            this.mResetBtn = new System.Windows.Forms.Button();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.mDResetGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.mDResetGbx);
            this.contentPanel.Controls.Add(this.readingErrorFLl);
            this.contentPanel.Size = new System.Drawing.Size(576, 408);
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.readingErrorFLl.ChangeRate = -2;
            this.readingErrorFLl.Cursor = System.Windows.Forms.Cursors.Default;
            this.readingErrorFLl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(0, 0);
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(576, 16);
            this.readingErrorFLl.TabIndex = 10;
            this.readingErrorFLl.Text = "Operation Failed";
            this.readingErrorFLl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // mDResetGbx
            // 
            this.mDResetGbx.Controls.Add(this.mResetBtn);
            this.mDResetGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.mDResetGbx.Location = new System.Drawing.Point(0, 16);
            this.mDResetGbx.Name = "mDResetGbx";
            this.mDResetGbx.Size = new System.Drawing.Size(576, 54);
            this.mDResetGbx.TabIndex = 11;
            this.mDResetGbx.TabStop = false;
            // 
            // mResetBtn
            // 
            this.mResetBtn.AutoSize = true;
            this.mResetBtn.Location = new System.Drawing.Point(6, 19);
            this.mResetBtn.Name = "mResetBtn";
            this.mResetBtn.Size = new System.Drawing.Size(127, 23);
            this.mResetBtn.TabIndex = 0;
            this.mResetBtn.Text = "Reset MD Registers";
            this.mResetBtn.UseVisualStyleBackColor = true;
            this.mResetBtn.Click += new System.EventHandler(this.mResetBtn_Click);
            // 
            // MDResetFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Caption = "MD Reset";
            this.Name = "MDResetFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Actions_Child;
            this.VisibleChanged += new System.EventHandler(this.MDResetFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.mDResetGbx.ResumeLayout(false);
            this.mDResetGbx.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Evnevio.Components.Common.FadingLabel readingErrorFLl;
        private System.Windows.Forms.GroupBox mDResetGbx;
        private System.Windows.Forms.Button mResetBtn;
    }
}
