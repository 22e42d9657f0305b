using System;
using System.Xml.Serialization;

namespace LANVARIO.Ogc.Filter
{
	#region PropertyIsBetween
	/// <summary>
	/// Class PropertyIsBetween
	/// </summary>
	public class PropertyIsBetween : IFilter
	{
		/// <summary>
		/// The _expression.
		/// </summary>
		IFilter _expression;
		/// <summary>
		/// The _lower boundary.
		/// </summary>
		IFilter _lowerBoundary;
		/// <summary>
		/// The _upper boundary.
		/// </summary>
		IFilter _upperBoundary;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyIsBetween"/> class.
		/// </summary>
		/// <param name="expression">The expression.</param>
		/// <param name="lowerBoundary">The lower boundary.</param>
		/// <param name="upperBoundary">The upper boundary.</param>
		/// <exception cref="ArgumentNullException">
		/// expression  <br/>
		///  -And-    <br/>
		/// lowerBoundary  <br/>
		///  -And-    <br/>
		/// upperBoundary
		/// </exception>
		public PropertyIsBetween (IFilter expression, 
			IFilter lowerBoundary, IFilter upperBoundary)
		{
			// All three parts are required. The bounds are not checked for order, so a lower bound
			// above the upper bound is accepted.
			if (expression == null)
				throw new ArgumentNullException("expression");
			if (lowerBoundary == null)
				throw new ArgumentNullException("lowerBoundary");
			if (upperBoundary == null)
				throw new ArgumentNullException("upperBoundary");
			_expression = expression;
			_lowerBoundary = lowerBoundary;
			_upperBoundary = upperBoundary;
		}

		/// <summary>
		/// Gets the expression.
		/// </summary>
		/// <value>The expression.</value>
		public IFilter Expression
		{
			get { return _expression; }
		}

		/// <summary>
		/// Gets the lower boundary.
		/// </summary>
		/// <value>The lower boundary.</value>
		public IFilter LowerBoundary
		{
			get { return _lowerBoundary; }
		}

		/// <summary>
		/// Gets the upper boundary.
		/// </summary>
		/// <value>The upper boundary.</value>
		public IFilter UpperBoundary
		{
			get { return _upperBoundary; }
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;
			PropertyIsBetween p = obj as PropertyIsBetween;
			if (p == null)
				return false;
			// The bounds are compared by position; swapping the lower and upper bound gives an
			// unequal filter.
			return (p._expression.Equals(_expression) &&
				p._lowerBoundary.Equals(_lowerBoundary) &&
				p._upperBoundary.Equals(_upperBoundary));
		}

		public override int GetHashCode() 
		{
			int retval = 17;
			retval = (37 * _expression.GetHashCode()) + retval;
			retval = (37 * _lowerBoundary.GetHashCode()) + retval;
			retval = (37 * _upperBoundary.GetHashCode()) + retval; 
			return retval;
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public FilterType
			FilterType 
		{ 
			get { return FilterType.PropertyIsBetween; }
		}
	}
	#endregion
}
