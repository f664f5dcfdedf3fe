using System.Windows.Forms;

namespace Evnevio.Components.Common
{
	/// <summary>
	/// A list view that does not flicker when its values are refreshed often: it paints
	/// through a buffer and skips erasing its background.
	/// </summary>
	public class ListViewNF : System.Windows.Forms.ListView
	{
		/// <summary>
		/// WM_ERASEBKGND, dropped so the background is not cleared before each paint.
		/// </summary>
		private const int WM_ERASEBKGND = 0x14;

		public ListViewNF() : base()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.EnableNotifyMessage, true);
		}

		protected override void OnNotifyMessage(Message m)
		{
			if(m.Msg != WM_ERASEBKGND)
				base.OnNotifyMessage(m);
		}

		/// <summary>
		/// Repaints the one row now, after its sub-item texts were changed.
		/// </summary>
		public void UpdateItem(int row)
		{
			RedrawItems(row, row, false);
		}
	}
}
