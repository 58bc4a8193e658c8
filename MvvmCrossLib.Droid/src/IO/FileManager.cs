/*
 * Saves, reads, appends, deletes and checks files for an Android app, resolving bare file names to
 * the app's external files directory. Most name-based methods go through GetPathFileFromName,
 * which creates that directory when it is missing, while methods taking a path use it as given.
 * GetLocalFilePath instead resolves names against the Personal special folder. Write failures in
 * the save methods are logged and reported as an empty string, while read and delete errors reach
 * the caller.
 */
using System;
using System.IO;
using System.Net.Mime;
using Android.Content;
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.IO;

namespace MvvmCrossLib.Droid.IO
{
    public class FileManager: IFileManager
    {
        public string SaveFile(string filename, byte[] bytes)
        {
            var filePath = GetPathFileFromName(filename);
            try
            {
                System.IO.File.WriteAllBytes(filePath, bytes);
            }
            catch (Exception e)
            {
                // A failed write is logged and gives an empty string instead of the path.
                Logs.LogEx(e, "FileManager SaveFile is failed", false);
                return string.Empty;
            }

            return filePath;
        }

        public string GetPathFileFromName(string filename)
        {
            // A null type asks for the app's own external files root; creating it when absent lets
            // callers write without preparing the folder first.
            var dir = Android.App.Application.Context.GetExternalFilesDir(null);
            if (!dir.Exists())
            {
                dir.Mkdir();
            }
            return System.IO.Path.Combine(dir.AbsolutePath, filename);
        }

        public string SaveFilePng(string filename, byte[] bytes)
        {
            // The bytes are decoded and then re-encoded, so any image format BitmapFactory can
            // read is stored as PNG, whatever the file name says.
            var bitmap = Android.Graphics.BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                 
            byte[] bitmapData;
            using (var stream = new MemoryStream())
            {
                bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, stream);
                bitmapData = stream.ToArray();
            }

            var filePath = GetPathFileFromName(filename);
            try
            {
                System.IO.File.WriteAllBytes(filePath, bitmapData);
            }
            catch (Exception e)
            {
                Logs.LogEx(e, "FileManager SaveFile is failed", false);
                return string.Empty;
            }
            return filePath;
        }

        public byte[] GetBytesFromPath(string path)
        {
            return System.IO.File.ReadAllBytes(path);
        }
        public long GetSizeFile(string path)
        {
            var file = new Java.IO.File(path);
            // Java's File.length gives 0 for a missing file rather than throwing.
            return file.Length();
        }

        public void AppendTextToFile(string filename, string text)
        {
            var filePath = GetPathFileFromName(filename);
            try
            {
                // AppendText creates the file when needed and otherwise adds to its end, so
                // repeated calls accumulate text; errors are only logged.
                using (var file = File.AppendText(filePath))
                {
                    file.Write(text);
                    file.Flush();
                }
            }
            catch (Exception e)
            {
                Logs.LogEx(e, "FileManager AppendTextToFile is failed", false);
            }
        }

        public void DeleteFile(string filename)
        {
            var filePath = GetPathFileFromName(filename);
            System.IO.File.Delete(filePath);
        }

        public string GetLocalFilePath(string filename)
        {
            // This folder is not created here, unlike the external directory used elsewhere.
            string path = Environment.GetFolderPath(
                Environment.SpecialFolder.Personal);
            return System.IO.Path.Combine(path, filename);
        }

        public string GetCacheFilePath(string filename)
        {
           // Cache paths share the external files directory rather than a separate cache folder.
           return GetPathFileFromName(filename);
        }

        public bool IsExistsFile(string fileName)
        {
            var filePath = GetPathFileFromName(fileName);
            return System.IO.File.Exists(filePath);
        }

        public Stream OpenStreamForReadByPath(string filePath)
        {
            return System.IO.File.OpenRead(filePath);
        }
    }
}
