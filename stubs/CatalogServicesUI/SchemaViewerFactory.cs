// Stand-in for CatalogServicesUI.SchemaViewerFactory of the catalog browser (the host, not rebuilt):
// gives a record's viewer from the schema providers, as 003's ViewMetadata asks for it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SchemaProviderDefinitions;

namespace CatalogServicesUI
{
    /// <summary>
    /// Finds a viewer for a record among the viewer providers of the schema providers installed
    /// beside the catalog browser.
    /// </summary>
    public static class SchemaViewerFactory
    {
        private static List<ISchemaViewerProvider> _providers;

        /// <summary>
        /// Collected once, through each schema provider's Register.AddProviders.
        /// </summary>
        private static List<ISchemaViewerProvider> Providers
        {
            get
            {
                if (_providers == null)
                {
                    _providers = new List<ISchemaViewerProvider>();
                    string[] files = Directory.GetFiles(Path.GetDirectoryName(typeof(SchemaViewerFactory).Assembly.Location), "*.dll");
                    Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                    foreach (string file in files)
                    {
                        MethodInfo addProviders = FindAddProviders(file);
                        if (addProviders != null)
                        {
                            addProviders.Invoke(null, new object[] { _providers });
                        }
                    }
                }
                return _providers;
            }
        }

        /// <summary>
        /// A schema provider assembly has a static class Register, in the namespace named like the
        /// assembly, with AddProviders(ICollection&lt;ISchemaViewerProvider&gt;). Null for any
        /// other file.
        /// </summary>
        private static MethodInfo FindAddProviders(string file)
        {
            Type register;
            try
            {
                Assembly assembly = Assembly.LoadFrom(file);
                register = assembly.GetType(assembly.GetName().Name + ".Register");
            }
            catch (BadImageFormatException)
            {
                // Not a .NET assembly.
                return null;
            }
            catch (FileLoadException)
            {
                return null;
            }
            if (register == null)
            {
                return null;
            }
            return register.GetMethod("AddProviders", BindingFlags.Public | BindingFlags.Static, null,
                                      new Type[] { typeof(ICollection<ISchemaViewerProvider>) }, null);
        }

        /// <summary>
        /// Returns the first viewer a provider gives for the record, or null when none handles it.
        /// </summary>
        public static IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo schemaInfo)
        {
            foreach (ISchemaViewerProvider provider in Providers)
            {
                IRecordViewer viewer = provider.GetViewerForRecord(viewName, xmlRecord, schemaInfo);
                if (viewer != null)
                {
                    return viewer;
                }
            }
            return null;
        }
    }
}
