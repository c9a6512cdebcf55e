// Stand-in for FFImageLoading's ITransformation: a change applied to an image's pixels once loaded.
namespace FFImageLoading.Work
{
    public interface ITransformation
    {
        string Key { get; }

        /// <summary>
        /// Changes the pixels in place: 32-bit RGBA, four bytes a pixel.
        /// </summary>
        void Transform(byte[] rgba);
    }
}
