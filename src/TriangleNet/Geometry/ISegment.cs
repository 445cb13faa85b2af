/*
 * Read-only segment view: two endpoint indices, a Boundary value, vertex and triangle lookups.
 */
using TriangleNet.Data;

namespace TriangleNet.Geometry
{
	public interface ISegment
	{
		int P0 { get; }
		int P1 { get; }
		int Boundary { get; }

		Vertex GetVertex(int index);
		ITriangle GetTriangle(int index);
	}
}
