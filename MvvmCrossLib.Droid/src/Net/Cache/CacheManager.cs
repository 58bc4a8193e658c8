using System;
using System.Threading.Tasks;
using Java.IO;
using Java.Net;
using MvvmCross;
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.IO;
using MvvmCrossLib.Net.Cache;

namespace MvvmCrossLib.Droid.Net.Cache
{
    /// <summary>
    /// Downloads a file once into the cache directory and returns its local path, or an empty
    /// string on empty url, a non-200 response or a failed download.
    /// </summary>
    public class CacheManager : ICacheManager
    {
        public Task<string> GetPathFileFromUrl(string url, string fileName = "")
        {
            // The result is wrapped in a finished Task; the download itself runs on the calling
            // thread.
            if (string.IsNullOrEmpty(url))
            {
                return Task.FromResult("");
            }

            string path = "";
            HttpURLConnection? httpConnection = null;
            InputStream? inputStream = null;
            FileOutputStream? outputStream = null;
            try
            {
                // A file already in the cache is returned without a network request.
                path = GetPath(string.IsNullOrEmpty(fileName) ? url.Substring(url.LastIndexOf('/') + 1) : fileName);
                if (string.IsNullOrEmpty(path))
                {
                    path = Mvx.IoCProvider.Resolve<IFileManager>().GetCacheFilePath(fileName);
                    URL downloadUrl = new URL(url);

                    if (string.IsNullOrEmpty(fileName))
                    {
                        fileName = downloadUrl.ToString().Substring(url.LastIndexOf('/') + 1);
                    }

                    httpConnection = (HttpURLConnection)downloadUrl.OpenConnection();
                    httpConnection.Connect();
                    if (httpConnection.ResponseCode != HttpStatus.Ok)
                    {
                        return Task.FromResult("");
                    }
                    // The content length sizes the stream buffer, at least 1024 bytes; an unknown
                    // length is -1 and an empty body 0.
                    int fileSize = httpConnection.ContentLength;

                    // The body is read from a second connection opened by OpenStream, not from
                    // httpConnection.
                    inputStream = new BufferedInputStream(downloadUrl.OpenStream(), Math.Max(fileSize, 1024));
                    byte[] buffer = new byte[1024];
                    long read;

                    path = Mvx.IoCProvider.Resolve<IFileManager>().GetCacheFilePath(fileName);
                    File file = new File(path);
                    if (!file.Exists())
                    {
                        file.ParentFile.Mkdirs();
                        file.CreateNewFile();
                    }

                    outputStream = new FileOutputStream(path);

                    long total = 0;

                    while ((read = inputStream.Read(buffer)) > 0)
                    {
                        outputStream.Write(buffer, 0, (int)read);
                        // total counts whole 1024-byte blocks rather than bytes read and is not
                        // used afterwards.
                        total += 1024;
                    }

                    outputStream.Flush();
                }
            }
            catch (Exception ex)
            {
                // On failure an empty string is returned, and a partial file is deleted so the
                // cache check does not find it.
                ex.LogEx($"GetPathFileFromUrl android is failed - {url}");
                if (outputStream != null)
                {
                    System.IO.File.Delete(path);
                }
                path = "";
            }
            finally
            {
                outputStream?.Close();
                inputStream?.Close();
                httpConnection?.Disconnect();
            }

            return Task.FromResult(path);
        }

        private string GetPath(string fileName)
        {
            if (!Mvx.IoCProvider.Resolve<IFileManager>().IsExistsFile(fileName))
            {
                return "";
            }

            return Mvx.IoCProvider.Resolve<IFileManager>().GetCacheFilePath(fileName);
        }
    }
}
