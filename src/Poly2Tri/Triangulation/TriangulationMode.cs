/*
 * Lists three triangulation modes, Unconstrained, Constrained and Polygon, valued 0 to 2.
 */
namespace Poly2Tri.Triangulation
{
	public enum TriangulationMode
	{
		Unconstrained = 0,
		Constrained = 1,
		Polygon = 2
	}
}
