namespace ConfigAutoUnitTest
{
    partial class FrmViewTariff
    {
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openTariff1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openTariff2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.LvViewtariff1 = new System.Windows.Forms.ListView();
            this.Col1Block = new System.Windows.Forms.ColumnHeader();
            this.Col1B1 = new System.Windows.Forms.ColumnHeader();
            this.Col1B2 = new System.Windows.Forms.ColumnHeader();
            this.Col1B3 = new System.Windows.Forms.ColumnHeader();
            this.Col1B4 = new System.Windows.Forms.ColumnHeader();
            this.Col1B5 = new System.Windows.Forms.ColumnHeader();
            this.Col1B6 = new System.Windows.Forms.ColumnHeader();
            this.Col1B7 = new System.Windows.Forms.ColumnHeader();
            this.Col1B8 = new System.Windows.Forms.ColumnHeader();
            this.Col1Des = new System.Windows.Forms.ColumnHeader();
            this.LvViewtariff2 = new System.Windows.Forms.ListView();
            this.Col2Block = new System.Windows.Forms.ColumnHeader();
            this.Col2B1 = new System.Windows.Forms.ColumnHeader();
            this.Col2B2 = new System.Windows.Forms.ColumnHeader();
            this.Col2B3 = new System.Windows.Forms.ColumnHeader();
            this.Col2B4 = new System.Windows.Forms.ColumnHeader();
            this.Col2B5 = new System.Windows.Forms.ColumnHeader();
            this.Col2B6 = new System.Windows.Forms.ColumnHeader();
            this.Col2B7 = new System.Windows.Forms.ColumnHeader();
            this.Col2B8 = new System.Windows.Forms.ColumnHeader();
            this.Col2Des = new System.Windows.Forms.ColumnHeader();
            this.OpenTariff1 = new System.Windows.Forms.OpenFileDialog();
            this.OpenTariff2 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.actionsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(817, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openTariff1ToolStripMenuItem,
            this.openTariff2ToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openTariff1ToolStripMenuItem
            // 
            this.openTariff1ToolStripMenuItem.Name = "openTariff1ToolStripMenuItem";
            this.openTariff1ToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.openTariff1ToolStripMenuItem.Text = "Open Tariff 1";
            this.openTariff1ToolStripMenuItem.Click += new System.EventHandler(this.openTariff1ToolStripMenuItem_Click);
            // 
            // openTariff2ToolStripMenuItem
            // 
            this.openTariff2ToolStripMenuItem.Name = "openTariff2ToolStripMenuItem";
            this.openTariff2ToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.openTariff2ToolStripMenuItem.Text = "Open Tariff 2";
            this.openTariff2ToolStripMenuItem.Click += new System.EventHandler(this.openTariff2ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(146, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // actionsToolStripMenuItem
            // 
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.compareToolStripMenuItem});
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            this.actionsToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.actionsToolStripMenuItem.Text = "&Actions";
            // 
            // compareToolStripMenuItem
            // 
            this.compareToolStripMenuItem.Name = "compareToolStripMenuItem";
            this.compareToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.compareToolStripMenuItem.Text = "&Compare";
            this.compareToolStripMenuItem.Click += new System.EventHandler(this.compareToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.MenuBar;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(817, 18);
            this.panel1.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 42);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.LvViewtariff1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.LvViewtariff2);
            this.splitContainer1.Size = new System.Drawing.Size(817, 402);
            this.splitContainer1.SplitterDistance = 411;
            this.splitContainer1.TabIndex = 2;
            // 
            // LvViewtariff1
            // 
            this.LvViewtariff1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.LvViewtariff1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Col1Block,
            this.Col1B1,
            this.Col1B2,
            this.Col1B3,
            this.Col1B4,
            this.Col1B5,
            this.Col1B6,
            this.Col1B7,
            this.Col1B8,
            this.Col1Des});
            this.LvViewtariff1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LvViewtariff1.Font = new System.Drawing.Font("Courier New", 8F);
            this.LvViewtariff1.GridLines = true;
            this.LvViewtariff1.Location = new System.Drawing.Point(0, 0);
            this.LvViewtariff1.Name = "LvViewtariff1";
            this.LvViewtariff1.Size = new System.Drawing.Size(411, 402);
            this.LvViewtariff1.TabIndex = 0;
            this.LvViewtariff1.UseCompatibleStateImageBehavior = false;
            this.LvViewtariff1.View = System.Windows.Forms.View.Details;
            // 
            // Col1Block
            // 
            this.Col1Block.Text = "Block";
            this.Col1Block.Width = 50;
            // 
            // Col1B1
            // 
            this.Col1B1.Text = "B1";
            this.Col1B1.Width = 30;
            // 
            // Col1B2
            // 
            this.Col1B2.Text = "B2";
            this.Col1B2.Width = 30;
            // 
            // Col1B3
            // 
            this.Col1B3.Text = "B3";
            this.Col1B3.Width = 30;
            // 
            // Col1B4
            // 
            this.Col1B4.Text = "B4";
            this.Col1B4.Width = 30;
            // 
            // Col1B5
            // 
            this.Col1B5.Text = "B5";
            this.Col1B5.Width = 30;
            // 
            // Col1B6
            // 
            this.Col1B6.Text = "B6";
            this.Col1B6.Width = 30;
            // 
            // Col1B7
            // 
            this.Col1B7.Text = "B7";
            this.Col1B7.Width = 30;
            // 
            // Col1B8
            // 
            this.Col1B8.Text = "B8";
            this.Col1B8.Width = 30;
            // 
            // Col1Des
            // 
            this.Col1Des.Text = "Description";
            this.Col1Des.Width = 93;
            // 
            // LvViewtariff2
            // 
            this.LvViewtariff2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.LvViewtariff2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Col2Block,
            this.Col2B1,
            this.Col2B2,
            this.Col2B3,
            this.Col2B4,
            this.Col2B5,
            this.Col2B6,
            this.Col2B7,
            this.Col2B8,
            this.Col2Des});
            this.LvViewtariff2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LvViewtariff2.Font = new System.Drawing.Font("Courier New", 8F);
            this.LvViewtariff2.GridLines = true;
            this.LvViewtariff2.Location = new System.Drawing.Point(0, 0);
            this.LvViewtariff2.Name = "LvViewtariff2";
            this.LvViewtariff2.Size = new System.Drawing.Size(402, 402);
            this.LvViewtariff2.TabIndex = 1;
            this.LvViewtariff2.UseCompatibleStateImageBehavior = false;
            this.LvViewtariff2.View = System.Windows.Forms.View.Details;
            // 
            // Col2Block
            // 
            this.Col2Block.Text = "Block";
            this.Col2Block.Width = 50;
            // 
            // Col2B1
            // 
            this.Col2B1.Text = "B1";
            this.Col2B1.Width = 30;
            // 
            // Col2B2
            // 
            this.Col2B2.Text = "B2";
            this.Col2B2.Width = 30;
            // 
            // Col2B3
            // 
            this.Col2B3.Text = "B3";
            this.Col2B3.Width = 30;
            // 
            // Col2B4
            // 
            this.Col2B4.Text = "B4";
            this.Col2B4.Width = 30;
            // 
            // Col2B5
            // 
            this.Col2B5.Text = "B5";
            this.Col2B5.Width = 30;
            // 
            // Col2B6
            // 
            this.Col2B6.Text = "B6";
            this.Col2B6.Width = 30;
            // 
            // Col2B7
            // 
            this.Col2B7.Text = "B7";
            this.Col2B7.Width = 30;
            // 
            // Col2B8
            // 
            this.Col2B8.Text = "B8";
            this.Col2B8.Width = 30;
            // 
            // Col2Des
            // 
            this.Col2Des.Text = "Description";
            this.Col2Des.Width = 95;
            // 
            // OpenTariff1
            // 
            this.OpenTariff1.FileName = "openFileDialog1";
            // 
            // OpenTariff2
            // 
            this.OpenTariff2.FileName = "openFileDialog2";
            // 
            // FrmViewTariff
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(817, 444);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "FrmViewTariff";
            this.Text = "View Tariff";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmViewTariff_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openTariff1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openTariff2ToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView LvViewtariff1;
        private System.Windows.Forms.ListView LvViewtariff2;
        private System.Windows.Forms.ColumnHeader Col1B1;
        private System.Windows.Forms.ColumnHeader Col1B2;
        private System.Windows.Forms.ColumnHeader Col1B3;
        private System.Windows.Forms.ColumnHeader Col1B4;
        private System.Windows.Forms.ColumnHeader Col1B5;
        private System.Windows.Forms.ColumnHeader Col1B6;
        private System.Windows.Forms.ColumnHeader Col1B7;
        private System.Windows.Forms.ColumnHeader Col1B8;
        private System.Windows.Forms.ColumnHeader Col1Des;
        private System.Windows.Forms.ColumnHeader Col2B1;
        private System.Windows.Forms.ColumnHeader Col2B2;
        private System.Windows.Forms.ColumnHeader Col2B3;
        private System.Windows.Forms.ColumnHeader Col2B4;
        private System.Windows.Forms.ColumnHeader Col2B5;
        private System.Windows.Forms.ColumnHeader Col2B6;
        private System.Windows.Forms.ColumnHeader Col2B7;
        private System.Windows.Forms.ColumnHeader Col2B8;
        private System.Windows.Forms.ColumnHeader Col2Des;
        private System.Windows.Forms.OpenFileDialog OpenTariff1;
        private System.Windows.Forms.OpenFileDialog OpenTariff2;
        private System.Windows.Forms.ColumnHeader Col1Block;
        private System.Windows.Forms.ColumnHeader Col2Block;
        private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compareToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    }
}
