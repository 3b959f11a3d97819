/*
 * Looks up stock quotes one symbol at a time and keeps them as rows in a grid. button1 sends the
 * box text to the quote service asynchronously. ServiceCallback runs when the reply arrives, cuts
 * symbol, last and change out of the reply text, and hands the new record to the UI thread. There
 * UpdateTicker picks an arrow image and appends the record to the static tickerList shown in
 * GridView1. Row buttons remove a symbol, and the back key empties the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Resources;
using SampleStockWP.Models;
using System.ComponentModel;
using System.IO.IsolatedStorage;


namespace SampleStockWP.Views
{
    public partial class MyPortfolio : PhoneApplicationPage
    {
        private YahooServiceReference.StockQuoteSoap asyncWS = new SampleStockWP.YahooServiceReference.StockQuoteSoapClient();
        /// <summary>
        /// Static, so the rows are shared by every instance of this page and outlast navigation
        /// away from it until the back key clears them.
        /// </summary>
        private static ObservableCollection<TickerList> tickerList = new ObservableCollection<TickerList>();
        TickerList result = new TickerList();
        public MyPortfolio()
        {
            InitializeComponent();
            List<string> listString = new List<string>()
            {
            };

            autoCompleteBox1.ItemsSource = listString;

        }

        /// <summary>
        /// No suggestions are supplied to the box, so the user types each symbol in full.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            string symbol = autoCompleteBox1.Text;
            AsyncCallback callBack = new AsyncCallback(ServiceCallback);
            // Make the asynchronous call to the service using Begin Invoke            
            asyncWS.BeginGetQuote(symbol, callBack, asyncWS);
        }

        public void ServiceCallback(IAsyncResult ar)
        {
            YahooServiceReference.StockQuoteSoap proxy = (SampleStockWP.YahooServiceReference.StockQuoteSoapClient)ar.AsyncState;
            try
            {
                // Runs on a background thread, and a failed call throws here, which routes to
                // Error.
                String response = proxy.EndGetQuote(ar);
                // A fresh object for each reply, so every row in the list is a separate instance; it
                // becomes the page's result only on the UI thread, just before UpdateTicker reads it.
                TickerList result = new TickerList();
                // Each offset is the opening tag's length: for "<Symbol>MSFT</Symbol>" the start
                // is 0+8=8, the close is at 12, so the length is 4 and the result is "MSFT". A
                // missing closing tag gives a negative length, Substring throws, and the catch
                // shows the message.
                result.symbol = response.Substring(response.IndexOf("<Symbol>") + 8, response.IndexOf("</Symbol>") - (response.IndexOf("<Symbol>") + 8));
                result.last = response.Substring(response.IndexOf("<Last>") + 6, response.IndexOf("</Last>") - (response.IndexOf("<Last>") + 6));
                result.change = response.Substring(response.IndexOf("<Change>") + 8, response.IndexOf("</Change>") - (response.IndexOf("<Change>") + 8));
                Action action = () => { this.result = result; UpdateTicker(); };
                this.Dispatcher.BeginInvoke(action);
            }
            catch (Exception)
            {
                // Error marshals the message box to the UI thread itself, because this catch runs
                // off it.
                Error();
            }
        }
        protected void UpdateTicker()
        {
            // Parsed with the current culture; a change of exactly zero, or one that is no number
            // such as N/A, leaves up_down unset, so that row gets no arrow image.
            double number;
            double.TryParse(result.change, out number);
            if (number < 0)
                result.up_down = @"/SampleStockWP;component/Images/red.png";
            else if (number > 0)
                result.up_down = @"/SampleStockWP;component/Images/green.png";
            // No duplicate check: asking for the same symbol twice adds two rows.
            tickerList.Add(result);
            this.GridView1.ItemsSource = tickerList;
        }
        private void Error()
        {
            this.Dispatcher.BeginInvoke(() => MessageBox.Show("Error! Please try again later.", "Web Service is busy", MessageBoxButton.OK));
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            string symbol = btn.Content.ToString();
            foreach (TickerList t in tickerList)
            {
                // Matches the button's text against the stored symbol, so only exact,
                // case-sensitive text removes a row.
                if (t.symbol == symbol)
                {
                    // The break right after Remove is required, because changing the collection
                    // while foreach is enumerating it would throw on the next step; only the first
                    // match goes.
                    tickerList.Remove(t);
                    break;
                }
            }
            RemoveTicker();
        }

        private void PhoneApplicationPage_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        private void PhoneApplicationPage_BackKeyPress(object sender, CancelEventArgs e)
        {
            // The event is not cancelled, so navigation back proceeds with the shared list
            // emptied.
            tickerList.Clear();
            this.GridView1.ItemsSource = tickerList;
        }

        private void RemoveTicker()
        {
            this.GridView1.ItemsSource = tickerList;
        }

    }
}
