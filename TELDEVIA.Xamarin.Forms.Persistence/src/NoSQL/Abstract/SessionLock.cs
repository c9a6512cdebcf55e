/*
 * Holds the single lock object that all repositories share.
 */
namespace TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract
{
    public static class SessionLock
    {
        public static volatile object lockSessionAccess = new object();
    }
}
