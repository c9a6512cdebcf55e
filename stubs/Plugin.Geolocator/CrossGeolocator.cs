// Stand-in for Plugin.Geolocator's CrossGeolocator.Current. The device's GPS is the file
// "position.txt" in the app's data folder (PCLStorage's LocalStorage): "latitude,longitude" or
// "latitude,longitude,speed" (metres per second), invariant culture. Without the file the position
// is a fixed default; a file that cannot be read or parsed (half written) is skipped until it can.
// While listening, the file is read again every second and PositionChanged is raised with the
// first fix and whenever the position changes.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static GeolocatorImplementation Current { get; } = new GeolocatorImplementation();
    }

    public class GeolocatorImplementation
    {
        private const double DefaultLatitude = 33.8;
        private const double DefaultLongitude = -118.1;
        private const double FileAccuracyMeters = 5;

        private readonly object _gate = new object();
        private Timer _timer;
        private string _lastFix;

        public event EventHandler<PositionEventArgs> PositionChanged;

        public double DesiredAccuracy { get; set; } = 100;

        public bool IsGeolocationAvailable => true;

        public bool IsGeolocationEnabled => true;

        public bool IsListening
        {
            get { lock (_gate) return _timer != null; }
        }

        /// <summary>
        /// Starts polling the position file, at most once a second however short minimumTime is.
        /// False when already listening.
        /// </summary>
        public Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false, ListenerSettings listenerSettings = null)
        {
            lock (_gate)
            {
                if (_timer != null)
                    return Task.FromResult(false);
                var period = minimumTime < TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : minimumTime;
                _lastFix = null;
                _timer = new Timer(_ => Poll(), null, TimeSpan.Zero, period);
                return Task.FromResult(true);
            }
        }

        public Task<bool> StopListeningAsync()
        {
            lock (_gate)
            {
                if (_timer == null)
                    return Task.FromResult(true);
                _timer.Dispose();
                _timer = null;
                return Task.FromResult(true);
            }
        }

        private void Poll()
        {
            var position = ReadPosition();
            if (position == null)
                return;
            var fix = FormattableString.Invariant($"{position.Latitude},{position.Longitude},{position.Speed}");
            lock (_gate)
            {
                if (_timer == null || fix == _lastFix)
                    return;
                _lastFix = fix;
            }
            PositionChanged?.Invoke(this, new PositionEventArgs(position));
        }

        private static Position ReadPosition()
        {
            var position = new Position
            {
                Latitude = DefaultLatitude,
                Longitude = DefaultLongitude,
                Accuracy = FileAccuracyMeters,
                Timestamp = DateTimeOffset.Now,
            };
            var path = Path.Combine(PCLStorage.FileSystem.Current.LocalStorage.Path, "position.txt");
            try
            {
                if (!File.Exists(path))
                    return position;
                var parts = File.ReadAllText(path).Trim().Split(',');
                if (parts.Length < 2 || parts.Length > 3
                    || !double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                    || !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
                    return null;
                position.Latitude = latitude;
                position.Longitude = longitude;
                if (parts.Length == 3)
                {
                    if (!double.TryParse(parts[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var speed))
                        return null;
                    position.Speed = speed;
                }
                return position;
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}
