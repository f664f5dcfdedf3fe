using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Evnevio.Components.Common
{
	/// <summary>
	/// A text box for a float between MinValue and MaxValue, turning red while its text is not
	/// such a number. Any of the AllowedSeparators may be typed as the decimal separator.
	/// </summary>
	public class FloatTextBox : RequiredTextBox
	{
		private float minValue = float.MinValue;
		private float maxValue = float.MaxValue;
		private float _value = float.NaN;
		private char[] allowedSeparators = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray();
		private bool noExponent;

		#region Destruction
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public FloatTextBox() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public FloatTextBox(System.ComponentModel.IContainer container) : base()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			/// 
			container.Add(this);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public float MinValue
		{
			get
			{
				return minValue;
			}
			set
			{
				minValue = value;
			}
		}

		public float MaxValue
		{
			get
			{
				return maxValue;
			}
			set
			{
				maxValue = value;
			}
		}

		/// <summary>
		/// Characters read as the decimal separator; a typed one is replaced by the current
		/// culture's separator.
		/// </summary>
		public char[] AllowedSeparators
		{
			get
			{
				return allowedSeparators;
			}
			set
			{
				allowedSeparators = value;
			}
		}

		/// <summary>
		/// When set, Value writes its number in plain digits, e.g. 10000000000000 instead of
		/// 1E+13.
		/// </summary>
		[DefaultValue(false)]
		public bool NoExponent
		{
			get
			{
				return noExponent;
			}
			set
			{
				noExponent = value;
			}
		}

		public float Value
		{
			get
			{
				// Reparsed on every read; text that is empty or not a float reads as NaN.
				string text = Text;
				string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				if(allowedSeparators != null)
				{
					foreach(char allowed in allowedSeparators)
						text = text.Replace(allowed.ToString(), separator);
				}
				if(!float.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out this._value))
				{
					_value = float.NaN;
				}
				return _value;
			}
			set
			{
				_value = value;
				// NaN empties the box. Assigning Text raises OnTextChanged, which revalidates and
				// recolours the box.
				if(float.IsNaN(_value))
					Text = "";
				else if(noExponent)
					Text = _value.ToString("0.##########", CultureInfo.CurrentCulture);
				else
					Text = _value.ToString(CultureInfo.CurrentCulture);
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if((allowedSeparators != null) && (Array.IndexOf(allowedSeparators, e.KeyChar) >= 0))
			{
				e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
			}
			base.OnKeyPress(e);
		}

		protected override bool ValidateContent()
		{
			if ((IsRequired == false) && (Text.Length == 0))
			{
				IsValid = true;
				return IsValid;
			}
			// Bounds are inclusive; text that is not a number reads as NaN and fails both.
			if((Value >= minValue) && (Value <= maxValue))
			{
				IsValid = true;
			}
			else 
			{
				IsValid = false;
			}
			return IsValid;
		}

		#region Destruction
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// FloatTextBox
			// 
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
