/*
 * Holds one display entry's group, item number, description, FavSupported string and FavBitMask,
 * and turns it into a WinForms TreeNode. The conversion labels the node with the description and
 * stores the item itself in Tag, so code that handles a node can cast Tag back to reach every
 * value.
 */
using System;
using System.Windows.Forms;

namespace ConfigViewSPM.Frames.Config
{
	internal class DisplayItem
	{
		/// <summary>
		/// These initial values are never observed, because the only constructor overwrites all
		/// five fields.
		/// </summary>
		private int _displayGroup = Int32.MinValue;
		private int _itemNumber = Int32.MinValue;
		private string _description = System.String.Empty;
		private string _favSupported = System.String.Empty;
		private int _favBitMask   = Int32.MinValue;

		public int DisplayGroup
		{
			get { return _displayGroup; }
			set { _displayGroup = value; }
		}

		public int ItemNumber
		{
			get { return _itemNumber; }
			set { _itemNumber = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public string FavSupported
		{
			get { return _favSupported; }
			set { _favSupported = value; }
		}

		public int FavBitMask
		{
			get { return _favBitMask; }
			set { _favBitMask = value; }
		}

        public DisplayItem(int displayGroup,int itemNumber,string description,string favSupported, int favBitMask)
		{
			_displayGroup = displayGroup;
			_itemNumber = itemNumber;
			_description = description;
			_favSupported = favSupported;
			_favBitMask = favBitMask;
		}

		public override string ToString()
		{
			return _description;
		}

        /// <summary>
        /// Implicit, so passing a DisplayItem where a TreeNode is expected builds a new node on
        /// each conversion; a null item throws NullReferenceException at the ToString call.
        /// </summary>
        public static implicit operator TreeNode(DisplayItem displayItem)
        {
            TreeNode newNode = new TreeNode(displayItem.ToString());
            newNode.Tag = displayItem;

            return newNode;
        }
	}
}
