/*
 * A fixed-size help dialog: a caller creates it, fills the title bar and the scrolling read-only
 * text through SetTitle and SetDescription, then shows it, and the OK button closes it. The
 * constructor builds the controls and then runs SetUpGUI, so both setters can be called as soon as
 * the form exists.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxraRen.Forms
{
    /// <summary>
    /// HelpForm class describes about the Help.
    /// </summary>
	public class HelpForm : System.Windows.Forms.Form
	{
		//---------------------DATA Members-----------------------
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox grpBox;
		/// <summary>
		/// Although named like a label, this is a borderless RichTextBox that is read-only, does
		/// not detect URLs and has a vertical scroll bar, so long help text scrolls inside the
		/// group box.
		/// </summary>
		private System.Windows.Forms.RichTextBox lblDescription;
        #region Properties

        /// <summary>
        /// Property for button OK
        /// </summary>
        public Button FButtonOK
        {
            get { return btnOK; }
            // Setting this replaces only the field; the button already added to the form's
            // controls and wired to btnOK_Click in InitializeComponent stays in place.
            set { btnOK = value; }
        }
        #endregion     

		//---------------------CONSTRUCTORS-----------------------
		/// <summary>
		/// Constructor
		/// </summary>
		public HelpForm()
		{
            // Must run first: it creates btnOK, grpBox and lblDescription, which SetUpGUI and both
            // setters use.
            InitializeComponent();
            SetUpGUI();
		}


		//---------------------EVENT HANDLERS-----------------------
		/// <summary>
		/// Function which sets up the GUI
		/// </summary>
		private void SetUpGUI()
		{
        }


        /// <summary>
        /// Sets the title of the form
        /// </summary>
        /// <param name="ATitle">Title</param>
        public void SetTitle(string ATitle)
        {
            try
            {
                this.Text = ATitle;
            }
            catch (Exception ex)
            {
                // A failure is reported in a message box naming the declaring type instead of
                // being thrown, so the caller goes on and the old title stays.
                MessageBox.Show("Exception raised in SetTitle()->" + (new System.Diagnostics.StackFrame()).GetMethod().DeclaringType + " " + ex.Message);
            }
        }
        /// <summary>
        /// Sets the description about the form
        /// </summary>
        /// <param name="ADescription">Description</param>
        public void SetDescription(string ADescription)
        {
            try
            {
                lblDescription.Text = ADescription;
            }
            catch (Exception ex)
            {
                // As in SetTitle, an exception ends in a message box and the previous text stays
                // shown.
                MessageBox.Show("Exception raised in SetDescription()->" + (new System.Diagnostics.StackFrame()).GetMethod().DeclaringType + " " + ex.Message);
            }

        }
        /// <summary>
		/// OK button is clicked
		/// </summary>
		/// <param name="sender">sender of this event</param>
		/// <param name="e">Event</param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            Close();
		}


		//---------------------OPERATIONS-----------------------        

		protected override void Dispose( bool disposing )
		{
		    // The components container is disposed only on an explicit Dispose (disposing true),
		    // never on the finalizer path; the base form is disposed in both cases.
		    if( disposing )
		    {
			    if(components != null)
			    {
			        components.Dispose();
			    }
		    }
		    base.Dispose( disposing );
		}

		//---------------------WINDOWS FORM DESIGNER GENERATED CODE-----------------------
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnOK = new System.Windows.Forms.Button();
            this.grpBox = new System.Windows.Forms.GroupBox();
            this.lblDescription = new System.Windows.Forms.RichTextBox();
            this.grpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(417, 326);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(55, 27);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpBox
            // 
            this.grpBox.Controls.Add(this.lblDescription);
            this.grpBox.Location = new System.Drawing.Point(7, 7);
            this.grpBox.Name = "grpBox";
            this.grpBox.Size = new System.Drawing.Size(465, 315);
            this.grpBox.TabIndex = 3;
            this.grpBox.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblDescription.CausesValidation = false;
            this.lblDescription.DetectUrls = false;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(6, 13);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.ReadOnly = true;
            this.lblDescription.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.lblDescription.Size = new System.Drawing.Size(453, 294);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "";
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(480, 359);
            this.Controls.Add(this.grpBox);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Help";
            this.grpBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
