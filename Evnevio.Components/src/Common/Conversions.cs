using System;

namespace Evnevio.Components.Common
{
	/// <summary>
	/// Angle conversions shared by the components.
	/// </summary>
	public class Conversions
	{
		/// <summary>
		/// Brings an angle in radians into one turn, 0 &lt;= result &lt; 2π; e.g. -π/2 gives 3π/2
		/// and 7π/3 gives π/3.
		/// </summary>
		public static double normRad(double angle)
		{
			double turn = 2*Math.PI;
			angle = angle % turn;
			if(angle < 0)
				angle += turn;
			return angle;
		}
	}
}
