/*
 * Generic event arguments that carry a single value, set once in the constructor and read-only
 * afterwards.
 */
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
