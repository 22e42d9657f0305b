using System.Xml;

namespace LANVARIO.Ogc.Filter
{
	/// <summary>
	/// Interface IGeometryPublisher
	/// </summary>
	public interface IGeometryPublisher 
	{
		/// <summary>
		/// Publishes GML.
		/// </summary>
		/// <param name="xmlWriter">The XML writer.</param>
		void PublishGml(XmlWriter xmlWriter);
	}
}
