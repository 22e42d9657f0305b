namespace SchemaProviderDefinitions
{
    /// <summary>
    /// Opens a record's online resource on behalf of a viewer; the catalog browser supplies it.
    /// </summary>
    public interface IDistributionInfoLauncher
    {
        /// <summary>
        /// Opens the resource's link.
        /// </summary>
        /// <param name="distributionInfo">the resource to open</param>
        /// <param name="recordViewer">the record the resource belongs to, or null when the caller does not know it</param>
        /// <param name="forceBrowser">true to open the link in the web browser whatever its protocol</param>
        void LaunchUrl(IDistributionInfo distributionInfo, IRecordViewer recordViewer, bool forceBrowser);
    }
}
