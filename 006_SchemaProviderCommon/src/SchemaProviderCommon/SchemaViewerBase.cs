/*
 * Holds the shared state of a record viewer, including the raw record text, output schema, catalog
 * server, editability, bounding box and distribution options. RawValue reformats its input as XML,
 * or keeps the input as given when parsing fails. OutputSchema and DetailOutputSchema share one
 * field, so setting either one changes both.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using SchemaProviderDefinitions;
using LANVARIO.Ogc.Ows;
using System.Xml.XPath;
using System.Xml.Linq;

namespace SchemaProviderCommon
{
    public abstract class SchemaViewerBase : IRecordViewer
    {

        public SchemaProviderDefinitions.ISchemaInfo SchemaInfo { get; set; }

        public UserControl UserControl { get; set; }


        /// <summary>
        /// The list starts empty, so DistributionOptions yields nothing until entries are added or
        /// the list is replaced.
        /// </summary>
        private List<IDistributionInfo> _distributionOptions = new List<IDistributionInfo>();
        public List<IDistributionInfo> DistributionOptionsInternal { get { return _distributionOptions; } set { _distributionOptions = value; } }

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _id;

        public virtual string RawValue
        {
            get { return _rawValue; }
            set
            {
                try
                {
                    // Parsing and re-serializing stores well-formed input as indented XML; for
                    // example "<a><b/></a>" is stored across several lines.
                    _rawValue = XElement.Parse(value).ToString();
                }
                catch
                {
                    // Any parse failure, including null input, stores the value as given.
                    _rawValue = value;
                }
            }
        }
        private string _rawValue;

        public string OutputSchema
        {
            get { return this._outputSchema; }
            set { this._outputSchema = value; }
        }
        public string DetailOutputSchema
        {
            get { return this._outputSchema; }
            set { this._outputSchema = value; }
        }
        private string _outputSchema;

        public SchemaProviderDefinitions.ICatalogServer CatalogServer
        {
            get { return _catalogServer; }
            set { _catalogServer = value; }
        }
        private SchemaProviderDefinitions.ICatalogServer _catalogServer = null;

        public string ViewName
        {
            get { return _viewName; }
            set { _viewName = value; }
        }
        private string _viewName = null;

        public bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }
        private bool _isEditable = false;


        public BoundingBox BoundingBox
        {
            get { return _boundingBox; }
            set { _boundingBox = value; }
        }
        private BoundingBox _boundingBox = null;

        public IEnumerator<IDistributionInfo> DistributionOptions
        {
            // Each read returns a fresh enumerator over the current list, and changing the list
            // during enumeration makes it throw.
            get { return _distributionOptions.GetEnumerator(); }
        }
    }
}
