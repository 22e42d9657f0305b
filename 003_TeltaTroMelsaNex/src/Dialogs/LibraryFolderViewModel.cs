using TeltaTro.MelsaNex.LibraryServices;

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>
    /// A library folder in ucLibraryView. Its sub-folders are read from the library service when
    /// the folder is first expanded.
    /// </summary>
    public class LibraryFolderViewModel : TVIViewModel
    {
        readonly Entry _entry;

        public LibraryFolderViewModel(Entry entry)
            : this(entry, null)
        {
        }

        LibraryFolderViewModel(Entry entry, LibraryFolderViewModel parent)
            : base(parent, true)
        {
            _entry = entry;
        }

        /// <summary>
        /// The library entry of this folder; its identifier is the folder's path
        /// </summary>
        public Entry Entry
        {
            get { return _entry; }
        }

        /// <summary>
        /// Name shown in the tree, also the sort key
        /// </summary>
        public string Name
        {
            get { return _entry.name; }
        }

        /// <summary>
        /// Lists the folder through the library service of the shown ucLibraryView, keeping the
        /// same folders as the view's top level.
        /// </summary>
        protected override void LoadChildren()
        {
            Entry[] entries = ucLibraryView.CurrentLibraryServiceInfo.GetLibraryDetails(_entry.identifier);
            if (entries != null)
            {
                foreach (Entry folder in entries)
                {
                    if (folder.isFolder == true && folder.folderType != FolderType.RDBHarvestRequest)
                    {
                        Children.Add(new LibraryFolderViewModel(folder, this));
                    }
                }
            }
        }
    }
}
