using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;

namespace SampleStockWP
{
    /// <summary>
    /// Reads ServiceReferences.ClientConfig, which the app carries as a resource, as Silverlight does for the
    /// generated clients; the WCF client package reads no config file.
    /// </summary>
    internal static class ClientConfig
    {
        public static EndpointAddress Address(string contract)
        {
            using (Stream config = typeof(ClientConfig).Assembly.GetManifestResourceStream("ServiceReferences.ClientConfig"))
                return new EndpointAddress(XDocument.Load(config).Descendants("endpoint")
                    .First(e => (string)e.Attribute("contract") == contract).Attribute("address").Value);
        }
    }
}
