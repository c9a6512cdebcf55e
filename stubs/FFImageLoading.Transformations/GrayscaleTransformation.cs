// Stand-in for FFImageLoading.Transformations' GrayscaleTransformation: turns an image's pixels to grey.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class GrayscaleTransformation : ITransformation
    {
        public string Key => "GrayscaleTransformation";

        /// <summary>
        /// Each pixel takes its luma (ITU-R BT.601 weights) in red, green and blue; alpha is kept.
        /// </summary>
        public void Transform(byte[] rgba)
        {
            for (var i = 0; i + 3 < rgba.Length; i += 4)
            {
                var grey = (byte)(0.299 * rgba[i] + 0.587 * rgba[i + 1] + 0.114 * rgba[i + 2] + 0.5);
                rgba[i] = rgba[i + 1] = rgba[i + 2] = grey;
            }
        }
    }
}
