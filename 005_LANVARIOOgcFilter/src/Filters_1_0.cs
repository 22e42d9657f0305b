using System;
using System.Collections;
using System.Xml.Serialization;

namespace LANVARIO.Ogc.Filter
{
	#region Operator
	#region Comparisons
	#region IFilter
	/// <summary>
	/// Interface IFilter
	/// </summary>
	public interface IFilter
	{
		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		FilterType FilterType { get;}
	}
	#endregion

	#region Literal
	/// <summary>
	/// Class Literal
	/// </summary>
	public class Literal : IFilter
	{
		/// <summary>
		/// The _value.
		/// </summary>
		string _value;

		/// <summary>
		/// Initializes a new instance of the <see cref="Literal"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		public Literal (string value)
		{
			// A null value is allowed and is treated as its own distinct value in Equals and
			// GetHashCode.
			_value = value;
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <value>The value.</value>
		public string Value
		{
			get { return _value; }
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;
			Literal lit = obj as Literal;
			if (lit == null)
				return false;
			// Two null values are equal; a null on only one side is unequal. The last line handles
			// a null in this instance, because string Equals returns false for a null argument.
			if ((lit._value == null) && (_value == null))
				return true;
			else if (lit._value == null)
				return false;
			return lit._value.Equals(_value);
		}

		public override int GetHashCode() 
		{
			int retval = 17;
			// A null value adds 0, so its hash is 17. For example, 17 + 37 * 0 = 17.
			retval = (37 * (_value == null ? 0 : _value.GetHashCode())) + retval;
			return retval;
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public FilterType FilterType
		{
			get { return FilterType.Literal; }
		}
	}
	#endregion

	#region PropertyName
	/// <summary>
	/// Class PropertyName
	/// </summary>
	public class PropertyName : IFilter
	{
		/// <summary>
		/// The _name.
		/// </summary>
		string _name;
		/// <summary>
		/// The _Namespace.
		/// </summary>
		string _Namespace;
		/// <summary>
		/// The _namespace prefix.
		/// </summary>
		string _namespacePrefix;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyName"/> class.
		/// </summary>
		/// <param name="Namespace">The namespace.</param>
		/// <param name="name">The name.</param>
		/// <param name="namespacePrefix">The namespace prefix.</param>
		/// <exception cref="ArgumentNullException">
		/// name
		/// </exception>
		public PropertyName (string Namespace, string name, string namespacePrefix)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			_name = name;
			// The namespace and prefix are trimmed, so " ns " and "ns" become the same. The name
			// is stored as given.
			_Namespace = (Namespace == null) ? null : Namespace.Trim();
			_namespacePrefix = (namespacePrefix == null) ? 
				null : namespacePrefix.Trim();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyName"/> class.
		/// </summary>
		/// <param name="Namespace">The namespace.</param>
		/// <param name="name">The name.</param>
		/// <exception cref="ArgumentNullException">
		/// name
		/// </exception>
		public PropertyName (string Namespace, string name) : 
			this (Namespace, name, null)
		{
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Gets the namespace.
		/// </summary>
		/// <value>The namespace.</value>
		public string Namespace
		{
			get { return _Namespace; }
		}

		/// <summary>
		/// Gets the namespace prefix.
		/// </summary>
		/// <value>The namespace prefix.</value>
		public string NamespacePrefix
		{
			get { return _namespacePrefix; }
		}

		public override bool Equals(System.Object obj)
		{
			if (obj == this)
				return true;
			PropertyName p = obj as PropertyName;
			if (p == null)
				return false;
			// The prefix is ignored: names differing only by prefix are equal. A null namespace
			// equals only another null namespace.
			return (p._name.Equals(_name)
				&& String.Equals(p._Namespace, _Namespace));
		}

		public override int GetHashCode() 
		{
			int retval = 17;
			retval = (37 * _name.GetHashCode()) + retval;
			// The prefix is left out of the hash as well, which keeps the hash consistent with
			// Equals.
			retval = (37 * (_Namespace == null ? 0 : _Namespace.GetHashCode())) + retval; 
			return retval;
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public FilterType
			FilterType 
		{ 
			get { return FilterType.PropertyName; }
		}
	}
	#endregion
	#endregion
	#region Spatial
	/// <summary>
	/// Class BBOX
	/// </summary>
	public class BBOX : SpatialFilter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BBOX"/> class.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="geometryPublisher">The geometry publisher.</param>
		public BBOX (PropertyName propertyName, 
			IGeometryPublisher geometryPublisher) : base(propertyName, geometryPublisher)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BBOX"/> class.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="x1">The first X.</param>
		/// <param name="y1">The first Y.</param>
		/// <param name="x2">The second X.</param>
		/// <param name="y2">The second Y.</param>
		/// <param name="coordinateReferenceSystem">The coordinate reference system.</param>
		public BBOX (PropertyName propertyName, 
			double x1, double y1,
			double x2, double y2,
			string coordinateReferenceSystem) : base (propertyName,
			new GmlEnvelope(x1, y1, x2, y2, coordinateReferenceSystem))
		{
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public override FilterType
			FilterType 
		{ 
			get { return FilterType.BBOX; }
		}
	}
	#endregion
	#region Logical
	#region And
	/// <summary>
	/// Class And
	/// </summary>
	public class And : IFilter
	{
		/// <summary>
		/// The _operands.
		/// </summary>
		IList _operands;

		/// <summary>
		/// Initializes a new instance of the <see cref="And"/> class.
		/// </summary>
		/// <param name="operands">The operands.</param>
		/// <exception cref="ArgumentNullException">
		/// operands
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// operands
		/// </exception>
		public And (IList operands)
		{
			if (operands == null)
				throw new ArgumentNullException("operands");
			// A logical And needs at least two operands. The list is stored by reference, not
			// copied, so later changes to it by the caller show through, including dropping below
			// two.
			if (operands.Count < 2)
				throw new ArgumentOutOfRangeException("operands");
			_operands = operands;
		}

		/// <summary>
		/// Gets the operands.
		/// </summary>
		/// <value>The operands.</value>
		public IList
			Operands 
		{ 
			get { return _operands; }
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;
			And a = obj as And;
			if (a == null)
				return false;
			if (a._operands.Count != _operands.Count)
				return false;
			// Operands are compared in order, so And(a, b) does not equal And(b, a), although both
			// have the same hash.
			for (int i = 0, j = _operands.Count; i < j; i++)
			{
				if (!a._operands[i].Equals((IFilter) _operands[i]))
					return false;
			}
			return true;
		}

		public override int GetHashCode() 
		{
			int retval = 17;
			// Every element is cast to IFilter here, so a list holding another type throws
			// InvalidCastException. A null element throws NullReferenceException.
			foreach (IFilter filter in _operands)
			{
				retval = (37 * filter.GetHashCode()) + retval;
			}
			return retval;
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public FilterType
			FilterType 
		{ 
			get { return FilterType.And; }
		}
	}
	#endregion

	#region Or
	/// <summary>
	/// Class Or
	/// </summary>
	public class Or : IFilter
	{
		/// <summary>
		/// The _operands.
		/// </summary>
		IList _operands;

		/// <summary>
		/// Initializes a new instance of the <see cref="Or"/> class.
		/// </summary>
		/// <param name="operands">The operands.</param>
		/// <exception cref="ArgumentNullException">
		/// operands
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Thrown if operands do not contain at
		/// least 2 operands.
		/// </exception>
		public Or (IList operands)
		{
			if (operands == null)
				throw new ArgumentNullException("operands");
			// Like And, Or needs at least two operands and keeps the caller's list without copying
			// it.
			if (operands.Count < 2)
				throw new ArgumentOutOfRangeException("operands");
			_operands = operands;
		}

		/// <summary>
		/// Gets the operands.
		/// </summary>
		/// <value>The operands.</value>
		public IList Operands
		{
			get { return _operands; }
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;
			// Uses an is-test and a cast, where the other classes use as; the result is the same.
			if (!(obj is Or))
				return false;
			Or o = (Or) obj;
			if (o._operands.Count != _operands.Count)
				return false;
			for (int i = 0, j = _operands.Count; i < j; i++)
			{
				if (!o._operands[i].Equals((IFilter) _operands[i]))
					return false;
			}
			return true;
		}

		public override int GetHashCode() 
		{
			int retval = 17;
			foreach (IFilter filter in _operands)
			{
				retval = (37 * filter.GetHashCode()) + retval;
			}
			return retval;
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public FilterType
			FilterType 
		{ 
			get { return FilterType.Or; }
		}
	}
	#endregion

	#region Not
	/// <summary>
	/// Class Not
	/// </summary>
	public class Not : IFilter
	{
		/// <summary>
		/// The _operand.
		/// </summary>
		IFilter _operand;

		/// <summary>
		/// Initializes a new instance of the <see cref="Not"/> class.
		/// </summary>
		/// <param name="operand">The operand.</param>
		/// <exception cref="ArgumentNullException">
		/// operand
		/// </exception>
		public Not (IFilter operand)
		{
			// The operand is required because Equals and GetHashCode dereference it.
			if (operand == null)
				throw new ArgumentNullException("operand");
			_operand = operand;
		}

		/// <summary>
		/// Gets the operand.
		/// </summary>
		/// <value>The operand.</value>
		public IFilter Operand
		{
			get { return _operand; }
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;
			Not lop = obj as Not;
			if (lop == null)
				return false;
			return lop._operand.Equals(_operand);
		}

		public override int GetHashCode() 
		{
			int retval = 17;
			retval = (37 * _operand.GetHashCode()) + retval;
			return retval;
		}

		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public FilterType FilterType
		{
			get { return FilterType.Not; } 
		}
	}
	#endregion
	#endregion
	#region Id
	/// <summary>
	/// Class FeatureIdCollection
	/// </summary>
	public class FeatureIdCollection : IFilter, IEnumerable
	{
		/// <summary>
		/// The _ feature ids.
		/// </summary>
		ArrayList _FeatureIds;

		/// <summary>
		/// Initializes a new instance of the <see cref="FeatureIdCollection"/> class.
		/// </summary>
		public FeatureIdCollection()
		{
			// The list starts empty. An empty collection is valid and equals any other empty
			// collection.
			_FeatureIds = new ArrayList();
		}

		/// <summary>
		/// Adds the specified fid.
		/// </summary>
		/// <param name="fid">The fid.</param>
		public void Add(string fid)
		{
			if (fid == null)
				throw new ArgumentNullException("fid");
			// Duplicates are kept, and insertion order is preserved. Both affect Equals.
			_FeatureIds.Add(fid);
		}

		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <value>The count.</value>
		public int Count
		{
			get { return _FeatureIds.Count; }
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;
			FeatureIdCollection fids = obj as FeatureIdCollection;
			if (fids == null)
				return false;
			if (fids._FeatureIds.Count != _FeatureIds.Count)
				return false;
			// The ids are compared in order with case-sensitive string equality, so the same ids
			// in a different order make the collections unequal.
			for (int i = 0, j = fids._FeatureIds.Count; i < j; i++)
			{
				if (!fids._FeatureIds[i].Equals(_FeatureIds[i]))
					return false;
			}
			return true;
		}

		public override int GetHashCode() 
		{
			int retval = 17;
			foreach (string fid in _FeatureIds)
			{
				retval = (37 * fid.GetHashCode()) + retval;
			}
			return retval;
		}

		#region MarkerInterface
		/// <summary>
		/// Gets the type of the filter.
		/// </summary>
		/// <value>The type of the filter.</value>
		public FilterType
			FilterType 
		{ 
			get { return FilterType.FeatureId; }
		}
		#endregion

		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.IEnumerator"></see> that can be used to iterate through the collection.
		/// </returns>
		public IEnumerator GetEnumerator()
		{
			// The enumerator comes from the inner ArrayList, so adding an id while enumerating
			// makes the next MoveNext throw.
			return _FeatureIds.GetEnumerator();
		}
	}
	#endregion
	#endregion
}
