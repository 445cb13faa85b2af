// Stand-in declaration for the TMeshRenderer library, whose interface lies in src/TMeshRenderer:
// no registry serves it, and nothing in this code calls this type, so it is plain and empty.
namespace TMeshRenderer.Core
{
	public class RenderData { }
}
