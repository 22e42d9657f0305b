using System;
using System.Xml.Serialization;

namespace LANVARIO.Ogc.Filter
{
	#region SpatialFilter
	/// <summary>
	/// Class SpatialFilter
	/// </summary>
	public abstract class SpatialFilter : IFilter
	{
		/// <summary>
		/// The _property name.
		/// </summary>
		PropertyName _propertyName;
		/// <summary>
		/// The _geometry.
		/// </summary>
		IGeometryPublisher _geometry;

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public abstract FilterType FilterType { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="SpatialFilter"/> class.
		/// </summary>
		/// <param name="propertyName">The property name.</param>
		/// <param name="geometry">The geometry.</param>
		protected SpatialFilter (PropertyName propertyName, IGeometryPublisher geometry) : this(propertyName)
		{
			// The two-argument base constructor runs first, so a null property name is rejected
			// before the geometry is checked.
			if (geometry == null)
				throw new ArgumentNullException("geometry");
			// Subclasses may later replace this through the protected Geometry setter; Equals and
			// GetHashCode read it, so it must stay non-null.
			_geometry = geometry;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SpatialFilter"/> class.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// propertyName
		/// </exception>
		protected SpatialFilter (PropertyName propertyName)
		{
			// Every spatial filter depends on this check, because Equals and GetHashCode
			// dereference the property name without testing it.
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");
			_propertyName = propertyName;
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		/// <value>The name of the property.</value>
		public PropertyName PropertyName
		{
			get { return _propertyName; }
		}

		/// <summary>
		/// Gets the geometry.
		/// </summary>
		/// <value>The geometry.</value>
		public IGeometryPublisher Geometry
		{
			get { return _geometry; }
			protected set { _geometry = value; }
		}

		/// <summary>
		/// Two spatial filters compare equal when their kind, property name and geometry match, so
		/// a Contains and a Within over the same inputs differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;
			SpatialFilter f = obj as SpatialFilter;
			if (f == null)
				return false;
			return (f.FilterType == FilterType &&
			        f._propertyName.Equals(_propertyName) && 
			        f._geometry.Equals(_geometry));
    }

    /// <summary>
    /// The hash mixes only property name and geometry, so filters of different kinds with the
    /// same inputs share a hash; Equals still tells them apart.
    /// </summary>
    public override int GetHashCode() 
    {
      // Each field adds 37 times its hash to the running total; the order of the fields does not
      // change the result, and int arithmetic wraps on overflow.
      int retval = 17;
      retval = (37 * _propertyName.GetHashCode()) + retval;
      retval = (37 * _geometry.GetHashCode()) + retval; 
      return retval;
    }
  }

  #endregion

  #region Contains

  /// <summary>
  /// Class Contains
  /// </summary>
  public class Contains : SpatialFilter
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Contains"/> class.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="geometry">The geometry.</param>
    public Contains (PropertyName propertyName, IGeometryPublisher geometry) : base(propertyName, geometry)
    {
		}

    /// <summary>
    /// Gets the type of the filter.
    /// </summary>
    /// <value>The type of the filter.</value>
    public override FilterType
      FilterType 
    { 
      // Each subclass only fixes the FilterType value; all state and equality live in
      // SpatialFilter.
      get { return FilterType.Contains; } 
    }

  }

  #endregion

  #region Disjoint

  /// <summary>
  /// Class Disjoint
  /// </summary>
  public class Disjoint : SpatialFilter
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="Disjoint"/> class.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="geometry">The geometry.</param>
    public Disjoint (PropertyName propertyName, 
      IGeometryPublisher geometry) : base(propertyName, geometry)
    {
    }

    /// <summary>
    /// Gets the type of the filter.
    /// </summary>
    /// <value>The type of the filter.</value>
    public override FilterType FilterType 
    {
      get { return FilterType.Disjoint; } 
    }
  }

  #endregion

  #region Crosses

  /// <summary>
  /// Class Crosses
  /// </summary>
  public class Crosses : SpatialFilter
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="Crosses"/> class.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="geometry">The geometry.</param>
    public Crosses (PropertyName propertyName, 
      IGeometryPublisher geometry) : base(propertyName, geometry)
    {
    }

    /// <summary>
    /// Gets the type of the filter.
    /// </summary>
    /// <value>The type of the filter.</value>
    public override FilterType
      FilterType 
    { 
      get { return FilterType.Crosses; } 
    }
  }

  #endregion

  #region Equals

  /// <summary>
  /// Class Equals
  /// </summary>
  public class Equals : SpatialFilter
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="Equals"/> class.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="geometry">The geometry.</param>
    public Equals (PropertyName propertyName, 
      IGeometryPublisher geometry) : base(propertyName, geometry)
    {
    }

    /// <summary>
    /// Gets the type of the filter.
    /// </summary>
    /// <value>The type of the filter.</value>
    public override FilterType FilterType 
    {
      get { return FilterType.Equals; }
    }
  }

  #endregion

  #region Intersects

  /// <summary>
  /// Class Intersects
  /// </summary>
  public class Intersects : SpatialFilter
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="Intersects"/> class.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="geometry">The geometry.</param>
    public Intersects (PropertyName propertyName, 
      IGeometryPublisher geometry) : base(propertyName, geometry)
    {
    }

    /// <summary>
    /// Gets the type of the filter.
    /// </summary>
    /// <value>The type of the filter.</value>
    public override FilterType
      FilterType 
    { 
      get { return FilterType.Intersects; } 
    }
  }

  #endregion

  #region Overlaps

  /// <summary>
  /// Class Overlaps
  /// </summary>
  public class Overlaps : SpatialFilter
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="Overlaps"/> class.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="geometry">The geometry.</param>
    public Overlaps (PropertyName propertyName, 
      IGeometryPublisher geometry) : base(propertyName, geometry)
    {
    }

    /// <summary>
    /// Gets the type of the filter.
    /// </summary>
    /// <value>The type of the filter.</value>
    public override FilterType
      FilterType 
    { 
      get { return FilterType.Overlaps; } 
    }
  }

  #endregion

  #region Within

  /// <summary>
  /// Class Within
  /// </summary>
  public class Within : SpatialFilter
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="Within"/> class.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="geometry">The geometry.</param>
    public Within (PropertyName propertyName, 
      IGeometryPublisher geometry) : base(propertyName, geometry)
    {
    }

    /// <summary>
    /// Gets the type of the filter.
    /// </summary>
    /// <value>The type of the filter.</value>
    public override FilterType
      FilterType 
    { 
      get { return FilterType.Within; } 
    }
  }

  #endregion

  #region Touches

  /// <summary>
  /// Class Touches
  /// </summary>
  public class Touches : SpatialFilter
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Touches"/> class.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="geometry">The geometry.</param>
    public Touches (PropertyName propertyName, 
      IGeometryPublisher geometry) : base(propertyName, geometry)
    {
    }

    /// <summary>
    /// Gets the type of the filter.
    /// </summary>
    /// <value>The type of the filter.</value>
    public override FilterType
      FilterType 
    { 
      get { return FilterType.Touches; } 
    }
  }

  #endregion
}
