/*
 * Start page whose five buttons each open one of the app's views by relative URI, and whose
 * back-key handler asks for confirmation before the back navigation goes ahead.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System;

namespace SampleStockWP
{
    public partial class MainPage : PhoneApplicationPage
    {
        
        public MainPage()
        {
            InitializeComponent();
            
        }


        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // string.Format with no arguments returns the path unchanged. No query string is
            // attached, so the target page receives none.
            NavigationService.Navigate(new Uri(string.Format("/Views/StockVN.xaml"),UriKind.RelativeOrAbsolute));
                
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri(string.Format("/Views/StockYahoo.xaml"), UriKind.RelativeOrAbsolute));
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            
            NavigationService.Navigate(new Uri(string.Format("/Views/EODData.xaml"), UriKind.RelativeOrAbsolute));
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {

            NavigationService.Navigate(new Uri(string.Format("/Views/AdvanceYChart.xaml"), UriKind.RelativeOrAbsolute));
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri(string.Format("/Views/MyPortfolio.xaml"), UriKind.RelativeOrAbsolute));
         }

        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only an OK answer lets the back press continue. Any other result sets e.Cancel, so
            // the page stays open.
            if (MessageBox.Show("Are you sure you want to exit the application", "Warning", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                e.Cancel = true;
            }
        }
    }
}
