/*
 * Read-only triangle view: an ID, vertex indices P0 to P2, neighbour indices N0 to N2 with
 * SupportsNeighbors, segments, a settable Area, and a Region.
 */
using TriangleNet.Data;

namespace TriangleNet.Geometry
{
	public interface ITriangle
	{
		int ID { get; }

		int P0 { get; }
		int P1 { get; }
		int P2 { get; }

		Vertex GetVertex(int index);

		bool SupportsNeighbors { get; }

		int N0 { get; }
		int N1 { get; }
		int N2 { get; }

		ITriangle GetNeighbor(int index);
		ISegment GetSegment(int index);

		double Area { get; set; }
		int Region { get; }
	}
}
