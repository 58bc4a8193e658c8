using Newtonsoft.Json;

namespace DorroTra.Core.Models
{
    /// <summary>
    /// Entry of the bundled country.json.
    /// </summary>
    public class Country
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
