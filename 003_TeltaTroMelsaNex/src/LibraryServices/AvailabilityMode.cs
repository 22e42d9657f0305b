namespace TeltaTro.MelsaNex.LibraryServices
{
    /// <summary>
    /// Availability mode of a Library Service
    /// </summary>
    public enum AvailabilityMode
    {
        /// <summary>
        /// Unknown if Library Service is enabled/disabled
        /// </summary>
        UNKNOWN,
        /// <summary>
        /// Library Service is available 
        /// </summary>
        AVAILABLE,
        /// <summary>
        /// Library Service is unavailable
        /// </summary>
        UNAVAILABLE     
    }
}
