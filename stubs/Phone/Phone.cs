// Stands in for a Windows Phone: a console phone that runs the app's UI thread, shows each screen as text and
// takes the user's taps and typing from standard input, one action a line.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using GridView4WP7;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace ConsolePhone
{
    public class Phone
    {
        readonly TextWriter output;
        readonly Dispatcher dispatcher = new Dispatcher();
        readonly CancellationTokenSource stop = new CancellationTokenSource();
        readonly BlockingCollection<string> answers = new BlockingCollection<string>();
        PhoneApplicationFrame frame;
        volatile string box;
        DateTime lastWork = DateTime.Now;

        public Phone(TextWriter output)
        {
            this.output = output;
        }

        /// <summary>
        /// What the phone showed last: the page, or the page with a message box over it.
        /// </summary>
        public string Screen { get; private set; } = "";

        public ManualResetEventSlim Closed { get; } = new ManualResetEventSlim();

        static int Main(string[] args)
        {
            var phone = new Phone(Console.Out);
            phone.Start(Assembly.Load(args.Length > 0 ? args[0] : "SampleStockWP"));
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    phone.Do(line);
                phone.Drain();
            }) { IsBackground = true }.Start();
            phone.Closed.Wait();
            return 0;
        }

        /// <summary>
        /// Starts the app as the phone does: its Application, Launching, then the manifest's first page.
        /// </summary>
        public void Start(Assembly app)
        {
            Dispatcher.UI = dispatcher;
            MessageBox.Ask = Ask;
            dispatcher.BeginInvoke(() =>
            {
                object application = Activator.CreateInstance(app.GetTypes().First(t => t.IsSubclassOf(typeof(Application))));
                PhoneApplicationService.Current.OnLaunching();
                frame = (PhoneApplicationFrame)application.GetType().GetProperty("RootFrame").GetValue(application);
                string page = Xaml.Read(app, "Properties/WMAppManifest.xml").Descendants()
                    .First(e => e.Name.LocalName == "DefaultTask").Attribute("NavigationPage").Value;
                frame.Navigate(new Uri("/" + page, UriKind.Relative));
            });
            new Thread(Run) { IsBackground = true }.Start();
        }

        /// <summary>
        /// One action of the user: type NAME TEXT, pick NAME N, tap NAME (or caption), back, show, and
        /// ok or cancel while a message box is up.
        /// </summary>
        public void Do(string line)
        {
            string[] words = line.Trim().Split(' ', 2);
            if (words[0] == "ok" || words[0] == "cancel")
            {
                // An answer waits a little for the box that a service's answer on its way may put up.
                for (int i = 0; box == null && i < 100 && !Closed.IsSet; i++)
                    Thread.Sleep(50);
                string up = box;
                if (up != null)
                {
                    answers.Add(words[0]);
                    while (ReferenceEquals(box, up))
                        Thread.Sleep(10);
                    return;
                }
            }
            // The next action waits until this one is done or has put up a message box, as a user would.
            var done = new ManualResetEventSlim();
            dispatcher.BeginInvoke(() =>
            {
                try
                {
                    Act(words[0], words.Length > 1 ? words[1] : "");
                }
                finally
                {
                    done.Set();
                }
            });
            while (!done.Wait(50) && box == null && !Closed.IsSet)
            {
            }
        }

        /// <summary>
        /// Input has ended: what is under way (a service's answer) is shown before the phone goes off.
        /// </summary>
        public void Drain()
        {
            while (!Closed.IsSet && DateTime.Now - lastWork < TimeSpan.FromSeconds(3))
                Thread.Sleep(100);
            Close("input has ended");
        }

        void Run()
        {
            try
            {
                dispatcher.Run(Print, stop.Token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception exception)
            {
                Close("the app has ended on " + exception);
            }
        }

        void Close(string why)
        {
            if (Closed.IsSet)
                return;
            stop.Cancel();
            output.WriteLine("==== the phone is off: " + why);
            Closed.Set();
        }

        void Act(string verb, string rest)
        {
            List<FrameworkElement> all = Walk(frame.Content, true).ToList();
            string[] args = rest.Split(' ', 2);
            FrameworkElement named = all.FirstOrDefault(e => e.Name == args[0]);
            string value = args.Length > 1 ? args[1] : "";
            Button button = all.OfType<Button>().FirstOrDefault(b => b.Name == rest) ?? all.OfType<Button>().FirstOrDefault(b => rest.Equals(b.Content));
            if (verb == "type" && named is TextBox textBox)
                textBox.Text = value;
            else if (verb == "type" && named is AutoCompleteBox autoCompleteBox)
                autoCompleteBox.Text = value;
            else if (verb == "pick" && named is Selector picker && int.TryParse(value, out int index) && index >= 0 && index < Items(picker).Count)
                picker.SelectedIndex = index;
            else if (verb == "tap" && button != null)
                button.OnClick();
            else if (verb == "back" && !frame.BackKey())
                Close("the app has closed");
            else if (verb != "back" && verb != "show")
                output.WriteLine("? " + verb + " " + rest + ": no such action on this page");
        }

        MessageBoxResult Ask(string text, string caption, MessageBoxButton button)
        {
            box = "==== message box: " + caption + ": " + text + (button == MessageBoxButton.OKCancel ? "  [ok] [cancel]" : "  [ok]") + "\n";
            output.Write(box);
            Screen += box;
            string answer = answers.Take();
            box = null;
            return answer == "ok" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }

        void Print()
        {
            lastWork = DateTime.Now;
            if (Closed.IsSet || !(frame?.Content is PhoneApplicationPage page))
                return;
            var screen = new StringBuilder("---- " + page.Source.OriginalString + "\n");
            foreach (FrameworkElement element in Walk(page, false))
            {
                string shown = Show(element);
                if (shown != null)
                    screen.Append(element.GetType().Name + (element.Name == null ? "" : " " + element.Name) + ": " + shown + "\n");
            }
            Screen = screen.ToString();
            output.Write(Screen);
        }

        static IEnumerable<FrameworkElement> Walk(object element, bool rows)
        {
            if (element is FrameworkElement self)
                yield return self;
            IEnumerable children = element is Panel panel ? panel.Children
                : element is PhoneApplicationPage page ? new[] { page.Content }
                : element is GridView grid && rows ? grid.Rows
                : new object[0];
            foreach (object child in children)
                foreach (FrameworkElement e in Walk(child, rows))
                    yield return e;
        }

        static List<object> Items(ItemsControl items) => (items.ItemsSource ?? items.Items).Cast<object>().ToList();

        /// <summary>
        /// A DatePicker always shows today's date here, because the stub picker holds no date. The
        /// Toolkit's DatePicker has a Value that the user can change, and this phone can neither
        /// show nor set it.
        /// </summary>
        static string Show(FrameworkElement element) => element switch
        {
            TextBlock t => t.Text,
            TextBox t => "[" + t.Text + "]",
            AutoCompleteBox a => "[" + a.Text + "]",
            Button b => "(" + b.Content + ")",
            DatePicker => DateTime.Today.ToShortDateString(),
            Selector s => string.Join(" | ", Items(s)) + "  picked: " + (s.SelectedIndex < 0 ? "none" : Items(s)[s.SelectedIndex]),
            WebBrowser w => w.Source == null ? "blank" : w.Source.OriginalString,
            Image i => "image " + i.Source,
            GridView g => g.Rows.Count + " rows" + string.Concat(g.Rows.Select((row, n) =>
                "\n  row " + (n + 1) + ": " + string.Join("  ", Walk(row, true).Select(Show).Where(s => s != null)))),
            _ => null
        };
    }
}
