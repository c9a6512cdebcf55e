// Stand-in for the Xam.Plugins.Settings package: the settings interface its callers use.
namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        /// <summary>The stored value, or defaultValue when the key is absent or not a T.</summary>
        T GetValueOrDefault<T>(string key, T defaultValue = default(T));

        /// <summary>Stores the value; true when it differs from what was stored.</summary>
        bool AddOrUpdateValue<T>(string key, T value);

        void Remove(string key);
    }
}
