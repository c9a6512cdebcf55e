// Stand-in for Plugin.Connectivity's CrossConnectivity.Current. Connected means: no file named
// "offline" in the app's data folder (PCLStorage's LocalStorage), and this machine has a network
// interface that is up, the loopback included (the back end's stand-in runs on this machine).
// While anyone listens to ConnectivityChanged, the state is checked every few seconds and the
// event raised when it changes.
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();
    }

    public class ConnectivityImplementation
    {
        private static readonly TimeSpan PollInterval = TimeSpan.FromSeconds(2);

        private readonly object _gate = new object();
        private ConnectivityChangedEventHandler _changed;
        private Timer _timer;
        private bool _lastConnected;

        public bool IsConnected
        {
            get
            {
                if (File.Exists(Path.Combine(PCLStorage.FileSystem.Current.LocalStorage.Path, "offline")))
                    return false;
                try
                {
                    return NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                        n.OperationalStatus == OperationalStatus.Up
                        || n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
                }
                catch (NetworkInformationException)
                {
                    return false;
                }
            }
        }

        /// <summary>Whether a TCP connection to host:port opens within the timeout; false while offline.</summary>
        public async Task<bool> IsRemoteReachable(string host, int port = 80, int msTimeout = 5000)
        {
            if (string.IsNullOrEmpty(host) || !IsConnected)
                return false;
            using (var client = new TcpClient())
            using (var timeout = new CancellationTokenSource(msTimeout))
            {
                try
                {
                    await client.ConnectAsync(host, port, timeout.Token);
                    return true;
                }
                catch (Exception e) when (e is SocketException || e is OperationCanceledException)
                {
                    return false;
                }
            }
        }

        public event ConnectivityChangedEventHandler ConnectivityChanged
        {
            add
            {
                lock (_gate)
                {
                    if (_changed == null)
                    {
                        _lastConnected = IsConnected;
                        _timer = new Timer(_ => Poll(), null, PollInterval, PollInterval);
                    }
                    _changed += value;
                }
            }
            remove
            {
                lock (_gate)
                {
                    _changed -= value;
                    if (_changed == null && _timer != null)
                    {
                        _timer.Dispose();
                        _timer = null;
                    }
                }
            }
        }

        private void Poll()
        {
            var connected = IsConnected;
            ConnectivityChangedEventHandler handlers;
            lock (_gate)
            {
                if (connected == _lastConnected || _changed == null)
                    return;
                _lastConnected = connected;
                handlers = _changed;
            }
            handlers(this, new ConnectivityChangedEventArgs { IsConnected = connected });
        }
    }
}
