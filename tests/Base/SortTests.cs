/*
 * Checks two base helpers: SortableObservableCollection.Sort orders items by a key in either
 * direction and keeps duplicates next to each other, and a value passed to IsEnglishMelsaNex(bool)
 * is what the parameterless IsEnglishMelsaNex() then returns.
 */
using System.ComponentModel;
using System.Linq;
using TeltaTro.MelsaNex.Base;
using Xunit;

namespace Tests.Base
{
    public class BaseTests
    {
        [Fact]
        public void SortPlacesEqualItemsTogether()
        {
            var items = new SortableObservableCollection<string>(new[] { "b", "a", "c", "a" });
            items.Sort(s => s, ListSortDirection.Ascending);
            Assert.Equal(new[] { "a", "a", "b", "c" }, items.ToArray());
            // Sorting the already sorted list the other way shows that Descending reverses the
            // order rather than leaving it as it is.
            items.Sort(s => s, ListSortDirection.Descending);
            Assert.Equal(new[] { "c", "b", "a", "a" }, items.ToArray());
        }

        [Fact]
        public void EnglishFlagIsSharedThroughTheProcess()
        {
            GlobalEnvironmentVariableProcessor.IsEnglishMelsaNex(true);
            Assert.True(GlobalEnvironmentVariableProcessor.IsEnglishMelsaNex());
            GlobalEnvironmentVariableProcessor.IsEnglishMelsaNex(false);
            Assert.False(GlobalEnvironmentVariableProcessor.IsEnglishMelsaNex());
        }
    }
}
