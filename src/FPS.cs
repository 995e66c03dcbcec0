/*
 * Pairs a title string with a value string; LiveStorage persists one per item.
 */
namespace SydaRix
{
    public class FPS
    {
        public string title { get; set; }
        public string value { get; set; }
    }
}
