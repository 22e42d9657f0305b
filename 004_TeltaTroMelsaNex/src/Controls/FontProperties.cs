using System.Windows.Media;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// A font as the font picker hands it over: family name, size in points, style and colour.
    /// </summary>
    public interface IFontProperties
    {
        string FontFamily { get; set; }
        double Size { get; set; }
        bool Italic { get; set; }
        bool Bold { get; set; }
        Color Color { get; set; }
    }

    /// <summary>
    /// Plain holder of the font values of a legend title, subtitle or label rows.
    /// </summary>
    public class FontProperties : IFontProperties
    {
        public FontProperties(string fontFamily, double size, bool italic, bool bold, Color color)
        {
            FontFamily = fontFamily;
            Size = size;
            Italic = italic;
            Bold = bold;
            Color = color;
        }

        public string FontFamily { get; set; }
        public double Size { get; set; }
        public bool Italic { get; set; }
        public bool Bold { get; set; }
        public Color Color { get; set; }
    }
}
