using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace SampleStockWP.Views
{
    public partial class EODData : PhoneApplicationPage
    {
        private string exch;
        private string symbol;
        public EODData()
        {
            // Must run first, since listPicker1, autoCompleteBox1 and button1 stay null until XAML
            // loads.
            InitializeComponent();
        }
        
    }
}
