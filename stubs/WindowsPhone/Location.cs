// Stand-in for the phone: its location service. Fixes come from the phone's `gps LAT LON` and
// `gps off` commands and are raised on the thread that runs the commands.
using System.Collections.Generic;
using System.Threading;

namespace System.Device.Location
{
    public enum GeoPositionStatus { Ready, Initializing, NoData, Disabled }

    public enum GeoPositionPermission { Unknown, Granted, Denied }

    public enum GeoPositionAccuracy { Default, High }

    public class GeoCoordinate
    {
        public GeoCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class GeoPosition<T>
    {
        public GeoPosition(T location)
        {
            Location = location;
        }

        public T Location { get; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position)
        {
            Position = position;
        }

        public GeoPosition<T> Position { get; }
    }

    public class GeoPositionStatusChangedEventArgs : EventArgs
    {
        public GeoPositionStatusChangedEventArgs(GeoPositionStatus status)
        {
            Status = status;
        }

        public GeoPositionStatus Status { get; }
    }

    public class GeoCoordinateWatcher : IDisposable
    {
        internal static readonly List<GeoCoordinateWatcher> Watchers = new List<GeoCoordinateWatcher>();
        internal static GeoPositionPermission PhonePermission = GeoPositionPermission.Granted;
        readonly ManualResetEventSlim started = new ManualResetEventSlim();
        GeoPositionStatus status = GeoPositionStatus.NoData;

        public GeoCoordinateWatcher(GeoPositionAccuracy desiredAccuracy)
        {
            Watchers.Add(this);
        }

        public double MovementThreshold { get; set; }
        public GeoPositionPermission Permission => PhonePermission;
        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;
        public event EventHandler<GeoPositionStatusChangedEventArgs> StatusChanged;

        public bool TryStart(bool suppressPermissionPrompt, TimeSpan timeout)
        {
            started.Set();
            return true;
        }

        /// <summary>Stops the watcher: it hears of no more fixes.</summary>
        public void Dispose()
        {
            Watchers.Remove(this);
        }

        /// <summary>
        /// The phone gets a fix (null: location turned off). Every started watcher hears of it;
        /// one whose start thread has not run yet is waited for, so no command is lost.
        /// </summary>
        internal static void Fix(GeoCoordinate location)
        {
            PhonePermission = location == null ? GeoPositionPermission.Denied : GeoPositionPermission.Granted;
            foreach (var watcher in Watchers.ToArray())
            {
                if (!watcher.started.Wait(TimeSpan.FromSeconds(10)))
                    continue;
                var status = location == null ? GeoPositionStatus.Disabled : GeoPositionStatus.Ready;
                if (watcher.status != status)
                {
                    watcher.status = status;
                    watcher.StatusChanged?.Invoke(watcher, new GeoPositionStatusChangedEventArgs(status));
                }
                if (location != null)
                    watcher.PositionChanged?.Invoke(watcher, new GeoPositionChangedEventArgs<GeoCoordinate>(new GeoPosition<GeoCoordinate>(location)));
            }
        }
    }
}
