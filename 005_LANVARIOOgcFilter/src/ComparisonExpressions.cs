using System;
using System.Xml.Serialization;

namespace LANVARIO.Ogc.Filter
{
	#region AbstractBinaryExpression
	/// <summary>
	/// Class AbstractBinaryExpression
	/// </summary>
	public abstract class AbstractBinaryExpression : IFilter
	{
		/// <summary>
		/// The _expression1.
		/// </summary>
		IFilter _expression1;
		/// <summary>
		/// The _expression2.
		/// </summary>
		IFilter _expression2;

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public abstract FilterType FilterType { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractBinaryExpression"/> class.
		/// </summary>
		/// <param name="expression1">The expression1.</param>
		/// <param name="expression2">The expression2.</param>
		/// <exception cref="ArgumentNullException">
		/// expression1  <br/>
		///  -And-    <br/>
		/// expression 2
		/// </exception>
		protected AbstractBinaryExpression (IFilter expression1, 
			IFilter expression2)
		{
			// Both operands are required because Equals and GetHashCode call them without null
			// checks.
			if (expression1 == null)
				throw new ArgumentNullException("expression1");
			if (expression2 == null)
				throw new ArgumentNullException("expression2");

			_expression1 = expression1;
			_expression2 = expression2;
		}

		/// <summary>
		/// Gets the expression1.
		/// </summary>
		/// <value>The expression1.</value>
		public IFilter Expression1
		{
			get { return _expression1; }
		}

		/// <summary>
		/// Gets the expression2.
		/// </summary>
		/// <value>The expression2.</value>
		public IFilter Expression2
		{
			get { return _expression2; }
		}

		/// <summary>
		/// Equality includes the filter's kind, so an Add and a Sub over equal operands differ.
		/// Operand order matters: (a, b) is not equal to (b, a).
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;
			AbstractBinaryExpression e = obj as AbstractBinaryExpression;
			if (e == null)
				return false;
			return (e.FilterType == FilterType &&
				_expression1.Equals(e._expression1) &&
				_expression2.Equals(e._expression2));
		}

		/// <summary>
		/// Swapped operands give the same hash, since each term is added to the total, but Equals
		/// still tells them apart.
		/// </summary>
		public override int GetHashCode() 
		{
			int retval = 17;
			retval = (37 * _expression1.GetHashCode()) + retval;
			retval = (37 * _expression2.GetHashCode()) + retval; 
			return retval;
		}
	}

	#endregion

	#region Add
	/// <summary>
	/// Class Add
	/// </summary>
	public class Add : AbstractBinaryExpression
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Add"/> class.
		/// </summary>
		/// <param name="expression1">The expression1.</param>
		/// <param name="expression2">The expression2.</param>
		public Add (IFilter expression1, 
			IFilter expression2) : base(expression1, expression2)
		{
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public override FilterType FilterType 
		{
			// The arithmetic and comparison subclasses add nothing but this FilterType value.
			get { return FilterType.Add; }
		}
	}
	#endregion

	#region Div
	/// <summary>
	/// Class Div
	/// </summary>
	public class Div : AbstractBinaryExpression
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="Div"/> class.
		/// </summary>
		/// <param name="expression1">The expression1.</param>
		/// <param name="expression2">The expression2.</param>
		public Div (IFilter expression1, 
			IFilter expression2) : base(expression1, expression2)
		{
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public override FilterType FilterType 
		{
			get { return FilterType.Div; }
		}
	}
	#endregion

	#region Mul
	/// <summary>
	/// Class Mul
	/// </summary>
	public class Mul : AbstractBinaryExpression
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Mul"/> class.
		/// </summary>
		/// <param name="expression1">The expression1.</param>
		/// <param name="expression2">The expression2.</param>
		public Mul (IFilter expression1, 
			IFilter expression2) : base(expression1, expression2)
		{
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public override FilterType FilterType 
		{
			get { return FilterType.Mul; }
		}
	}
	#endregion

	#region Sub
	/// <summary>
	/// Class Sub
	/// </summary>
	public class Sub : AbstractBinaryExpression
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Sub"/> class.
		/// </summary>
		/// <param name="expression1">The expression1.</param>
		/// <param name="expression2">The expression2.</param>
		public Sub (IFilter expression1, 
			IFilter expression2) : base(expression1, expression2)
		{
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public override FilterType FilterType 
		{
			get { return FilterType.Sub; }
		}
	}
	#endregion
}
