/*
 * Maps a spatial FilterType to the matching SpatialFilter subclass built from a property name and
 * a geometry, for callers that choose the kind at run time.
 */
using System;
using System.Xml.Serialization;

namespace LANVARIO.Ogc.Filter
{
	/// <summary>
	/// Class SpatialFilterFactory
	/// </summary>
	public static class SpatialFilterFactory
	{
		/// <summary>
		/// Creates the filter.
		/// </summary>
		/// <param name="filterType">Type of the filter.</param>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="geometry">The geometry.</param>
		/// <returns>IFilter.</returns>
		public static IFilter CreateFilter (FilterType filterType, 
			PropertyName propertyName,
			IGeometryPublisher geometry)
		{
			IFilter filter = null;
			// Only the nine spatial kinds have cases; any other value, such as FilterType.And,
			// falls through and the method returns null instead of throwing.
			switch (filterType)
			{
				case FilterType.BBOX:
					// In every case a null propertyName or geometry makes the SpatialFilter
					// constructor throw ArgumentNullException.
					filter = new BBOX (propertyName, geometry);
					break;
				case FilterType.Contains:
					filter = new Contains (propertyName, geometry);
					break;
				case FilterType.Crosses:
					filter = new Crosses (propertyName, geometry);
					break;
				case FilterType.Disjoint:
					filter = new Disjoint (propertyName, geometry);
					break;
				case FilterType.Equals:
					filter = new Equals (propertyName, geometry);
					break;
				case FilterType.Intersects:
					filter = new Intersects (propertyName, geometry);
					break;
				case FilterType.Overlaps:
					filter = new Overlaps (propertyName, geometry);
					break;
				case FilterType.Touches:
					filter = new Touches (propertyName, geometry);
					break;
				case FilterType.Within:
					filter = new Within (propertyName, geometry);
					break;
			}
			return filter;
		}
	}
}
