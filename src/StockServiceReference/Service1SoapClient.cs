namespace SampleStockWP.StockServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class Service1SoapClient : System.ServiceModel.ClientBase<SampleStockWP.StockServiceReference.Service1Soap>, SampleStockWP.StockServiceReference.Service1Soap {
        
        public Service1SoapClient() : 
                base(new System.ServiceModel.BasicHttpBinding(), SampleStockWP.ClientConfig.Address("StockServiceReference.Service1Soap")) {
        }
        
        public System.IAsyncResult BeginHelloWorld(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginHelloWorld(callback, asyncState);
        }
        
        public string EndHelloWorld(System.IAsyncResult result) {
            return base.Channel.EndHelloWorld(result);
        }
        
        public System.IAsyncResult BeginGetTicker(string ticker, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTicker(ticker, callback, asyncState);
        }
        
        public SampleStockWP.StockServiceReference.ArrayOfXElement EndGetTicker(System.IAsyncResult result) {
            return base.Channel.EndGetTicker(result);
        }
        
        public System.IAsyncResult BeginGetTickerByDate(string ticker, string date, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTickerByDate(ticker, date, callback, asyncState);
        }
        
        public SampleStockWP.StockServiceReference.ArrayOfXElement EndGetTickerByDate(System.IAsyncResult result) {
            return base.Channel.EndGetTickerByDate(result);
        }
        
        public System.IAsyncResult BeginGetAllTickers(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllTickers(callback, asyncState);
        }
        
        public string[] EndGetAllTickers(System.IAsyncResult result) {
            return base.Channel.EndGetAllTickers(result);
        }
        
        public System.IAsyncResult BeginGetTickerPrices(string ticker, string startDate, string endDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTickerPrices(ticker, startDate, endDate, callback, asyncState);
        }
        
        public SampleStockWP.StockServiceReference.ArrayOfXElement EndGetTickerPrices(System.IAsyncResult result) {
            return base.Channel.EndGetTickerPrices(result);
        }
        
        public System.IAsyncResult BeginDownloadTickers(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadTickers(callback, asyncState);
        }
        
        public string EndDownloadTickers(System.IAsyncResult result) {
            return base.Channel.EndDownloadTickers(result);
        }
        
        public System.IAsyncResult BeginDownloadTickersByDate(string date, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadTickersByDate(date, callback, asyncState);
        }
        
        public string EndDownloadTickersByDate(System.IAsyncResult result) {
            return base.Channel.EndDownloadTickersByDate(result);
        }
        
        public System.IAsyncResult BeginTest(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTest(callback, asyncState);
        }
        
        public void EndTest(System.IAsyncResult result) {
            base.Channel.EndTest(result);
        }
    }
}
