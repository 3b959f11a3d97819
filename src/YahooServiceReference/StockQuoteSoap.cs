namespace SampleStockWP.YahooServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.webserviceX.NET/", ConfigurationName="YahooServiceReference.StockQuoteSoap")]
    public interface StockQuoteSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.webserviceX.NET/GetQuote", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetQuote(string symbol, System.AsyncCallback callback, object asyncState);
        
        string EndGetQuote(System.IAsyncResult result);
    }
}
