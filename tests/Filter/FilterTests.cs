/*
 * Tests the OGC filter model. Geometries publish GML through an XmlWriter. BBOX accepts raw
 * coordinates or an envelope. A factory builds spatial filters by FilterType. Filters compare
 * equal by kind and operands, and rectangles merge into a bounding box.
 */
using System.IO;
using System.Xml;
using LANVARIO.Ogc.Filter;
using Xunit;

namespace Tests.Filter
{
    public class FilterTests
    {
        /// <summary>
        /// Omitting the declaration lets the output be compared as bare element text. Disposing the
        /// writer flushes it, and that happens before the text is read.
        /// </summary>
        static string Publish(IGeometryPublisher geometry)
        {
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                geometry.PublishGml(writer);
            return text.ToString();
        }

        [Fact]
        public void BboxFromCoordinatesPublishesSortedEnvelope()
        {
            // The coordinates 10, 50.5, -3, 40 are published as lower corner "-3 40" and upper
            // corner "10 50.5". Each axis is sorted smallest first, whatever order the arguments
            // come in.
            var bbox = new BBOX(new PropertyName("http://www.opengis.net/ows", "BoundingBox"), 10, 50.5, -3, 40, "EPSG:4326");
            Assert.Equal(FilterType.BBOX, bbox.FilterType);
            Assert.Equal("<gml:Envelope srsName=\"EPSG:4326\" xmlns:gml=\"http://www.opengis.net/gml\">"
                + "<gml:lowerCorner>-3 40</gml:lowerCorner><gml:upperCorner>10 50.5</gml:upperCorner></gml:Envelope>",
                Publish(bbox.Geometry));
            // A null SRS name leaves the srsName attribute out entirely rather than writing it
            // empty.
            Assert.DoesNotContain("srsName", Publish(new GmlEnvelope(0, 0, 1, 1, null)));
        }

        [Fact]
        public void FactoryMakesEachSpatialKindAndNullForOthers()
        {
            var name = new PropertyName("urn:x", "geom");
            var box = new GmlEnvelope(0, 0, 1, 1, null);
            foreach (var kind in new[] { FilterType.BBOX, FilterType.Contains, FilterType.Crosses, FilterType.Disjoint,
                FilterType.Equals, FilterType.Intersects, FilterType.Overlaps, FilterType.Touches, FilterType.Within })
                Assert.Equal(kind, SpatialFilterFactory.CreateFilter(kind, name, box).FilterType);
            // A non-spatial kind yields null rather than an exception, so callers have to check
            // the result.
            Assert.Null(SpatialFilterFactory.CreateFilter(FilterType.PropertyIsEqualTo, name, box));
        }

        [Fact]
        public void EqualityNeedsSameKindAndOperands()
        {
            var a = new PropertyName("urn:x", "a");
            var one = new Literal("1");
            Assert.Equal(new PropertyIsEqualTo(a, one), new PropertyIsEqualTo(new PropertyName("urn:x", "a"), new Literal("1")));
            Assert.NotEqual<IFilter>(new PropertyIsEqualTo(a, one), new PropertyIsNotEqualTo(a, one));
            // Operand order counts: swapping the property name and the literal gives an unequal
            // filter.
            Assert.NotEqual<IFilter>(new PropertyIsEqualTo(a, one), new PropertyIsEqualTo(one, a));

            var box = new GmlEnvelope(0, 0, 1, 1, "EPSG:4326");
            Assert.Equal(new BBOX(a, 1, 1, 0, 0, "EPSG:4326"), new BBOX(a, box));
            // Equality includes the SRS name, so the same corners without it compare unequal.
            Assert.NotEqual(new BBOX(a, 0, 0, 1, 1, null), new BBOX(a, box));
            Assert.NotEqual<SpatialFilter>(new Contains(a, box), new Within(a, box));
        }

        [Fact]
        public void MergesFromTheInitialRectGiveTheBoundingBox()
        {
            // The initial rect must add no bounds of its own. The expected DRect(1, 0, 5, 4) comes
            // only from the merged rect and the point.
            DRect.InitRectForMerging(out DRect rect);
            rect.MergeRects(new DRect(1, 2, 3, 4));
            rect.MergeWithPoint(new DPoint(5, 0));
            Assert.Equal(new DRect(1, 0, 5, 4), rect);
        }
    }
}
