/*
 * Checks two small record types. A distribution's name falls back to its URL when blank and is
 * trimmed otherwise. The browser script object raises its record-changed event carrying only the
 * state of the call made, and raises its closed event on Close.
 */
using System.Collections.Generic;
using SchemaProviderCommon;
using Xunit;

namespace Tests.Common
{
    public class RecordTests
    {
        [Theory]
        [InlineData("  ", "http://host/data")]
        [InlineData(" Roads ", "Roads")]
        public void DistributionNameFallsBackToUrl(string name, string expected)
        {
            var info = new DistributionInfo("http://host/data", "WWW:LINK", name, null);
            Assert.Equal(expected, info.Name);
        }

        [Fact]
        public void ScriptCallsReportOnlyTheStateTheyCarry()
        {
            var script = new BrowserUserControlScriptObject();
            // These calls run before any handler is attached. The test expects them not to throw,
            // and they must not show up in the counts taken below.
            script.RecordIsDirty();
            script.Close();

            var reports = new List<EditorEventArgs>();
            int closed = 0;
            script.BrowserUserControlRecordChangedEvent += (sender, e) => reports.Add(e);
            script.BrowserUserControlClosedEvent += (sender, e) => closed++;
            script.RecordIsDirty();
            script.RecordValid(false);
            script.Close();

            Assert.Equal(2, reports.Count);
            Assert.True(reports[0].IsDirty);
            Assert.Null(reports[0].IsValid);
            Assert.False(reports[1].IsValid);
            Assert.Null(reports[1].IsDirty);
            Assert.Equal(1, closed);
        }
    }
}
