/*
 * Null-checked helpers for raising events.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    using System;

    public static class EventExtensions
    {
        /// <summary>
        /// Wraps the value in EventArgs&lt;T&gt; and calls the handler only if one is attached.
        /// </summary>
        public static void Invoke<T>(this EventHandler<EventArgs<T>> handler, object sender, T value)
        {
            if (handler != null)
                handler(sender, new EventArgs<T>(value));
        }

        /// <summary>
        /// Returns whether a handler was attached and invoked, so callers can react when nothing is
        /// listening.
        /// </summary>
        public static bool TryInvoke<T>(this EventHandler<T> handler, object sender, T args)
            where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, args);
                return true;
            }
            return false;
        }
    }
}
