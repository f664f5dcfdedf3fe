using System;
using System.Windows.Forms;
    
namespace LibertyMeters.Frames.Configuration
{
    partial class Config_PrepayFrame
    {
        private void InitializeComponent()
        {
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxMain = new System.Windows.Forms.GroupBox();
            this.tbControl = new System.Windows.Forms.TabControl();
            this.tpFC = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpcFCDCommon = new System.Windows.Forms.TabPage();
            this.tpSet1 = new System.Windows.Forms.TabPage();
            this.tcSet1Child = new System.Windows.Forms.TabControl();
            this.tpcGeneral = new System.Windows.Forms.TabPage();
            this.tpcBasic = new System.Windows.Forms.TabPage();
            this.tpcTimeZone = new System.Windows.Forms.TabPage();
            this.tpcMC = new System.Windows.Forms.TabPage();
            this.tpcFC = new System.Windows.Forms.TabPage();
            this.tpcGS = new System.Windows.Forms.TabPage();
            this.tpcU = new System.Windows.Forms.TabPage();
            this.tpcWC = new System.Windows.Forms.TabPage();
            this.tpcED = new System.Windows.Forms.TabPage();
            this.tpcRetro = new System.Windows.Forms.TabPage();
            this.tpSet2 = new System.Windows.Forms.TabPage();
            this.tcSet2Child = new System.Windows.Forms.TabControl();
            this.tpcGeneral2 = new System.Windows.Forms.TabPage();
            this.tpcBasic2 = new System.Windows.Forms.TabPage();
            this.tpcTimeZone2 = new System.Windows.Forms.TabPage();
            this.tpcMC2 = new System.Windows.Forms.TabPage();
            this.tpcFC2 = new System.Windows.Forms.TabPage();
            this.tpcGS2 = new System.Windows.Forms.TabPage();
            this.tpcU2 = new System.Windows.Forms.TabPage();
            this.tpcWC2 = new System.Windows.Forms.TabPage();
            this.tpcED2 = new System.Windows.Forms.TabPage();
            this.tpcRetro2 = new System.Windows.Forms.TabPage();
            this.tpSet3 = new System.Windows.Forms.TabPage();
            this.tcSet3Child = new System.Windows.Forms.TabControl();
            this.tpcGeneral3 = new System.Windows.Forms.TabPage();
            this.tpcBASIC3 = new System.Windows.Forms.TabPage();
            this.tpcTimeZone3 = new System.Windows.Forms.TabPage();
            this.tpcMC3 = new System.Windows.Forms.TabPage();
            this.tpcFC3 = new System.Windows.Forms.TabPage();
            this.tpcGS3 = new System.Windows.Forms.TabPage();
            this.tpcU3 = new System.Windows.Forms.TabPage();
            this.tpcWC3 = new System.Windows.Forms.TabPage();
            this.tpcED3 = new System.Windows.Forms.TabPage();
            this.tpcRetro3 = new System.Windows.Forms.TabPage();
            this.tpSet4 = new System.Windows.Forms.TabPage();
            this.tcSet4Child = new System.Windows.Forms.TabControl();
            this.tpcGeneral4 = new System.Windows.Forms.TabPage();
            this.tpcBASIC4 = new System.Windows.Forms.TabPage();
            this.tpcTimeZone4 = new System.Windows.Forms.TabPage();
            this.tpcMC4 = new System.Windows.Forms.TabPage();
            this.tpcFC4 = new System.Windows.Forms.TabPage();
            this.tpcGS4 = new System.Windows.Forms.TabPage();
            this.tpcU4 = new System.Windows.Forms.TabPage();
            this.tpcWC4 = new System.Windows.Forms.TabPage();
            this.tpcED4 = new System.Windows.Forms.TabPage();
            this.tpcRetro4 = new System.Windows.Forms.TabPage();
            this.tpSet5 = new System.Windows.Forms.TabPage();
            this.tcSet5Child = new System.Windows.Forms.TabControl();
            this.tpcGeneral5 = new System.Windows.Forms.TabPage();
            this.tpcBASIC5 = new System.Windows.Forms.TabPage();
            this.tpcTimeZone5 = new System.Windows.Forms.TabPage();
            this.tpcMC5 = new System.Windows.Forms.TabPage();
            this.tpcFC5 = new System.Windows.Forms.TabPage();
            this.tpcGS5 = new System.Windows.Forms.TabPage();
            this.tpcU5 = new System.Windows.Forms.TabPage();
            this.tpcWC5 = new System.Windows.Forms.TabPage();
            this.tpcED5 = new System.Windows.Forms.TabPage();
            this.tpcRetro5 = new System.Windows.Forms.TabPage();
            this.tpSet6 = new System.Windows.Forms.TabPage();
            this.tcSet6Child = new System.Windows.Forms.TabControl();
            this.tpcGeneral6 = new System.Windows.Forms.TabPage();
            this.tpcBASIC6 = new System.Windows.Forms.TabPage();
            this.tpcTimeZone6 = new System.Windows.Forms.TabPage();
            this.tpcMC6 = new System.Windows.Forms.TabPage();
            this.tpcFC6 = new System.Windows.Forms.TabPage();
            this.tpcGS6 = new System.Windows.Forms.TabPage();
            this.tpcU6 = new System.Windows.Forms.TabPage();
            this.tpcWC6 = new System.Windows.Forms.TabPage();
            this.tpcED6 = new System.Windows.Forms.TabPage();
            this.tpcRetro6 = new System.Windows.Forms.TabPage();
            this.nextBtn = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxMain.SuspendLayout();
            this.tbControl.SuspendLayout();
            this.tpFC.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpSet1.SuspendLayout();
            this.tcSet1Child.SuspendLayout();
            this.tpSet2.SuspendLayout();
            this.tcSet2Child.SuspendLayout();
            this.tpSet3.SuspendLayout();
            this.tcSet3Child.SuspendLayout();
            this.tpSet4.SuspendLayout();
            this.tcSet4Child.SuspendLayout();
            this.tpSet5.SuspendLayout();
            this.tcSet5Child.SuspendLayout();
            this.tpSet6.SuspendLayout();
            this.tcSet6Child.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = true;
            this.applyBtn.Location = new System.Drawing.Point(-17376, 6);
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Location = new System.Drawing.Point(0, 602);
            this.bottomPanel.Size = new System.Drawing.Size(940, 41);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Location = new System.Drawing.Point(-17492, 6);
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxMain);
            this.contentPanel.Size = new System.Drawing.Size(940, 619);
            this.contentPanel.TabIndex = 0;
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 7;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // grpbxMain
            // 
            this.grpbxMain.Controls.Add(this.tbControl);
            this.grpbxMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxMain.Location = new System.Drawing.Point(0, 0);
            this.grpbxMain.Name = "grpbxMain";
            this.grpbxMain.Size = new System.Drawing.Size(940, 574);
            this.grpbxMain.TabIndex = 1;
            this.grpbxMain.TabStop = false;
            // 
            // tbControl
            // 
            this.tbControl.Controls.Add(this.tpFC);
            this.tbControl.Controls.Add(this.tpSet1);
            this.tbControl.Controls.Add(this.tpSet2);
            this.tbControl.Controls.Add(this.tpSet3);
            this.tbControl.Controls.Add(this.tpSet4);
            this.tbControl.Controls.Add(this.tpSet5);
            this.tbControl.Controls.Add(this.tpSet6);
            this.tbControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbControl.Location = new System.Drawing.Point(3, 16);
            this.tbControl.Name = "tbControl";
            this.tbControl.SelectedIndex = 0;
            this.tbControl.Size = new System.Drawing.Size(934, 555);
            this.tbControl.TabIndex = 7;
            // 
            // tpFC
            // 
            this.tpFC.BackColor = System.Drawing.SystemColors.Control;
            this.tpFC.Controls.Add(this.tabControl1);
            this.tpFC.Location = new System.Drawing.Point(4, 22);
            this.tpFC.Name = "tpFC";
            this.tpFC.Size = new System.Drawing.Size(926, 529);
            this.tpFC.TabIndex = 6;
            this.tpFC.Text = "Friendly Credit Days";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpcFCDCommon);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(926, 529);
            this.tabControl1.TabIndex = 1;
            // 
            // tpcFCDCommon
            // 
            this.tpcFCDCommon.BackColor = System.Drawing.SystemColors.Control;
            this.tpcFCDCommon.Location = new System.Drawing.Point(4, 22);
            this.tpcFCDCommon.Name = "tpcFCDCommon";
            this.tpcFCDCommon.Size = new System.Drawing.Size(918, 503);
            this.tpcFCDCommon.TabIndex = 11;
            this.tpcFCDCommon.Text = "Friendly Credit Days";
            // 
            // tpSet1
            // 
            this.tpSet1.AutoScroll = true;
            this.tpSet1.BackColor = System.Drawing.SystemColors.Control;
            this.tpSet1.Controls.Add(this.tcSet1Child);
            this.tpSet1.Location = new System.Drawing.Point(4, 22);
            this.tpSet1.Name = "tpSet1";
            this.tpSet1.Padding = new System.Windows.Forms.Padding(3);
            this.tpSet1.Size = new System.Drawing.Size(926, 529);
            this.tpSet1.TabIndex = 0;
            this.tpSet1.Text = "Tariff Set 1";
            // 
            // tcSet1Child
            // 
            this.tcSet1Child.Controls.Add(this.tpcGeneral);
            this.tcSet1Child.Controls.Add(this.tpcBasic);
            this.tcSet1Child.Controls.Add(this.tpcTimeZone);
            this.tcSet1Child.Controls.Add(this.tpcMC);
            this.tcSet1Child.Controls.Add(this.tpcFC);
            this.tcSet1Child.Controls.Add(this.tpcGS);
            this.tcSet1Child.Controls.Add(this.tpcU);
            this.tcSet1Child.Controls.Add(this.tpcWC);
            this.tcSet1Child.Controls.Add(this.tpcED);
            this.tcSet1Child.Controls.Add(this.tpcRetro);
            this.tcSet1Child.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSet1Child.Location = new System.Drawing.Point(3, 3);
            this.tcSet1Child.Name = "tcSet1Child";
            this.tcSet1Child.SelectedIndex = 0;
            this.tcSet1Child.Size = new System.Drawing.Size(920, 523);
            this.tcSet1Child.TabIndex = 0;
            // 
            // tpcGeneral
            // 
            this.tpcGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpcGeneral.Name = "tpcGeneral";
            this.tpcGeneral.Size = new System.Drawing.Size(912, 497);
            this.tpcGeneral.TabIndex = 16;
            this.tpcGeneral.Text = "Electrical & Monetary Limits";
            // 
            // tpcBasic
            // 
            this.tpcBasic.BackColor = System.Drawing.SystemColors.Control;
            this.tpcBasic.Location = new System.Drawing.Point(4, 22);
            this.tpcBasic.Name = "tpcBasic";
            this.tpcBasic.Padding = new System.Windows.Forms.Padding(3);
            this.tpcBasic.Size = new System.Drawing.Size(912, 497);
            this.tpcBasic.TabIndex = 0;
            this.tpcBasic.Text = "Slab Configuration and Rate Price ";
            // 
            // tpcTimeZone
            // 
            this.tpcTimeZone.BackColor = System.Drawing.SystemColors.Control;
            this.tpcTimeZone.Location = new System.Drawing.Point(4, 22);
            this.tpcTimeZone.Name = "tpcTimeZone";
            this.tpcTimeZone.Size = new System.Drawing.Size(912, 497);
            this.tpcTimeZone.TabIndex = 17;
            this.tpcTimeZone.Text = "TOU Configuration and Rate Price";
            // 
            // tpcMC
            // 
            this.tpcMC.BackColor = System.Drawing.SystemColors.Control;
            this.tpcMC.Location = new System.Drawing.Point(4, 22);
            this.tpcMC.Name = "tpcMC";
            this.tpcMC.Size = new System.Drawing.Size(912, 497);
            this.tpcMC.TabIndex = 19;
            this.tpcMC.Text = "Minimum Charge";
            // 
            // tpcFC
            // 
            this.tpcFC.BackColor = System.Drawing.SystemColors.Control;
            this.tpcFC.Location = new System.Drawing.Point(4, 22);
            this.tpcFC.Name = "tpcFC";
            this.tpcFC.Size = new System.Drawing.Size(912, 497);
            this.tpcFC.TabIndex = 18;
            this.tpcFC.Text = "Fixed/Demand Charge";
            // 
            // tpcGS
            // 
            this.tpcGS.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGS.Location = new System.Drawing.Point(4, 22);
            this.tpcGS.Name = "tpcGS";
            this.tpcGS.Size = new System.Drawing.Size(912, 497);
            this.tpcGS.TabIndex = 7;
            this.tpcGS.Text = "Govt Subsidy and Rebate";
            // 
            // tpcU
            // 
            this.tpcU.BackColor = System.Drawing.SystemColors.Control;
            this.tpcU.Location = new System.Drawing.Point(4, 22);
            this.tpcU.Name = "tpcU";
            this.tpcU.Size = new System.Drawing.Size(912, 497);
            this.tpcU.TabIndex = 12;
            this.tpcU.Text = "Cess 1";
            // 
            // tpcWC
            // 
            this.tpcWC.BackColor = System.Drawing.SystemColors.Control;
            this.tpcWC.Location = new System.Drawing.Point(4, 22);
            this.tpcWC.Name = "tpcWC";
            this.tpcWC.Size = new System.Drawing.Size(912, 497);
            this.tpcWC.TabIndex = 20;
            this.tpcWC.Text = "Cess 2";
            // 
            // tpcED
            // 
            this.tpcED.BackColor = System.Drawing.SystemColors.Control;
            this.tpcED.Location = new System.Drawing.Point(4, 22);
            this.tpcED.Name = "tpcED";
            this.tpcED.Size = new System.Drawing.Size(912, 497);
            this.tpcED.TabIndex = 21;
            this.tpcED.Text = "Electricity Duty";
            // 
            // tpcRetro
            // 
            this.tpcRetro.BackColor = System.Drawing.SystemColors.Control;
            this.tpcRetro.Location = new System.Drawing.Point(4, 22);
            this.tpcRetro.Name = "tpcRetro";
            this.tpcRetro.Size = new System.Drawing.Size(912, 497);
            this.tpcRetro.TabIndex = 15;
            this.tpcRetro.Text = "Arrear Recovery Setting";
            // 
            // tpSet2
            // 
            this.tpSet2.AutoScroll = true;
            this.tpSet2.BackColor = System.Drawing.SystemColors.Control;
            this.tpSet2.Controls.Add(this.tcSet2Child);
            this.tpSet2.Location = new System.Drawing.Point(4, 22);
            this.tpSet2.Name = "tpSet2";
            this.tpSet2.Padding = new System.Windows.Forms.Padding(3);
            this.tpSet2.Size = new System.Drawing.Size(1283, 529);
            this.tpSet2.TabIndex = 1;
            this.tpSet2.Text = "Tariff Set 2";
            // 
            // tcSet2Child
            // 
            this.tcSet2Child.Controls.Add(this.tpcGeneral2);
            this.tcSet2Child.Controls.Add(this.tpcBasic2);
            this.tcSet2Child.Controls.Add(this.tpcTimeZone2);
            this.tcSet2Child.Controls.Add(this.tpcMC2);
            this.tcSet2Child.Controls.Add(this.tpcFC2);
            this.tcSet2Child.Controls.Add(this.tpcGS2);
            this.tcSet2Child.Controls.Add(this.tpcU2);
            this.tcSet2Child.Controls.Add(this.tpcWC2);
            this.tcSet2Child.Controls.Add(this.tpcED2);
            this.tcSet2Child.Controls.Add(this.tpcRetro2);
            this.tcSet2Child.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSet2Child.Location = new System.Drawing.Point(3, 3);
            this.tcSet2Child.Name = "tcSet2Child";
            this.tcSet2Child.SelectedIndex = 0;
            this.tcSet2Child.Size = new System.Drawing.Size(1277, 523);
            this.tcSet2Child.TabIndex = 1;
            // 
            // tpcGeneral2
            // 
            this.tpcGeneral2.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGeneral2.Location = new System.Drawing.Point(4, 22);
            this.tpcGeneral2.Name = "tpcGeneral2";
            this.tpcGeneral2.Size = new System.Drawing.Size(1269, 497);
            this.tpcGeneral2.TabIndex = 16;
            this.tpcGeneral2.Text = "Electrical & Monetary Limits";
            // 
            // tpcBasic2
            // 
            this.tpcBasic2.BackColor = System.Drawing.SystemColors.Control;
            this.tpcBasic2.Location = new System.Drawing.Point(4, 22);
            this.tpcBasic2.Name = "tpcBasic2";
            this.tpcBasic2.Padding = new System.Windows.Forms.Padding(3);
            this.tpcBasic2.Size = new System.Drawing.Size(912, 497);
            this.tpcBasic2.TabIndex = 0;
            this.tpcBasic2.Text = "Slab Configuration and Rate Price ";
            // 
            // tpcTimeZone2
            // 
            this.tpcTimeZone2.BackColor = System.Drawing.SystemColors.Control;
            this.tpcTimeZone2.Location = new System.Drawing.Point(4, 22);
            this.tpcTimeZone2.Name = "tpcTimeZone2";
            this.tpcTimeZone2.Size = new System.Drawing.Size(912, 497);
            this.tpcTimeZone2.TabIndex = 17;
            this.tpcTimeZone2.Text = "TOU Configuration and Rate Price";
            // 
            // tpcMC2
            // 
            this.tpcMC2.BackColor = System.Drawing.SystemColors.Control;
            this.tpcMC2.Location = new System.Drawing.Point(4, 22);
            this.tpcMC2.Name = "tpcMC2";
            this.tpcMC2.Size = new System.Drawing.Size(912, 497);
            this.tpcMC2.TabIndex = 19;
            this.tpcMC2.Text = "Minimum Charge";
            // 
            // tpcFC2
            // 
            this.tpcFC2.BackColor = System.Drawing.SystemColors.Control;
            this.tpcFC2.Location = new System.Drawing.Point(4, 22);
            this.tpcFC2.Name = "tpcFC2";
            this.tpcFC2.Size = new System.Drawing.Size(912, 497);
            this.tpcFC2.TabIndex = 18;
            this.tpcFC2.Text = "Fixed/Demand Charge";
            // 
            // tpcGS2
            // 
            this.tpcGS2.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGS2.Location = new System.Drawing.Point(4, 22);
            this.tpcGS2.Name = "tpcGS2";
            this.tpcGS2.Size = new System.Drawing.Size(912, 497);
            this.tpcGS2.TabIndex = 7;
            this.tpcGS2.Text = "Govt Subsidy and Rebate";
            // 
            // tpcU2
            // 
            this.tpcU2.BackColor = System.Drawing.SystemColors.Control;
            this.tpcU2.Location = new System.Drawing.Point(4, 22);
            this.tpcU2.Name = "tpcU2";
            this.tpcU2.Size = new System.Drawing.Size(912, 497);
            this.tpcU2.TabIndex = 12;
            this.tpcU2.Text = "Cess 1";
            // 
            // tpcWC2
            // 
            this.tpcWC2.BackColor = System.Drawing.SystemColors.Control;
            this.tpcWC2.Location = new System.Drawing.Point(4, 22);
            this.tpcWC2.Name = "tpcWC2";
            this.tpcWC2.Size = new System.Drawing.Size(912, 497);
            this.tpcWC2.TabIndex = 20;
            this.tpcWC2.Text = "Cess 2";
            // 
            // tpcED2
            // 
            this.tpcED2.BackColor = System.Drawing.SystemColors.Control;
            this.tpcED2.Location = new System.Drawing.Point(4, 22);
            this.tpcED2.Name = "tpcED2";
            this.tpcED2.Size = new System.Drawing.Size(912, 497);
            this.tpcED2.TabIndex = 21;
            this.tpcED2.Text = "Electricity Duty";
            // 
            // tpcRetro2
            // 
            this.tpcRetro2.BackColor = System.Drawing.SystemColors.Control;
            this.tpcRetro2.Location = new System.Drawing.Point(4, 22);
            this.tpcRetro2.Name = "tpcRetro2";
            this.tpcRetro2.Size = new System.Drawing.Size(912, 497);
            this.tpcRetro2.TabIndex = 15;
            this.tpcRetro2.Text = "Arrear Recovery Setting";
            // 
            // tpSet3
            // 
            this.tpSet3.BackColor = System.Drawing.SystemColors.Control;
            this.tpSet3.Controls.Add(this.tcSet3Child);
            this.tpSet3.Location = new System.Drawing.Point(4, 22);
            this.tpSet3.Name = "tpSet3";
            this.tpSet3.Size = new System.Drawing.Size(1283, 529);
            this.tpSet3.TabIndex = 2;
            this.tpSet3.Text = "Tariff Set 3";
            // 
            // tcSet3Child
            // 
            this.tcSet3Child.Controls.Add(this.tpcGeneral3);
            this.tcSet3Child.Controls.Add(this.tpcBASIC3);
            this.tcSet3Child.Controls.Add(this.tpcTimeZone3);
            this.tcSet3Child.Controls.Add(this.tpcMC3);
            this.tcSet3Child.Controls.Add(this.tpcFC3);
            this.tcSet3Child.Controls.Add(this.tpcGS3);
            this.tcSet3Child.Controls.Add(this.tpcU3);
            this.tcSet3Child.Controls.Add(this.tpcWC3);
            this.tcSet3Child.Controls.Add(this.tpcED3);
            this.tcSet3Child.Controls.Add(this.tpcRetro3);
            this.tcSet3Child.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSet3Child.Location = new System.Drawing.Point(0, 0);
            this.tcSet3Child.Name = "tcSet3Child";
            this.tcSet3Child.SelectedIndex = 0;
            this.tcSet3Child.Size = new System.Drawing.Size(1283, 529);
            this.tcSet3Child.TabIndex = 2;
            // 
            // tpcGeneral3
            // 
            this.tpcGeneral3.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGeneral3.Location = new System.Drawing.Point(4, 22);
            this.tpcGeneral3.Name = "tpcGeneral3";
            this.tpcGeneral3.Size = new System.Drawing.Size(1275, 503);
            this.tpcGeneral3.TabIndex = 16;
            this.tpcGeneral3.Text = "Electrical & Monetary Limits";
            // 
            // tpcBASIC3
            // 
            this.tpcBASIC3.BackColor = System.Drawing.SystemColors.Control;
            this.tpcBASIC3.Location = new System.Drawing.Point(4, 22);
            this.tpcBASIC3.Name = "tpcBASIC3";
            this.tpcBASIC3.Padding = new System.Windows.Forms.Padding(3);
            this.tpcBASIC3.Size = new System.Drawing.Size(918, 503);
            this.tpcBASIC3.TabIndex = 0;
            this.tpcBASIC3.Text = "Slab Configuration and Rate Price ";
            // 
            // tpcTimeZone3
            // 
            this.tpcTimeZone3.BackColor = System.Drawing.SystemColors.Control;
            this.tpcTimeZone3.Location = new System.Drawing.Point(4, 22);
            this.tpcTimeZone3.Name = "tpcTimeZone3";
            this.tpcTimeZone3.Size = new System.Drawing.Size(918, 503);
            this.tpcTimeZone3.TabIndex = 17;
            this.tpcTimeZone3.Text = "TOU Configuration and Rate Price";
            // 
            // tpcMC3
            // 
            this.tpcMC3.BackColor = System.Drawing.SystemColors.Control;
            this.tpcMC3.Location = new System.Drawing.Point(4, 22);
            this.tpcMC3.Name = "tpcMC3";
            this.tpcMC3.Size = new System.Drawing.Size(918, 503);
            this.tpcMC3.TabIndex = 19;
            this.tpcMC3.Text = "Minimum Charge";
            // 
            // tpcFC3
            // 
            this.tpcFC3.BackColor = System.Drawing.SystemColors.Control;
            this.tpcFC3.Location = new System.Drawing.Point(4, 22);
            this.tpcFC3.Name = "tpcFC3";
            this.tpcFC3.Size = new System.Drawing.Size(918, 503);
            this.tpcFC3.TabIndex = 18;
            this.tpcFC3.Text = "Fixed/Demand Charge";
            // 
            // tpcGS3
            // 
            this.tpcGS3.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGS3.Location = new System.Drawing.Point(4, 22);
            this.tpcGS3.Name = "tpcGS3";
            this.tpcGS3.Size = new System.Drawing.Size(918, 503);
            this.tpcGS3.TabIndex = 7;
            this.tpcGS3.Text = "Govt Subsidy and Rebate";
            // 
            // tpcU3
            // 
            this.tpcU3.BackColor = System.Drawing.SystemColors.Control;
            this.tpcU3.Location = new System.Drawing.Point(4, 22);
            this.tpcU3.Name = "tpcU3";
            this.tpcU3.Size = new System.Drawing.Size(918, 503);
            this.tpcU3.TabIndex = 12;
            this.tpcU3.Text = "Cess 1";
            // 
            // tpcWC3
            // 
            this.tpcWC3.BackColor = System.Drawing.SystemColors.Control;
            this.tpcWC3.Location = new System.Drawing.Point(4, 22);
            this.tpcWC3.Name = "tpcWC3";
            this.tpcWC3.Size = new System.Drawing.Size(918, 503);
            this.tpcWC3.TabIndex = 20;
            this.tpcWC3.Text = "Cess 2";
            // 
            // tpcED3
            // 
            this.tpcED3.BackColor = System.Drawing.SystemColors.Control;
            this.tpcED3.Location = new System.Drawing.Point(4, 22);
            this.tpcED3.Name = "tpcED3";
            this.tpcED3.Size = new System.Drawing.Size(918, 503);
            this.tpcED3.TabIndex = 21;
            this.tpcED3.Text = "Electricity Duty";
            // 
            // tpcRetro3
            // 
            this.tpcRetro3.BackColor = System.Drawing.SystemColors.Control;
            this.tpcRetro3.Location = new System.Drawing.Point(4, 22);
            this.tpcRetro3.Name = "tpcRetro3";
            this.tpcRetro3.Size = new System.Drawing.Size(918, 503);
            this.tpcRetro3.TabIndex = 15;
            this.tpcRetro3.Text = "Arrear Recovery Setting";
            // 
            // tpSet4
            // 
            this.tpSet4.BackColor = System.Drawing.SystemColors.Control;
            this.tpSet4.Controls.Add(this.tcSet4Child);
            this.tpSet4.Location = new System.Drawing.Point(4, 22);
            this.tpSet4.Name = "tpSet4";
            this.tpSet4.Size = new System.Drawing.Size(1283, 529);
            this.tpSet4.TabIndex = 3;
            this.tpSet4.Text = "Tariff Set 4";
            // 
            // tcSet4Child
            // 
            this.tcSet4Child.Controls.Add(this.tpcGeneral4);
            this.tcSet4Child.Controls.Add(this.tpcBASIC4);
            this.tcSet4Child.Controls.Add(this.tpcTimeZone4);
            this.tcSet4Child.Controls.Add(this.tpcMC4);
            this.tcSet4Child.Controls.Add(this.tpcFC4);
            this.tcSet4Child.Controls.Add(this.tpcGS4);
            this.tcSet4Child.Controls.Add(this.tpcU4);
            this.tcSet4Child.Controls.Add(this.tpcWC4);
            this.tcSet4Child.Controls.Add(this.tpcED4);
            this.tcSet4Child.Controls.Add(this.tpcRetro4);
            this.tcSet4Child.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSet4Child.Location = new System.Drawing.Point(0, 0);
            this.tcSet4Child.Name = "tcSet4Child";
            this.tcSet4Child.SelectedIndex = 0;
            this.tcSet4Child.Size = new System.Drawing.Size(1283, 529);
            this.tcSet4Child.TabIndex = 2;
            // 
            // tpcGeneral4
            // 
            this.tpcGeneral4.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGeneral4.Location = new System.Drawing.Point(4, 22);
            this.tpcGeneral4.Name = "tpcGeneral4";
            this.tpcGeneral4.Size = new System.Drawing.Size(1275, 503);
            this.tpcGeneral4.TabIndex = 16;
            this.tpcGeneral4.Text = "Electrical & Monetary Limits";
            // 
            // tpcBASIC4
            // 
            this.tpcBASIC4.BackColor = System.Drawing.SystemColors.Control;
            this.tpcBASIC4.Location = new System.Drawing.Point(4, 22);
            this.tpcBASIC4.Name = "tpcBASIC4";
            this.tpcBASIC4.Padding = new System.Windows.Forms.Padding(3);
            this.tpcBASIC4.Size = new System.Drawing.Size(918, 503);
            this.tpcBASIC4.TabIndex = 0;
            this.tpcBASIC4.Text = "Slab Configuration and Rate Price ";
            // 
            // tpcTimeZone4
            // 
            this.tpcTimeZone4.BackColor = System.Drawing.SystemColors.Control;
            this.tpcTimeZone4.Location = new System.Drawing.Point(4, 22);
            this.tpcTimeZone4.Name = "tpcTimeZone4";
            this.tpcTimeZone4.Size = new System.Drawing.Size(918, 503);
            this.tpcTimeZone4.TabIndex = 17;
            this.tpcTimeZone4.Text = "TOU Configuration and Rate Price";
            // 
            // tpcMC4
            // 
            this.tpcMC4.BackColor = System.Drawing.SystemColors.Control;
            this.tpcMC4.Location = new System.Drawing.Point(4, 22);
            this.tpcMC4.Name = "tpcMC4";
            this.tpcMC4.Size = new System.Drawing.Size(918, 503);
            this.tpcMC4.TabIndex = 19;
            this.tpcMC4.Text = "Minimum Charge";
            // 
            // tpcFC4
            // 
            this.tpcFC4.BackColor = System.Drawing.SystemColors.Control;
            this.tpcFC4.Location = new System.Drawing.Point(4, 22);
            this.tpcFC4.Name = "tpcFC4";
            this.tpcFC4.Size = new System.Drawing.Size(918, 503);
            this.tpcFC4.TabIndex = 18;
            this.tpcFC4.Text = "Fixed/Demand Charge";
            // 
            // tpcGS4
            // 
            this.tpcGS4.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGS4.Location = new System.Drawing.Point(4, 22);
            this.tpcGS4.Name = "tpcGS4";
            this.tpcGS4.Size = new System.Drawing.Size(918, 503);
            this.tpcGS4.TabIndex = 7;
            this.tpcGS4.Text = "Govt Subsidy and Rebate";
            // 
            // tpcU4
            // 
            this.tpcU4.BackColor = System.Drawing.SystemColors.Control;
            this.tpcU4.Location = new System.Drawing.Point(4, 22);
            this.tpcU4.Name = "tpcU4";
            this.tpcU4.Size = new System.Drawing.Size(918, 503);
            this.tpcU4.TabIndex = 12;
            this.tpcU4.Text = "Cess 1";
            // 
            // tpcWC4
            // 
            this.tpcWC4.BackColor = System.Drawing.SystemColors.Control;
            this.tpcWC4.Location = new System.Drawing.Point(4, 22);
            this.tpcWC4.Name = "tpcWC4";
            this.tpcWC4.Size = new System.Drawing.Size(918, 503);
            this.tpcWC4.TabIndex = 20;
            this.tpcWC4.Text = "Cess 2";
            // 
            // tpcED4
            // 
            this.tpcED4.BackColor = System.Drawing.SystemColors.Control;
            this.tpcED4.Location = new System.Drawing.Point(4, 22);
            this.tpcED4.Name = "tpcED4";
            this.tpcED4.Size = new System.Drawing.Size(918, 503);
            this.tpcED4.TabIndex = 21;
            this.tpcED4.Text = "Electricity Duty";
            // 
            // tpcRetro4
            // 
            this.tpcRetro4.BackColor = System.Drawing.SystemColors.Control;
            this.tpcRetro4.Location = new System.Drawing.Point(4, 22);
            this.tpcRetro4.Name = "tpcRetro4";
            this.tpcRetro4.Size = new System.Drawing.Size(918, 503);
            this.tpcRetro4.TabIndex = 15;
            this.tpcRetro4.Text = "Arrear Recovery Setting";
            // 
            // tpSet5
            // 
            this.tpSet5.BackColor = System.Drawing.SystemColors.Control;
            this.tpSet5.Controls.Add(this.tcSet5Child);
            this.tpSet5.Location = new System.Drawing.Point(4, 22);
            this.tpSet5.Name = "tpSet5";
            this.tpSet5.Size = new System.Drawing.Size(1283, 529);
            this.tpSet5.TabIndex = 4;
            this.tpSet5.Text = "Tariff Set 5";
            // 
            // tcSet5Child
            // 
            this.tcSet5Child.Controls.Add(this.tpcGeneral5);
            this.tcSet5Child.Controls.Add(this.tpcBASIC5);
            this.tcSet5Child.Controls.Add(this.tpcTimeZone5);
            this.tcSet5Child.Controls.Add(this.tpcMC5);
            this.tcSet5Child.Controls.Add(this.tpcFC5);
            this.tcSet5Child.Controls.Add(this.tpcGS5);
            this.tcSet5Child.Controls.Add(this.tpcU5);
            this.tcSet5Child.Controls.Add(this.tpcWC5);
            this.tcSet5Child.Controls.Add(this.tpcED5);
            this.tcSet5Child.Controls.Add(this.tpcRetro5);
            this.tcSet5Child.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSet5Child.Location = new System.Drawing.Point(0, 0);
            this.tcSet5Child.Name = "tcSet5Child";
            this.tcSet5Child.SelectedIndex = 0;
            this.tcSet5Child.Size = new System.Drawing.Size(1283, 529);
            this.tcSet5Child.TabIndex = 2;
            // 
            // tpcGeneral5
            // 
            this.tpcGeneral5.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGeneral5.Location = new System.Drawing.Point(4, 22);
            this.tpcGeneral5.Name = "tpcGeneral5";
            this.tpcGeneral5.Size = new System.Drawing.Size(1275, 503);
            this.tpcGeneral5.TabIndex = 16;
            this.tpcGeneral5.Text = "Electrical & Monetary Limits";
            // 
            // tpcBASIC5
            // 
            this.tpcBASIC5.BackColor = System.Drawing.SystemColors.Control;
            this.tpcBASIC5.Location = new System.Drawing.Point(4, 22);
            this.tpcBASIC5.Name = "tpcBASIC5";
            this.tpcBASIC5.Padding = new System.Windows.Forms.Padding(3);
            this.tpcBASIC5.Size = new System.Drawing.Size(918, 503);
            this.tpcBASIC5.TabIndex = 0;
            this.tpcBASIC5.Text = "Slab Configuration and Rate Price ";
            // 
            // tpcTimeZone5
            // 
            this.tpcTimeZone5.BackColor = System.Drawing.SystemColors.Control;
            this.tpcTimeZone5.Location = new System.Drawing.Point(4, 22);
            this.tpcTimeZone5.Name = "tpcTimeZone5";
            this.tpcTimeZone5.Size = new System.Drawing.Size(918, 503);
            this.tpcTimeZone5.TabIndex = 17;
            this.tpcTimeZone5.Text = "TOU Configuration and Rate Price";
            // 
            // tpcMC5
            // 
            this.tpcMC5.BackColor = System.Drawing.SystemColors.Control;
            this.tpcMC5.Location = new System.Drawing.Point(4, 22);
            this.tpcMC5.Name = "tpcMC5";
            this.tpcMC5.Size = new System.Drawing.Size(918, 503);
            this.tpcMC5.TabIndex = 19;
            this.tpcMC5.Text = "Minimum Charge";
            // 
            // tpcFC5
            // 
            this.tpcFC5.BackColor = System.Drawing.SystemColors.Control;
            this.tpcFC5.Location = new System.Drawing.Point(4, 22);
            this.tpcFC5.Name = "tpcFC5";
            this.tpcFC5.Size = new System.Drawing.Size(918, 503);
            this.tpcFC5.TabIndex = 18;
            this.tpcFC5.Text = "Fixed/Demand Charge";
            // 
            // tpcGS5
            // 
            this.tpcGS5.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGS5.Location = new System.Drawing.Point(4, 22);
            this.tpcGS5.Name = "tpcGS5";
            this.tpcGS5.Size = new System.Drawing.Size(918, 503);
            this.tpcGS5.TabIndex = 7;
            this.tpcGS5.Text = "Govt Subsidy and Rebate";
            // 
            // tpcU5
            // 
            this.tpcU5.BackColor = System.Drawing.SystemColors.Control;
            this.tpcU5.Location = new System.Drawing.Point(4, 22);
            this.tpcU5.Name = "tpcU5";
            this.tpcU5.Size = new System.Drawing.Size(918, 503);
            this.tpcU5.TabIndex = 12;
            this.tpcU5.Text = "Cess 1";
            // 
            // tpcWC5
            // 
            this.tpcWC5.BackColor = System.Drawing.SystemColors.Control;
            this.tpcWC5.Location = new System.Drawing.Point(4, 22);
            this.tpcWC5.Name = "tpcWC5";
            this.tpcWC5.Size = new System.Drawing.Size(918, 503);
            this.tpcWC5.TabIndex = 20;
            this.tpcWC5.Text = "Cess 2";
            // 
            // tpcED5
            // 
            this.tpcED5.BackColor = System.Drawing.SystemColors.Control;
            this.tpcED5.Location = new System.Drawing.Point(4, 22);
            this.tpcED5.Name = "tpcED5";
            this.tpcED5.Size = new System.Drawing.Size(918, 503);
            this.tpcED5.TabIndex = 21;
            this.tpcED5.Text = "Electricity Duty";
            // 
            // tpcRetro5
            // 
            this.tpcRetro5.BackColor = System.Drawing.SystemColors.Control;
            this.tpcRetro5.Location = new System.Drawing.Point(4, 22);
            this.tpcRetro5.Name = "tpcRetro5";
            this.tpcRetro5.Size = new System.Drawing.Size(918, 503);
            this.tpcRetro5.TabIndex = 15;
            this.tpcRetro5.Text = "Arrear Recovery Setting";
            // 
            // tpSet6
            // 
            this.tpSet6.BackColor = System.Drawing.SystemColors.Control;
            this.tpSet6.Controls.Add(this.tcSet6Child);
            this.tpSet6.Location = new System.Drawing.Point(4, 22);
            this.tpSet6.Name = "tpSet6";
            this.tpSet6.Size = new System.Drawing.Size(1283, 529);
            this.tpSet6.TabIndex = 5;
            this.tpSet6.Text = "Tariff Set 6";
            // 
            // tcSet6Child
            // 
            this.tcSet6Child.Controls.Add(this.tpcGeneral6);
            this.tcSet6Child.Controls.Add(this.tpcBASIC6);
            this.tcSet6Child.Controls.Add(this.tpcTimeZone6);
            this.tcSet6Child.Controls.Add(this.tpcMC6);
            this.tcSet6Child.Controls.Add(this.tpcFC6);
            this.tcSet6Child.Controls.Add(this.tpcGS6);
            this.tcSet6Child.Controls.Add(this.tpcU6);
            this.tcSet6Child.Controls.Add(this.tpcWC6);
            this.tcSet6Child.Controls.Add(this.tpcED6);
            this.tcSet6Child.Controls.Add(this.tpcRetro6);
            this.tcSet6Child.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSet6Child.Location = new System.Drawing.Point(0, 0);
            this.tcSet6Child.Name = "tcSet6Child";
            this.tcSet6Child.SelectedIndex = 0;
            this.tcSet6Child.Size = new System.Drawing.Size(1283, 529);
            this.tcSet6Child.TabIndex = 2;
            // 
            // tpcGeneral6
            // 
            this.tpcGeneral6.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGeneral6.Location = new System.Drawing.Point(4, 22);
            this.tpcGeneral6.Name = "tpcGeneral6";
            this.tpcGeneral6.Size = new System.Drawing.Size(1275, 503);
            this.tpcGeneral6.TabIndex = 16;
            this.tpcGeneral6.Text = "Electrical & Monetary Limits";
            // 
            // tpcBASIC6
            // 
            this.tpcBASIC6.BackColor = System.Drawing.SystemColors.Control;
            this.tpcBASIC6.Location = new System.Drawing.Point(4, 22);
            this.tpcBASIC6.Name = "tpcBASIC6";
            this.tpcBASIC6.Padding = new System.Windows.Forms.Padding(3);
            this.tpcBASIC6.Size = new System.Drawing.Size(918, 503);
            this.tpcBASIC6.TabIndex = 0;
            this.tpcBASIC6.Text = "Slab Configuration and Rate Price ";
            // 
            // tpcTimeZone6
            // 
            this.tpcTimeZone6.BackColor = System.Drawing.SystemColors.Control;
            this.tpcTimeZone6.Location = new System.Drawing.Point(4, 22);
            this.tpcTimeZone6.Name = "tpcTimeZone6";
            this.tpcTimeZone6.Size = new System.Drawing.Size(918, 503);
            this.tpcTimeZone6.TabIndex = 17;
            this.tpcTimeZone6.Text = "TOU Configuration and Rate Price";
            // 
            // tpcMC6
            // 
            this.tpcMC6.BackColor = System.Drawing.SystemColors.Control;
            this.tpcMC6.Location = new System.Drawing.Point(4, 22);
            this.tpcMC6.Name = "tpcMC6";
            this.tpcMC6.Size = new System.Drawing.Size(918, 503);
            this.tpcMC6.TabIndex = 19;
            this.tpcMC6.Text = "Minimum Charge";
            // 
            // tpcFC6
            // 
            this.tpcFC6.BackColor = System.Drawing.SystemColors.Control;
            this.tpcFC6.Location = new System.Drawing.Point(4, 22);
            this.tpcFC6.Name = "tpcFC6";
            this.tpcFC6.Size = new System.Drawing.Size(918, 503);
            this.tpcFC6.TabIndex = 18;
            this.tpcFC6.Text = "Fixed/Demand Charge";
            // 
            // tpcGS6
            // 
            this.tpcGS6.BackColor = System.Drawing.SystemColors.Control;
            this.tpcGS6.Location = new System.Drawing.Point(4, 22);
            this.tpcGS6.Name = "tpcGS6";
            this.tpcGS6.Size = new System.Drawing.Size(918, 503);
            this.tpcGS6.TabIndex = 7;
            this.tpcGS6.Text = "Govt Subsidy and Rebate";
            // 
            // tpcU6
            // 
            this.tpcU6.BackColor = System.Drawing.SystemColors.Control;
            this.tpcU6.Location = new System.Drawing.Point(4, 22);
            this.tpcU6.Name = "tpcU6";
            this.tpcU6.Size = new System.Drawing.Size(918, 503);
            this.tpcU6.TabIndex = 12;
            this.tpcU6.Text = "Cess 1";
            // 
            // tpcWC6
            // 
            this.tpcWC6.BackColor = System.Drawing.SystemColors.Control;
            this.tpcWC6.Location = new System.Drawing.Point(4, 22);
            this.tpcWC6.Name = "tpcWC6";
            this.tpcWC6.Size = new System.Drawing.Size(918, 503);
            this.tpcWC6.TabIndex = 20;
            this.tpcWC6.Text = "Cess 2";
            // 
            // tpcED6
            // 
            this.tpcED6.BackColor = System.Drawing.SystemColors.Control;
            this.tpcED6.Location = new System.Drawing.Point(4, 22);
            this.tpcED6.Name = "tpcED6";
            this.tpcED6.Size = new System.Drawing.Size(918, 503);
            this.tpcED6.TabIndex = 21;
            this.tpcED6.Text = "Electricity Duty";
            // 
            // tpcRetro6
            // 
            this.tpcRetro6.BackColor = System.Drawing.SystemColors.Control;
            this.tpcRetro6.Location = new System.Drawing.Point(4, 22);
            this.tpcRetro6.Name = "tpcRetro6";
            this.tpcRetro6.Size = new System.Drawing.Size(918, 503);
            this.tpcRetro6.TabIndex = 15;
            this.tpcRetro6.Text = "Arrear Recovery Setting";
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(97, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 9;
            this.nextBtn.Text = "&Save";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // Config_PrepayFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Tariff Sets";
            this.Name = "Config_PrepayFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::LibertyMeters.Properties.Resources.TableRead;
            this.Size = new System.Drawing.Size(940, 643);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxMain.ResumeLayout(false);
            this.tbControl.ResumeLayout(false);
            this.tpFC.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tpSet1.ResumeLayout(false);
            this.tcSet1Child.ResumeLayout(false);
            this.tpSet2.ResumeLayout(false);
            this.tcSet2Child.ResumeLayout(false);
            this.tpSet3.ResumeLayout(false);
            this.tcSet3Child.ResumeLayout(false);
            this.tpSet4.ResumeLayout(false);
            this.tcSet4Child.ResumeLayout(false);
            this.tpSet5.ResumeLayout(false);
            this.tcSet5Child.ResumeLayout(false);
            this.tpSet6.ResumeLayout(false);
            this.tcSet6Child.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
