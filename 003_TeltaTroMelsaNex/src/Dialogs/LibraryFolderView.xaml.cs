/*
 * Shows a library service's top-level folders in a tree and passes selection changes on to a
 * subscriber. The constructor asks the service for the entries under "/". It keeps only those that
 * are folders and not of the RDBHarvestRequest type, wrapping each in a view model. A static field
 * holds the most recently constructed view, so the class-wide selection handler and the static
 * CurrentLibraryServiceInfo can reach it; unloading a view clears that field. Two converters turn
 * a selection flag into a cached folder icon and a list into a collection view sorted by a named
 * property.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Markup;
using System.Windows.Input;
using System.Collections;
using System.Windows.Data;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using TeltaTro.MelsaNex.LibraryServices;

namespace TeltaTro.MelsaNex.Dialogs
{
    ///<summary>
    ///  BribeNix needs to display only certain Folders, it was easier to 
    ///  do this if we had our own implemetation of TreeView and Adapter classes.  
    /// </summary>
    public partial class ucLibraryView : UserControl
    {

        /// <summary>
        /// Raised with the tree's own SelectedItemChanged arguments, with this control as the
        /// sender.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> FolderSelectionChanged;

        public List<LibraryFolderViewModel> listLibraryFolderViewModel
        {
            get { return m_listLibraryFolderViewModel; }
        }

        /// <summary>
        /// Filled only in the constructor; listLibraryFolderViewModel hands out this same list
        /// instance.
        /// </summary>
        private List<LibraryFolderViewModel> m_listLibraryFolderViewModel = new List<LibraryFolderViewModel>();
        public LibraryServiceInfo m_LibraryServiceInfo;

        /// <summary>
        /// Each constructor overwrites this, and unloading any view sets it back to null, so it
        /// refers only to the last view built.
        /// </summary>
        static private ucLibraryView st_THIS;

        /// <summary>
        /// The library service of the shown view. Folder view models list their sub-folders
        /// through it when they are expanded.
        /// </summary>
        static internal LibraryServiceInfo CurrentLibraryServiceInfo
        {
            // Reads through st_THIS, so it needs a view that has been constructed and not yet
            // unloaded.
            get { return st_THIS.m_LibraryServiceInfo; }
        }

        static ucLibraryView()
        {
            // Select newly expanded items. Registered once for the class, however many views are
            // made.
            EventManager.RegisterClassHandler(typeof(TreeViewItem), TreeViewItem.SelectedEvent, new RoutedEventHandler(TreeViewItem_Selected));
        }

        public ucLibraryView(LibraryServiceInfo LibraryServiceInfo)
        {
            m_LibraryServiceInfo = LibraryServiceInfo;

            // getting all the Entries of Section Folders
            Entry[] entry = m_LibraryServiceInfo.GetLibraryDetails("/");

            // adding the required Folders to the list, to display only these Folders
            if (entry != null && entry.Count() > 0)
            {
                // When GetLibraryDetails returns null or no entries, the list stays empty and the
                // tree shows no folders.
                foreach (Entry folder in entry)
                {
                    // Entries that are not folders are skipped, as are folders of type
                    // RDBHarvestRequest.
                    if (folder.isFolder == true && folder.folderType != FolderType.RDBHarvestRequest)
                    {
                        m_listLibraryFolderViewModel.Add(new LibraryFolderViewModel(folder));
                    }
                }
            }

            // The class handler has no instance to use, so it finds this control through st_THIS.
            st_THIS = this;

            InitializeComponent();
        }

        private void ucLibraryView_Loaded(object sender, RoutedEventArgs e)
        {
            tvLibrary.MouseDown += new MouseButtonEventHandler(TreeView_MouseDown);
        }

        private void ucLibraryView_Unloaded(object sender, RoutedEventArgs e)
        {
            st_THIS = null;
        }

        /// <summary>
        /// Handles a click that reaches the tree itself. When the sender is not a folder view
        /// model, the click clears the selection: the root item if it is selected, otherwise the
        /// selected folder. Focus then returns to the tree.
        /// </summary>
        private void TreeView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LibraryFolderViewModel sectionSelTVIViewModel = sender as LibraryFolderViewModel;

            if (sectionSelTVIViewModel == null)
            {
                if (tviLibraryRoot.IsSelected)
                {
                    tviLibraryRoot.IsSelected = false;
                }
                else
                {
                    sectionSelTVIViewModel = tvLibrary.SelectedItem as LibraryFolderViewModel;
                    if (sectionSelTVIViewModel != null)
                    {
                        sectionSelTVIViewModel.IsSelected = false;
                    }
                }
                tvLibrary.Focus();
            }

            // Marked handled in every case, so the click goes no further up the element tree.
            e.Handled = true;
        }

        private void tvLibrary_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (FolderSelectionChanged != null)
            {
                FolderSelectionChanged(this, e);
            }
        }

        private void tvLibrary_Expanded(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the item that was actually expanded, because Expanded bubbles up
            // from nested items to the tree.
            BringChildrenIntoVisibleMode(e.OriginalSource as TreeViewItem);
        }

        private void BringChildrenIntoVisibleMode(TreeViewItem tviParent)
        {
            // Any exception, such as the last visual child not being a FrameworkElement, is
            // swallowed, so expanding an item never fails from here.
            try
            {
                // Acts only on items whose header is a folder view model and that have at least
                // one child. It scrolls the item's last visual child into view so the newly shown
                // children are visible.
                if (tviParent != null && tviParent.Header != null && tviParent.Header is LibraryFolderViewModel
                    && tviParent.Items.Count >= 1)
                {
                    // Bring child items in View by scrolling the parent type
                    FrameworkElement item = (FrameworkElement)VisualTreeHelper.GetChild(tviParent, VisualTreeHelper.GetChildrenCount(tviParent) - 1);
                    if (item != null)
                    {
                        item.BringIntoView();
                    }
                }
            }
            catch
            {
            }
        }


        // Select newly expanded items.
        private static void TreeViewItem_Selected(object sender, RoutedEventArgs e)
        {
            TreeViewItem item = e.OriginalSource as TreeViewItem;

            // The class handler sees every TreeViewItem in the application, so IsAncestorOf limits
            // it to items inside this view's tree.
            if (st_THIS != null && item != null && st_THIS.tvLibrary.IsAncestorOf(item))
            {
                item.BringIntoView();
            }
        }

        private void TreeViewItem_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            TreeViewItem item = sender as TreeViewItem;
            if (item != null)
            {
                item.IsSelected = true;
                // Marking the click handled stops the bubbling MouseDown from reaching ancestor
                // handlers such as TreeView_MouseDown, which would clear the selection again.
                e.Handled = true;
            }
        }

        #region "Static Methods"    

        /// <summary>
        /// Each image is built on its first read and then shared by every view and converter.
        /// </summary>
        static private BitmapImage st_BitmapFolder;
        static private BitmapImage st_BitmapFolderSelected;

        // used for icon substitution. BitmapItem
        static public BitmapImage BitmapFolder
        {
            get
            {
                if (st_BitmapFolder == null)
                {
                    // building bitmap first time around
                    st_BitmapFolder = new BitmapImage();
                    // BeginInit and EndInit bracket the UriSource assignment, so the image loads
                    // once with the source already set.
                    st_BitmapFolder.BeginInit();
                    // setting the image of the folder
                    st_BitmapFolder.UriSource = new Uri("pack://application:,,,/BribeNix;component/images/LS_Folder.png", UriKind.Absolute);

                    st_BitmapFolder.EndInit();
                }
                return st_BitmapFolder;
            }
        }

        // used for selected state icon substitution. BitmapItem
        static public BitmapImage BitmapFolderSelected
        {
            get
            {
                if (st_BitmapFolderSelected == null)
                {
                    // building bitmap first time around
                    st_BitmapFolderSelected = new BitmapImage();
                    st_BitmapFolderSelected.BeginInit();
                    st_BitmapFolderSelected.UriSource = new Uri("pack://application:,,,/BribeNix;component/images/LS_Folder_Selected.png", UriKind.Absolute);

                    st_BitmapFolderSelected.EndInit();
                }
                return st_BitmapFolderSelected;
            }
        }

        #endregion
    }


    [ValueConversion(typeof(bool), typeof(BitmapImage))]
    public class FolderSelectionToFolderIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value converts to false and gets the plain folder icon. A string such as
            // "True" parses to true and gets the selected icon.
            bool bSelected = System.Convert.ToBoolean(value);
            if (bSelected)
            {
                return ucLibraryView.BitmapFolderSelected;
            }
            return ucLibraryView.BitmapFolder;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(IList), typeof(IEnumerable))]
    public class CollectionViewSortingConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be an IList, and the parameter names the property to sort by. For
            // example, a parameter of "Name" returns a view sorted ascending by Name.
            IList list = value as IList;
            ListCollectionView collView = new ListCollectionView(list);
            SortDescription sortDesc = new SortDescription(parameter.ToString(), ListSortDirection.Ascending);
            collView.SortDescriptions.Add(sortDesc);
            return collView;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
