/*
 * Platform file access by file name or path: it saves bytes and returns a path string, maps names
 * to local or cache paths, and reads, sizes, appends to, checks, deletes or opens files.
 */
using System.IO;

namespace MvvmCrossLib.IO
{
    public interface IFileManager
    {
        string SaveFile(string filename, byte[] bytes);

        string GetPathFileFromName(string filename);

        string SaveFilePng(string filename, byte[] bytes);

        byte[] GetBytesFromPath(string path);

        long GetSizeFile(string path);

        void AppendTextToFile(string filename, string text);

        void DeleteFile(string filename);

        string GetLocalFilePath(string filename);

        string GetCacheFilePath(string filename);

        bool IsExistsFile(string fileName);

        Stream OpenStreamForReadByPath(string filePath);
    }
}
