/*
 * Contract for loading an InputGeometry from a file name.
 */
using TriangleNet.Geometry;

namespace TriangleNet.IO
{
	public interface IGeometryFormat
	{
		InputGeometry Read(string filename);
	}
}
