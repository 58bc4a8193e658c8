using System;
using System.IO;
using Android.App;
using Android.OS;
using MvvmCrossLib.Droid.IO;
using MvvmCrossLib.Helper.Logs;
using DorroTra.Core.Interfaces;

namespace DorroTra.Android.Helpers
{
    /// <summary>
    /// Resolves file paths either in the app cache or in a TordalorDocuments folder on external
    /// storage. Every failure becomes an empty path, never an exception.
    /// </summary>
    public class FileManagerDroid : FileManager, IFileManagerTordalor
    {
        /// <summary>
        /// Returns an empty path when the write threw; the exception is only logged. A null byte
        /// array returns a path without writing anything.
        /// </summary>
        public string SaveFile(string? filename, bool inInternalCache, byte[] bytes)
        {
            if (filename == null) return string.Empty;

            var result = GetPathFileFromName(filename, inInternalCache);
            try
            {
                if (result != null && bytes != null) File.WriteAllBytes(result, bytes);
            }
            catch (Exception e)
            {
                Logs.LogEx(e, "FileManager SaveFile is failed");
                return string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Hides the base one-argument overload so that by default the path points into the
        /// internal cache.
        /// </summary>
        public new string GetPathFileFromName(string filename)
        {
            return GetPathFileFromName(filename, true);
        }

        public string GetPathFileFromName(string? filename, bool inInternalCache)
        {
            if (filename == null) return string.Empty;

            // The cache directory is used directly. On external storage a TordalorDocuments
            // subfolder is created below the root. Mkdir creates only one level, so a missing
            // parent ends in an empty result.
            var directory = inInternalCache ? Application.Context?.CacheDir : global::Android.OS.Environment.ExternalStorageDirectory;
            if (directory == null) return string.Empty; 

            if (directory.Exists() == false)
            {
                var directoryCreated = directory.Mkdir();
                if (directoryCreated == false) return string.Empty;
            }

            var path = directory.AbsolutePath;
            if (path == null) return string.Empty;

            var directoryFile =
                inInternalCache ? new Java.IO.File(path) : new Java.IO.File(System.IO.Path.Combine(path, "TordalorDocuments"));

            if (directoryFile.Exists() == false)
            {
                var directoryCreated = directoryFile.Mkdir();
                if (directoryCreated == false) return string.Empty;
            }

            // Example: cache dir /data/x/cache with "a.pdf" gives /data/x/cache/a.pdf.
            return System.IO.Path.Combine(directoryFile.AbsolutePath ?? string.Empty, filename);
        }
    }
}
