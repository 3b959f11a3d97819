using System;
using Xunit;

namespace SampleStockWP.Tests
{
    public class QuoteServiceTests
    {
        /// <summary>
        /// Day(-1) is yesterday in the data's yyyy-MM-dd form, which is also how txtDate shows it.
        /// </summary>
        static string Day(int days) => DateTime.Today.AddDays(days).ToString("yyyy-MM-dd");

        [Fact]
        public void StockVNShowsTheLatestRowUpToTodayAndASecondTickerReplacesIt()
        {
            // AAM's row two days ahead lies past today, so the page shows yesterday's row and not
            // that later one.
            string prices = "AAM," + Day(-3) + ",15.20,15.60,15.10,15.40,120300\n" + "AAM," + Day(-1) + ",15.80,16.10,15.70,16.00,143500\n"
                + "AAM," + Day(2) + ",19.00,19.90,18.80,19.50,99999\n" + "FPT," + Day(-2) + ",98.50,99.80,97.90,99.10,1520400\n";
            using (var phone = new OnThePhone(prices))
            {
                phone.Do("tap Stock VN", "type autoCompleteBox1 AAM", "tap Get").Shows("txtTicker: AAM\n", "txtDate: " + Day(-1) + "\n",
                    "txtOpen: 15.80\n", "txtHigh: 16.10\n", "txtLow: 15.70\n", "txtClose: 16.00\n", "txtVolume: 143500\n");
                phone.Do("type autoCompleteBox1 FPT", "tap Get").Shows("txtTicker: FPT\n", "txtDate: " + Day(-2) + "\n",
                    "txtOpen: 98.50\n", "txtHigh: 99.80\n", "txtLow: 97.90\n", "txtClose: 99.10\n", "txtVolume: 1520400\n");
                // With the box empty nothing is sent: an answer for "" would put up the busy message before AAM shows.
                phone.Do("type autoCompleteBox1", "tap Get", "type autoCompleteBox1 AAM", "tap Get");
                Assert.DoesNotContain("Web Service is busy", phone.Shows("txtTicker: AAM\n"));
            }
        }

        [Fact]
        public void StockVNShowsTheBusyMessageForAnUnknownTicker()
        {
            using (var phone = new OnThePhone("AAM," + Day(-1) + ",15.80,16.10,15.70,16.00,143500\n"))
            {
                phone.Do("tap Stock VN", "type autoCompleteBox1 ZZZ", "tap Get").Shows("Web Service is busy: Error! Please try again later.");
                // The failed request leaves the ticker field empty.
                Assert.Contains("txtTicker: \n", phone.Shows("---- /Views/StockVN.xaml"));
            }
        }

        [Fact]
        public void QuoteShowsTheQuoteComputedFromTheData()
        {
            // The latest row gives last 425.25 and the one before gives prevClose 420.00, so
            // change is +5.25 and 5.25 / 420.00 is +1.25%; the range 418.00 - 461.20 is the lowest
            // low and highest high of the 2025 and 2026 rows, leaving out the 2024 row's 100.00
            // and 999.00; P/E is 425.25 / 12.50 = 34.02.
            string prices = "MSFT,2024-01-02,300.00,999.00,100.00,310.00,1\n" + "MSFT,2025-06-16,455.00,461.20,452.40,458.90,19877300\n"
                + "MSFT,2026-01-05,420.10,424.00,418.00,420.00,21000000\n" + "MSFT,2026-01-06,421.00,425.30,419.50,425.25,20113800\n";
            using (var phone = new OnThePhone(prices, "symbol,name,earnings per share,shares outstanding\nMSFT,Microsoft Corporation,12.50,1000\n"))
            {
                // The lower-case msft still finds MSFT, and txtTicker shows the company's name,
                // not the symbol.
                phone.Do("tap Quote", "type autoCompleteBox1 msft", "tap Get").Shows("txtTicker: Microsoft Corporation\n",
                    "txtDate: 2026-01-06\n", "txtOpen: 421.00\n", "txtHigh: 425.30\n", "txtLow: 419.50\n", "txtprevClose: 420.00\n",
                    "txtVolume: 20113800\n", "txtLast: 425.25\n", "txtChange: +5.25\n", "txtPtgChange: +1.25%\n",
                    "txtRange: 418.00 - 461.20\n", "txtEarns: 12.50\n", "txtP_E: 34.02\n");
            }
        }

        [Fact]
        public void QuoteShowsTheBusyMessageForAnUnknownSymbol()
        {
            using (var phone = new OnThePhone("MSFT,2026-01-06,421.00,425.30,419.50,425.25,20113800\n"))
            {
                phone.Do("tap Quote", "type autoCompleteBox1 ZZZZ", "tap Get").Shows("Web Service is busy: Error! Please try again later.");
                // txtLast stays empty after the failed request.
                Assert.Contains("txtLast: \n", phone.Shows("---- /Views/StockYahoo.xaml"));
            }
        }
    }
}
