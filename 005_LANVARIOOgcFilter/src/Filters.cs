using System;
using System.Xml.Serialization;

namespace LANVARIO.Ogc.Filter
{
	#region Enum
	/// <summary>
	/// Enum Dimensions
	/// </summary>
	internal enum Dimensions : int
	{
		/// <summary>
		/// Empty is 0, so a default Dimensions value means no coordinates.
		/// </summary>
		Empty = 0, 
		XY = 1, 
		XYZ = 2, 
		XYM = 3, 
		XYZM = 4
	}
	#endregion

	#region MarkerInterface
	/// <summary>
	/// Interface PointMarshal
	/// </summary>
	internal interface PointMarshal
	{
		/// <summary>
		/// Gets or sets the X.
		/// </summary>
		/// <value>The X.</value>
		double X { get; set; }
		/// <summary>
		/// Gets or sets the Y.
		/// </summary>
		/// <value>The Y.</value>
		double Y { get; set; }
		/// <summary>
		/// Gets or sets the Z.
		/// </summary>
		/// <value>The Z.</value>
		double Z { get; set; }
		/// <summary>
		/// Gets or sets the M.
		/// </summary>
		/// <value>The M.</value>
		double M { get; set; }
		/// <summary>
		/// Gets or sets the dimensions.
		/// </summary>
		/// <value>The dimensions.</value>
		Dimensions Dimensions { get; set; }
	}
	#endregion
}
