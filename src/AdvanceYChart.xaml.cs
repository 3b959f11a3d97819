/*
 * Shows a stock chart in a web browser control, choosing its address from the navigation query
 * string when the page loads. The "opt" key picks one of three address shapes and "sym" supplies
 * the symbol. Only the third shape reads the extra display keys and builds on base_URL.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace SampleStockWP
{
    public partial class AdvanceYChart : PhoneApplicationPage
    {
        /// <summary>
        /// Prefix for the option 3 address. The "size" value is appended directly after it, so
        /// "size" becomes the path segment.
        /// </summary>
        private string base_URL = "http://ichart.yahoo.com/";
        public AdvanceYChart()
        {
            InitializeComponent();

        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // A missing "opt" key makes the indexer throw. Any opt other than 1, 2 or 3, or an
            // empty "sym", leaves the browser unnavigated.
            if (NavigationContext.QueryString["opt"] == "1" && NavigationContext.QueryString["sym"].Length > 0)
            {

                string symbol = NavigationContext.QueryString["sym"].ToLower() + ".png";
                webBrowser1.Navigate(new Uri("http://www.cophieu68.com/imagechart/line/" + symbol, UriKind.Absolute));

            }
            else if (NavigationContext.QueryString["opt"] == "2" && NavigationContext.QueryString["sym"].Length > 0)
            {
                string symbol = NavigationContext.QueryString["sym"].ToLower();
                string url = "http://ichart.yahoo.com/z?s=" + symbol + "&t=6m&q=l&l=on&z=l&p=m50,e200";
                webBrowser1.Navigate(new Uri(url, UriKind.Absolute));

            }
            else if (NavigationContext.QueryString["opt"] == "3" && NavigationContext.QueryString["sym"].Length > 0)
            {
                string symbol = NavigationContext.QueryString["sym"];
                string size = NavigationContext.QueryString["size"];
                string time = NavigationContext.QueryString["time"];
                string type = NavigationContext.QueryString["type"];
                string scale = NavigationContext.QueryString["scale"];
                string ma = NavigationContext.QueryString["ma"];
                string ema = NavigationContext.QueryString["ema"];
                string ids = NavigationContext.QueryString["ids"];

                string url = base_URL;
                url += size;
                url = url + "?s=" + symbol;
                url = url + "&t=" + time;
                url = url + "&q=" + type;
                url = url + "&l=" + scale;
                url += "&p=" + ma + "," + ema;
                // "&c=" is added only for a non-empty ids value, but the "ids" key must still be
                // present.
                if (ids.Length != 0) url = url + "&c=" + ids;
                webBrowser1.Navigate(new Uri(url, UriKind.Absolute));

            }
        }
    }
}
