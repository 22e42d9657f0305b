/*
 * Writes DRect and DPoint values as GML elements through an XmlWriter. PublishBoundedBy chooses
 * between an envelope and a null bound, PublishEnvelope opens the envelope and adds its srsName,
 * and PublishCorners writes the two corner elements inside it. PublishCoordinates writes a point
 * list on its own. Numbers go through XmlConvert, so the text does not depend on the current
 * culture.
 */
using System;
using System.Xml;

namespace LANVARIO.Ogc.Filter
{
    /// <summary>
	/// Directly outputs GML geometries.
	/// </summary>
	internal sealed class Gml3Writer
	{
		private Gml3Writer() {}

        public static void PublishCoordinates(XmlWriter xmlWriter, DPoint[] points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            xmlWriter.WriteStartElement(GmlElements.COORDINATES, GmlUtilities.GML_NAMESPACE_URI);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Each pair is written as x,y plus a space, and the final Trim drops the last space;
			// points (1,2) and (3.5,4) give "1,2 3.5,4".
			foreach (DPoint point in points)
			{
				sb.Append(XmlConvert.ToString(point.X));
				sb.Append(',');
				sb.Append(XmlConvert.ToString(point.Y));
				sb.Append(' ');
			}
            xmlWriter.WriteString(sb.ToString().Trim());
            xmlWriter.WriteEndElement();
        }

        public static void PublishCorners(XmlWriter xmlWriter, DRect rectangle)
        {
            if (xmlWriter == null)
            {
                throw new ArgumentNullException("xmlWriter");
            }
		    DPoint[] points = rectangle.DefiningPoints();
			// The null namespace makes the writer resolve the gml prefix from the enclosing scope,
			// which the start element in PublishEnvelope binds; these corner values are separated
			// by a space, unlike PublishCoordinates.
			xmlWriter.WriteElementString(GmlUtilities.DEFAULT_GML_PREFIX, GmlElements.LOWER_CORNER, null, 
				String.Format(System.Globalization.CultureInfo.InvariantCulture,
				"{0} {1}", XmlConvert.ToString(points[0].X), XmlConvert.ToString(points[0].Y)));
			xmlWriter.WriteElementString(GmlUtilities.DEFAULT_GML_PREFIX, GmlElements.UPPER_CORNER, null, 
				String.Format(System.Globalization.CultureInfo.InvariantCulture, 
				"{0} {1}", XmlConvert.ToString(points[1].X), XmlConvert.ToString(points[1].Y)));
        }

        public static void PublishEnvelope(XmlWriter xmlWriter, DRect rect, string srsName)
        {
            xmlWriter.WriteStartElement(GmlUtilities.DEFAULT_GML_PREFIX, 
              GmlElements.ENVELOPE, GmlUtilities.GML_NAMESPACE_URI);
            if (srsName != null)
            {
                xmlWriter.WriteAttributeString(GmlAttributes.SRS_NAME, srsName);
            }
            Gml3Writer.PublishCorners(xmlWriter, rect);  
            xmlWriter.WriteEndElement();
        }

        public static void PublishBoundedBy(XmlWriter xmlWriter, DRect rect, string srsName)
        {
            xmlWriter.WriteStartElement(GmlElements.BOUNDED_BY, 
              GmlUtilities.GML_NAMESPACE_URI);
            // A rectangle with zero width or height, such as (0,0)-(10,0), is written as a Null
            // element holding "missing" in place of an envelope.
            if (rect.Width() != 0 && rect.Height() != 0)
            {
                Gml3Writer.PublishEnvelope(xmlWriter, rect, srsName);
            }
            else
            {
                xmlWriter.WriteElementString(GmlElements.NULL, 
                  GmlUtilities.GML_NAMESPACE_URI, "missing");
            }
            xmlWriter.WriteEndElement();
        }
	}
}
