/*
 * Typed settings lookup by string key, returning a string, bool, int, double or class object.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings
{
    public interface IConfigurationManager
    {
        string GetString(string key);
        bool GetBool(string key);
        int GetInt(string key);
        double GetDouble(string key);
        T GetObject<T>(string key) where T : class;
    }
}
