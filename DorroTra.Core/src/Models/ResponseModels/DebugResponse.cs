/*
 * Debug details nested under the error's "dev" key. The line number arrives as a string, not an
 * int.
 */
using Newtonsoft.Json;

namespace DorroTra.Core.Models.ResponseModels
{
    public class DebugResponse
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("file")]
        public string File { get; set; }

        [JsonProperty("line")]
        public string Line { get; set; }

        [JsonProperty("trace")]
        public string Trace { get; set; }
    }
}
