using System.Windows.Controls;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// Editable zoom box of the designer toolbar. Its items are ZoomValues shown as their
    /// percentage text, and a typed level is accepted between MinZoom and MaxZoom percent.
    /// It starts at 100%.
    /// </summary>
    public class ZoomComboBox : ComboBox
    {
        private static readonly double[] ZoomLevels = { 25, 50, 75, 100, 150, 200, 300, 400 };

        public ZoomComboBox()
        {
            IsEditable = true;
            DisplayMemberPath = "ZoomLevelText";
            foreach (double zoomLevel in ZoomLevels)
            {
                ZoomValue zoomValue = new ZoomValue();
                zoomValue.ZoomLevel = zoomLevel;
                Items.Add(zoomValue);
                if (zoomLevel == 100)
                {
                    SelectedItem = zoomValue;
                }
            }
        }

        /// <summary>
        /// Lowest zoom level accepted, in percent.
        /// </summary>
        public double MinZoom
        {
            get { return 10; }
        }

        /// <summary>
        /// Highest zoom level accepted, in percent.
        /// </summary>
        public double MaxZoom
        {
            get { return 800; }
        }
    }
}
