using Xunit;

namespace SampleStockWP.Tests
{
    public class ChartTests
    {
        [Fact]
        public void StockVNChartShowsTheTickersLineChart()
        {
            // The address takes the ticker in lower case, so AAM becomes aam.png, as MSFT becomes
            // msft on the Quote chart below.
            using (var phone = new OnThePhone())
                phone.Do("tap Stock VN", "type autoCompleteBox1 AAM", "tap Chart")
                    .Shows("WebBrowser webBrowser1: http://www.cophieu68.com/imagechart/line/aam.png\n");
        }

        [Fact]
        public void QuoteChartShowsTheSymbolsSixMonthChart()
        {
            using (var phone = new OnThePhone())
                phone.Do("tap Quote", "type autoCompleteBox1 MSFT", "tap Chart")
                    .Shows("WebBrowser webBrowser1: http://ichart.yahoo.com/z?s=msft&t=6m&q=l&l=on&z=l&p=m50,e200\n");
        }

        [Fact]
        public void AdvancedChartShowsEachPickedCodeAndNothingHappensWithoutASymbol()
        {
            using (var phone = new OnThePhone())
            {
                // With only the comparison symbol in textBox1 and autoCompleteSymbol still empty,
                // View chart leaves the page where it is.
                phone.Do("tap Advanced chart", "pick cmbSize 2", "pick cmbTime 4", "pick cmbType 0", "pick cmbScale 1", "pick cmbMA 2",
                    "pick cmbEMA 5", "type textBox1 AAPL", "tap View chart").Shows("---- /Views/AdvanceYChart.xaml");
                phone.Do("type autoCompleteSymbol MSFT", "tap View chart")
                    .Shows("WebBrowser webBrowser1: http://ichart.yahoo.com/t?s=MSFT&t=1y&q=l&l=off&p=m20,e200&c=AAPL\n");
                // Back keeps the picks and the symbol, so changing only cmbSize from 2 to 1 turns
                // the address's t? into m?.
                phone.Do("back", "pick cmbSize 1", "tap View chart").Shows("WebBrowser webBrowser1: http://ichart.yahoo.com/m?s=MSFT&t=1y&");
            }
        }

        [Fact]
        public void EODChartShowsThePickedExchangeOrElseAMEX()
        {
            using (var phone = new OnThePhone())
            {
                // With no exchange picked the address takes AMEX; picking entry 17 of listPicker1
                // gives NYSE, and the second check holds the whole address to its end.
                phone.Do("tap EOD data", "type autoCompleteBox1 SPY", "tap Search")
                    .Shows("WebBrowser webBrowser1: http://chart.eoddata.com/?e=AMEX&s=SPY&w=490&h=400&");
                phone.Do("back", "pick listPicker1 17", "type autoCompleteBox1 IBM", "tap Search")
                    .Shows("WebBrowser webBrowser1: http://chart.eoddata.com/?e=NYSE&s=IBM&w=490&h=400&t=1&bs=candle&ma=5-20&mat=SMA-SMA&i=MACD&b=BB\n");
            }
        }
    }
}
