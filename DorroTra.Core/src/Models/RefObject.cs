/*
 * A plain name and id pair, usable wherever an IDbModel is expected.
 */
using Newtonsoft.Json;
using DorroTra.Core.Interfaces;

namespace DorroTra.Core.Models
{
    public class RefObject : IDbModel
    {

        [JsonProperty("name")]
        public string Name;

        [JsonProperty("id")]
        public int Id { get; set; }
    }
}
