using System;
using System.Xml.Serialization;

namespace LANVARIO.Ogc.Filter
{
	#region PropertyIsNull
	/// <summary>
	/// Class PropertyIsNull
	/// </summary>
	public class PropertyIsNull : IFilter
	{
		/// <summary>
		/// The _property name.
		/// </summary>
		PropertyName _propertyName;
		/// <summary>
		/// The _literal.
		/// </summary>
		Literal _literal;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyIsNull"/> class.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <exception cref="ArgumentNullException">
		/// propertyName
		/// </exception>
		public PropertyIsNull (PropertyName propertyName)
		{
			// An instance holds either a property name or a literal, never both; the other field
			// stays null.
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");
			_propertyName = propertyName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyIsNull"/> class.
		/// </summary>
		/// <param name="literal">The literal.</param>
		/// <exception cref="ArgumentNullException">
		/// literal
		/// </exception>
		public PropertyIsNull (Literal literal)
		{
			// This form leaves the property name null, so Equals and GetHashCode branch on whether
			// a literal is present.
			if (literal == null)
				throw new ArgumentNullException("literal");
			_literal = literal;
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
		/// Gets the literal.
		/// </summary>
		/// <value>The literal.</value>
		public Literal Literal
		{
			get { return _literal; }
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;
			PropertyIsNull n = obj as PropertyIsNull;
			if (n == null)
				return false;
			// This branch is chosen by the other instance's literal. If that one holds a literal
			// and this one holds a property name, the literal is compared against null and the
			// result is false.
			if (n._literal == null)
				return n._propertyName.Equals(_propertyName);
			return n._literal.Equals(_literal);
		}

		public override int GetHashCode() 
		{
			int retval = 17;
			// The hash uses whichever of the two fields was set, matching the branch taken in
			// Equals.
			if (_literal == null)
				retval = (37 * _propertyName.GetHashCode()) + retval;
			else
				retval = (37 * _literal.GetHashCode()) + retval; 
			return retval;
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public FilterType FilterType
		{
			get { return FilterType.PropertyIsNull; }
		}
	}
	#endregion
}
