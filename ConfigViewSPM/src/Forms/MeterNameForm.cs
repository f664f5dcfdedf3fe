/*
 * Collects a meter name and a product id in a modal dialog. The constructor fills productCbo and
 * keeps _productIds in step with it by index, so ProductID maps the selected row back to an id.
 * When renaming, only the meter's own product is listed and the box is disabled. okBtn_Click
 * checks an empty name, a duplicate name and a missing product in that order, and shows only the
 * first failure. It closes with OK only when all pass, after which callers read PanelMeterName and
 * ProductID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ConfigViewSPM.ConfigOptionProvider;
using ConfigViewSPM.Frames;

namespace ConfigViewSPM.Forms
{
    /// <summary>
    /// Asks for the name of a panel meter and, for a new meter, its product from the product
    /// catalogue. The name must not be empty nor one of the names already used under the product
    /// node; renaming a meter keeps its product.
    /// </summary>
    public class MeterNameForm : Form
    {
        private Label nameLbl;
        private TextBox nameTbx;
        private Label productLbl;
        private ComboBox productCbo;
        private Button okBtn;
        private Button cancelBtn;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Names already in use; List.Contains compares them case-sensitively.
        /// </summary>
        private readonly List<string> _names;
        /// <summary>
        /// Null for a new meter and set when renaming; this also decides which constructor branch
        /// runs.
        /// </summary>
        private readonly PanelMeterFrame _frame;
        /// <summary>
        /// Parallel to productCbo.Items: entry i is the id of item i, because the box shows
        /// descriptions.
        /// </summary>
        private readonly List<string> _productIds = new List<string>();

        public MeterNameForm(MainFrame mainFrame, List<string> names, PanelMeterFrame frame)
        {
            InitializeComponent();
            _names = names;
            _frame = frame;

            if (frame != null)
            {
                // Renaming: the product stays the meter's own.
                Text = "Rename Panel Meter";
                nameTbx.Text = frame.Caption;
                productCbo.Items.Add(frame.PanelMeter.ProductId);
                _productIds.Add(frame.PanelMeter.ProductId);
                productCbo.SelectedIndex = 0;
                productCbo.Enabled = false;
            }
            else if (mainFrame.ConfigurationOptions != null)
            {
                foreach (ProductOptionProvider product in mainFrame.ConfigurationOptions.Products)
                {
                    productCbo.Items.Add(product.Description);
                    _productIds.Add(product.Id);
                }
                if (productCbo.Items.Count > 0)
                {
                    productCbo.SelectedIndex = 0;
                }
            }
        }

        /// <summary>The name entered for the meter.</summary>
        public string PanelMeterName
        {
            // Trimmed, so "  Meter A  " is checked and returned as "Meter A".
            get { return nameTbx.Text.Trim(); }
        }

        /// <summary>The id of the chosen product.</summary>
        public string ProductID
        {
            // -1 means nothing is selected; any other index is valid in _productIds because both
            // lists grow together.
            get { return productCbo.SelectedIndex < 0 ? null : _productIds[productCbo.SelectedIndex]; }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            string message = null;
            if (PanelMeterName.Length == 0)
            {
                message = "Enter a name for the panel meter.";
            }
            else if (_names.Contains(PanelMeterName) && (_frame == null || PanelMeterName != _frame.Caption))
            {
                // When renaming, the meter's current caption is excluded, so keeping the same name
                // is not reported as a duplicate.
                message = "A panel meter named \"" + PanelMeterName + "\" already exists.";
            }
            else if (ProductID == null)
            {
                message = "Select a product.";
            }

            if (message != null)
            {
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Reached only when every check passed and message is still null.
            DialogResult = DialogResult.OK;
            Close();
        }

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
            this.nameLbl = new System.Windows.Forms.Label();
            this.nameTbx = new System.Windows.Forms.TextBox();
            this.productLbl = new System.Windows.Forms.Label();
            this.productCbo = new System.Windows.Forms.ComboBox();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(12, 15);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(38, 13);
            this.nameLbl.TabIndex = 0;
            this.nameLbl.Text = "Name:";
            // 
            // nameTbx
            // 
            this.nameTbx.Location = new System.Drawing.Point(80, 12);
            this.nameTbx.MaxLength = 50;
            this.nameTbx.Name = "nameTbx";
            this.nameTbx.Size = new System.Drawing.Size(220, 20);
            this.nameTbx.TabIndex = 1;
            // 
            // productLbl
            // 
            this.productLbl.AutoSize = true;
            this.productLbl.Location = new System.Drawing.Point(12, 44);
            this.productLbl.Name = "productLbl";
            this.productLbl.Size = new System.Drawing.Size(47, 13);
            this.productLbl.TabIndex = 2;
            this.productLbl.Text = "Product:";
            // 
            // productCbo
            // 
            this.productCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.productCbo.Location = new System.Drawing.Point(80, 41);
            this.productCbo.Name = "productCbo";
            this.productCbo.Size = new System.Drawing.Size(220, 21);
            this.productCbo.TabIndex = 3;
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(144, 76);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 4;
            this.okBtn.Text = "&OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(225, 76);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 5;
            this.cancelBtn.Text = "&Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // MeterNameForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(314, 111);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.productCbo);
            this.Controls.Add(this.productLbl);
            this.Controls.Add(this.nameTbx);
            this.Controls.Add(this.nameLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MeterNameForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Panel Meter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
