/*
 * Declares an empty class with no base type, members or behavior.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class RetailBOLESignTaskRunner
    {

    }
}
