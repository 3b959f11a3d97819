using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using ConsolePhone;
using StockServicesStandIn;
using Xunit;

// The phone stand-in and the service stand-in are one of each on this machine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SampleStockWP.Tests
{
    /// <summary>
    /// The app started as stubs/Phone starts it, with the service stand-in on the test's own data.
    /// </summary>
    public class OnThePhone : IDisposable
    {
        readonly Phone phone = new Phone(TextWriter.Null);
        HttpListener services;

        public OnThePhone(string prices = null, string companies = "symbol,name,earnings per share,shares outstanding")
        {
            if (prices != null)
            {
                string data = Directory.CreateTempSubdirectory().FullName;
                File.WriteAllText(Path.Combine(data, "prices.csv"), "ticker,date,open,high,low,close,volume\n" + prices);
                File.WriteAllText(Path.Combine(data, "companies.csv"), companies);
                services = StockServices.Start(data, Path.Combine(AppContext.BaseDirectory, "ServiceReferences.ClientConfig"));
            }
            phone.Start(typeof(App).Assembly);
            Shows("---- /MainPage.xaml");
        }

        public OnThePhone Do(params string[] actions)
        {
            foreach (string action in actions)
                phone.Do(action);
            return this;
        }

        /// <summary>
        /// Waits until the screen shows every line; returns the screen.
        /// </summary>
        public string Shows(params string[] lines) => Until(screen => Array.TrueForAll(lines, screen.Contains), string.Join(" / ", lines));

        public string Until(Func<string, bool> shown, string what)
        {
            var clock = Stopwatch.StartNew();
            while (!shown(phone.Screen))
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(20), "The screen never showed " + what + ":\n" + phone.Screen);
                Thread.Sleep(20);
            }
            return phone.Screen;
        }

        public bool Closes() => phone.Closed.Wait(TimeSpan.FromSeconds(20));

        public void Dispose() => ((IDisposable)services)?.Dispose();
    }
}
