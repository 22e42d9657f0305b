using System.Collections.Generic;
using System.Windows.Controls;
using LANVARIO.Ogc.Ows;

namespace SchemaProviderDefinitions
{
    /// <summary>
    /// A record as a schema provider shows it: the record itself and the control that displays
    /// or edits it.
    /// </summary>
    public interface IRecordViewer
    {
        ISchemaInfo SchemaInfo { get; }

        /// <summary>
        /// The control that displays the record; it may implement IEditor when it edits it.
        /// </summary>
        UserControl UserControl { get; }

        string ID { get; }

        /// <summary>
        /// The record's XML.
        /// </summary>
        string RawValue { get; }

        string OutputSchema { get; }

        string DetailOutputSchema { get; }

        ICatalogServer CatalogServer { get; }

        string ViewName { get; }

        bool IsEditable { get; }

        BoundingBox BoundingBox { get; }

        IEnumerator<IDistributionInfo> DistributionOptions { get; }
    }
}
