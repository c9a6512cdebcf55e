/*
 * Extension methods that write a value to persistent storage, to sensitive storage or to a session
 * repository only when the value is neither null nor its type's default. A call with an unset
 * value leaves any stored entry unchanged.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.Session.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Helpers
{
    public static class ExecutionHelper   
    {  
        public static void SaveIfHasValue<T>(this IPersistentStorageManager storageManager, string key, T value)
        {
            // For value types the default check also skips real values: SaveIfHasValue(key, 0)
            // stores nothing, and the same holds for false or Guid.Empty.
            if (value == null || value.Equals(default(T)))
            {
                return;
            }

            storageManager.AddValue(key, value);
        }

        public static void SaveSensitiveIfHasValue<T>(this IPersistentStorageManager storageManager, string key, T value)
        {
            if (value == null || value.Equals(default(T)))
            {
                return;        
            }

            storageManager.AddSensitiveValue(key, value);
        }

        public static void AddOrUpdateIfHasValue<T>(this ISessionRepository<T> sessionRepository, string key, T value)
        {
            if (value == null || value.Equals(default(T)))
            {
                return;
            }

            sessionRepository.AddOrUpdate(key, value);
        }
    }
}
