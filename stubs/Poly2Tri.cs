// Stand-in declarations for the Poly2Tri library, whose interfaces lie in src/Poly2Tri: no
// registry serves it, and nothing in this code calls these types, so they are plain and empty.
namespace Poly2Tri.Triangulation
{
	public class TriangulationPoint { }

	public class TriangulationContext { }
}

namespace Poly2Tri.Triangulation.Delaunay
{
	public class DelaunayTriangle { }
}
