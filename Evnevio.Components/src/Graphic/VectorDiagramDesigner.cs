using System.Windows.Forms.Design;

namespace Evnevio.Components.Graphic
{
	/// <summary>
	/// Design-time designer of the VectorDiagram; the plain control designer is all it needs.
	/// </summary>
	public class VectorDiagramDesigner : ControlDesigner
	{
	}
}
