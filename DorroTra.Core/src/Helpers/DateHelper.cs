using System;

namespace DorroTra.Core.Helpers
{
    public static class DateHelper
    {
        /// <summary>
        /// Current time in milliseconds since the Unix epoch.
        /// </summary>
        public static double GetNow()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
