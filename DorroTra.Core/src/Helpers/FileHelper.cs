using System.IO;
using System.Linq;

namespace DorroTra.Core.Helpers
{
    public static class FileHelper
    {
        /// <summary>
        /// Text of the resource embedded in this assembly whose name ends with fileName; throws
        /// when there is none.
        /// </summary>
        public static string ReadTextFromResource(string fileName)
        {
            var assembly = typeof(FileHelper).Assembly;
            string name = assembly.GetManifestResourceNames().First(n => n.EndsWith(fileName));
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(name)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
