[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Switches for running the editor under automated testing.
    /// </summary>
    public static class UtilityForQASupport
    {
        /// <summary>
        /// When true, tooltips are plain strings instead of wrapped text blocks, so test tools can
        /// read them. False unless a test harness sets it.
        /// </summary>
        public static bool ApplicationIsRunningForTestingPurpose { get; set; }
    }
}
