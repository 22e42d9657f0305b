/*
 * Checks lazy child loading in the tree view-model. A node built with lazy loading starts with one
 * placeholder child of another type. Its first expansion replaces the placeholder with what
 * LoadChildren adds, and LoadChildren runs only once however often the node is toggled. A node
 * built without lazy loading starts with no children.
 */
using System.Collections.Generic;
using TeltaTro.MelsaNex.Dialogs;
using Xunit;

namespace Tests.Dialogs
{
    public class TVIViewModelTests
    {
        class Folder : TVIViewModel
        {
            public int Loads;

            public Folder(TVIViewModel parent, bool lazyLoadChildren) : base(parent, lazyLoadChildren)
            {
            }

            protected override void LoadChildren()
            {
                // Counts calls so the test can show that later expansions do not reload.
                Loads++;
                Children.Add(new Folder(this, true));
            }
        }

        [Fact]
        public void PlaceholderGivesWayToChildrenLoadedOnceOnFirstExpansion()
        {
            var folder = new Folder(null, true);
            var changed = new List<string>();
            folder.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            Assert.Single(folder.Children);
            Assert.IsNotType<Folder>(folder.Children[0]);
            Assert.Equal(0, folder.Loads);

            folder.IsExpanded = true;
            folder.IsExpanded = false;
            folder.IsExpanded = true;

            Assert.Equal(1, folder.Loads);
            Assert.Same(folder, ((Folder)Assert.Single(folder.Children)).Parent);
            // Each of the three IsExpanded assignments raises exactly one notification. Loading
            // the children raises no notification of its own.
            Assert.Equal(new[] { "IsExpanded", "IsExpanded", "IsExpanded" }, changed);

            Assert.Empty(new Folder(null, false).Children);
        }
    }
}
