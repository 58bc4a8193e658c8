/*
 * Carries one font's name, size and bold flag as read from theme JSON, where the bold flag's key
 * is "isBold".
 */
using Newtonsoft.Json;

namespace MvvmCrossLib.Theme
{
    public class FontTheme
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Size")]
        public int Size { get; set; }

        [JsonProperty("isBold")]
        public bool IsBold { get; set; }
    }
}
