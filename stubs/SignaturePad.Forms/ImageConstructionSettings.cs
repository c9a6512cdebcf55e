// Stand-in for SignaturePad.Forms' ImageConstructionSettings: how a signature image is rendered; unset values come from the pad.
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    public class ImageConstructionSettings
    {
        /// <summary>
        /// Margin around the strokes, in pad units.
        /// </summary>
        public float? Padding { get; set; }
        public Color? StrokeColor { get; set; }
        public Color? BackgroundColor { get; set; }
        public float? StrokeWidth { get; set; }
        /// <summary>
        /// Scale of the image against the pad units (1 = one pixel per unit).
        /// </summary>
        public float? DesiredSizeOrScale { get; set; }
    }
}
