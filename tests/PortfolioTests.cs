using Xunit;

namespace SampleStockWP.Tests
{
    public class PortfolioTests
    {
        [Fact]
        public void AddShowsARowPerQuoteATappedSymbolGoesAndBackClearsTheList()
        {
            string prices = "MSFT,2026-01-05,420.10,424.00,418.00,420.00,21000000\n" + "MSFT,2026-01-06,421.00,425.30,419.50,425.25,20113800\n"
                + "AAPL,2026-01-05,241.50,244.20,238.70,239.90,45120700\n" + "AAPL,2026-01-06,239.90,241.10,235.40,236.80,48903200\n"
                + "NEW,2026-01-06,10.00,10.40,9.90,10.20,5000\n";
            using (var phone = new OnThePhone(prices))
            {
                // MSFT's last close 425.25 less the day before's 420.00 gives +5.25 and the green
                // image; AAPL's 236.80 less 239.90 gives -3.10 and the red one.
                phone.Do("tap My portfolio", "type autoCompleteBox1 MSFT", "tap Add")
                    .Shows("GridView1: 1 rows\n  row 1: (MSFT)  425.25  +5.25  image /SampleStockWP;component/Images/green.png\n");
                phone.Do("type autoCompleteBox1 AAPL", "tap Add")
                    .Shows("GridView1: 2 rows\n  row 1: (MSFT)", "  row 2: (AAPL)  236.80  -3.10  image /SampleStockWP;component/Images/red.png\n");
                phone.Do("tap MSFT").Shows("GridView1: 1 rows\n  row 1: (AAPL)");
                phone.Do("type autoCompleteBox1 ZZZ", "tap Add").Shows("Web Service is busy: Error! Please try again later.");
                // The failed add leaves the list as it was and ZZZ still in the box; the ok that
                // follows closes the busy message.
                Assert.Contains("GridView1: 1 rows\n  row 1: (AAPL)", phone.Shows("autoCompleteBox1: [ZZZ]"));
                // A symbol with one day of prices has no change: its row comes without an arrow.
                phone.Do("ok", "type autoCompleteBox1 NEW", "tap Add").Shows("GridView1: 2 rows\n  row 1: (AAPL)", "  row 2: (NEW)  10.20  N/A  image \n");
                phone.Do("back").Shows("---- /MainPage.xaml");
                // Coming back to the page starts an empty list, and adding works again afterwards.
                phone.Do("tap My portfolio").Shows("GridView1: 0 rows\n");
                phone.Do("type autoCompleteBox1 MSFT", "tap Add").Shows("GridView1: 1 rows\n  row 1: (MSFT)");
            }
        }
    }
}
