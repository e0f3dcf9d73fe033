/*
 * Lets the configuration builder read JSON files that are embedded as manifest resources in this
 * assembly. The provider turns every requested subpath into a ResourceFileInfo, and that subpath
 * is used as the manifest resource name when the JSON source opens the file. Watch hands back a
 * token that never reports a change, so the settings are read only when the configuration is
 * built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Primitives;

namespace DRALEVIA.Mobile.Utilities
{
    public class ResourceChangeToken : IChangeToken
    {
        public IDisposable RegisterChangeCallback(Action<object> callback, object state)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both values are fixed at false, so consumers of this token never see a change and cannot
        /// expect callbacks to fire.
        /// </summary>
        public bool HasChanged => false;
        public bool ActiveChangeCallbacks => false;
    }

    public class ResourceDirectoryContents : IDirectoryContents
    {
        public IEnumerator<IFileInfo> GetEnumerator()
        {
            throw new NotImplementedException();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool Exists { get; }
    }

    public class ResourceFileInfo : IFileInfo
    {
        public ResourceFileInfo(string path)
        {
            PhysicalPath = path;
            // For a bare name such as "config.json", Name and PhysicalPath hold the same string.
            Name = Path.GetFileName(path);
        }

        public Stream CreateReadStream()
        {
            var assembly = typeof(ResourceFileInfo).GetTypeInfo().Assembly;

            // GetManifestResourceStream returns null when no resource has that exact name.
            return assembly.GetManifestResourceStream(PhysicalPath);
        }

        public bool Exists
        {
            get
            {
                var assembly = typeof(ResourceFileInfo).GetTypeInfo().Assembly;

                // Existence is an exact, case-sensitive match of Name against the embedded
                // resource names.
                return assembly.GetManifestResourceNames().Contains(Name);
            }
        }

        /// <summary>
        /// Each read of Length opens a new resource stream to get its size.
        /// </summary>
        public long Length => CreateReadStream().Length;

        public string PhysicalPath { get; }

        public string Name { get; }

        /// <summary>
        /// No timestamp is stored, so each read reports the current time.
        /// </summary>
        public DateTimeOffset LastModified => DateTimeOffset.Now;

        public bool IsDirectory => false;
    }

    public class ResourceFileProvider : IFileProvider
    {
        public IFileInfo GetFileInfo(string subpath)
        {
            // No lookup happens here; whether the resource exists is decided later by Exists and
            // CreateReadStream.
            return new ResourceFileInfo(subpath);
        }

        public IDirectoryContents GetDirectoryContents(string subpath)
        {
            return new ResourceDirectoryContents();
        }

        public IChangeToken Watch(string filter)
        {
            return new ResourceChangeToken();
        }
    }
}
