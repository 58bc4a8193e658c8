/*
 * Holds usage for the current and previous periods as lists of headers. Current and Previous
 * flatten each list into one list of rows for display.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DorroTra.Core.Models
{
    public class Usage
    {
        [JsonProperty("total")]
        public string Total { get; set; }

        [JsonProperty("current")]
        public List<UsageHeader> CurrentHeader { get; set; }

        [JsonProperty("previous")]
        public List<UsageHeader> PreviousHeaders { get; set; }

        [JsonIgnore]
        public List<UsageDetail> Current => BuildUsage(CurrentHeader);

        [JsonIgnore]
        public List<UsageDetail> Previous => BuildUsage(PreviousHeaders);

        /// <summary>
        /// Builds a new list on every call, so Current and Previous return fresh lists each time.
        /// Each header is followed by its Rows, and null headers and null Rows are skipped.
        /// Example: H1 with rows r1 and r2, then null, then H2 with no Rows gives H1, r1, r2, H2.
        /// </summary>
        private static List<UsageDetail> BuildUsage(IReadOnlyCollection<UsageHeader> header)
        {
            var usage = new List<UsageDetail>();
            if (header == null)
            {
                return usage;
            }
            foreach (var i in header)
            {
                if (i == null) continue;

                usage.Add(i);

                if (i.Rows == null) continue;

                usage.AddRange(i.Rows);
            }

            return usage;
        }
    }
}
