using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evnevio.Components.Common
{
	/// <summary>
	/// Summary description for RequiredTextBox.
	/// </summary>
	public class RequiredTextBox : System.Windows.Forms.TextBox
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Raised only through OnChangeRequired, which passes null instead of an EventArgs
		/// instance, so handlers must not read e.
		/// </summary>
		public delegate void ChangeRequiredEventHandler(object sender, System.EventArgs e );

		private ChangeRequiredEventHandler handler;

		public event ChangeRequiredEventHandler ChangeRequiredEvent
		{
			add
			{
				handler += value;
			}
			remove
			{
				handler -= value;
			}
		}

		private bool _isRequired;

		[DefaultValue(false)]
		public bool IsRequired
		{
			get
			{
				return _isRequired;
			}
			set
			{
				_isRequired = value;
				// Recolours at once, e.g. an empty enabled box turns red as soon as it is made
				// required.
				CheckValidity();
			}
		}

		private bool _isValid = true;

		[DefaultValue(true)]
		public bool IsValid
		{
			get
			{
				return _isValid;
			}
			set
			{
				_isValid = value;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// RequiredTextBox
			// 
			this.SuspendLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public RequiredTextBox() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public RequiredTextBox(System.ComponentModel.IContainer container) : base()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected void OnChangeRequired() 
		{
			if (handler != null) 
			{
				handler(this, null);
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			CheckValidity();
		}

		protected override void OnTextChanged(System.EventArgs e)
		{		
			// Validated before the base raises TextChanged, so subscribers already see the new
			// IsValid and colour.
			CheckValidity();
			base.OnTextChanged (e);
		}
	
		protected override void OnEnabledChanged(System.EventArgs e)
		{
			base.OnEnabledChanged (e);
			CheckValidity();
		}

		/// <summary>
		/// Disabled boxes are always grey whatever their text; enabled boxes are white when
		/// ValidateContent passes and red otherwise.
		/// </summary>
		protected void CheckValidity()
		{
			if(!Enabled)
				BackColor = SystemColors.Control;
			else
			{
				if(ValidateContent())
					BackColor = SystemColors.Window;
				else
					BackColor = Color.Red;
			}
		}

		/// <summary>
		/// Base rule: empty text is valid only when not required, and any non-empty text is valid.
		/// Updates IsValid as a side effect.
		/// </summary>
		protected virtual bool ValidateContent()
		{
			if((_isRequired == false) && (Text.Length == 0))
				_isValid = true;
			else
				_isValid = (Text.Length != 0);
			
			return _isValid;
		}

	}
}
