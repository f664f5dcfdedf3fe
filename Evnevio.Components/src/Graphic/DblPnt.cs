namespace Evnevio.Components.Graphic
{
	/// <summary>
	/// A point with double precision coordinates, used while the diagram geometry is computed.
	/// </summary>
	public struct DblPnt
	{
		public double x;
		public double y;
	}
}
