// Stand-in for the host's interop wrapper TeltaTro.MelsaNex.Interop.ToolSettingsWrapper (the native
// style definitions handle of a legend row). It only carries the handle; the host side that owns the
// native object is not rebuilt.
using System;

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>
    /// Wraps the host's handle to the style definitions of a legend row.
    /// </summary>
    public class ToolSettingsWrapper : IDisposable
    {
        /// <summary>
        /// The host's handle; 0 means no handle.
        /// </summary>
        public uint FHandle { get; set; }

        /// <summary>
        /// Releases the handle: FHandle is 0 afterwards.
        /// </summary>
        public void Dispose()
        {
            FHandle = 0;
        }
    }
}
