using System.Xml;

namespace LANVARIO.Ogc.Filter
{
	/// <summary>
	/// A GML envelope: a rectangle with an optional spatial reference system name.
	/// </summary>
	public class GmlEnvelope : IGeometryPublisher
	{
		/// <summary>
		/// The _rect, sorted by the DRect constructor.
		/// </summary>
		DRect _rect;
		/// <summary>
		/// The _srs name; null leaves the srsName attribute out.
		/// </summary>
		string _srsName;

		/// <summary>
		/// Initializes a new instance of the <see cref="GmlEnvelope"/> class.
		/// </summary>
		public GmlEnvelope (double x1, double y1, double x2, double y2, string srsName)
		{
			_rect = new DRect(x1, y1, x2, y2);
			_srsName = srsName;
		}

		/// <summary>
		/// Publishes the envelope as gml:Envelope.
		/// </summary>
		/// <param name="xmlWriter">The XML writer.</param>
		public void PublishGml(XmlWriter xmlWriter)
		{
			Gml3Writer.PublishEnvelope(xmlWriter, _rect, _srsName);
		}

		public override bool Equals(object obj)
		{
			GmlEnvelope e = obj as GmlEnvelope;
			if (e == null)
				return false;
			return e._rect.Equals(_rect) && string.Equals(e._srsName, _srsName);
		}

		public override int GetHashCode()
		{
			int retval = 17;
			retval = (37 * _rect.GetHashCode()) + retval;
			retval = (37 * (_srsName == null ? 0 : _srsName.GetHashCode())) + retval;
			return retval;
		}
	}
}
