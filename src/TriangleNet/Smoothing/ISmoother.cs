/*
 * Contract for a smoothing step exposed as one parameterless Smooth method.
 */
namespace TriangleNet.Smoothing
{
	public interface ISmoother
	{
		void Smooth();
	}
}
