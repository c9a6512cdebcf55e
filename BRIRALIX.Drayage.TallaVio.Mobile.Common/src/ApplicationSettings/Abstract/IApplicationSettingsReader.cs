/*
 * Contract for looking up an application setting's string value by its key.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.ApplicationSettings.Abstract
{
    public interface IApplicationSettingsReader
    {
        string Get(string key);
    }
}
