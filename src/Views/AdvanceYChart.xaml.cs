/*
 * Collects chart options from six combo boxes and passes them, with a symbol and the text of
 * textBox1, as query parameters to the ChartVN page. Each SelectionChanged handler turns the
 * chosen index into a short code and stores it in a field. The click handler reads those fields at
 * the moment of the tap, so an option the user never picked goes out as an empty string. The
 * constructor fills the combo boxes after InitializeComponent, because the controls exist only
 * from then on.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Microsoft.Phone.Controls;

namespace SampleStockWP.Views
{
    public partial class AdvanceYChart : PhoneApplicationPage
    {
        /// <summary>
        /// These option codes start empty and change only in their matching SelectionChanged
        /// handler; button1_Click puts them into the URI as they are.
        /// </summary>
        string sym ="";
        string IDs = "";
        string size="";
        string type="";
        string ma="";
        string ema="";
        string scale="";
        string time="";
        public AdvanceYChart()
        {
            InitializeComponent();
            // The order of items in each list is the index order the handlers switch on, so moving
            // or inserting an entry changes which code is sent; for example, "Large" sits at index
            // 2 and so yields size "t".
            List<string> lstSize = new List<string>();
            lstSize.Add("Small");
            lstSize.Add("Medium");
            lstSize.Add("Large");
            
            List<string> lstScale = new List<string>();
            lstScale.Add("Arithmetic");
            lstScale.Add("Logarithmic");


            List<string> lstTime = new List<string>();
            lstTime.Add("1 day");
            lstTime.Add("5 days");
            lstTime.Add("3 months");
            lstTime.Add("6 months");
            lstTime.Add("1 year");
            lstTime.Add("2 years");
            lstTime.Add("5 years");
            lstTime.Add("max");


            List<string> lstType = new List<string>();
            lstType.Add("Line");
            lstType.Add("Bar");
            lstType.Add("Candle");

            List<string> lstMA = new List<string>();
            lstMA.Add("5-day");
            lstMA.Add("10-day"); 
            lstMA.Add("20-day");
            lstMA.Add("50-day");
            lstMA.Add("100-day");
            lstMA.Add("200-day");
            // lstEMA is the same list object as lstMA, not a copy, so both combo boxes show one
            // list and a change to it appears in both; the EMA handler maps the same indexes to
            // codes starting with "e".
            List<string> lstEMA = lstMA;

            cmbSize.ItemsSource = lstSize;
            cmbTime.ItemsSource = lstTime;
            cmbType.ItemsSource = lstType;
            cmbScale.ItemsSource = lstScale;
            cmbMA.ItemsSource = lstMA;
            cmbEMA.ItemsSource = lstEMA;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            sym = autoCompleteSymbol.Text;
            // Only an empty box stops navigation; a symbol made only of spaces still passes this
            // check.
            if (sym.Length != 0)
            {
                // opt=3 picks this page's layout in ChartVN; nothing is sent when the symbol box
                // is empty.
                IDs = textBox1.Text;
                this.NavigationService.Navigate(new Uri(string.Format("/Views/ChartVN.xaml?opt={0}&sym={1}&size={2}&time={3}&type={4}&scale={5}&ma={6}&ema={7}&ids={8}",3, sym,size,time,type,scale,ma,ema,IDs), UriKind.Relative));
            }

        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void cmbSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; that case falls to the default, which
            // gives the same code as the first item.
            switch (cmbSize.SelectedIndex)
            {
                case 0:
                    size = "z"; break;
                case 1:
                    size = "m"; break;
                case 2:
                    size = "t"; break;
                default:
                    size = "z"; break;
            }
        }

        private void cmbTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The default gives "5d", the code of the second entry rather than the first, so a
            // cleared selection sends the 5-day code.
            switch (cmbTime.SelectedIndex)
            {
                case 0:
                    time = "1d"; break;
                case 1:
                    time = "5d"; break;
                case 2:
                    time = "3m"; break;
                case 3:
                    time = "6m"; break;
                case 4:
                    time = "1y"; break;
                case 5:
                    time = "2y"; break;
                case 6:
                    time = "5y"; break;
                case 7:
                    time = "my"; break;
                default:
                    time = "5d"; break;
            }
        }

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (cmbType.SelectedIndex)
            {
                case 0:
                    type = "l"; break;
                case 1:
                    type = "b"; break;
                case 2:
                    type = "c"; break;

                default:
                    type = "l"; break;
            }
        }

        private void cmbScale_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 (Arithmetic) gives "on" and index 1 (Logarithmic) gives "off"; a cleared
            // selection falls back to "on".
            switch (cmbScale.SelectedIndex)
            {
                case 0:
                    scale = "on"; break;
                case 1:
                    scale = "off"; break;
                default:
                    scale = "on"; break;
            }
        }

        private void cmbMA_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection gives "m50", the code of the fourth entry (50-day), not the code
            // of index 0.
            switch (cmbMA.SelectedIndex)
            {
                case 0:
                    ma = "m5"; break;
                case 1:
                    ma = "m10"; break;
                case 2:
                    ma = "m20"; break;
                case 3:
                    ma = "m50"; break;
                case 4:
                    ma = "m100"; break;
                case 5:
                    ma = "m200"; break;
                default:
                    ma = "m50"; break;
            }
        }

        private void cmbEMA_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The same index order as the MA handler applies, including the "e50" fallback for a
            // cleared selection.
            switch (cmbEMA.SelectedIndex)
            {
                case 0:
                    ema = "e5"; break;
                case 1:
                    ema = "e10"; break;
                case 2:
                    ema = "e20"; break;
                case 3:
                    ema = "e50"; break;
                case 4:
                    ema = "e100"; break;
                case 5:
                    ema = "e200"; break;
                default:
                    ema = "e50"; break;
            }
        }
    }
}
