/*
 * One oximeter reading, with pulse, SpO2 and PI each kept as text.
 */
namespace MvvmCrossLib.Model
{
    public class OximeterData
    {
        public string BpmValue { get; set; }
        public string SpoValue { get; set; }
        public string PiValue { get; set; }
    }
}
