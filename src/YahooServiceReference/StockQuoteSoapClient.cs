namespace SampleStockWP.YahooServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class StockQuoteSoapClient : System.ServiceModel.ClientBase<SampleStockWP.YahooServiceReference.StockQuoteSoap>, SampleStockWP.YahooServiceReference.StockQuoteSoap {
        
        public StockQuoteSoapClient() : 
                base(new System.ServiceModel.BasicHttpBinding(), SampleStockWP.ClientConfig.Address("YahooServiceReference.StockQuoteSoap")) {
        }
        
        public System.IAsyncResult BeginGetQuote(string symbol, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetQuote(symbol, callback, asyncState);
        }
        
        public string EndGetQuote(System.IAsyncResult result) {
            return base.Channel.EndGetQuote(result);
        }
    }
}
