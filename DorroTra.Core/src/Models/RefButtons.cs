/*
 * Holds button values for a row. Only the usage button's string is mapped.
 */
using Newtonsoft.Json;

namespace DorroTra.Core.Models
{
    public class RefButtons
    {
        [JsonProperty("usage")]
        public string UsageButton;
    }
}
