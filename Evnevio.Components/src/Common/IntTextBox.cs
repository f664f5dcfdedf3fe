using System;
using System.ComponentModel;

namespace Evnevio.Components.Common
{
	/// <summary>
	/// Summary description for IntTextBox.
	/// </summary>
	public class IntTextBox : RequiredTextBox
	{
		private int minValue = Int32.MinValue;
		/// <summary>
		/// MaxValue is unsigned; UInt32.MaxValue/2 equals int.MaxValue, 2147483647.
		/// </summary>
		private uint maxValue = UInt32.MaxValue/2;
		private int _value;

		#region Destruction
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public IntTextBox() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public IntTextBox(System.ComponentModel.IContainer container) : base()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			/// 
			container.Add(this);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public int MinValue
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

		public uint MaxValue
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

		public int Value
		{
			get
			{
				// Reparsed on every read; text that is empty or not an Int32 reads as
				// int.MaxValue.
				if(!System.Int32.TryParse(this.Text, out this._value))
				{
					_value = int.MaxValue;
				}
				return _value;
			}
			set
			{
				_value = value;
				// Assigning Text raises OnTextChanged, which revalidates and recolours the box.
				Text = _value.ToString();
			}
		}

		protected override bool ValidateContent()
		{
			if ((IsRequired == false) && (Text.Length == 0))
			{
				IsValid = true;
				return IsValid;
			}
			int parsed;
			// Comparing int with uint promotes both to long, so a negative Value is ordered
			// correctly against MaxValue, e.g. -5 <= 10 holds.
			if(System.Int32.TryParse(Text, out parsed) && (Value >= minValue) && (Value <= maxValue))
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
			// IntTextBox
			// 
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
