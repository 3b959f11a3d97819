/*
 * Shows one day's trading figures for a single ticker. button1 sends the typed ticker and today's
 * date to the stock service asynchronously. ServiceCallback takes the first node of the reply,
 * cuts seven fields out of its text into the page's single result object, and queues UpdateTicker
 * on the UI thread to copy them into the text blocks. button2 opens the chart page for the typed
 * ticker. Service or parsing failures in the callback surface as a message box sent through the
 * Dispatcher.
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
using System.IO.IsolatedStorage;
using System.ServiceModel;
using System.Windows.Resources;

namespace SampleStockWP.Views
{
    public partial class StockVN : PhoneApplicationPage
    {
        private StockServiceReference.Service1Soap asyncWS = new SampleStockWP.StockServiceReference.Service1SoapClient();
        /// <summary>
        /// One instance is reused for every lookup. Fields are overwritten only when a reply
        /// parses, so an empty reply leaves the previous ticker's values on screen.
        /// </summary>
        private TickerVN result = new TickerVN();
        public StockVN()
        {
            InitializeComponent();
            List<string> listString = new List<string>()
            {
                "AAM", 	"ABT", 	"ACL", 	"AGD", 	"AGF", 	"AGR", 	"ALP", 	"ANV", 	"APC", 	"ASM", 	"ASP", 	"ATA", 	"AVF", 	"BAS", 	"BBC", 	"BCE", 	"BCI", 	"BHS", 	"BMC", 	"BMI", 	"BMP", 	"BT6", 	"BTP", 	"BTT", 	"BVH", 	"C47", 	"CAD", 	"CCI", 	"CCL", 	"CDC", 	"CII", 	"CLC", 	"CLG", 	"CLW", 	"CMG", 	"CMT", 	"CMV", 	"CMX", 	"CNT", 	"COM", 	"CSG", 	"CSM", 	"CTD", 	"CTG", 	"CTI", 	"CYC", 	"D2D", 	"DAG", 	"DCC", 	"DCL", 	"DCT", 	"DDM", 	"DHA", 	"DHC", 	"DHG", 	"DIC", 	"DIG", 	"DLG", 	"DMC", 	"DPM", 	"DPR", 	"DQC", 	"DRC", 	"DRH", 	"DSN", 	"DTA", 	"DTL", 	"DTT", 	"DVD", 	"DVP", 	"DXG", 	"DXV", 	"EIB", 	"ELC", 	"EVE", 	"FBT", 	"FDC", 	"FMC", 	"FPC", 	"FPT", 	"GDT", 	"GIL", 	"GMC", 	"GMD", 	"GTA", 	"GTT", 	"HAG", 	"HAI", 	"HAP", 	"HAS", 	"HAX", 	"HBC", 	"HCM", 	"HDC", 	"HDG", 	"HLA", 	"HLG", 	"HMC", 	"HPG", 	"HQC", 	"HRC", 	"HSG", 	"HSI", 	"HT1", 	"HTI", 	"HTL", 	"HTV", 	"HVG", 	"HVX", 	"ICF", 	"IFS", 	"IJC", 	"IMP", 	"ITA", 	"ITC", 	"KAC", 	"KBC", 	"KDC", 	"KDH", 	"KHA", 	"KHP", 	"KMR", 	"KSA", 	"KSB", 	"KSH", 	"KSS", 	"KTB", 	"L10", 	"LAF", 	"LBM", 	"LCG", 	"LGC", 	"LGL", 	"LHG", 	"LIX", 	"LM8", 	"LSS", 	"MAFPF1", 	"MCG", 	"MCP", 	"MCV", 	"MDG", 	"MHC", 	"MKP", 	"MPC", 	"MSN", 	"MTG", 	"NAV", 	"NBB", 	"NHS", 	"NHW", 	"NKG", 	"NNC", 	"NSC", 	"NTB", 	"NTL", 	"NVN", 	"NVT", 	"OGC", 	"OPC", 	"PAC", 	"PAN", 	"PDR", 	"PET", 	"PGC", 	"PGD", 	"PHR", 	"PHT", 	"PIT", 	"PJT", 	"PNC", 	"PNJ", 	"POM", 	"PPC", 	"PPI", 	"PRUBF1", 	"PTC", 	"PTL", 	"PVD", 	"PVF", 	"PVT", 	"PXI", 	"PXL", 	"PXM", 	"PXS", 	"PXT", 	"QCG", 	"RAL", 	"RDP", 	"REE", 	"RIC", 	"SAM", 	"SAV", 	"SBA", 	"SBC", 	"SBS", 	"SBT", 	"SC5", 	"SCD", 	"SEC", 	"SFC", 	"SFI", 	"SGT", 	"SHI", 	"SJD", 	"SJS", 	"SMA", 	"SMC", 	"SPM", 	"SRC", 	"SRF", 	"SSC", 	"SSI", 	"ST8", 	"STB", 	"STG", 	"SVC", 	"SZL", 	"TAC", 	"TBC", 	"TCL", 	"TCM", 	"TCR", 	"TDC", 	"TDH", 	"TDW", 	"TIC", 	"TIE", 	"TIX", 	"TLG", 	"TLH", 	"TMP", 	"TMS", 	"TMT", 	"TNA", 	"TNC", 	"TNT", 	"TPC", 	"TRA", 	"TRC", 	"TRI", 	"TS4", 	"TSC", 	"TTF", 	"TTP", 	"TV1", 	"TYA", 	"UDC", 	"UIC", 	"VCB", 	"VCF", 	"VES", 	"VFC", 	"VFG", 	"VFMVF1", 	"VFMVF4", 	"VFMVFA", 	"VHC", 	"VHG", 	"VIC", 	"VID", 	"VIP", 	"VIS", 	"VKP", 	"VLF", 	"VMD", 	"VNA", 	"VNE", 	"VNG", 	"VNH", 	"VNI", 	"VNL", 	"VNM", 	"VNS", 	"VOS", 	"VPH", 	"VPK", 	"VPL", 	"VRC", 	"VSC", 	"VSG", 	"VSH", 	"VSI", 	"VST", 	"VTB", 	"VTF", 	"VTO"
            };

            // These strings only feed suggestions; button1_Click reads the box's Text, so any
            // typed value is sent.
            autoCompleteBox1.ItemsSource = listString;

        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // This try covers only starting the call; failures in the reply are caught in
            // ServiceCallback.
            try
            {
                // An empty box sends nothing and changes no display.
                if (autoCompleteBox1.Text.Length > 0)
                {
                    String ticker = autoCompleteBox1.Text;
                    // The date string follows the device's current culture short-date format, so
                    // its layout varies by region settings.
                    String day = DateTime.Today.ToShortDateString();
                    AsyncCallback callBack = new AsyncCallback(ServiceCallback);
                    // Make the asynchronous call to the service using Begin Invoke            
                    asyncWS.BeginGetTickerByDate(ticker, day, callBack, asyncWS);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error! Please try again later.", "Web Service is busy", MessageBoxButton.OK);
            }
        }
        public void ServiceCallback(IAsyncResult ar)
        {
            try
            {
                StockServiceReference.Service1Soap proxy = (SampleStockWP.StockServiceReference.Service1SoapClient)ar.AsyncState;
                // Ends the call on the proxy passed as async state; a service failure throws here
                // and is caught below.
                StockServiceReference.ArrayOfXElement xelement = proxy.EndGetTickerByDate(ar);
                if (xelement != null)
                {
                    // Only the first node is read. An empty node list throws on the index and ends
                    // in the error message.
                    String str = xelement.Nodes[0].ToString();
                    if (str.Length > 0)
                    {
                        // Each start offset is the opening tag's length: "<ticker>" is 8, so for
                        // "<ticker>VNM</ticker>" the value starts at 8, the close is at 11, and
                        // the length is 3.
                        result.ticker = str.Substring(str.IndexOf("<ticker>") + 8, str.IndexOf("</ticker>") - (str.IndexOf("<ticker>") + 8));
                        // Unlike the other fields, the date takes a fixed 10 characters after
                        // "<date>", so a longer value is cut and a shorter one pulls in following
                        // markup.
                        result.date = str.Substring(str.IndexOf("<date>") + 6, 10);
                        // "<open_price>" is 12 characters, "<low_price>" 11 and "<close_price>"
                        // 13, which fixes the offsets here and below.
                        result.open_price = str.Substring(str.IndexOf("<open_price>") + 12, str.IndexOf("</open_price>") - (str.IndexOf("<open_price>") + 12));
                        result.high_price = str.Substring(str.IndexOf("<high_price>") + 12, str.IndexOf("</high_price>") - (str.IndexOf("<high_price>") + 12));
                        result.low_price = str.Substring(str.IndexOf("<low_price>") + 11, str.IndexOf("</low_price>") - (str.IndexOf("<low_price>") + 11));
                        result.close_price = str.Substring(str.IndexOf("<close_price>") + 13, str.IndexOf("</close_price>") - (str.IndexOf("<close_price>") + 13));
                        result.volume = str.Substring(str.IndexOf("<volume>") + 8, str.IndexOf("</volume>") - (str.IndexOf("<volume>") + 8));
                    }
                }
                // Queued even when nothing was parsed, so the display is refreshed with whatever
                // result already holds.
                Action action = UpdateTicker;
                this.Dispatcher.BeginInvoke(action);
            }
            catch (Exception)
            {
                this.Dispatcher.BeginInvoke(() => MessageBox.Show("Error! Please try again later.", "Web Service is busy", MessageBoxButton.OK));
            }
        }
        protected void UpdateTicker()
        {
            // Runs on the UI thread through the Dispatcher, the only place these text blocks are
            // written.
            txtTicker.Text = result.ticker;
            txtDate.Text = result.date;
            txtOpen.Text = result.open_price;
            txtHigh.Text = result.high_price;
            txtLow.Text = result.low_price;
            txtClose.Text = result.close_price;
            txtVolume.Text = result.volume;
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // opt is always 1 and sym is the raw box text, which is passed even when empty.
            NavigationService.Navigate(new Uri(string.Format("/Views/ChartVN.xaml?opt={0}&sym={1}", 1, autoCompleteBox1.Text), UriKind.RelativeOrAbsolute));
        }



    }
}
