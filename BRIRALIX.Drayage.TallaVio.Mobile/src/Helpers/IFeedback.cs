/*
 * A contract for anything that can show feedback through one parameterless method.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    public interface IFeedback
    {
        void ShowFeedback();
    }
}
