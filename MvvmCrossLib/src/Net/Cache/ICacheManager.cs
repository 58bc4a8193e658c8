using System.Threading.Tasks;

namespace MvvmCrossLib.Net.Cache
{
    public interface ICacheManager
    {
        /// <summary>
        /// Downloads the file at url into the cache and returns its local path, or "" on failure.
        /// </summary>
        Task<string> GetPathFileFromUrl(string url, string fileName = "");
    }
}
