// Stand-in declarations for the TriangleNet library, whose interfaces lie in src/TriangleNet: no
// registry serves it, and nothing in this code calls these types, so they are plain and empty.
namespace TriangleNet
{
	public class Mesh { }
}

namespace TriangleNet.Data
{
	public class Vertex { }
}

namespace TriangleNet.Geometry
{
	public class Point { }

	public class InputGeometry { }
}

namespace TriangleNet.Tools
{
	public class VoronoiRegion { }
}
