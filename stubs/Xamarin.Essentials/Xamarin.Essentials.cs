// Stand-in for Xamarin.Essentials, whose netstandard build throws on every device call: the device
// members the app calls, answering as an Android phone would. What the app asks the device to open
// is recorded in the Opened lists; secure storage keeps its values in memory.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }

    public static class AppInfo
    {
        /// <summary>
        /// These are fixed values that can be set here; in Xamarin.Essentials, AppInfo.Name and
        /// VersionString are read-only and come from the installed app package.
        /// </summary>
        public static string Name { get; set; } = "DRALEVIA";

        public static string VersionString { get; set; } = "1.0.0";
    }

    public static class VersionTracking
    {
        public static void Track() => CurrentVersion = AppInfo.VersionString;

        /// <summary>
        /// This stays null until Track runs, whereas in Xamarin.Essentials CurrentVersion reads the
        /// app's version at any time.
        /// </summary>
        public static string CurrentVersion { get; private set; }
    }

    public static class SecureStorage
    {
        private static readonly ConcurrentDictionary<string, string> values = new ConcurrentDictionary<string, string>();

        public static Task<string> GetAsync(string key) => Task.FromResult(values.TryGetValue(key, out var value) ? value : null);

        /// <summary>
        /// A null value is stored here and read back as null, and a blank key is accepted, whereas
        /// Xamarin.Essentials throws ArgumentNullException for a null value or a blank key.
        /// </summary>
        public static Task SetAsync(string key, string value)
        {
            values[key] = value;
            return Task.CompletedTask;
        }

        public static bool Remove(string key) => values.TryRemove(key, out _);

        public static void RemoveAll() => values.Clear();
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred
    }

    public static class Browser
    {
        public static List<Uri> Opened { get; } = new List<Uri>();

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            Opened.Add(uri);
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        public static List<Uri> Opened { get; } = new List<Uri>();

        public static Task OpenAsync(Uri uri)
        {
            Opened.Add(uri);
            return Task.CompletedTask;
        }

        /// <summary>
        /// This always answers true, where Xamarin.Essentials answers false when no app on the
        /// device can open the URI.
        /// </summary>
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            Opened.Add(uri);
            return Task.FromResult(true);
        }
    }

    public static class PhoneDialer
    {
        public static List<string> Opened { get; } = new List<string>();

        public static void Open(string number) => Opened.Add(number);
    }

    public enum PermissionStatus
    {
        Denied,
        Granted
    }

    public static class Permissions
    {
        private static readonly ConcurrentDictionary<Type, PermissionStatus> answered = new ConcurrentDictionary<Type, PermissionStatus>();

        /// <summary>What the user answers when the app asks for a permission: Denied unless a test sets it.</summary>
        public static PermissionStatus Answer { get; set; } = PermissionStatus.Denied;

        public abstract class BasePermission
        {
            // Not granted until asked; asking keeps the user's answer.
            public virtual Task<PermissionStatus> CheckStatusAsync() =>
                Task.FromResult(answered.TryGetValue(GetType(), out var status) ? status : PermissionStatus.Denied);

            public virtual Task<PermissionStatus> RequestAsync()
            {
                answered[GetType()] = Answer;
                return CheckStatusAsync();
            }

            /// <summary>
            /// This is always false, whereas on Android Xamarin.Essentials asks the current
            /// activity whether the permission request should be explained.
            /// </summary>
            public virtual bool ShouldShowRationale() => false;
        }

        public class StorageRead : BasePermission
        {
        }

        public class StorageWrite : BasePermission
        {
        }

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        public static bool ShouldShowRationale<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().ShouldShowRationale();
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string name;

        private DevicePlatform(string name) => this.name = name;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => name == other.name;

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    public enum DisplayOrientation
    {
        Unknown,
        Portrait,
        Landscape
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation)
        {
            Width = width;
            Height = height;
            Density = density;
            Orientation = orientation;
        }

        public double Width { get; }

        public double Height { get; }

        public double Density { get; }

        public DisplayOrientation Orientation { get; }
    }

    public class DisplayInfoChangedEventArgs : EventArgs
    {
        public DisplayInfoChangedEventArgs(DisplayInfo displayInfo) => DisplayInfo = displayInfo;

        public DisplayInfo DisplayInfo { get; }
    }

    public static class DeviceDisplay
    {
        private static DisplayInfo mainDisplayInfo = new DisplayInfo(1080, 1920, 2.625, DisplayOrientation.Portrait);

        // A phone screen in portrait; setting it (the host turning the phone) raises MainDisplayInfoChanged.
        public static DisplayInfo MainDisplayInfo
        {
            get => mainDisplayInfo;
            set
            {
                mainDisplayInfo = value;
                MainDisplayInfoChanged?.Invoke(null, new DisplayInfoChangedEventArgs(value));
            }
        }

        public static event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged;
    }

    public enum SensorSpeed
    {
        Default
    }

    public static class Accelerometer
    {
        // Not available unless a test makes it so.
        public static bool IsSupported { get; set; }

        public static bool IsMonitoring { get; private set; }

        public static event EventHandler ShakeDetected;

        public static void Start(SensorSpeed sensorSpeed)
        {
            if (!IsSupported)
            {
                throw new FeatureNotSupportedException("This device has no accelerometer.");
            }
            if (IsMonitoring)
            {
                throw new InvalidOperationException("The accelerometer is already being monitored.");
            }
            IsMonitoring = true;
        }

        public static void Stop() => IsMonitoring = false;

        // A test's shake: seen only while the accelerometer is monitored.
        public static void Shake()
        {
            if (IsMonitoring)
            {
                ShakeDetected?.Invoke(null, EventArgs.Empty);
            }
        }
    }
}
