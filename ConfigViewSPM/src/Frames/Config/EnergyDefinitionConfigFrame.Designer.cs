namespace ConfigViewSPM.Frames.Config
{
    partial class EnergyDefinitionConfigFrame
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnergyDefinitionConfigFrame));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.removeBtn = new System.Windows.Forms.Button();
            this.addBtn = new System.Windows.Forms.Button();
            this.upBtn = new System.Windows.Forms.Button();
            this.downBtn = new System.Windows.Forms.Button();
            this.readingErrorMessageLbl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.energyQuadrantInfoGbx = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.energyInformationLbl = new System.Windows.Forms.Label();
            this.kWGeneratedLbl = new System.Windows.Forms.Label();
            this.kVArConsumedLbl = new System.Windows.Forms.Label();
            this.kVArGeneratedLbl = new System.Windows.Forms.Label();
            this.kWConsumedLbl = new System.Windows.Forms.Label();
            this.quad3Lbl = new System.Windows.Forms.Label();
            this.quad2Lbl = new System.Windows.Forms.Label();
            this.quad1Lbl = new System.Windows.Forms.Label();
            this.quad4Lbl = new System.Windows.Forms.Label();
            this.energySelectionGbx = new System.Windows.Forms.GroupBox();
            this.grpBxEnergyRegisterChannels = new System.Windows.Forms.GroupBox();
            this.grpBxReactiveEnergy = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rdBtnSet2 = new System.Windows.Forms.RadioButton();
            this.lstBxSet1 = new System.Windows.Forms.ListBox();
            this.rdBtnSet1 = new System.Windows.Forms.RadioButton();
            this.lstBxSet2 = new System.Windows.Forms.ListBox();
            this.lstBxAbsoluteReactive = new System.Windows.Forms.ListBox();
            this.grpBxApparentEnergy = new System.Windows.Forms.GroupBox();
            this.lstBxApparentEnergy = new System.Windows.Forms.ListBox();
            this.grpBxActiveEnergy = new System.Windows.Forms.GroupBox();
            this.lstBxActiveEnergy = new System.Windows.Forms.ListBox();
            this.selectedEnergies = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.selectedEnergiesLvw = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.energyQuadrantInfoGbx.SuspendLayout();
            this.energySelectionGbx.SuspendLayout();
            this.grpBxEnergyRegisterChannels.SuspendLayout();
            this.grpBxReactiveEnergy.SuspendLayout();
            this.grpBxApparentEnergy.SuspendLayout();
            this.grpBxActiveEnergy.SuspendLayout();
            this.selectedEnergies.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(1776, 6);
            this.applyBtn.Size = new System.Drawing.Size(110, 23);
            this.applyBtn.Text = "&Apply";
            this.toolTip.SetToolTip(this.applyBtn, "Write the configuration to the meter");
            // 
            // bottomPanel
            // 
            this.bottomPanel.AutoScroll = true;
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Location = new System.Drawing.Point(0, 609);
            this.bottomPanel.Size = new System.Drawing.Size(625, 41);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Enabled = false;
            this.readBtn.Location = new System.Drawing.Point(1626, 6);
            this.readBtn.Size = new System.Drawing.Size(111, 23);
            this.readBtn.Text = "&Read configuration";
            this.toolTip.SetToolTip(this.readBtn, "Read configuration from the meter");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.energyQuadrantInfoGbx);
            this.contentPanel.Controls.Add(this.energySelectionGbx);
            this.contentPanel.Controls.Add(this.readingErrorMessageLbl);
            this.contentPanel.Size = new System.Drawing.Size(625, 626);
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
            // removeBtn
            // 
            this.removeBtn.Image = ((System.Drawing.Image)(resources.GetObject("removeBtn.Image")));
            this.removeBtn.Location = new System.Drawing.Point(249, 228);
            this.removeBtn.Name = "removeBtn";
            this.removeBtn.Size = new System.Drawing.Size(45, 23);
            this.removeBtn.TabIndex = 3;
            this.toolTip.SetToolTip(this.removeBtn, "Press to remove the energy channels from the selected list");
            this.removeBtn.UseVisualStyleBackColor = true;
            this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
            // 
            // addBtn
            // 
            this.addBtn.Image = ((System.Drawing.Image)(resources.GetObject("addBtn.Image")));
            this.addBtn.Location = new System.Drawing.Point(249, 199);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(45, 23);
            this.addBtn.TabIndex = 1;
            this.toolTip.SetToolTip(this.addBtn, "Press to select the energy channels ");
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // upBtn
            // 
            this.upBtn.Enabled = false;
            this.upBtn.Image = ((System.Drawing.Image)(resources.GetObject("upBtn.Image")));
            this.upBtn.Location = new System.Drawing.Point(2, 159);
            this.upBtn.Name = "upBtn";
            this.upBtn.Size = new System.Drawing.Size(31, 38);
            this.upBtn.TabIndex = 0;
            this.upBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTip.SetToolTip(this.upBtn, "Press to move the selected energy one position up");
            this.upBtn.UseVisualStyleBackColor = true;
            this.upBtn.Click += new System.EventHandler(this.upDownBtn_Click);
            // 
            // downBtn
            // 
            this.downBtn.Enabled = false;
            this.downBtn.Image = ((System.Drawing.Image)(resources.GetObject("downBtn.Image")));
            this.downBtn.Location = new System.Drawing.Point(2, 206);
            this.downBtn.Name = "downBtn";
            this.downBtn.Size = new System.Drawing.Size(31, 38);
            this.downBtn.TabIndex = 1;
            this.downBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.toolTip.SetToolTip(this.downBtn, "Press to move the selected energy one position down");
            this.downBtn.UseVisualStyleBackColor = true;
            this.downBtn.Click += new System.EventHandler(this.upDownBtn_Click);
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
            this.readingErrorMessageLbl.Size = new System.Drawing.Size(625, 16);
            this.readingErrorMessageLbl.TabIndex = 4;
            this.readingErrorMessageLbl.Text = "Reading Supply Error";
            this.readingErrorMessageLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorMessageLbl.Visible = false;
            // 
            // energyQuadrantInfoGbx
            // 
            this.energyQuadrantInfoGbx.AutoSize = true;
            this.energyQuadrantInfoGbx.Controls.Add(this.label4);
            this.energyQuadrantInfoGbx.Controls.Add(this.panel2);
            this.energyQuadrantInfoGbx.Controls.Add(this.energyInformationLbl);
            this.energyQuadrantInfoGbx.Controls.Add(this.kWGeneratedLbl);
            this.energyQuadrantInfoGbx.Controls.Add(this.kVArConsumedLbl);
            this.energyQuadrantInfoGbx.Controls.Add(this.kVArGeneratedLbl);
            this.energyQuadrantInfoGbx.Controls.Add(this.kWConsumedLbl);
            this.energyQuadrantInfoGbx.Controls.Add(this.quad3Lbl);
            this.energyQuadrantInfoGbx.Controls.Add(this.quad2Lbl);
            this.energyQuadrantInfoGbx.Controls.Add(this.quad1Lbl);
            this.energyQuadrantInfoGbx.Controls.Add(this.quad4Lbl);
            this.energyQuadrantInfoGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.energyQuadrantInfoGbx.Location = new System.Drawing.Point(0, 449);
            this.energyQuadrantInfoGbx.Name = "energyQuadrantInfoGbx";
            this.energyQuadrantInfoGbx.Size = new System.Drawing.Size(625, 149);
            this.energyQuadrantInfoGbx.TabIndex = 5;
            this.energyQuadrantInfoGbx.TabStop = false;
            this.energyQuadrantInfoGbx.Text = "Energy Quadrant Information";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(150, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 13);
            this.label4.TabIndex = 38;
            this.label4.Text = "V";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Red;
            this.panel2.Location = new System.Drawing.Point(147, 35);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(3, 80);
            this.panel2.TabIndex = 36;
            // 
            // energyInformationLbl
            // 
            this.energyInformationLbl.BackColor = System.Drawing.Color.Transparent;
            this.energyInformationLbl.Location = new System.Drawing.Point(323, 54);
            this.energyInformationLbl.Name = "energyInformationLbl";
            this.energyInformationLbl.Size = new System.Drawing.Size(296, 36);
            this.energyInformationLbl.TabIndex = 35;
            // 
            // kWGeneratedLbl
            // 
            this.kWGeneratedLbl.AutoSize = true;
            this.kWGeneratedLbl.BackColor = System.Drawing.Color.Transparent;
            this.kWGeneratedLbl.Location = new System.Drawing.Point(113, 120);
            this.kWGeneratedLbl.Name = "kWGeneratedLbl";
            this.kWGeneratedLbl.Size = new System.Drawing.Size(77, 13);
            this.kWGeneratedLbl.TabIndex = 34;
            this.kWGeneratedLbl.Text = "kW Generated";
            // 
            // kVArConsumedLbl
            // 
            this.kVArConsumedLbl.AutoSize = true;
            this.kVArConsumedLbl.BackColor = System.Drawing.Color.Transparent;
            this.kVArConsumedLbl.Location = new System.Drawing.Point(209, 65);
            this.kVArConsumedLbl.Name = "kVArConsumedLbl";
            this.kVArConsumedLbl.Size = new System.Drawing.Size(83, 13);
            this.kVArConsumedLbl.TabIndex = 33;
            this.kVArConsumedLbl.Text = "kVAr Consumed";
            // 
            // kVArGeneratedLbl
            // 
            this.kVArGeneratedLbl.AutoSize = true;
            this.kVArGeneratedLbl.BackColor = System.Drawing.Color.Transparent;
            this.kVArGeneratedLbl.Location = new System.Drawing.Point(6, 65);
            this.kVArGeneratedLbl.Name = "kVArGeneratedLbl";
            this.kVArGeneratedLbl.Size = new System.Drawing.Size(83, 13);
            this.kVArGeneratedLbl.TabIndex = 32;
            this.kVArGeneratedLbl.Text = "kVAr Generated";
            // 
            // kWConsumedLbl
            // 
            this.kWConsumedLbl.AutoSize = true;
            this.kWConsumedLbl.BackColor = System.Drawing.Color.Transparent;
            this.kWConsumedLbl.Location = new System.Drawing.Point(113, 16);
            this.kWConsumedLbl.Name = "kWConsumedLbl";
            this.kWConsumedLbl.Size = new System.Drawing.Size(77, 13);
            this.kWConsumedLbl.TabIndex = 31;
            this.kWConsumedLbl.Text = "kW Consumed";
            // 
            // quad3Lbl
            // 
            this.quad3Lbl.AutoSize = true;
            this.quad3Lbl.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.quad3Lbl.Location = new System.Drawing.Point(95, 81);
            this.quad3Lbl.Name = "quad3Lbl";
            this.quad3Lbl.Size = new System.Drawing.Size(49, 26);
            this.quad3Lbl.TabIndex = 29;
            this.quad3Lbl.Text = "Lag  \r\n            3";
            // 
            // quad2Lbl
            // 
            this.quad2Lbl.AutoSize = true;
            this.quad2Lbl.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.quad2Lbl.Location = new System.Drawing.Point(154, 81);
            this.quad2Lbl.Name = "quad2Lbl";
            this.quad2Lbl.Size = new System.Drawing.Size(49, 26);
            this.quad2Lbl.TabIndex = 28;
            this.quad2Lbl.Text = "Lead  \r\n            2";
            // 
            // quad1Lbl
            // 
            this.quad1Lbl.AutoSize = true;
            this.quad1Lbl.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.quad1Lbl.Location = new System.Drawing.Point(154, 48);
            this.quad1Lbl.Name = "quad1Lbl";
            this.quad1Lbl.Size = new System.Drawing.Size(49, 26);
            this.quad1Lbl.TabIndex = 27;
            this.quad1Lbl.Text = "Lag  \r\n            1";
            // 
            // quad4Lbl
            // 
            this.quad4Lbl.AutoSize = true;
            this.quad4Lbl.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.quad4Lbl.Location = new System.Drawing.Point(95, 47);
            this.quad4Lbl.Name = "quad4Lbl";
            this.quad4Lbl.Size = new System.Drawing.Size(49, 26);
            this.quad4Lbl.TabIndex = 26;
            this.quad4Lbl.Text = "Lead  \r\n            4";
            // 
            // energySelectionGbx
            // 
            this.energySelectionGbx.Controls.Add(this.addBtn);
            this.energySelectionGbx.Controls.Add(this.removeBtn);
            this.energySelectionGbx.Controls.Add(this.grpBxEnergyRegisterChannels);
            this.energySelectionGbx.Controls.Add(this.selectedEnergies);
            this.energySelectionGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.energySelectionGbx.Location = new System.Drawing.Point(0, 16);
            this.energySelectionGbx.Name = "energySelectionGbx";
            this.energySelectionGbx.Size = new System.Drawing.Size(625, 433);
            this.energySelectionGbx.TabIndex = 0;
            this.energySelectionGbx.TabStop = false;
            // 
            // grpBxEnergyRegisterChannels
            // 
            this.grpBxEnergyRegisterChannels.Controls.Add(this.grpBxReactiveEnergy);
            this.grpBxEnergyRegisterChannels.Controls.Add(this.grpBxApparentEnergy);
            this.grpBxEnergyRegisterChannels.Controls.Add(this.grpBxActiveEnergy);
            this.grpBxEnergyRegisterChannels.Dock = System.Windows.Forms.DockStyle.Left;
            this.grpBxEnergyRegisterChannels.Location = new System.Drawing.Point(3, 16);
            this.grpBxEnergyRegisterChannels.Name = "grpBxEnergyRegisterChannels";
            this.grpBxEnergyRegisterChannels.Size = new System.Drawing.Size(238, 414);
            this.grpBxEnergyRegisterChannels.TabIndex = 0;
            this.grpBxEnergyRegisterChannels.TabStop = false;
            this.grpBxEnergyRegisterChannels.Text = "Supported Energy Registers";
            // 
            // grpBxReactiveEnergy
            // 
            this.grpBxReactiveEnergy.Controls.Add(this.label3);
            this.grpBxReactiveEnergy.Controls.Add(this.label2);
            this.grpBxReactiveEnergy.Controls.Add(this.label1);
            this.grpBxReactiveEnergy.Controls.Add(this.rdBtnSet2);
            this.grpBxReactiveEnergy.Controls.Add(this.lstBxSet1);
            this.grpBxReactiveEnergy.Controls.Add(this.rdBtnSet1);
            this.grpBxReactiveEnergy.Controls.Add(this.lstBxSet2);
            this.grpBxReactiveEnergy.Controls.Add(this.lstBxAbsoluteReactive);
            this.grpBxReactiveEnergy.Location = new System.Drawing.Point(4, 180);
            this.grpBxReactiveEnergy.Name = "grpBxReactiveEnergy";
            this.grpBxReactiveEnergy.Size = new System.Drawing.Size(229, 231);
            this.grpBxReactiveEnergy.TabIndex = 2;
            this.grpBxReactiveEnergy.TabStop = false;
            this.grpBxReactiveEnergy.Text = "Reactive Energies";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label3.Location = new System.Drawing.Point(6, 176);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Set 2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label2.Location = new System.Drawing.Point(7, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Set 1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label1.Location = new System.Drawing.Point(7, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Selective Sets";
            // 
            // rdBtnSet2
            // 
            this.rdBtnSet2.AllowDrop = true;
            this.rdBtnSet2.AutoSize = true;
            this.rdBtnSet2.Location = new System.Drawing.Point(111, 74);
            this.rdBtnSet2.Name = "rdBtnSet2";
            this.rdBtnSet2.Size = new System.Drawing.Size(50, 17);
            this.rdBtnSet2.TabIndex = 2;
            this.rdBtnSet2.TabStop = true;
            this.rdBtnSet2.Text = "Set 2";
            this.rdBtnSet2.UseVisualStyleBackColor = true;
            this.rdBtnSet2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdBtnSet2_MouseClick);
            this.rdBtnSet2.CheckedChanged += new System.EventHandler(this.rdBtnSet_CheckedChanged);
            // 
            // lstBxSet1
            // 
            this.lstBxSet1.FormattingEnabled = true;
            this.lstBxSet1.Location = new System.Drawing.Point(5, 111);
            this.lstBxSet1.Name = "lstBxSet1";
            this.lstBxSet1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBxSet1.Size = new System.Drawing.Size(220, 56);
            this.lstBxSet1.TabIndex = 3;
            this.lstBxSet1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstBxSet1_MouseDoubleClick);
            this.lstBxSet1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstBxSet1_MouseClick_1);
            this.lstBxSet1.SelectedIndexChanged += new System.EventHandler(this.lstBxSet1_SelectedIndexChanged);
            this.lstBxSet1.Leave += new System.EventHandler(this.energiesLbx_Leave);
            this.lstBxSet1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxSet1_KeyDown);
            // 
            // rdBtnSet1
            // 
            this.rdBtnSet1.AutoSize = true;
            this.rdBtnSet1.Checked = true;
            this.rdBtnSet1.Location = new System.Drawing.Point(46, 74);
            this.rdBtnSet1.Name = "rdBtnSet1";
            this.rdBtnSet1.Size = new System.Drawing.Size(50, 17);
            this.rdBtnSet1.TabIndex = 1;
            this.rdBtnSet1.TabStop = true;
            this.rdBtnSet1.Text = "Set 1";
            this.rdBtnSet1.UseVisualStyleBackColor = true;
            this.rdBtnSet1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdBtnSet1_MouseClick);
            this.rdBtnSet1.CheckedChanged += new System.EventHandler(this.rdBtnSet_CheckedChanged);
            // 
            // lstBxSet2
            // 
            this.lstBxSet2.FormattingEnabled = true;
            this.lstBxSet2.Location = new System.Drawing.Point(5, 193);
            this.lstBxSet2.Name = "lstBxSet2";
            this.lstBxSet2.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBxSet2.Size = new System.Drawing.Size(220, 30);
            this.lstBxSet2.TabIndex = 4;
            this.lstBxSet2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstBxSet2_MouseDoubleClick);
            this.lstBxSet2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstBxSet2_MouseClick);
            this.lstBxSet2.SelectedIndexChanged += new System.EventHandler(this.lstBxSet2_SelectedIndexChanged);
            this.lstBxSet2.Leave += new System.EventHandler(this.energiesLbx_Leave);
            this.lstBxSet2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxSet2_KeyDown);
            // 
            // lstBxAbsoluteReactive
            // 
            this.lstBxAbsoluteReactive.FormattingEnabled = true;
            this.lstBxAbsoluteReactive.Location = new System.Drawing.Point(5, 17);
            this.lstBxAbsoluteReactive.Name = "lstBxAbsoluteReactive";
            this.lstBxAbsoluteReactive.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBxAbsoluteReactive.Size = new System.Drawing.Size(220, 30);
            this.lstBxAbsoluteReactive.TabIndex = 0;
            this.lstBxAbsoluteReactive.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstBxAbsoluteReactive_MouseDoubleClick);
            this.lstBxAbsoluteReactive.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstBxAbsoluteReactive_MouseClick_2);
            this.lstBxAbsoluteReactive.SelectedIndexChanged += new System.EventHandler(this.lstBxAbsoluteReactive_SelectedIndexChanged);
            this.lstBxAbsoluteReactive.Leave += new System.EventHandler(this.energiesLbx_Leave);
            this.lstBxAbsoluteReactive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxAbsoluteReactive_KeyDown);
            // 
            // grpBxApparentEnergy
            // 
            this.grpBxApparentEnergy.Controls.Add(this.lstBxApparentEnergy);
            this.grpBxApparentEnergy.Location = new System.Drawing.Point(6, 110);
            this.grpBxApparentEnergy.Name = "grpBxApparentEnergy";
            this.grpBxApparentEnergy.Size = new System.Drawing.Size(227, 64);
            this.grpBxApparentEnergy.TabIndex = 1;
            this.grpBxApparentEnergy.TabStop = false;
            this.grpBxApparentEnergy.Text = "Apparent Energies";
            // 
            // lstBxApparentEnergy
            // 
            this.lstBxApparentEnergy.FormattingEnabled = true;
            this.lstBxApparentEnergy.Location = new System.Drawing.Point(3, 16);
            this.lstBxApparentEnergy.Name = "lstBxApparentEnergy";
            this.lstBxApparentEnergy.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBxApparentEnergy.Size = new System.Drawing.Size(220, 43);
            this.lstBxApparentEnergy.TabIndex = 1;
            this.lstBxApparentEnergy.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstBxApparentEnergy_MouseDoubleClick);
            this.lstBxApparentEnergy.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstBxApparentEnergy_MouseClick_2);
            this.lstBxApparentEnergy.SelectedIndexChanged += new System.EventHandler(this.lstBxApparentEnergy_SelectedIndexChanged);
            this.lstBxApparentEnergy.Leave += new System.EventHandler(this.energiesLbx_Leave);
            this.lstBxApparentEnergy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxApparentEnergy_KeyDown);
            // 
            // grpBxActiveEnergy
            // 
            this.grpBxActiveEnergy.Controls.Add(this.lstBxActiveEnergy);
            this.grpBxActiveEnergy.Location = new System.Drawing.Point(6, 16);
            this.grpBxActiveEnergy.Name = "grpBxActiveEnergy";
            this.grpBxActiveEnergy.Size = new System.Drawing.Size(227, 90);
            this.grpBxActiveEnergy.TabIndex = 0;
            this.grpBxActiveEnergy.TabStop = false;
            this.grpBxActiveEnergy.Text = "Active Energies";
            // 
            // lstBxActiveEnergy
            // 
            this.lstBxActiveEnergy.FormattingEnabled = true;
            this.lstBxActiveEnergy.Location = new System.Drawing.Point(3, 16);
            this.lstBxActiveEnergy.Name = "lstBxActiveEnergy";
            this.lstBxActiveEnergy.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBxActiveEnergy.Size = new System.Drawing.Size(220, 69);
            this.lstBxActiveEnergy.TabIndex = 0;
            this.lstBxActiveEnergy.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstBxActiveEnergy_MouseDoubleClick);
            this.lstBxActiveEnergy.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstBxActiveEnergy_MouseClick);
            this.lstBxActiveEnergy.SelectedIndexChanged += new System.EventHandler(this.lstBxActiveEnergy_SelectedIndexChanged);
            this.lstBxActiveEnergy.Leave += new System.EventHandler(this.energiesLbx_Leave);
            this.lstBxActiveEnergy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxActiveEnergy_KeyDown);
            // 
            // selectedEnergies
            // 
            this.selectedEnergies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.selectedEnergies.Controls.Add(this.panel1);
            this.selectedEnergies.Controls.Add(this.selectedEnergiesLvw);
            this.selectedEnergies.Location = new System.Drawing.Point(297, 16);
            this.selectedEnergies.Name = "selectedEnergies";
            this.selectedEnergies.Size = new System.Drawing.Size(325, 416);
            this.selectedEnergies.TabIndex = 2;
            this.selectedEnergies.TabStop = false;
            this.selectedEnergies.Text = "Selected Energy Registers";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.upBtn);
            this.panel1.Controls.Add(this.downBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(289, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(33, 397);
            this.panel1.TabIndex = 1;
            this.panel1.Visible = false;
            // 
            // selectedEnergiesLvw
            // 
            this.selectedEnergiesLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.selectedEnergiesLvw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedEnergiesLvw.FullRowSelect = true;
            this.selectedEnergiesLvw.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.selectedEnergiesLvw.Location = new System.Drawing.Point(3, 16);
            this.selectedEnergiesLvw.Name = "selectedEnergiesLvw";
            this.selectedEnergiesLvw.Size = new System.Drawing.Size(319, 397);
            this.selectedEnergiesLvw.TabIndex = 0;
            this.selectedEnergiesLvw.UseCompatibleStateImageBehavior = false;
            this.selectedEnergiesLvw.View = System.Windows.Forms.View.Details;
            this.selectedEnergiesLvw.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.selectedEnergiesLvw_MouseDoubleClick);
            this.selectedEnergiesLvw.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            this.selectedEnergiesLvw.Leave += new System.EventHandler(this.energiesLbx_Leave);
            this.selectedEnergiesLvw.Enter += new System.EventHandler(this.selectedEnergiesLvw_Enter);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Serial No.";
            this.columnHeader1.Width = 85;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Energy Definition";
            this.columnHeader2.Width = 300;
            // 
            // EnergyDefinitionConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Energy Definition";
            this.MinimumSize = new System.Drawing.Size(625, 650);
            this.Name = "EnergyDefinitionConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Configuration_Child;
            this.Size = new System.Drawing.Size(625, 650);
            this.Load += new System.EventHandler(this.EnergyDefinitionConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.EnergyDefinitionConfigFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.energyQuadrantInfoGbx.ResumeLayout(false);
            this.energyQuadrantInfoGbx.PerformLayout();
            this.energySelectionGbx.ResumeLayout(false);
            this.grpBxEnergyRegisterChannels.ResumeLayout(false);
            this.grpBxReactiveEnergy.ResumeLayout(false);
            this.grpBxReactiveEnergy.PerformLayout();
            this.grpBxApparentEnergy.ResumeLayout(false);
            this.grpBxActiveEnergy.ResumeLayout(false);
            this.selectedEnergies.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox energyQuadrantInfoGbx;
        private System.Windows.Forms.Label energyInformationLbl;
        private System.Windows.Forms.Label kWGeneratedLbl;
        private System.Windows.Forms.Label kVArConsumedLbl;
        private System.Windows.Forms.Label kVArGeneratedLbl;
        private System.Windows.Forms.Label kWConsumedLbl;
        private System.Windows.Forms.Label quad3Lbl;
        private System.Windows.Forms.Label quad2Lbl;
        private System.Windows.Forms.Label quad1Lbl;
        private System.Windows.Forms.Label quad4Lbl;
        private System.Windows.Forms.GroupBox energySelectionGbx;
        private System.Windows.Forms.GroupBox grpBxEnergyRegisterChannels;
        private System.Windows.Forms.GroupBox grpBxReactiveEnergy;
        private System.Windows.Forms.ListBox lstBxSet1;
        private System.Windows.Forms.ListBox lstBxSet2;
        private System.Windows.Forms.RadioButton rdBtnSet2;
        private System.Windows.Forms.RadioButton rdBtnSet1;
        private System.Windows.Forms.ListBox lstBxAbsoluteReactive;
        private System.Windows.Forms.GroupBox grpBxApparentEnergy;
        private System.Windows.Forms.ListBox lstBxApparentEnergy;
        private System.Windows.Forms.GroupBox grpBxActiveEnergy;
        private System.Windows.Forms.ListBox lstBxActiveEnergy;
        private System.Windows.Forms.Button removeBtn;
        private System.Windows.Forms.Button addBtn;
        private System.Windows.Forms.GroupBox selectedEnergies;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button upBtn;
        private System.Windows.Forms.Button downBtn;
        private System.Windows.Forms.ListView selectedEnergiesLvw;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Evnevio.Components.Common.FadingLabel readingErrorMessageLbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label4;
    }
}
