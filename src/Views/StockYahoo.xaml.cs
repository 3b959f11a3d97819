/*
 * Fetches a quote for the typed symbol through an asynchronous SOAP call and shows its fields in
 * text blocks, or opens the chart page for that symbol. button1_Click starts BeginGetQuote and
 * passes the client itself as the async state. ServiceCallback runs when the call ends, off the UI
 * thread; it cuts each field out of the reply string by its tags and hands the filled object to
 * the UI thread through the Dispatcher, where UpdateTicker copies it into the controls. When
 * several taps overlap, the screen shows whichever reply arrives last.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

using SampleStockWP.Models;


using SampleStockWP.YahooServiceReference;

namespace SampleStockWP.Views
{
    public partial class StockYahoo : PhoneApplicationPage
    {
        /// <summary>
        /// One client serves every tap, and it is also passed as the async state so the callback
        /// ends the call on the same object.
        /// </summary>
        StockQuoteSoap asyncWS = new StockQuoteSoapClient();
        /// <summary>
        /// The reply shown last; each reply fills its own object, which becomes this one on the UI
        /// thread just before UpdateTicker reads it.
        /// </summary>
        TickerYahoo result = new TickerYahoo();

        public StockYahoo()
        {
            InitializeComponent();

            List<string> suggestions = new List<string>();
            autoCompleteBox1.ItemsSource = suggestions;
            

        }
        public void ServiceCallback(IAsyncResult ar)
        {
            StockQuoteSoap service = (StockQuoteSoapClient)ar.AsyncState;
            // This local object, made fresh for each reply, hides the field, so a callback that is
            // still parsing never writes into the object the UI is reading.
            TickerYahoo result = new TickerYahoo();
            try
            {
                string response = service.EndGetQuote(ar);
                // Each field is the text between the first opening tag and the first closing tag,
                // and the added number is the length of the opening tag: "<Symbol>" is 8
                // characters, so in "<Symbol>ABC</Symbol>" the start is just past the tag and the
                // length is 3. A missing tag makes IndexOf return -1 and Substring throw, which
                // lands in the catch below.
                result.symbol = response.Substring(response.IndexOf("<Symbol>") + 8,
                    (response.IndexOf("</Symbol>") - (response.IndexOf("<Symbol>") + 8)));
                result.last = response.Substring(response.IndexOf("<Last>") + 6,
                    (response.IndexOf("</Last>") - (response.IndexOf("<Last>") + 6)));
                result.date = response.Substring(response.IndexOf("<Date>") + 6,
                    (response.IndexOf("</Date>") - (response.IndexOf("<Date>") + 6)));
                result.time = response.Substring(response.IndexOf("<Time>") + 6,
                    (response.IndexOf("</Time>") - (response.IndexOf("<Time>") + 6)));
                result.change = response.Substring(response.IndexOf("<Change>") + 8,
                    (response.IndexOf("</Change>") - (response.IndexOf("<Change>") + 8)));

                result.open = response.Substring(response.IndexOf("<Open>") + 6,
                    (response.IndexOf("</Open>") - (response.IndexOf("<Open>") + 6)));
                result.high = response.Substring(response.IndexOf("<High>") + 6,
                    (response.IndexOf("</High>") - (response.IndexOf("<High>") + 6)));
                result.low = response.Substring(response.IndexOf("<Low>") + 5,
                    (response.IndexOf("</Low>") - (response.IndexOf("<Low>") + 5)));
                result.volume = response.Substring(response.IndexOf("<Volume>") + 8,
                    (response.IndexOf("</Volume>") - (response.IndexOf("<Volume>") + 8)));
                result.MktCap = response.Substring(response.IndexOf("<MktCap>") + 8,
                    (response.IndexOf("</MktCap>") - (response.IndexOf("<MktCap>") + 8)));
                result.prevClose = response.Substring(response.IndexOf("<PreviousClose>") + 15,
                    (response.IndexOf("</PreviousClose>") - (response.IndexOf("<PreviousClose>") + 15)));
                result.ptgChange = response.Substring(response.IndexOf("<PercentageChange>") + 18,
                    (response.IndexOf("</PercentageChange>") - (response.IndexOf("<PercentageChange>") + 18)));
                result.annRange = response.Substring(response.IndexOf("<AnnRange>") + 10,
                    (response.IndexOf("</AnnRange>") - (response.IndexOf("<AnnRange>") + 10)));
                result.earns = response.Substring(response.IndexOf("<Earns>") + 7,
                    (response.IndexOf("</Earns>") - (response.IndexOf("<Earns>") + 7)));
                result.P_E = response.Substring(response.IndexOf("<P-E>") + 5,
                    (response.IndexOf("</P-E>") - (response.IndexOf("<P-E>") + 5)));
                result.name = response.Substring(response.IndexOf("<Name>") + 6,
                    (response.IndexOf("</Name>") - (response.IndexOf("<Name>") + 6)));
                
                // Controls may only be touched on the UI thread, so both the swap of the field and
                // the update run there.
                Dispatcher.BeginInvoke(() => { this.result = result; UpdateTicker(); });
            }
            catch (Exception)
            {
                // Any failure, whether the call or the parsing, shows the same message, and the page
                // keeps what it showed.
                Dispatcher.BeginInvoke(() => MessageBox.Show("Error! Please try again later.", "Web Service is busy", MessageBoxButton.OK));
            }
        }
        /// <summary>
        /// Copies the field into the text blocks; symbol, time and MktCap are parsed but not shown
        /// here, and txtTicker receives the company name.
        /// </summary>
        protected void UpdateTicker()
        {
            txtTicker.Text = result.name;
            txtDate.Text = result.date;
            txtOpen.Text = result.open;
            txtHigh.Text = result.high;
            txtLow.Text = result.low;
            txtprevClose.Text = result.prevClose;
            txtVolume.Text = result.volume;            
            txtChange.Text = result.change;
            txtLast.Text = result.last;
            txtPtgChange.Text = result.ptgChange;
            txtRange.Text = result.annRange;
            txtEarns.Text = result.earns;
            txtP_E.Text = result.P_E;
        }
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Even empty text starts a call; whatever the service replies decides whether values
            // or the error message appear.
            string symbol = autoCompleteBox1.Text;

            AsyncCallback cb = new AsyncCallback(ServiceCallback);
            
            asyncWS.BeginGetQuote(symbol, cb, asyncWS);
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Sends opt=2 and only the symbol, so ChartVN gets none of the size, time or indicator
            // parameters that the options page sends.
            this.NavigationService.Navigate(new Uri(string.Format("/Views/ChartVN.xaml?opt={0}&sym={1}", 2, autoCompleteBox1.Text), UriKind.Relative));
        }
    }
}
