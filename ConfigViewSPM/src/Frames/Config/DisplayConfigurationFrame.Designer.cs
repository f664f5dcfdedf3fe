namespace ConfigViewSPM.Frames.Config
{
    partial class DisplayConfigurationFrame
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Auto");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Manual");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Favourite");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayConfigurationFrame));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.downBtn = new System.Windows.Forms.Button();
            this.upBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.removeSelectedBtn = new System.Windows.Forms.Button();
            this.addAllBtn = new System.Windows.Forms.Button();
            this.addFavouriteBtn = new System.Windows.Forms.Button();
            this.addManualBtn = new System.Windows.Forms.Button();
            this.addAutoBtn = new System.Windows.Forms.Button();
            this.readingErrorMessageLbl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.firstDisplayRbn = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.favouriteCountlabel = new System.Windows.Forms.Label();
            this.manualCountlabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.autoLbl = new System.Windows.Forms.Label();
            this.manualLbl = new System.Windows.Forms.Label();
            this.favouriteLbl = new System.Windows.Forms.Label();
            this.totalLbl = new System.Windows.Forms.Label();
            this.autoCountLbl = new System.Windows.Forms.Label();
            this.manualCountLbl = new System.Windows.Forms.Label();
            this.favouriteCountLbl = new System.Windows.Forms.Label();
            this.totalCountLbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.autoCountlabel = new System.Windows.Forms.Label();
            this.totalSuppCountLbl = new System.Windows.Forms.Label();
            this.nextDisplayRbn = new System.Windows.Forms.RadioButton();
            this.displayScrollingLbl = new System.Windows.Forms.Label();
            this.displayOnAutoTimeoutPeriodCbo = new System.Windows.Forms.ComboBox();
            this.displayOffTimeoutPeriodCbo = new System.Windows.Forms.ComboBox();
            this.displayOnTimeoutPeriodCbo = new System.Windows.Forms.ComboBox();
            this.displayOffTimeoutPeriodLbl = new System.Windows.Forms.Label();
            this.displayOnAutoTimeoutPeriodLbl = new System.Windows.Forms.Label();
            this.displayOnTimeoutPeriodLbl = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.selectedDisplaysMtw = new Evnevio.Components.Common.MultiSelectTreeView(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.availableDisplaysTvw = new Evnevio.Components.Common.MultiSelectTreeView(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(7420, 4);
            this.applyBtn.Size = new System.Drawing.Size(110, 23);
            this.applyBtn.Text = "&Apply";
            this.toolTip.SetToolTip(this.applyBtn, "Write the configuration to the meter");
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Location = new System.Drawing.Point(0, 615);
            this.bottomPanel.Size = new System.Drawing.Size(750, 41);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Enabled = false;
            this.readBtn.Location = new System.Drawing.Point(7270, 4);
            this.readBtn.Size = new System.Drawing.Size(111, 23);
            this.readBtn.Text = "&Read configuration";
            this.toolTip.SetToolTip(this.readBtn, "Read configuration from the meter");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Controls.Add(this.groupBox2);
            this.contentPanel.Controls.Add(this.groupBox1);
            this.contentPanel.Controls.Add(this.readingErrorMessageLbl);
            this.contentPanel.Size = new System.Drawing.Size(750, 632);
            // 
            // downBtn
            // 
            this.downBtn.Enabled = false;
            this.downBtn.Image = ((System.Drawing.Image)(resources.GetObject("downBtn.Image")));
            this.downBtn.Location = new System.Drawing.Point(345, 288);
            this.downBtn.Name = "downBtn";
            this.downBtn.Size = new System.Drawing.Size(45, 38);
            this.downBtn.TabIndex = 8;
            this.downBtn.Text = "Down";
            this.downBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.toolTip.SetToolTip(this.downBtn, "Move the selected display down one position in the selected display list.");
            this.downBtn.UseVisualStyleBackColor = true;
            this.downBtn.Click += new System.EventHandler(this.upDownBtn_Click);
            // 
            // upBtn
            // 
            this.upBtn.Enabled = false;
            this.upBtn.Image = ((System.Drawing.Image)(resources.GetObject("upBtn.Image")));
            this.upBtn.Location = new System.Drawing.Point(345, 241);
            this.upBtn.Name = "upBtn";
            this.upBtn.Size = new System.Drawing.Size(45, 38);
            this.upBtn.TabIndex = 7;
            this.upBtn.Text = "Up";
            this.upBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTip.SetToolTip(this.upBtn, "Move the selected display up one position in the selected display list.");
            this.upBtn.UseVisualStyleBackColor = true;
            this.upBtn.Click += new System.EventHandler(this.upDownBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(92, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 4;
            this.nextBtn.Text = "&Next";
            this.toolTip.SetToolTip(this.nextBtn, "Move to the next section");
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(11, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 3;
            this.previousBtn.Text = "&Previous";
            this.toolTip.SetToolTip(this.previousBtn, "Move to the previous section");
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // removeSelectedBtn
            // 
            this.removeSelectedBtn.Enabled = false;
            this.removeSelectedBtn.Location = new System.Drawing.Point(315, 167);
            this.removeSelectedBtn.Name = "removeSelectedBtn";
            this.removeSelectedBtn.Size = new System.Drawing.Size(100, 35);
            this.removeSelectedBtn.TabIndex = 6;
            this.removeSelectedBtn.Text = "Remove Selected Display";
            this.toolTip.SetToolTip(this.removeSelectedBtn, "Removes the display from the selected list to the available list");
            this.removeSelectedBtn.UseVisualStyleBackColor = true;
            this.removeSelectedBtn.Click += new System.EventHandler(this.removeSelectedBtn_Click);
            // 
            // addAllBtn
            // 
            this.addAllBtn.Location = new System.Drawing.Point(315, 124);
            this.addAllBtn.Name = "addAllBtn";
            this.addAllBtn.Size = new System.Drawing.Size(100, 23);
            this.addAllBtn.TabIndex = 4;
            this.addAllBtn.Text = "Add to All";
            this.toolTip.SetToolTip(this.addAllBtn, "Adds the selected display page to all the three display lists");
            this.addAllBtn.UseVisualStyleBackColor = true;
            this.addAllBtn.Click += new System.EventHandler(this.addAllBtn_Click);
            // 
            // addFavouriteBtn
            // 
            this.addFavouriteBtn.Location = new System.Drawing.Point(315, 95);
            this.addFavouriteBtn.Name = "addFavouriteBtn";
            this.addFavouriteBtn.Size = new System.Drawing.Size(100, 23);
            this.addFavouriteBtn.TabIndex = 3;
            this.addFavouriteBtn.Text = "Add to Favourite";
            this.toolTip.SetToolTip(this.addFavouriteBtn, "Adds the selected display page to the favourite display list");
            this.addFavouriteBtn.UseVisualStyleBackColor = true;
            this.addFavouriteBtn.Click += new System.EventHandler(this.addFavouriteBtn_Click);
            // 
            // addManualBtn
            // 
            this.addManualBtn.Location = new System.Drawing.Point(315, 66);
            this.addManualBtn.Name = "addManualBtn";
            this.addManualBtn.Size = new System.Drawing.Size(100, 23);
            this.addManualBtn.TabIndex = 2;
            this.addManualBtn.Text = "Add to Manual";
            this.toolTip.SetToolTip(this.addManualBtn, "Adds the selected display page to the manual display list");
            this.addManualBtn.UseVisualStyleBackColor = true;
            this.addManualBtn.Click += new System.EventHandler(this.addManualBtn_Click);
            // 
            // addAutoBtn
            // 
            this.addAutoBtn.Location = new System.Drawing.Point(315, 37);
            this.addAutoBtn.Name = "addAutoBtn";
            this.addAutoBtn.Size = new System.Drawing.Size(100, 23);
            this.addAutoBtn.TabIndex = 1;
            this.addAutoBtn.Text = "Add to Auto";
            this.toolTip.SetToolTip(this.addAutoBtn, "Adds the selected display page to the auto display list");
            this.addAutoBtn.UseVisualStyleBackColor = true;
            this.addAutoBtn.Click += new System.EventHandler(this.addAutoBtn_Click);
            // 
            // readingErrorMessageLbl
            // 
            this.readingErrorMessageLbl.BackColor = System.Drawing.Color.Transparent;
            this.readingErrorMessageLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.readingErrorMessageLbl.ChangeRate = -2;
            this.readingErrorMessageLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorMessageLbl.FadingEnabled = true;
            this.readingErrorMessageLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            this.readingErrorMessageLbl.HeightAutoResize = true;
            this.readingErrorMessageLbl.Interval = 16;
            this.readingErrorMessageLbl.Location = new System.Drawing.Point(0, 0);
            this.readingErrorMessageLbl.Name = "readingErrorMessageLbl";
            this.readingErrorMessageLbl.Size = new System.Drawing.Size(750, 16);
            this.readingErrorMessageLbl.TabIndex = 3;
            this.readingErrorMessageLbl.Text = "Error";
            this.readingErrorMessageLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorMessageLbl.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.firstDisplayRbn);
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Controls.Add(this.nextDisplayRbn);
            this.groupBox2.Controls.Add(this.displayScrollingLbl);
            this.groupBox2.Controls.Add(this.displayOnAutoTimeoutPeriodCbo);
            this.groupBox2.Controls.Add(this.displayOffTimeoutPeriodCbo);
            this.groupBox2.Controls.Add(this.displayOnTimeoutPeriodCbo);
            this.groupBox2.Controls.Add(this.displayOffTimeoutPeriodLbl);
            this.groupBox2.Controls.Add(this.displayOnAutoTimeoutPeriodLbl);
            this.groupBox2.Controls.Add(this.displayOnTimeoutPeriodLbl);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 422);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(750, 135);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Diplay Sequence Behaviour";
            // 
            // firstDisplayRbn
            // 
            this.firstDisplayRbn.AutoSize = true;
            this.firstDisplayRbn.Location = new System.Drawing.Point(381, 60);
            this.firstDisplayRbn.Name = "firstDisplayRbn";
            this.firstDisplayRbn.Size = new System.Drawing.Size(163, 17);
            this.firstDisplayRbn.TabIndex = 5;
            this.firstDisplayRbn.Text = "With the first display in the list";
            this.firstDisplayRbn.UseVisualStyleBackColor = true;
            this.firstDisplayRbn.Click += new System.EventHandler(this.availableDisplaysTvw_Click);
            this.firstDisplayRbn.CheckedChanged += new System.EventHandler(this.checkedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.41667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.favouriteCountlabel, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.manualCountlabel, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.autoLbl, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.manualLbl, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.favouriteLbl, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.totalLbl, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.autoCountLbl, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.manualCountLbl, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.favouriteCountLbl, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.totalCountLbl, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.autoCountlabel, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.totalSuppCountLbl, 2, 5);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(551, 15);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.83502F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.83502F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.83502F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.83502F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.83502F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.82492F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(193, 114);
            this.tableLayoutPanel1.TabIndex = 11;
            // 
            // favouriteCountlabel
            // 
            this.favouriteCountlabel.AutoSize = true;
            this.favouriteCountlabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.favouriteCountlabel.Location = new System.Drawing.Point(131, 77);
            this.favouriteCountlabel.Name = "favouriteCountlabel";
            this.favouriteCountlabel.Size = new System.Drawing.Size(58, 18);
            this.favouriteCountlabel.TabIndex = 14;
            this.favouriteCountlabel.Text = "0";
            // 
            // manualCountlabel
            // 
            this.manualCountlabel.AutoSize = true;
            this.manualCountlabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manualCountlabel.Location = new System.Drawing.Point(131, 58);
            this.manualCountlabel.Name = "manualCountlabel";
            this.manualCountlabel.Size = new System.Drawing.Size(58, 18);
            this.manualCountlabel.TabIndex = 13;
            this.manualCountlabel.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Mode";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(64, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 18);
            this.label3.TabIndex = 2;
            this.label3.Text = "Configured";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // autoLbl
            // 
            this.autoLbl.AutoSize = true;
            this.autoLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoLbl.Location = new System.Drawing.Point(4, 39);
            this.autoLbl.Name = "autoLbl";
            this.autoLbl.Size = new System.Drawing.Size(53, 18);
            this.autoLbl.TabIndex = 3;
            this.autoLbl.Text = "Auto";
            this.autoLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // manualLbl
            // 
            this.manualLbl.AutoSize = true;
            this.manualLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manualLbl.Location = new System.Drawing.Point(4, 58);
            this.manualLbl.Name = "manualLbl";
            this.manualLbl.Size = new System.Drawing.Size(53, 18);
            this.manualLbl.TabIndex = 4;
            this.manualLbl.Text = "Manual";
            this.manualLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // favouriteLbl
            // 
            this.favouriteLbl.AutoSize = true;
            this.favouriteLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.favouriteLbl.Location = new System.Drawing.Point(4, 77);
            this.favouriteLbl.Name = "favouriteLbl";
            this.favouriteLbl.Size = new System.Drawing.Size(53, 18);
            this.favouriteLbl.TabIndex = 5;
            this.favouriteLbl.Text = "Favourite";
            this.favouriteLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // totalLbl
            // 
            this.totalLbl.AutoSize = true;
            this.totalLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalLbl.Location = new System.Drawing.Point(4, 96);
            this.totalLbl.Name = "totalLbl";
            this.totalLbl.Size = new System.Drawing.Size(53, 17);
            this.totalLbl.TabIndex = 6;
            this.totalLbl.Text = "Total";
            this.totalLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // autoCountLbl
            // 
            this.autoCountLbl.AutoSize = true;
            this.autoCountLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoCountLbl.Location = new System.Drawing.Point(64, 39);
            this.autoCountLbl.Name = "autoCountLbl";
            this.autoCountLbl.Size = new System.Drawing.Size(60, 18);
            this.autoCountLbl.TabIndex = 7;
            this.autoCountLbl.Text = "0";
            this.autoCountLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // manualCountLbl
            // 
            this.manualCountLbl.AutoSize = true;
            this.manualCountLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manualCountLbl.Location = new System.Drawing.Point(64, 58);
            this.manualCountLbl.Name = "manualCountLbl";
            this.manualCountLbl.Size = new System.Drawing.Size(60, 18);
            this.manualCountLbl.TabIndex = 8;
            this.manualCountLbl.Text = "0";
            this.manualCountLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // favouriteCountLbl
            // 
            this.favouriteCountLbl.AutoSize = true;
            this.favouriteCountLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.favouriteCountLbl.Location = new System.Drawing.Point(64, 77);
            this.favouriteCountLbl.Name = "favouriteCountLbl";
            this.favouriteCountLbl.Size = new System.Drawing.Size(60, 18);
            this.favouriteCountLbl.TabIndex = 9;
            this.favouriteCountLbl.Text = "0";
            this.favouriteCountLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // totalCountLbl
            // 
            this.totalCountLbl.AutoSize = true;
            this.totalCountLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalCountLbl.Location = new System.Drawing.Point(64, 96);
            this.totalCountLbl.Name = "totalCountLbl";
            this.totalCountLbl.Size = new System.Drawing.Size(60, 17);
            this.totalCountLbl.TabIndex = 10;
            this.totalCountLbl.Text = "0";
            this.totalCountLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Display Summary";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(131, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 18);
            this.label4.TabIndex = 11;
            this.label4.Text = "Supported";
            // 
            // autoCountlabel
            // 
            this.autoCountlabel.AutoSize = true;
            this.autoCountlabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoCountlabel.Location = new System.Drawing.Point(131, 39);
            this.autoCountlabel.Name = "autoCountlabel";
            this.autoCountlabel.Size = new System.Drawing.Size(58, 18);
            this.autoCountlabel.TabIndex = 12;
            this.autoCountlabel.Text = "0";
            // 
            // totalSuppCountLbl
            // 
            this.totalSuppCountLbl.AutoSize = true;
            this.totalSuppCountLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalSuppCountLbl.Location = new System.Drawing.Point(131, 96);
            this.totalSuppCountLbl.Name = "totalSuppCountLbl";
            this.totalSuppCountLbl.Size = new System.Drawing.Size(58, 17);
            this.totalSuppCountLbl.TabIndex = 15;
            this.totalSuppCountLbl.Text = "0";
            // 
            // nextDisplayRbn
            // 
            this.nextDisplayRbn.AutoSize = true;
            this.nextDisplayRbn.Checked = true;
            this.nextDisplayRbn.Location = new System.Drawing.Point(381, 37);
            this.nextDisplayRbn.Name = "nextDisplayRbn";
            this.nextDisplayRbn.Size = new System.Drawing.Size(167, 17);
            this.nextDisplayRbn.TabIndex = 4;
            this.nextDisplayRbn.TabStop = true;
            this.nextDisplayRbn.Text = "With the next display in the list";
            this.nextDisplayRbn.UseVisualStyleBackColor = true;
            this.nextDisplayRbn.Click += new System.EventHandler(this.availableDisplaysTvw_Click);
            this.nextDisplayRbn.CheckedChanged += new System.EventHandler(this.checkedChanged);
            // 
            // displayScrollingLbl
            // 
            this.displayScrollingLbl.AutoSize = true;
            this.displayScrollingLbl.Location = new System.Drawing.Point(381, 21);
            this.displayScrollingLbl.Name = "displayScrollingLbl";
            this.displayScrollingLbl.Size = new System.Drawing.Size(87, 13);
            this.displayScrollingLbl.TabIndex = 6;
            this.displayScrollingLbl.Text = "Display Scrolling:";
            // 
            // displayOnAutoTimeoutPeriodCbo
            // 
            this.displayOnAutoTimeoutPeriodCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.displayOnAutoTimeoutPeriodCbo.FormattingEnabled = true;
            this.displayOnAutoTimeoutPeriodCbo.Location = new System.Drawing.Point(319, 92);
            this.displayOnAutoTimeoutPeriodCbo.Name = "displayOnAutoTimeoutPeriodCbo";
            this.displayOnAutoTimeoutPeriodCbo.Size = new System.Drawing.Size(56, 21);
            this.displayOnAutoTimeoutPeriodCbo.TabIndex = 3;
            this.displayOnAutoTimeoutPeriodCbo.SelectedIndexChanged += new System.EventHandler(this.selectedIndexChanged);
            this.displayOnAutoTimeoutPeriodCbo.Click += new System.EventHandler(this.availableDisplaysTvw_Click);
            // 
            // displayOffTimeoutPeriodCbo
            // 
            this.displayOffTimeoutPeriodCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.displayOffTimeoutPeriodCbo.FormattingEnabled = true;
            this.displayOffTimeoutPeriodCbo.Location = new System.Drawing.Point(319, 55);
            this.displayOffTimeoutPeriodCbo.Name = "displayOffTimeoutPeriodCbo";
            this.displayOffTimeoutPeriodCbo.Size = new System.Drawing.Size(56, 21);
            this.displayOffTimeoutPeriodCbo.TabIndex = 2;
            this.displayOffTimeoutPeriodCbo.SelectedIndexChanged += new System.EventHandler(this.selectedIndexChanged);
            this.displayOffTimeoutPeriodCbo.Click += new System.EventHandler(this.availableDisplaysTvw_Click);
            // 
            // displayOnTimeoutPeriodCbo
            // 
            this.displayOnTimeoutPeriodCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.displayOnTimeoutPeriodCbo.FormattingEnabled = true;
            this.displayOnTimeoutPeriodCbo.Location = new System.Drawing.Point(319, 19);
            this.displayOnTimeoutPeriodCbo.Name = "displayOnTimeoutPeriodCbo";
            this.displayOnTimeoutPeriodCbo.Size = new System.Drawing.Size(56, 21);
            this.displayOnTimeoutPeriodCbo.TabIndex = 1;
            this.displayOnTimeoutPeriodCbo.SelectedIndexChanged += new System.EventHandler(this.selectedIndexChanged);
            this.displayOnTimeoutPeriodCbo.Click += new System.EventHandler(this.availableDisplaysTvw_Click);
            // 
            // displayOffTimeoutPeriodLbl
            // 
            this.displayOffTimeoutPeriodLbl.AutoSize = true;
            this.displayOffTimeoutPeriodLbl.Location = new System.Drawing.Point(8, 58);
            this.displayOffTimeoutPeriodLbl.Name = "displayOffTimeoutPeriodLbl";
            this.displayOffTimeoutPeriodLbl.Size = new System.Drawing.Size(221, 13);
            this.displayOffTimeoutPeriodLbl.TabIndex = 2;
            this.displayOffTimeoutPeriodLbl.Text = "Time out between two auto cycles (seconds):";
            // 
            // displayOnAutoTimeoutPeriodLbl
            // 
            this.displayOnAutoTimeoutPeriodLbl.AutoSize = true;
            this.displayOnAutoTimeoutPeriodLbl.Location = new System.Drawing.Point(8, 95);
            this.displayOnAutoTimeoutPeriodLbl.Name = "displayOnAutoTimeoutPeriodLbl";
            this.displayOnAutoTimeoutPeriodLbl.Size = new System.Drawing.Size(226, 13);
            this.displayOnAutoTimeoutPeriodLbl.TabIndex = 4;
            this.displayOnAutoTimeoutPeriodLbl.Text = "Display persistent time in auto cycle (seconds):";
            // 
            // displayOnTimeoutPeriodLbl
            // 
            this.displayOnTimeoutPeriodLbl.AutoSize = true;
            this.displayOnTimeoutPeriodLbl.Location = new System.Drawing.Point(8, 22);
            this.displayOnTimeoutPeriodLbl.Name = "displayOnTimeoutPeriodLbl";
            this.displayOnTimeoutPeriodLbl.Size = new System.Drawing.Size(313, 13);
            this.displayOnTimeoutPeriodLbl.TabIndex = 0;
            this.displayOnTimeoutPeriodLbl.Text = "Switching of display from manual to resume auto cycle (seconds):";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.downBtn);
            this.groupBox1.Controls.Add(this.upBtn);
            this.groupBox1.Controls.Add(this.removeSelectedBtn);
            this.groupBox1.Controls.Add(this.addAllBtn);
            this.groupBox1.Controls.Add(this.addFavouriteBtn);
            this.groupBox1.Controls.Add(this.addManualBtn);
            this.groupBox1.Controls.Add(this.addAutoBtn);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(750, 406);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Display Page Selection";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.selectedDisplaysMtw);
            this.groupBox4.Location = new System.Drawing.Point(421, 16);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(326, 387);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Selected Display Pages";
            // 
            // selectedDisplaysMtw
            // 
            this.selectedDisplaysMtw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedDisplaysMtw.HideSelection = false;
            this.selectedDisplaysMtw.Location = new System.Drawing.Point(3, 16);
            this.selectedDisplaysMtw.Name = "selectedDisplaysMtw";
            treeNode1.Name = "autoNode";
            treeNode1.Text = "Auto";
            treeNode2.Name = "manualNode";
            treeNode2.Text = "Manual";
            treeNode3.Name = "favouriteNode";
            treeNode3.Text = "Favourite";
            this.selectedDisplaysMtw.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            this.selectedDisplaysMtw.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("selectedDisplaysMtw.SelectedNodes")));
            this.selectedDisplaysMtw.Size = new System.Drawing.Size(320, 368);
            this.selectedDisplaysMtw.TabIndex = 12;
            this.selectedDisplaysMtw.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.selectedDisplaysMtw_AfterSelect);
            this.selectedDisplaysMtw.SelectedNodesChanged += new Evnevio.Components.Common.MultiSelectTreeView.SelectedNodesChangedEventHandler(this.selectedDisplaysMtw_SelectedNodesChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.availableDisplaysTvw);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.Location = new System.Drawing.Point(3, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(306, 387);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Available Display Pages";
            // 
            // availableDisplaysTvw
            // 
            this.availableDisplaysTvw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.availableDisplaysTvw.HideSelection = false;
            this.availableDisplaysTvw.Location = new System.Drawing.Point(3, 16);
            this.availableDisplaysTvw.Name = "availableDisplaysTvw";
            this.availableDisplaysTvw.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("availableDisplaysTvw.SelectedNodes")));
            this.availableDisplaysTvw.Size = new System.Drawing.Size(300, 368);
            this.availableDisplaysTvw.TabIndex = 0;
            this.availableDisplaysTvw.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.availableDisplaysTvw_AfterSelect);
            this.availableDisplaysTvw.Click += new System.EventHandler(this.availableDisplaysTvw_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.label5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 557);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(750, 35);
            this.panel1.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(2, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(717, 28);
            this.label5.TabIndex = 0;
            this.label5.Text = resources.GetString("label5.Text");
            // 
            // DisplayConfigurationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Display";
            this.MinimumSize = new System.Drawing.Size(750, 630);
            this.Name = "DisplayConfigurationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ConfigViewSPM.Properties.Resources.Configuration_Child;
            this.Size = new System.Drawing.Size(750, 656);
            this.Load += new System.EventHandler(this.DisplayConfigurationFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.DisplayConfigurationFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton firstDisplayRbn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label favouriteCountlabel;
        private System.Windows.Forms.Label manualCountlabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label autoLbl;
        private System.Windows.Forms.Label manualLbl;
        private System.Windows.Forms.Label favouriteLbl;
        private System.Windows.Forms.Label totalLbl;
        private System.Windows.Forms.Label autoCountLbl;
        private System.Windows.Forms.Label manualCountLbl;
        private System.Windows.Forms.Label favouriteCountLbl;
        private System.Windows.Forms.Label totalCountLbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label autoCountlabel;
        private System.Windows.Forms.Label totalSuppCountLbl;
        private System.Windows.Forms.RadioButton nextDisplayRbn;
        private System.Windows.Forms.Label displayScrollingLbl;
        private System.Windows.Forms.ComboBox displayOnAutoTimeoutPeriodCbo;
        private System.Windows.Forms.ComboBox displayOffTimeoutPeriodCbo;
        private System.Windows.Forms.ComboBox displayOnTimeoutPeriodCbo;
        private System.Windows.Forms.Label displayOffTimeoutPeriodLbl;
        private System.Windows.Forms.Label displayOnAutoTimeoutPeriodLbl;
        private System.Windows.Forms.Label displayOnTimeoutPeriodLbl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private Evnevio.Components.Common.MultiSelectTreeView selectedDisplaysMtw;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button downBtn;
        private System.Windows.Forms.Button upBtn;
        private System.Windows.Forms.Button removeSelectedBtn;
        private System.Windows.Forms.Button addAllBtn;
        private System.Windows.Forms.Button addFavouriteBtn;
        private System.Windows.Forms.Button addManualBtn;
        private System.Windows.Forms.Button addAutoBtn;
        private Evnevio.Components.Common.FadingLabel readingErrorMessageLbl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private Evnevio.Components.Common.MultiSelectTreeView availableDisplaysTvw;
    }
}
