/*
 * Walks each of the main page's five buttons there and back, then checks that back on the main
 * page puts up the exit warning, which cancel clears and ok follows by closing the app.
 */
using Xunit;

namespace SampleStockWP.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void EachButtonOpensItsPageAndBackReturnsThenBackOnMainPageAsksBeforeClosing()
        {
            using (var phone = new OnThePhone())
            {
                foreach (string[] button in new[]
                {
                    new[] { "Stock VN", "/Views/StockVN.xaml" }, new[] { "Quote", "/Views/StockYahoo.xaml" },
                    new[] { "EOD data", "/Views/EODData.xaml" }, new[] { "Advanced chart", "/Views/AdvanceYChart.xaml" },
                    new[] { "My portfolio", "/Views/MyPortfolio.xaml" },
                })
                {
                    phone.Do("tap " + button[0]).Shows("---- " + button[1]);
                    phone.Do("back").Shows("---- /MainPage.xaml");
                }
                phone.Do("back").Shows("Warning: Are you sure you want to exit the application");
                // Shows can only wait for text to appear, so Until waits for the warning to leave
                // the screen.
                phone.Do("cancel").Until(screen => !screen.Contains("Warning"), "MainPage with the box gone");
                phone.Do("back").Shows("Warning: Are you sure you want to exit the application");
                phone.Do("ok");
                // Closes waits up to 20 seconds for the phone's Closed signal.
                Assert.True(phone.Closes());
            }
        }
    }
}
