// Stand-in for SignaturePad.Forms' SignatureImageFormat: the encodings GetImageStreamAsync offers.
namespace SignaturePad.Forms
{
    public enum SignatureImageFormat
    {
        Png,
        Jpeg
    }
}
