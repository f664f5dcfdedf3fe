namespace iCredit450.Frames.Configuration
{
    partial class HybridTier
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpbxTierLabelHB = new System.Windows.Forms.GroupBox();
            this.txtbxTierLabelHB = new System.Windows.Forms.TextBox();
            this.chkbxSummationmodeHB = new System.Windows.Forms.CheckBox();
            this.lblTierLabelHB = new System.Windows.Forms.Label();
            this.pnlTariffBlockThBlockHB = new System.Windows.Forms.Panel();
            this.grpbxBlockThImpExpListHB = new System.Windows.Forms.GroupBox();
            this.btnRemoveBlockHB = new System.Windows.Forms.Button();
            this.grdBlockHB = new System.Windows.Forms.DataGridView();
            this.ColBlockNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colThresholdValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colThreshold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBlockPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsLastBlock = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.grpbxBlockThImpExp = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtbxThresholdHB = new System.Windows.Forms.NumericUpDown();
            this.txtbxPriceBlockHB = new System.Windows.Forms.NumericUpDown();
            this.chkLastBlockHB = new System.Windows.Forms.CheckBox();
            this.btnAddBlockHB = new System.Windows.Forms.Button();
            this.lblPriceBlockHB = new System.Windows.Forms.Label();
            this.lblThresholdHB = new System.Windows.Forms.Label();
            this.grpbxTierLabelHB.SuspendLayout();
            this.pnlTariffBlockThBlockHB.SuspendLayout();
            this.grpbxBlockThImpExpListHB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBlockHB)).BeginInit();
            this.grpbxBlockThImpExp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxThresholdHB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxPriceBlockHB)).BeginInit();
            this.SuspendLayout();
            // 
            // grpbxTierLabelHB
            // 
            this.grpbxTierLabelHB.Controls.Add(this.txtbxTierLabelHB);
            this.grpbxTierLabelHB.Controls.Add(this.chkbxSummationmodeHB);
            this.grpbxTierLabelHB.Controls.Add(this.lblTierLabelHB);
            this.grpbxTierLabelHB.Location = new System.Drawing.Point(10, 4);
            this.grpbxTierLabelHB.Name = "grpbxTierLabelHB";
            this.grpbxTierLabelHB.Size = new System.Drawing.Size(477, 75);
            this.grpbxTierLabelHB.TabIndex = 0;
            this.grpbxTierLabelHB.TabStop = false;
            this.grpbxTierLabelHB.Text = "Tier Label";
            // 
            // txtbxTierLabelHB
            // 
            this.txtbxTierLabelHB.Location = new System.Drawing.Point(88, 21);
            this.txtbxTierLabelHB.MaxLength = 12;
            this.txtbxTierLabelHB.Name = "txtbxTierLabelHB";
            this.txtbxTierLabelHB.Size = new System.Drawing.Size(165, 20);
            this.txtbxTierLabelHB.TabIndex = 1;
            // 
            // chkbxSummationmodeHB
            // 
            this.chkbxSummationmodeHB.AutoSize = true;
            this.chkbxSummationmodeHB.Location = new System.Drawing.Point(344, 23);
            this.chkbxSummationmodeHB.Name = "chkbxSummationmodeHB";
            this.chkbxSummationmodeHB.Size = new System.Drawing.Size(108, 17);
            this.chkbxSummationmodeHB.TabIndex = 2;
            this.chkbxSummationmodeHB.Text = "Summation Mode";
            this.chkbxSummationmodeHB.UseVisualStyleBackColor = true;
            // 
            // lblTierLabelHB
            // 
            this.lblTierLabelHB.AutoSize = true;
            this.lblTierLabelHB.Location = new System.Drawing.Point(28, 24);
            this.lblTierLabelHB.Name = "lblTierLabelHB";
            this.lblTierLabelHB.Size = new System.Drawing.Size(54, 13);
            this.lblTierLabelHB.TabIndex = 0;
            this.lblTierLabelHB.Text = "Tier Label";
            // 
            // pnlTariffBlockThBlockHB
            // 
            this.pnlTariffBlockThBlockHB.Controls.Add(this.grpbxBlockThImpExpListHB);
            this.pnlTariffBlockThBlockHB.Controls.Add(this.grpbxBlockThImpExp);
            this.pnlTariffBlockThBlockHB.Location = new System.Drawing.Point(4, 80);
            this.pnlTariffBlockThBlockHB.Name = "pnlTariffBlockThBlockHB";
            this.pnlTariffBlockThBlockHB.Padding = new System.Windows.Forms.Padding(6);
            this.pnlTariffBlockThBlockHB.Size = new System.Drawing.Size(488, 348);
            this.pnlTariffBlockThBlockHB.TabIndex = 1;
            // 
            // grpbxBlockThImpExpListHB
            // 
            this.grpbxBlockThImpExpListHB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpbxBlockThImpExpListHB.Controls.Add(this.btnRemoveBlockHB);
            this.grpbxBlockThImpExpListHB.Controls.Add(this.grdBlockHB);
            this.grpbxBlockThImpExpListHB.Location = new System.Drawing.Point(6, 95);
            this.grpbxBlockThImpExpListHB.Name = "grpbxBlockThImpExpListHB";
            this.grpbxBlockThImpExpListHB.Padding = new System.Windows.Forms.Padding(6);
            this.grpbxBlockThImpExpListHB.Size = new System.Drawing.Size(476, 243);
            this.grpbxBlockThImpExpListHB.TabIndex = 1;
            this.grpbxBlockThImpExpListHB.TabStop = false;
            this.grpbxBlockThImpExpListHB.Text = "Tariff Block Threshold List";
            // 
            // btnRemoveBlockHB
            // 
            this.btnRemoveBlockHB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveBlockHB.Location = new System.Drawing.Point(395, 216);
            this.btnRemoveBlockHB.Name = "btnRemoveBlockHB";
            this.btnRemoveBlockHB.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveBlockHB.TabIndex = 0;
            this.btnRemoveBlockHB.Text = "Remove";
            this.btnRemoveBlockHB.UseVisualStyleBackColor = true;
            this.btnRemoveBlockHB.Click += new System.EventHandler(this.btnRemoveBlockHB_Click);
            // 
            // grdBlockHB
            // 
            this.grdBlockHB.AllowUserToAddRows = false;
            this.grdBlockHB.AllowUserToDeleteRows = false;
            this.grdBlockHB.AllowUserToResizeRows = false;
            this.grdBlockHB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdBlockHB.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdBlockHB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdBlockHB.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColBlockNo,
            this.colThresholdValue,
            this.colThreshold,
            this.colBlockPrice,
            this.colIsLastBlock});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdBlockHB.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdBlockHB.Location = new System.Drawing.Point(10, 17);
            this.grdBlockHB.Name = "grdBlockHB";
            this.grdBlockHB.RowHeadersVisible = false;
            this.grdBlockHB.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdBlockHB.Size = new System.Drawing.Size(460, 194);
            this.grdBlockHB.TabIndex = 1;
            // 
            // ColBlockNo
            // 
            this.ColBlockNo.HeaderText = "Block No.";
            this.ColBlockNo.MinimumWidth = 100;
            this.ColBlockNo.Name = "ColBlockNo";
            this.ColBlockNo.ReadOnly = true;
            this.ColBlockNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colThresholdValue
            // 
            this.colThresholdValue.HeaderText = "Threshold Value";
            this.colThresholdValue.Name = "colThresholdValue";
            this.colThresholdValue.ReadOnly = true;
            this.colThresholdValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colThresholdValue.Visible = false;
            // 
            // colThreshold
            // 
            this.colThreshold.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colThreshold.HeaderText = "Threshold (kWh)";
            this.colThreshold.MinimumWidth = 100;
            this.colThreshold.Name = "colThreshold";
            this.colThreshold.ReadOnly = true;
            this.colThreshold.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colBlockPrice
            // 
            this.colBlockPrice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colBlockPrice.HeaderText = "Price (p)";
            this.colBlockPrice.MinimumWidth = 100;
            this.colBlockPrice.Name = "colBlockPrice";
            this.colBlockPrice.ReadOnly = true;
            this.colBlockPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colIsLastBlock
            // 
            this.colIsLastBlock.HeaderText = "Is Last Block";
            this.colIsLastBlock.Name = "colIsLastBlock";
            this.colIsLastBlock.ReadOnly = true;
            this.colIsLastBlock.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colIsLastBlock.Visible = false;
            // 
            // grpbxBlockThImpExp
            // 
            this.grpbxBlockThImpExp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpbxBlockThImpExp.Controls.Add(this.label1);
            this.grpbxBlockThImpExp.Controls.Add(this.label2);
            this.grpbxBlockThImpExp.Controls.Add(this.txtbxThresholdHB);
            this.grpbxBlockThImpExp.Controls.Add(this.txtbxPriceBlockHB);
            this.grpbxBlockThImpExp.Controls.Add(this.chkLastBlockHB);
            this.grpbxBlockThImpExp.Controls.Add(this.btnAddBlockHB);
            this.grpbxBlockThImpExp.Controls.Add(this.lblPriceBlockHB);
            this.grpbxBlockThImpExp.Controls.Add(this.lblThresholdHB);
            this.grpbxBlockThImpExp.Location = new System.Drawing.Point(6, 5);
            this.grpbxBlockThImpExp.Name = "grpbxBlockThImpExp";
            this.grpbxBlockThImpExp.Size = new System.Drawing.Size(476, 84);
            this.grpbxBlockThImpExp.TabIndex = 0;
            this.grpbxBlockThImpExp.TabStop = false;
            this.grpbxBlockThImpExp.Text = "Tariff Block Threshold";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(350, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "( Min : 0 , Max : 999.000 )";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(174, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "( Min : 1 , Max : 9999.9 )";
            // 
            // txtbxThresholdHB
            // 
            this.txtbxThresholdHB.DecimalPlaces = 1;
            this.txtbxThresholdHB.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtbxThresholdHB.Location = new System.Drawing.Point(180, 24);
            this.txtbxThresholdHB.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            65536});
            this.txtbxThresholdHB.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtbxThresholdHB.Name = "txtbxThresholdHB";
            this.txtbxThresholdHB.Size = new System.Drawing.Size(98, 20);
            this.txtbxThresholdHB.TabIndex = 2;
            this.txtbxThresholdHB.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtbxThresholdHB.ValueChanged += new System.EventHandler(this.NumericUpDownValue_ValueChanged);
            // 
            // txtbxPriceBlockHB
            // 
            this.txtbxPriceBlockHB.DecimalPlaces = 3;
            this.txtbxPriceBlockHB.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.txtbxPriceBlockHB.Location = new System.Drawing.Point(353, 24);
            this.txtbxPriceBlockHB.Maximum = new decimal(new int[] {
            999000,
            0,
            0,
            196608});
            this.txtbxPriceBlockHB.Name = "txtbxPriceBlockHB";
            this.txtbxPriceBlockHB.Size = new System.Drawing.Size(117, 20);
            this.txtbxPriceBlockHB.TabIndex = 4;
            this.txtbxPriceBlockHB.ValueChanged += new System.EventHandler(this.NumericUpDownValue_ValueChanged);
            // 
            // chkLastBlockHB
            // 
            this.chkLastBlockHB.AutoSize = true;
            this.chkLastBlockHB.Location = new System.Drawing.Point(6, 25);
            this.chkLastBlockHB.Name = "chkLastBlockHB";
            this.chkLastBlockHB.Size = new System.Drawing.Size(76, 17);
            this.chkLastBlockHB.TabIndex = 0;
            this.chkLastBlockHB.Text = "Last Block";
            this.chkLastBlockHB.UseVisualStyleBackColor = true;
            this.chkLastBlockHB.CheckedChanged += new System.EventHandler(this.chkLastBlockHB_CheckedChanged);
            // 
            // btnAddBlockHB
            // 
            this.btnAddBlockHB.Location = new System.Drawing.Point(6, 50);
            this.btnAddBlockHB.Name = "btnAddBlockHB";
            this.btnAddBlockHB.Size = new System.Drawing.Size(75, 23);
            this.btnAddBlockHB.TabIndex = 5;
            this.btnAddBlockHB.Text = "Add";
            this.btnAddBlockHB.UseVisualStyleBackColor = true;
            this.btnAddBlockHB.Click += new System.EventHandler(this.btnAddBlockHB_Click);
            // 
            // lblPriceBlockHB
            // 
            this.lblPriceBlockHB.AutoSize = true;
            this.lblPriceBlockHB.Location = new System.Drawing.Point(297, 26);
            this.lblPriceBlockHB.Name = "lblPriceBlockHB";
            this.lblPriceBlockHB.Size = new System.Drawing.Size(46, 13);
            this.lblPriceBlockHB.TabIndex = 3;
            this.lblPriceBlockHB.Text = "Price (p)";
            // 
            // lblThresholdHB
            // 
            this.lblThresholdHB.AutoSize = true;
            this.lblThresholdHB.Location = new System.Drawing.Point(88, 26);
            this.lblThresholdHB.Name = "lblThresholdHB";
            this.lblThresholdHB.Size = new System.Drawing.Size(86, 13);
            this.lblThresholdHB.TabIndex = 1;
            this.lblThresholdHB.Text = "Threshold (kWh)";
            // 
            // HybridTier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTariffBlockThBlockHB);
            this.Controls.Add(this.grpbxTierLabelHB);
            this.Name = "HybridTier";
            this.Size = new System.Drawing.Size(497, 430);
            this.grpbxTierLabelHB.ResumeLayout(false);
            this.grpbxTierLabelHB.PerformLayout();
            this.pnlTariffBlockThBlockHB.ResumeLayout(false);
            this.grpbxBlockThImpExpListHB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBlockHB)).EndInit();
            this.grpbxBlockThImpExp.ResumeLayout(false);
            this.grpbxBlockThImpExp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxThresholdHB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxPriceBlockHB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxTierLabelHB;
        private System.Windows.Forms.CheckBox chkbxSummationmodeHB;
        private System.Windows.Forms.TextBox txtbxTierLabelHB;
        private System.Windows.Forms.Label lblTierLabelHB;
        private System.Windows.Forms.Panel pnlTariffBlockThBlockHB;
        private System.Windows.Forms.GroupBox grpbxBlockThImpExpListHB;
        private System.Windows.Forms.Button btnRemoveBlockHB;
        private System.Windows.Forms.DataGridView grdBlockHB;
        private System.Windows.Forms.GroupBox grpbxBlockThImpExp;
        private System.Windows.Forms.NumericUpDown txtbxThresholdHB;
        private System.Windows.Forms.NumericUpDown txtbxPriceBlockHB;
        private System.Windows.Forms.CheckBox chkLastBlockHB;
        private System.Windows.Forms.Button btnAddBlockHB;
        private System.Windows.Forms.Label lblPriceBlockHB;
        private System.Windows.Forms.Label lblThresholdHB;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBlockNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colThresholdValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colThreshold;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBlockPrice;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colIsLastBlock;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

    }
}
