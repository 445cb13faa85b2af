/*
 * Contract for importing a Mesh from a file and writing one to a file.
 */
namespace TriangleNet.IO
{
	public interface IMeshFormat
	{
		Mesh Import(string filename);
		void Write(Mesh mesh, string filename);
	}
}
