using System;
using System.Xml.Serialization;

namespace LANVARIO.Ogc.Filter
{
	#region PropertyIsEqualTo
	/// <summary>
	/// Class PropertyIsEqualTo
	/// </summary>
	public class PropertyIsEqualTo : AbstractBinaryExpression
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyIsEqualTo"/> class.
		/// </summary>
		/// <param name="expression1">The expression1.</param>
		/// <param name="expression2">The expression2.</param>
		public PropertyIsEqualTo (IFilter expression1, 
			IFilter expression2) : base(expression1, expression2)
		{
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public override FilterType FilterType 
		{
			get { return FilterType.PropertyIsEqualTo;	}
		}
	}
	#endregion

	#region PropertyIsNotEqualTo

	/// <summary>
	/// Class PropertyIsNotEqualTo
	/// </summary>
	public class PropertyIsNotEqualTo : AbstractBinaryExpression
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyIsNotEqualTo"/> class.
		/// </summary>
		/// <param name="expression1">The expression1.</param>
		/// <param name="expression2">The expression2.</param>
		public PropertyIsNotEqualTo (IFilter expression1, 
			IFilter expression2) : base(expression1, expression2)
		{
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public override FilterType FilterType 
		{
			get { return FilterType.PropertyIsNotEqualTo; }
		}
	}
	#endregion

	#region PropertyIsGreaterThan
	/// <summary>
	/// Class PropertyIsGreaterThan
	/// </summary>
	public class PropertyIsGreaterThan : AbstractBinaryExpression
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyIsGreaterThan"/> class.
		/// </summary>
		/// <param name="expression1">The expression1.</param>
		/// <param name="expression2">The expression2.</param>
		public PropertyIsGreaterThan (IFilter expression1, 
			IFilter expression2) : base(expression1, expression2)
		{
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public override FilterType FilterType 
		{
			get { return FilterType.PropertyIsGreaterThan; }
		}
	}
	#endregion

	#region PropertyIsGreaterThanOrEqualTo
	/// <summary>
	/// Class PropertyIsGreaterThanOrEqualTo
	/// </summary>
	public class PropertyIsGreaterThanOrEqualTo : AbstractBinaryExpression
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyIsGreaterThanOrEqualTo"/> class.
		/// </summary>
		/// <param name="expression1">The expression1.</param>
		/// <param name="expression2">The expression2.</param>
		public PropertyIsGreaterThanOrEqualTo (IFilter expression1, 
			IFilter expression2) : base(expression1, expression2)
		{
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public override FilterType FilterType 
		{
			get { return FilterType.PropertyIsGreaterThanOrEqualTo; }
		}
	}
	#endregion

	#region PropertyIsLessThan
	/// <summary>
	/// Class PropertyIsLessThan
	/// </summary>
	public class PropertyIsLessThan : AbstractBinaryExpression
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyIsLessThan"/> class.
		/// </summary>
		/// <param name="expression1">The expression1.</param>
		/// <param name="expression2">The expression2.</param>
		public PropertyIsLessThan (IFilter expression1, 
			IFilter expression2) : base(expression1, expression2)
		{
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public override FilterType FilterType 
		{
			get { return FilterType.PropertyIsLessThan; }
		}
	}
	#endregion

	#region PropertyIsLessThanOrEqualTo
	/// <summary>
	/// Class PropertyIsLessThanOrEqualTo
	/// </summary>
	public class PropertyIsLessThanOrEqualTo : AbstractBinaryExpression
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyIsLessThanOrEqualTo"/> class.
		/// </summary>
		/// <param name="expression1">The expression1.</param>
		/// <param name="expression2">The expression2.</param>
		public PropertyIsLessThanOrEqualTo (IFilter expression1, 
			IFilter expression2) : base(expression1, expression2)
		{
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public override FilterType FilterType 
		{
			get { return FilterType.PropertyIsLessThanOrEqualTo; }
		}
	}
	#endregion

	#region PropertyIsLike
	/// <summary>
	/// Class PropertyIsLike
	/// </summary>
	public class PropertyIsLike : IFilter
	{
		/// <summary>
		/// The _wild card.
		/// </summary>
		string _wildCard;
		/// <summary>
		/// The _single char.
		/// </summary>
		string _singleChar;
		/// <summary>
		/// The _escape.
		/// </summary>
		string _escape;
		/// <summary>
		/// The _property name.
		/// </summary>
		PropertyName _propertyName;
		/// <summary>
		/// The _literal.
		/// </summary>
		Literal _literal;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyIsLike"/> class.
		/// </summary>
		/// <param name="wildCard">The wild card.</param>
		/// <param name="singleChar">The single char.</param>
		/// <param name="escape">The escape.</param>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="literal">The literal.</param>
		/// <exception cref="ArgumentNullException">
		/// wildCard  <br/>
		/// escape  <br/>
		/// singleChar  <br/>
		/// propertyName  <br/>
		/// literal
		/// </exception>
		public PropertyIsLike (string wildCard, string singleChar, 
			string escape, PropertyName propertyName, Literal literal)
		{
			// The wildcard, single-character and escape strings are required but not otherwise
			// checked; empty or multi-character strings are accepted as given.
			if (wildCard == null)
				throw new ArgumentNullException("wildCard");
			if (escape == null)
				throw new ArgumentNullException("escape");
			if (singleChar == null)
				throw new ArgumentNullException("singleChar");
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");
			if (literal == null)
				throw new ArgumentNullException("literal");

			_wildCard = wildCard;
			_singleChar = singleChar;
			_escape = escape;
			_propertyName = propertyName;
			_literal = literal;
		}

		/// <summary>
		/// Gets the wild card.
		/// </summary>
		/// <value>The wild card.</value>
		public string WildCard
		{
			get { return _wildCard; }
		}

		/// <summary>
		/// Gets the single char.
		/// </summary>
		/// <value>The single char.</value>
		public string SingleChar
		{
			get { return _singleChar; }
		}

		/// <summary>
		/// Gets the escape.
		/// </summary>
		/// <value>The escape.</value>
		public string Escape
		{
			get { return _escape; }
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
			PropertyIsLike t = obj as PropertyIsLike;
			if (t == null)
				return false;
			// All five parts must match exactly, using case-sensitive ordinal string comparison
			// for the three marker strings.
			return (t._escape.Equals(_escape)
				&& t._literal.Equals(_literal)
				&& t._propertyName.Equals(_propertyName)
				&& t._singleChar.Equals(_singleChar)
				&& t._wildCard.Equals(_wildCard));
		}

		public override int GetHashCode() 
		{
			int retval = 17;
			// The terms are summed, so the order of the fields does not affect the hash.
			retval = (37 * _escape.GetHashCode()) + retval;
			retval = (37 * _literal.GetHashCode()) + retval;
			retval = (37 * _propertyName.GetHashCode()) + retval;
			retval = (37 * _singleChar.GetHashCode()) + retval; 
			retval = (37 * _wildCard.GetHashCode()) + retval; 
			return retval;
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public FilterType FilterType
		{
			// Unlike the binary comparisons, this type implements IFilter directly, so it only
			// ever equals another PropertyIsLike.
			get { return FilterType.PropertyIsLike; }
		}
	}
	#endregion
}
