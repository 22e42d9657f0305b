using System.Collections.ObjectModel;
using System.ComponentModel;

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>
    /// Base of the view models shown as tree view items. Children can be loaded on demand: until
    /// the item is first expanded it holds one DummyTVIViewModel, so the tree shows an expander.
    /// </summary>
    public abstract class TVIViewModel : INotifyPropertyChanged
    {
        static readonly TVIViewModel DummyChild = new DummyTVIViewModel();

        readonly TVIViewModel _parent;
        readonly ObservableCollection<TVIViewModel> _children;
        bool _isExpanded;
        bool _isSelected;

        /// <summary>
        /// With lazyLoadChildren the placeholder child is added, and LoadChildren runs on the
        /// first expansion.
        /// </summary>
        protected TVIViewModel(TVIViewModel parent, bool lazyLoadChildren)
        {
            _parent = parent;
            _children = new ObservableCollection<TVIViewModel>();

            if (lazyLoadChildren)
            {
                _children.Add(DummyChild);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The item this one is a child of, or null for a top level item
        /// </summary>
        public TVIViewModel Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// The child items; holds only the placeholder until the children are loaded
        /// </summary>
        public ObservableCollection<TVIViewModel> Children
        {
            get { return _children; }
        }

        /// <summary>
        /// Bound to the tree view item. The first expansion swaps the placeholder for the loaded
        /// children.
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }

                if (_isExpanded && HasDummyChild)
                {
                    _children.Remove(DummyChild);
                    LoadChildren();
                }
            }
        }

        /// <summary>
        /// Bound to the tree view item's selection
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (value != _isSelected)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        bool HasDummyChild
        {
            get { return _children.Count == 1 && _children[0] == DummyChild; }
        }

        /// <summary>
        /// Fills Children. Called once, on the first expansion of an item made with
        /// lazyLoadChildren.
        /// </summary>
        protected abstract void LoadChildren();

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
