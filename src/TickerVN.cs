/*
 * A plain record of one day's prices for a ticker, with every value kept as text.
 */
using System;

namespace SampleStockWP
{
    public class TickerVN
    {
        /// <summary>
        /// Each field starts as placeholder text, so an unset value reads as text rather than null.
        /// </summary>
        public String ticker = "xxx";
        public String date = "yyyy-mm-dd";
        public String open_price = "0.0";
        public String high_price = "0.0";
        public String low_price = "0.0";
        public String close_price = "0.0";
        public String volume = "0000";
    }
}
