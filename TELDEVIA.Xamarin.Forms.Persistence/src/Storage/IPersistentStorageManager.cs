/*
 * Typed key-value storage contract, with separate add and read calls for values marked sensitive.
 */
namespace TELDEVIA.Xamarin.Forms.Persistence.Storage
{
    public interface IPersistentStorageManager
    {
        void AddValue<T>(string key, T data);
        void AddSensitiveValue<T>(string key, T data);
        T ReadValue<T>(string key);
        T ReadSensitiveValue<T>(string key);
        void RemoveValue(string key);

    }
}
