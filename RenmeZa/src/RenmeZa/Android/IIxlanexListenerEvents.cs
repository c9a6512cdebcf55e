/*
 * Carries the argument of each Java listener callback into a .NET event. Every EventArgs class
 * here wraps one info object, received in its constructor and read back through the read-only P0
 * property. The listener implementor builds one of these for each callback and passes it to the
 * matching handler.
 */
using System;

namespace RenmeZa.Android
{
    public class IxlanexScreenDetectedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given, with no null check, so P0 returns whatever the callback received.
        /// </summary>
        IxlanexScreenDetectedInfo p0;

        public IxlanexScreenDetectedEventArgs(IxlanexScreenDetectedInfo p0)
        {
            this.p0 = p0;
        }

        public IxlanexScreenDetectedInfo P0
        {
            get { return p0; }
        }
    }

    public class IxlanexSessionEndedEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed at construction; there is no setter, so every handler of one event sees the same
        /// info object.
        /// </summary>
        IxlanexSessionEndedInfo p0;

        public IxlanexSessionEndedEventArgs(IxlanexSessionEndedInfo p0)
        {
            this.p0 = p0;
        }

        public IxlanexSessionEndedInfo P0
        {
            get { return p0; }
        }
    }

    public class IxlanexSessionEndingEventArgs : EventArgs
    {
        IxlanexSessionEndingInfo p0;

        public IxlanexSessionEndingEventArgs(IxlanexSessionEndingInfo p0)
        {
            this.p0 = p0;
        }

        public IxlanexSessionEndingInfo P0
        {
            get { return p0; }
        }
    }

    public class IxlanexSessionStartedEventArgs : EventArgs
    {
        IxlanexSessionStartedInfo p0;

        public IxlanexSessionStartedEventArgs(IxlanexSessionStartedInfo p0)
        {
            this.p0 = p0;
        }

        public IxlanexSessionStartedInfo P0
        {
            get { return p0; }
        }
    }

    public class IxlanexSessionStartingEventArgs : EventArgs
    {
        IxlanexSessionStartingInfo p0;

        public IxlanexSessionStartingEventArgs(IxlanexSessionStartingInfo p0)
        {
            this.p0 = p0;
        }

        public IxlanexSessionStartingInfo P0
        {
            get { return p0; }
        }
    }
}
