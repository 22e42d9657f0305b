using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using GenericEditorSchemaProvider;
using LANVARIO.Ogc.Csw;
using SchemaProviderDefinitions;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.LibraryServices;

namespace HostExample
{
    /// <summary>
    /// The WPF jobs (Windows only): each runs as the GIS or its catalog browser would run it.
    /// </summary>
    static class WpfJobs
    {
        /// <summary>
        /// Shows the record in 001's viewer through the catalog browser stand-in, as 003's
        /// ViewMetadata asks for it, then in 001's editor; prints the edited record when the
        /// editor closes with valid changes.
        /// </summary>
        public static int Record(string file)
        {
            // Closing the viewer's window must not shut the application down before the editor's.
            new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            LibrarySchemaInfo schemaInfo = new LibrarySchemaInfo();
            IRecordViewer viewer = CatalogServicesUI.SchemaViewerFactory.GetViewerForRecord(ElementSetType.full.ToString(), File.ReadAllText(file), schemaInfo);
            if (viewer == null)
            {
                Console.Error.WriteLine("No schema provider shows " + file);
                return 1;
            }
            viewer.UserControl.Tag = new LANVARIO.MelsaNex.DistributionInfoLauncher();
            Show(viewer.ID, viewer.UserControl);

            List<ISchemaViewerProvider> providers = new List<ISchemaViewerProvider>();
            Register.AddProviders(providers);
            ISchemaViewerProvider editorProvider = providers.FirstOrDefault(provider => provider.CanEditMetadataRecord(viewer, schemaInfo));
            IRecordViewer editor = editorProvider == null ? null : editorProvider.GetEditorForRecord(viewer, schemaInfo);
            if (editor == null)
            {
                Console.Error.WriteLine("No schema provider edits " + file);
                return 1;
            }
            ILocalEditor localEditor = editor.UserControl as ILocalEditor;
            string editedXml = null;
            // Taken while the window is still open, so the field last typed in still has the focus
            // and GetEditedXml commits it.
            Show(editor.ID, editor.UserControl, (sender, e) => editedXml = localEditor != null && localEditor.IsDirty ? localEditor.GetEditedXml() : null);
            if (editedXml != null && localEditor.IsValid)
            {
                Console.WriteLine(editedXml);
            }
            return 0;
        }

        /// <summary>
        /// Shows 003's folder tree on the library; a picked folder's records are listed behind the
        /// progress window, and a double-clicked record is shown through ViewMetadata.
        /// </summary>
        public static int Folders(string url)
        {
            new Application();
            LibraryHost host = new LibraryHost(url);
            ucLibraryView folders = new ucLibraryView(host.LibServiceInfo);
            ListBox records = new ListBox { DisplayMemberPath = "name", Width = 300 };
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(records, Dock.Right);
            panel.Children.Add(records);
            panel.Children.Add(folders);
            Window window = new Window { Title = url, Content = panel, Width = 800, Height = 500 };
            folders.FolderSelectionChanged += (sender, e) =>
            {
                LibraryFolderViewModel folder = e.NewValue as LibraryFolderViewModel;
                if (folder != null)
                {
                    ListRecords work = new ListRecords(host.LibServiceInfo, folder.Entry.identifier);
                    new winSynchronizedProgressBar(work).ShowModalDialog(new WindowInteropHelper(window).Handle, true);
                    records.ItemsSource = work.Records;
                }
            };
            records.MouseDoubleClick += (sender, e) =>
            {
                Entry record = records.SelectedItem as Entry;
                if (record != null && !new ViewMetadata(host, new WindowInteropHelper(window).Handle).Display(record.identifier, record.name))
                {
                    MessageBox.Show(window, host.LibServiceInfo.Exception.Message);
                }
            };
            window.ShowDialog();
            return 0;
        }

        /// <summary>
        /// Shows 004's legend designer with two frames; a double-clicked frame opens the frame
        /// properties dialog through the host's controllers, and Delete removes the selected frames.
        /// </summary>
        public static int Legend()
        {
            new Application();
            LegendDesignerControl designer = new LegendDesignerControl();
            LegendHost host = new LegendHost(designer);
            designer.Controller = host;
            // Positions in inches, as the GIS gives them (AddLegend turns them into WPF units).
            host.AddFrame("Land use", "Zoning 2026", new[] { "Residential", "Commercial", "Industrial", "Parks" }, 0.1, 0.1);
            host.AddFrame("Roads", null, new[] { "Motorway", "Main road", "Street", "Track", "Path" }, 2.7, 0.1);
            new Window { Title = "Legend designer", Content = designer, Width = 800, Height = 600 }.ShowDialog();
            return 0;
        }

        static void Show(string title, UserControl content, System.ComponentModel.CancelEventHandler closing = null)
        {
            // The forms are taller than the window.
            ScrollViewer scrollViewer = new ScrollViewer { Content = content, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            Window window = new Window { Title = title, Content = scrollViewer, Width = 800, Height = 600 };
            window.Closing += closing;
            window.ShowDialog();
        }
    }
}
