// Stands in for the two SOAP services that SampleStockWP calls: its own stock service (Service1Soap) and
// webserviceX's stock quote (StockQuoteSoap). It serves both over SOAP 1.1 on localhost, at the addresses of
// src/ServiceReferences.ClientConfig, and computes every answer from prices.csv and companies.csv in a folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace StockServicesStandIn
{
    public static class StockServices
    {
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        class Row
        {
            public string Ticker, Open, High, Low, Close, Volume;
            public DateTime Date;
        }

        static void Main(string[] args)
        {
            Start(args[0], Path.Combine(AppContext.BaseDirectory, "ServiceReferences.ClientConfig"));
            Console.WriteLine("The stock services stand-in answers from " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(string dataFolder, string clientConfig)
        {
            List<Row> prices = File.ReadLines(Path.Combine(dataFolder, "prices.csv")).Skip(1).Select(line => line.Split(','))
                .Select(f => new Row { Ticker = f[0], Date = DateTime.Parse(f[1], Invariant), Open = f[2], High = f[3], Low = f[4], Close = f[5], Volume = f[6] })
                .OrderBy(r => r.Date).ToList();
            Dictionary<string, string[]> companies = File.ReadLines(Path.Combine(dataFolder, "companies.csv")).Skip(1)
                .Select(line => line.Split(',')).ToDictionary(f => f[0], StringComparer.OrdinalIgnoreCase);
            var listener = new HttpListener();
            // Only the scheme, host and port of each endpoint are registered, so a request to any
            // path at those hosts is answered. The two services are told apart only by the
            // operation's element name, not by their addresses.
            foreach (string address in XDocument.Load(clientConfig).Descendants("endpoint")
                .Select(e => new Uri((string)e.Attribute("address")).GetLeftPart(UriPartial.Authority) + "/").Distinct())
                listener.Prefixes.Add(address);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    Answer(context, prices, companies);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context, List<Row> prices, Dictionary<string, string[]> companies)
        {
            try
            {
                XElement call = XDocument.Load(context.Request.InputStream).Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
                string Arg(string name) => (string)call.Element(call.Name.Namespace + name);
                // Only GetTickerByDate and GetQuote are answered. Every other operation in the two
                // contracts, such as GetAllTickers or GetTickerPrices, throws
                // NotSupportedException and ends in a status of 500.
                object result = call.Name.LocalName switch
                {
                    "GetTickerByDate" => TickerByDate(prices, Arg("ticker"), Arg("date")),
                    "GetQuote" => Quote(prices, companies, Arg("symbol")),
                    _ => throw new NotSupportedException(call.Name.LocalName)
                };
                XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
                var reply = new XElement(soap + "Envelope", new XElement(soap + "Body",
                    new XElement(call.Name.Namespace + (call.Name.LocalName + "Response"),
                        new XElement(call.Name.Namespace + (call.Name.LocalName + "Result"), result))));
                byte[] body = Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception)
            {
                // Any failure, such as an unknown operation or a date or price that cannot be
                // parsed, gives a bare status of 500 with an empty body. A SOAP 1.1 service would
                // send a Fault element in the envelope instead.
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }

        /// <summary>
        /// The ticker's latest row on or before the date, which comes as the phone's short date text; an unknown
        /// ticker or no such row gives an empty answer.
        /// </summary>
        static XElement TickerByDate(List<Row> prices, string ticker, string date)
        {
            DateTime day = DateTime.Parse(date, CultureInfo.CurrentCulture);
            Row row = prices.LastOrDefault(r => r.Ticker.Equals(ticker, StringComparison.OrdinalIgnoreCase) && r.Date <= day);
            return row == null ? null : new XElement("Table",
                new XElement("ticker", row.Ticker), new XElement("date", row.Date.ToString("yyyy-MM-dd", Invariant)),
                new XElement("open_price", row.Open), new XElement("high_price", row.High), new XElement("low_price", row.Low),
                new XElement("close_price", row.Close), new XElement("volume", row.Volume));
        }

        /// <summary>
        /// The symbol's quote as text, from its latest row and the one before; a field with no data is N/A and an
        /// unknown symbol answers "exception".
        /// </summary>
        static string Quote(List<Row> prices, Dictionary<string, string[]> companies, string symbol)
        {
            List<Row> rows = prices.Where(r => r.Ticker.Equals(symbol, StringComparison.OrdinalIgnoreCase)).ToList();
            if (rows.Count == 0)
                return "exception";
            Row day = rows[rows.Count - 1];
            Row before = rows.Count > 1 ? rows[rows.Count - 2] : null;
            companies.TryGetValue(day.Ticker, out string[] company);
            string Company(int field) => company != null && field < company.Length ? company[field] : "";
            decimal? Number(string text) => text.Length > 0 ? decimal.Parse(text, Invariant) : null;
            string Signed(decimal? value, string unit) => value == null ? "" : (value >= 0 ? "+" : "") + value.Value.ToString("0.00", Invariant) + unit;
            decimal last = decimal.Parse(day.Close, Invariant);
            decimal? previous = Number(before?.Close ?? ""), earns = Number(Company(2)), shares = Number(Company(3));
            List<Row> year = rows.Where(r => r.Date > day.Date.AddYears(-1)).ToList();
            var stock = new XElement("Stock",
                new XElement("Symbol", day.Ticker), new XElement("Last", day.Close),
                new XElement("Date", day.Date.ToString("yyyy-MM-dd", Invariant)), new XElement("Time"),
                new XElement("Change", Signed(last - previous, "")),
                new XElement("Open", day.Open), new XElement("High", day.High), new XElement("Low", day.Low), new XElement("Volume", day.Volume),
                new XElement("MktCap", (last * shares)?.ToString("0.00", Invariant)),
                new XElement("PreviousClose", before?.Close),
                new XElement("PercentageChange", Signed((last - previous) / previous * 100, "%")),
                new XElement("AnnRange", year.Min(r => decimal.Parse(r.Low, Invariant)).ToString(Invariant) + " - " + year.Max(r => decimal.Parse(r.High, Invariant)).ToString(Invariant)),
                new XElement("Earns", Company(2)),
                new XElement("P-E", (last / earns)?.ToString("0.00", Invariant)),
                new XElement("Name", Company(1)));
            foreach (XElement field in stock.Elements().Where(e => e.Value.Length == 0))
                field.Value = "N/A";
            return new XElement("StockQuotes", stock).ToString(SaveOptions.DisableFormatting);
        }
    }
}
