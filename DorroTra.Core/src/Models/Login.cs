/*
 * Holds the login reply as public fields. Both update flags arrive as strings, so callers must
 * interpret their text themselves.
 */
using Newtonsoft.Json;

namespace DorroTra.Core.Models
{
    public class Login
    {
        [JsonProperty("token")]
        public string Token;

        [JsonProperty("needToBeUpdated")]
        public string NeedToBeUpdated;

        [JsonProperty("isCriticalUpdate")]
        public string IsCriticalUpdate;
    }
}
