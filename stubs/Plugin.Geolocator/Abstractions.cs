// Stand-in for Plugin.Geolocator.Abstractions: a position fix, the event that carries it, and the
// listener settings the app passes (kept, not acted on, since the position comes from a file).
using System;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public DateTimeOffset Timestamp { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>Metres.</summary>
        public double Accuracy { get; set; }

        /// <summary>Metres per second.</summary>
        public double Speed { get; set; }
    }

    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(Position position)
        {
            Position = position ?? throw new ArgumentNullException(nameof(position));
        }

        public Position Position { get; }
    }

    public enum ActivityType
    {
        AutomotiveNavigation,
    }

    public class ListenerSettings
    {
        public ActivityType ActivityType { get; set; }

        public bool AllowBackgroundUpdates { get; set; }

        public bool DeferLocationUpdates { get; set; }

        public double? DeferralDistanceMeters { get; set; }

        public TimeSpan? DeferralTime { get; set; }

        public bool ListenForSignificantChanges { get; set; }

        public bool PauseLocationUpdatesAutomatically { get; set; }
    }
}
