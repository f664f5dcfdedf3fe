using System.Windows.Forms.DataVisualization.Charting;

namespace IxraRen.Frames.Config
{
    partial class frmScalingInfoGraphDraw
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.cmbxNLinPresent = new System.Windows.Forms.ComboBox();
            this.lblGraphNLinPresent = new System.Windows.Forms.Label();
            this.chrtNonLinear = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ChkSeries1 = new System.Windows.Forms.CheckBox();
            this.chkSeries2 = new System.Windows.Forms.CheckBox();
            this.chkSeries3 = new System.Windows.Forms.CheckBox();
            this.lblLoad = new System.Windows.Forms.Label();
            this.lblAdjustment = new System.Windows.Forms.Label();
            this.lblLoadpoint = new System.Windows.Forms.Label();
            this.lblAdjustmentPoint = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chckbxDisplayCoordinates = new System.Windows.Forms.CheckBox();
            this.SaveGraph = new System.Windows.Forms.Button();
            this.GrpbxShowpoints = new System.Windows.Forms.GroupBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.chrtNonLinear)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.GrpbxShowpoints.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbxNLinPresent
            // 
            this.cmbxNLinPresent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxNLinPresent.Location = new System.Drawing.Point(244, 12);
            this.cmbxNLinPresent.Name = "cmbxNLinPresent";
            this.cmbxNLinPresent.Size = new System.Drawing.Size(81, 21);
            this.cmbxNLinPresent.TabIndex = 14;
            this.cmbxNLinPresent.SelectedIndexChanged += new System.EventHandler(this.cmbxNLinPresent_SelectedIndexChanged);
            // 
            // lblGraphNLinPresent
            // 
            this.lblGraphNLinPresent.AutoSize = true;
            this.lblGraphNLinPresent.Location = new System.Drawing.Point(12, 436);
            this.lblGraphNLinPresent.Name = "lblGraphNLinPresent";
            this.lblGraphNLinPresent.Size = new System.Drawing.Size(36, 13);
            this.lblGraphNLinPresent.TabIndex = 13;
            this.lblGraphNLinPresent.Text = "Graph";
            // 
            // chrtNonLinear
            // 
            this.chrtNonLinear.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chrtNonLinear.BackColor = System.Drawing.Color.Gainsboro;
            this.chrtNonLinear.BackSecondaryColor = System.Drawing.Color.White;
            chartArea1.AxisX.IsLogarithmic = true;
            chartArea1.AxisX.Title = "Load { Amp }";
            chartArea1.AxisY.Title = "\n Ratio Adjustment (%)";
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.DashDot;
            chartArea1.CursorX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.Name = "ChartArea1";
            this.chrtNonLinear.ChartAreas.Add(chartArea1);
            legend1.BackColor = System.Drawing.Color.White;
            legend1.BackImageAlignment = System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle.Top;
            legend1.Name = "Legend1";
            this.chrtNonLinear.Legends.Add(legend1);
            this.chrtNonLinear.Location = new System.Drawing.Point(0, 0);
            this.chrtNonLinear.Margin = new System.Windows.Forms.Padding(4);
            this.chrtNonLinear.Name = "chrtNonLinear";
            this.chrtNonLinear.Size = new System.Drawing.Size(725, 532);
            this.chrtNonLinear.TabIndex = 15;
            this.chrtNonLinear.Text = "chart1";
            this.chrtNonLinear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chrtNonLinear_MouseMove);
            this.chrtNonLinear.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.chrtNonLinear_GetToolTipText);
            // 
            // ChkSeries1
            // 
            this.ChkSeries1.AutoSize = true;
            this.ChkSeries1.Checked = true;
            this.ChkSeries1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkSeries1.Location = new System.Drawing.Point(20, 16);
            this.ChkSeries1.Name = "ChkSeries1";
            this.ChkSeries1.Size = new System.Drawing.Size(61, 17);
            this.ChkSeries1.TabIndex = 17;
            this.ChkSeries1.Text = "Series1";
            this.ChkSeries1.UseVisualStyleBackColor = true;
            this.ChkSeries1.CheckedChanged += new System.EventHandler(this.ChkSeries1_CheckedChanged);
            // 
            // chkSeries2
            // 
            this.chkSeries2.AutoSize = true;
            this.chkSeries2.Checked = true;
            this.chkSeries2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSeries2.Location = new System.Drawing.Point(87, 16);
            this.chkSeries2.Name = "chkSeries2";
            this.chkSeries2.Size = new System.Drawing.Size(61, 17);
            this.chkSeries2.TabIndex = 18;
            this.chkSeries2.Text = "Series2";
            this.chkSeries2.UseVisualStyleBackColor = true;
            this.chkSeries2.CheckedChanged += new System.EventHandler(this.chkSeries2_CheckedChanged);
            // 
            // chkSeries3
            // 
            this.chkSeries3.AutoSize = true;
            this.chkSeries3.Checked = true;
            this.chkSeries3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSeries3.Location = new System.Drawing.Point(154, 16);
            this.chkSeries3.Name = "chkSeries3";
            this.chkSeries3.Size = new System.Drawing.Size(61, 17);
            this.chkSeries3.TabIndex = 19;
            this.chkSeries3.Text = "Series3";
            this.chkSeries3.UseVisualStyleBackColor = true;
            this.chkSeries3.CheckedChanged += new System.EventHandler(this.chkSeries3_CheckedChanged);
            // 
            // lblLoad
            // 
            this.lblLoad.AutoSize = true;
            this.lblLoad.Location = new System.Drawing.Point(6, 16);
            this.lblLoad.Name = "lblLoad";
            this.lblLoad.Size = new System.Drawing.Size(94, 13);
            this.lblLoad.TabIndex = 20;
            this.lblLoad.Text = "Load (Amp)         =";
            // 
            // lblAdjustment
            // 
            this.lblAdjustment.AutoSize = true;
            this.lblAdjustment.Location = new System.Drawing.Point(7, 33);
            this.lblAdjustment.Name = "lblAdjustment";
            this.lblAdjustment.Size = new System.Drawing.Size(96, 13);
            this.lblAdjustment.TabIndex = 21;
            this.lblAdjustment.Text = "Adjustment (min)  =";
            // 
            // lblLoadpoint
            // 
            this.lblLoadpoint.AutoSize = true;
            this.lblLoadpoint.Location = new System.Drawing.Point(103, 16);
            this.lblLoadpoint.Name = "lblLoadpoint";
            this.lblLoadpoint.Size = new System.Drawing.Size(0, 13);
            this.lblLoadpoint.TabIndex = 22;
            // 
            // lblAdjustmentPoint
            // 
            this.lblAdjustmentPoint.AutoSize = true;
            this.lblAdjustmentPoint.Location = new System.Drawing.Point(103, 33);
            this.lblAdjustmentPoint.Name = "lblAdjustmentPoint";
            this.lblAdjustmentPoint.Size = new System.Drawing.Size(0, 13);
            this.lblAdjustmentPoint.TabIndex = 23;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.groupBox1.Controls.Add(this.chckbxDisplayCoordinates);
            this.groupBox1.Controls.Add(this.SaveGraph);
            this.groupBox1.Controls.Add(this.ChkSeries1);
            this.groupBox1.Controls.Add(this.chkSeries2);
            this.groupBox1.Controls.Add(this.cmbxNLinPresent);
            this.groupBox1.Controls.Add(this.chkSeries3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 534);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(725, 45);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // chckbxDisplayCoordinates
            // 
            this.chckbxDisplayCoordinates.AutoSize = true;
            this.chckbxDisplayCoordinates.Location = new System.Drawing.Point(375, 14);
            this.chckbxDisplayCoordinates.Name = "chckbxDisplayCoordinates";
            this.chckbxDisplayCoordinates.Size = new System.Drawing.Size(119, 17);
            this.chckbxDisplayCoordinates.TabIndex = 21;
            this.chckbxDisplayCoordinates.Text = "Display Coordinates";
            this.chckbxDisplayCoordinates.UseVisualStyleBackColor = true;
            this.chckbxDisplayCoordinates.CheckedChanged += new System.EventHandler(this.chckbxDisplayCoordinates_CheckedChanged);
            // 
            // SaveGraph
            // 
            this.SaveGraph.Location = new System.Drawing.Point(638, 16);
            this.SaveGraph.Name = "SaveGraph";
            this.SaveGraph.Size = new System.Drawing.Size(75, 23);
            this.SaveGraph.TabIndex = 20;
            this.SaveGraph.Text = "Save Graph";
            this.SaveGraph.UseVisualStyleBackColor = true;
            this.SaveGraph.Click += new System.EventHandler(this.SaveGraph_Click);
            // 
            // GrpbxShowpoints
            // 
            this.GrpbxShowpoints.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.GrpbxShowpoints.Controls.Add(this.lblLoad);
            this.GrpbxShowpoints.Controls.Add(this.lblAdjustmentPoint);
            this.GrpbxShowpoints.Controls.Add(this.lblAdjustment);
            this.GrpbxShowpoints.Controls.Add(this.lblLoadpoint);
            this.GrpbxShowpoints.Location = new System.Drawing.Point(351, 0);
            this.GrpbxShowpoints.Name = "GrpbxShowpoints";
            this.GrpbxShowpoints.Size = new System.Drawing.Size(163, 58);
            this.GrpbxShowpoints.TabIndex = 25;
            this.GrpbxShowpoints.TabStop = false;
            this.GrpbxShowpoints.Visible = false;
            // 
            // frmScalingInfoGraphDraw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(725, 579);
            this.Controls.Add(this.GrpbxShowpoints);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chrtNonLinear);
            this.Controls.Add(this.lblGraphNLinPresent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "frmScalingInfoGraphDraw";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Non Linear CT Adjustment Graph";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmScalingInfoGraphDraw_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chrtNonLinear)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.GrpbxShowpoints.ResumeLayout(false);
            this.GrpbxShowpoints.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbxNLinPresent;
        private System.Windows.Forms.Label lblGraphNLinPresent;
        private System.Windows.Forms.DataVisualization.Charting.Chart chrtNonLinear;
        private System.Windows.Forms.CheckBox ChkSeries1;
        private System.Windows.Forms.CheckBox chkSeries2;
        private System.Windows.Forms.CheckBox chkSeries3;
        private System.Windows.Forms.Label lblLoad;
        private System.Windows.Forms.Label lblAdjustment;
        private System.Windows.Forms.Label lblLoadpoint;
        private System.Windows.Forms.Label lblAdjustmentPoint;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox GrpbxShowpoints;
        private System.Windows.Forms.Button SaveGraph;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.CheckBox chckbxDisplayCoordinates;
    }
}
