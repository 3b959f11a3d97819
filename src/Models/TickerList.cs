/*
 * Holds one quote row, with every field, including up_down, kept as a string.
 */
namespace SampleStockWP.Models
{
    public class TickerList
    {
        public string symbol { get; set; }
        public string last { get; set; }
        public string change { get; set; }
        public string up_down { get; set; }
    }
}
