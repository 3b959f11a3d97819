/*
 * Shows a stock chart page by loading an external chart service into a web browser control. The
 * sym and ex values from the navigation query string are built into the chart address.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace SampleStockWP.Views
{
    public partial class EODChart : PhoneApplicationPage
    {
        public EODChart()
        {
            InitializeComponent();
        }

        // Handler for PhoneApplicationPage.Loaded event.
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Indexing QueryString throws KeyNotFoundException if sym or ex is missing from the
            // navigation address.
            string symbol = base.NavigationContext.QueryString["sym"];
            string ex = base.NavigationContext.QueryString["ex"];
            webBrowser1.Navigate(new Uri("http://chart.eoddata.com/?e=" + ex + "&s=" + symbol + "&w=490&h=400&t=1&bs=candle&ma=5-20&mat=SMA-SMA&i=MACD&b=BB" , UriKind.Absolute));
        }

        /// <summary>
        /// The body is identical to the handler above, so both build and load the same chart
        /// address.
        /// </summary>
        private void PhoneApplicationPage_Loaded_1(object sender, RoutedEventArgs e)
        {
            string symbol = base.NavigationContext.QueryString["sym"];
            string ex = base.NavigationContext.QueryString["ex"];
            webBrowser1.Navigate(new Uri("http://chart.eoddata.com/?e=" + ex + "&s=" + symbol + "&w=490&h=400&t=1&bs=candle&ma=5-20&mat=SMA-SMA&i=MACD&b=BB" , UriKind.Absolute));
        }
    }
}
