/*
 * Contract exposing a Voronoi diagram's points as an array and its regions as a list.
 */
using System.Collections.Generic;
using TriangleNet.Geometry;

namespace TriangleNet.Tools
{
	public interface IVoronoi
	{
		Point[] Points { get; }
		List<VoronoiRegion> Regions { get; }
	}
}
