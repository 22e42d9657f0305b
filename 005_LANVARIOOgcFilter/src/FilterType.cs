/*
 * Lists each kind of filter node; every IFilter class returns one member from its FilterType
 * property, and the Equals methods of the base classes compare it.
 */
using System;

namespace LANVARIO.Ogc.Filter
{
	#region FilterType
	/// <summary>
	/// Enum FilterType
	/// </summary>
	public enum FilterType
	{
		/// <summary>
		/// Members 0 to 8 are the spatial kinds that SpatialFilterFactory accepts.
		/// </summary>
		BBOX = 0, 
		Contains = 1, 
		Crosses = 2, 
		Disjoint = 3, 
		Equals = 4, 
		Intersects = 5, 
		Overlaps = 6, 
		Touches = 7, 
		Within = 8, 
		PropertyIsBetween = 9, 
		PropertyIsEqualTo = 10, 
		PropertyIsGreaterThan = 11, 
		PropertyIsGreaterThanOrEqualTo = 12, 
		PropertyIsLessThan = 13, 
		PropertyIsLessThanOrEqualTo = 14, 
		PropertyIsLike = 15, 
		PropertyIsNotEqualTo = 16, 
		PropertyIsNull = 17, 
		And = 18, 
		Not = 19, 
		Or = 20, 
		FeatureId = 21, 
		Add = 22, 
		Div = 23, 
		Function = 24, 
		Literal = 25, 
		Mul = 26, 
		PropertyName = 27, 
		Sub = 28
	}
	#endregion
}
