using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace SampleStockWP.Views
{
    public partial class EODData : PhoneApplicationPage
    {
        /// <summary>
        /// Builds the chart link from the exchange held in exch and the typed symbol, then opens
        /// EODChart.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            symbol = autoCompleteBox1.Text;
            // Symbol and exchange go into the query string unencoded, so an '&' or '=' typed into
            // the box would split or rename a parameter.
            this.NavigationService.Navigate(new Uri(string.Format("/Views/EODChart.xaml?ex={0}&sym={1}",exch,symbol), UriKind.Relative));
        }
    }
}
