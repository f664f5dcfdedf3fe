namespace Evnevio.Components.Graphic
{
	/// <summary>
	/// How the VectorDiagram draws the three voltages.
	/// </summary>
	public enum MeasuringMode
	{
		/// <summary>
		/// Not one of the modes below: the diagram draws the line-to-line voltage triangle
		/// with I1 and I3.
		/// </summary>
		None,
		/// <summary>
		/// Phase-to-neutral voltages U1, U2, U3 drawn from the centre.
		/// </summary>
		evnevioAC_Elite165,
		/// <summary>
		/// Line-to-line voltages U12, U23, U31 drawn from the centre.
		/// </summary>
		evnevio2Elem_Elite440,
		/// <summary>
		/// Asymmetrical single phase with two currents; drawn as None.
		/// </summary>
		Asymmetrical1P2C
	}
}
