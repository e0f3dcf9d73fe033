// Stand-in for DRALEVIA.Mobile.Droid's platform services (DRALEVIA.Mobile.Droid/src/DependencyService): what MainActivity registers on a phone, over the host's files and threads.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Interfaces;

namespace DRALEVIA.Mobile.Host
{
    /// <summary>
    /// The content database in the app's folder, copied from the bundled draleviaData.db (the
    /// phone's asset; DRALEVIA.Mobile/src/Assets, schema in draleviaData.sql beside it) when absent.
    /// </summary>
    public class SQLiteDb : ISQLiteDb
    {
        public string GetDbPath()
        {
            var path = Path.Combine(HostPlatform.DataDirectory, "draleviaData.db");
            CopyDatabaseIfNotExists(path);
            return path;
        }

        static void CopyDatabaseIfNotExists(string dbPath, bool overwrite = false)
        {
            if (!File.Exists(dbPath) || overwrite)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(dbPath));
                File.Copy(Path.Combine(AppContext.BaseDirectory, "Assets", "draleviaData.db"), dbPath, true);
            }
        }

        public void OverwriteDb()
        {
            CopyDatabaseIfNotExists(Path.Combine(HostPlatform.DataDirectory, "draleviaData.db"), true);
        }
    }

    /// <summary>
    /// The cultures of the calling thread, as on the phone.
    /// </summary>
    public class PlatformCultureInfo : ICultureInfo
    {
        public CultureInfo CurrentCulture
        {
            get => Thread.CurrentThread.CurrentCulture;
            set => Thread.CurrentThread.CurrentCulture = value;
        }

        public CultureInfo CurrentUICulture
        {
            get => Thread.CurrentThread.CurrentUICulture;
            set => Thread.CurrentThread.CurrentUICulture = value;
        }
    }

    /// <summary>
    /// Saves into the app's files folder, replacing a file of the same name, and returns its path.
    /// </summary>
    public class SaveFile : ISaveFile
    {
        public string Save(MemoryStream fileStream) => Save(fileStream, "Document");

        public string Save(MemoryStream fileStream, string fileName)
        {
            var folder = Path.Combine(HostPlatform.DataDirectory, "files");
            Directory.CreateDirectory(folder);
            var filePath = Path.Combine(folder, fileName);
            File.WriteAllBytes(filePath, fileStream.ToArray());
            return filePath;
        }
    }

    /// <summary>
    /// The phone's analytics (Adobe): what is tracked is kept in memory, oldest first; nothing leaves the machine.
    /// </summary>
    public class PlatformAnalyticsTracker : IAnalyticsTracker
    {
        public ConcurrentQueue<(string Kind, string Action, Dictionary<string, object> Data)> Tracked { get; } =
            new ConcurrentQueue<(string Kind, string Action, Dictionary<string, object> Data)>();

        public string NotificationContactKey { get; private set; }

        public void SetNotificationContactKey(string contactKey) => NotificationContactKey = contactKey;

        public void TrackAction(string action, Dictionary<string, object> data) => Tracked.Enqueue(("Action", action, data));

        public void TrackState(string action, Dictionary<string, object> data) => Tracked.Enqueue(("State", action, data));
    }
}
