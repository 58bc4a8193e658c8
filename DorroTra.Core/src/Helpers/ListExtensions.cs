using System.Collections.Generic;

namespace DorroTra.Core.Helpers
{
    public static class ListExtensions
    {
        /// <summary>
        /// Item at index, or default when the index is out of range.
        /// </summary>
        public static T ElementAt<T>(this IList<T> list, int index)
        {
            return index >= 0 && index < list.Count ? list[index] : default(T);
        }
    }
}
