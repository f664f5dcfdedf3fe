using System;
using System.ComponentModel;

namespace Evnevio.Components.Common
{
	/// <summary>
	/// Summary description for UIntTextBox.
	/// </summary>
	public class UIntTextBox : RequiredTextBox
	{
		private uint minValue;
		private uint maxValue = UInt32.MaxValue;
		private uint _value;

		#region Destruction
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public UIntTextBox() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public UIntTextBox(System.ComponentModel.IContainer container) : base()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			/// 
			container.Add(this);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public uint MinValue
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

		public uint Value
		{
			get
			{
				// Reparsed from Text on every read, so whatever the setter stored is overwritten
				// here. Empty, negative, non-numeric or over 4294967295 text reads as
				// uint.MaxValue.
				if(!uint.TryParse(Text, out this._value))
				{
					this._value = uint.MaxValue;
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
			// Bounds are inclusive: with MinValue 1 and MaxValue 10, "10" is valid and "0" turns
			// red.
			uint parsed;
			if(uint.TryParse(Text, out parsed) && (parsed >= minValue) && (parsed <= maxValue))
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
			// UIntTextBox
			// 
			this.components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
