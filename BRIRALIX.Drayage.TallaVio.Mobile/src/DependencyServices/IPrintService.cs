/*
 * A platform contract for printing a PDF supplied as a stream, together with a file name.
 */
using System.IO;

namespace BRIRALIX.Drayage.TallaVio.Mobile.DependencyServices
{
    public interface IPrintService
    {
        void PrintPdfFile(Stream file, string fileName);
    }
}
