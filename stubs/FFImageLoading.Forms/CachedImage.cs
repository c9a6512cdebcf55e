// Stand-in for FFImageLoading.Forms' CachedImage: a Forms Image with the loading options and transformations the XAML sets.
using System.Collections.Generic;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public bool DownsampleToViewSize { get; set; }
        public bool BitmapOptimizations { get; set; }
        public List<ITransformation> Transformations { get; set; } = new List<ITransformation>();
    }
}
