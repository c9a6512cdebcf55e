// Stand-in for the MarcelloDB package: the platform abstraction a Session is created with.
namespace MarcelloDB.Platform
{
    /// <summary>
    /// The package's per-platform storage hook. This stand-in stores through LiteDB on any
    /// platform, so the interface carries no members.
    /// </summary>
    public interface IPlatform
    {
    }
}
