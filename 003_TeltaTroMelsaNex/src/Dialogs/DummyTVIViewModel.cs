namespace TeltaTro.MelsaNex.Dialogs
{
	/// <summary>
	/// DummyTVIViewModel is used as a dummy child for deferred children loading
	/// </summary>
	class DummyTVIViewModel : TVIViewModel
    {
        /// <summary>
        /// Has no data and no children. It only stands in for children that have not been loaded
        /// yet.
        /// </summary>
        public DummyTVIViewModel()
            : base(null, false)
        {
        }

        /// <summary>
        /// Left empty on purpose. The placeholder itself must never load anything.
        /// </summary>
        protected override void LoadChildren()
        {
        }
    }
}
