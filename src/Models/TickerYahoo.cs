/*
 * Carries one quote as sixteen string properties with public getters and setters, so prices, dates
 * and the name all stay text. Nothing here parses, checks or defaults them, so each starts as null
 * until it is set.
 */
namespace SampleStockWP.Models
{
    /// <summary>
    /// Quote of the stock quote service; every value is kept as text.
    /// </summary>
    public class TickerYahoo
    {
        public string symbol { get; set; }
        public string last { get; set; }
        public string date { get; set; }
        public string time { get; set; }
        public string change { get; set; }
        public string open { get; set; }
        public string high { get; set; }
        public string low { get; set; }
        public string volume { get; set; }
        public string MktCap { get; set; }
        public string prevClose { get; set; }
        public string ptgChange { get; set; }
        public string annRange { get; set; }
        public string earns { get; set; }
        public string P_E { get; set; }
        public string name { get; set; }
    }
}
