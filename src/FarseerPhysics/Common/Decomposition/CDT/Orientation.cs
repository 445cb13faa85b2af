/*
 * Defines three orientation values, one of them Collinear, numbered 0 to 2.
 */
namespace FarseerPhysics.Common.Decomposition.CDT
{
	public enum Orientation
	{
		CW = 0,
		CCW = 1,
		Collinear = 2
	}
}
