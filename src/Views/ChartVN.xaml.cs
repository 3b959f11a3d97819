/*
 * Loads a stock chart into a web browser control when the page opens, building the address from
 * the navigation query string. The "opt" key picks the source: a ready-made line chart image, a
 * chart with fixed preset parameters, or a chart assembled on base_URL from caller-supplied
 * display keys.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace SampleStockWP
{
    public partial class ChartVN : PhoneApplicationPage
    {
        private string base_URL = "http://ichart.yahoo.com/";
        
        public ChartVN()
        {
            InitializeComponent();
            
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            if (NavigationContext.QueryString["opt"] == "1" && NavigationContext.QueryString["sym"].Length > 0)
            {

                // The lowercased symbol names the image file, so "VNM" becomes "vnm.png".
                string symbol = NavigationContext.QueryString["sym"].ToLower()+".png";
                webBrowser1.Navigate(new Uri("http://www.cophieu68.com/imagechart/line/" + symbol, UriKind.Absolute));
               
            }
            else if (NavigationContext.QueryString["opt"] == "2" && NavigationContext.QueryString["sym"].Length > 0)
            {
                string symbol = NavigationContext.QueryString["sym"].ToLower();
                string url = "http://ichart.yahoo.com/z?s=" + symbol + "&t=6m&q=l&l=on&z=l&p=m50,e200" ;
                webBrowser1.Navigate(new Uri(url, UriKind.Absolute));
                
            }
            else if (NavigationContext.QueryString["opt"] == "3" && NavigationContext.QueryString["sym"].Length > 0) {
                string symbol = NavigationContext.QueryString["sym"];
                string size = NavigationContext.QueryString["size"];
                string time = NavigationContext.QueryString["time"];
                string type = NavigationContext.QueryString["type"];
                string scale = NavigationContext.QueryString["scale"];
                string ma = NavigationContext.QueryString["ma"];
                string ema = NavigationContext.QueryString["ema"];
                string ids = NavigationContext.QueryString["ids"];

                // For size "z", sym "msft", time "1y", type "l", scale "on", ma "m50", ema "e200"
                // and an empty ids, this yields base_URL followed by
                // "z?s=msft&t=1y&q=l&l=on&p=m50,e200". Values are appended as received, without
                // lowercasing or URL encoding.
                string url = base_URL;
                url += size;
                url = url + "?s=" + symbol;
                url = url + "&t=" + time;
                url = url + "&q=" + type;
                url = url + "&l=" + scale;
                url += "&p=" + ma + "," + ema;
                // The "&c=" part is added only for a non-empty ids value. The key itself must
                // still be present, or the indexer throws.
                if(ids.Length!=0) url = url + "&c=" + ids ;
                webBrowser1.Navigate(new Uri(url, UriKind.Absolute));

            }
        }

       
    }
}
