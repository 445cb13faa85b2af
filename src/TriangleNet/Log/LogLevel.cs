/*
 * Three severities, Info, Warning and Error, valued 0 to 2.
 */
namespace TriangleNet.Log
{
	public enum LogLevel
	{
		Info = 0,
		Warning = 1,
		Error = 2
	}
}
