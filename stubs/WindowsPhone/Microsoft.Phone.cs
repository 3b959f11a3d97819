// Stands in for the Windows Phone SDK (Microsoft.Phone, System.Windows.Navigation, the Phone Controls Toolkit
// and GridView4WP7): pages, the frame that navigates between them, the application's lifetime, and the controls
// that SampleStockWP's pages hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        internal Uri Source;

        public object Content { get; set; }

        public NavigationService NavigationService { get; internal set; }

        public NavigationContext NavigationContext { get; internal set; }

        public event EventHandler<CancelEventArgs> BackKeyPress;

        internal bool OnBackKeyPress()
        {
            var args = new CancelEventArgs();
            BackKeyPress?.Invoke(this, args);
            return args.Cancel;
        }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        readonly Stack<PhoneApplicationPage> back = new Stack<PhoneApplicationPage>();

        public object Content { get; private set; }

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>
        /// Opens the page whose XAML is at the URI's path, with the URI's query as its QueryString.
        /// </summary>
        public bool Navigate(Uri source)
        {
            // Navigation happens at once: the new page is loaded and Navigated is raised before
            // Navigate returns. Silverlight's frame navigates asynchronously and returns before
            // the new page exists.
            string[] parts = source.OriginalString.Split('?', 2);
            Assembly app = Application.Current.GetType().Assembly;
            XElement xaml = Xaml.Read(app, parts[0].TrimStart('/'));
            if (xaml == null)
            {
                var failed = new NavigationFailedEventArgs { Exception = new InvalidOperationException("No XAML at " + source) };
                NavigationFailed?.Invoke(this, failed);
                if (!failed.Handled)
                    throw failed.Exception;
                return false;
            }
            var page = (PhoneApplicationPage)Activator.CreateInstance(app.GetType(Xaml.Class(xaml)));
            page.Source = source;
            page.NavigationService = new NavigationService { Frame = this };
            page.NavigationContext = new NavigationContext(parts.Length > 1 ? parts[1] : "");
            if (Content is PhoneApplicationPage left)
            {
                back.Push(left);
                left.OnUnloaded();
            }
            Show(page);
            // These args carry no Uri or Content, unlike Silverlight's NavigationEventArgs, so a
            // handler cannot learn from them which page was opened.
            Navigated?.Invoke(this, new NavigationEventArgs());
            return true;
        }

        /// <summary>
        /// The hardware back key: false when it closes the app.
        /// </summary>
        internal bool BackKey()
        {
            var page = (PhoneApplicationPage)Content;
            if (page.OnBackKeyPress())
                return true;
            if (back.Count == 0)
            {
                PhoneApplicationService.Current.OnClosing();
                return false;
            }
            page.OnUnloaded();
            Show(back.Pop());
            return true;
        }

        void Show(PhoneApplicationPage page)
        {
            Content = page;
            page.OnLoaded();
        }
    }

    /// <summary>
    /// There is no network here: the browser keeps the address that it was sent to.
    /// </summary>
    public class WebBrowser : FrameworkElement
    {
        public Uri Source { get; private set; }

        public void Navigate(Uri uri) => Source = uri;
    }

    public class AutoCompleteBox : FrameworkElement
    {
        public string Text { get; set; } = "";

        public IEnumerable ItemsSource { get; set; }
    }

    public class ListPicker : Selector
    {
    }

    public class DatePicker : FrameworkElement
    {
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public event EventHandler<LaunchingEventArgs> Launching;
        /// <summary>
        /// Only Launching and Closing are ever raised by this stub. Nothing raises Activated or
        /// Deactivated, which the phone raises when the app is resumed or sent to the background.
        /// </summary>
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        internal void OnLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

        internal void OnClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        internal Microsoft.Phone.Controls.PhoneApplicationFrame Frame;

        public bool Navigate(Uri source) => Frame.Navigate(source);
    }

    public class NavigationContext
    {
        internal NavigationContext(string query)
        {
            foreach (string pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('=', 2);
                QueryString[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : "";
            }
        }

        public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
    }

    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public Exception Exception { get; internal set; }
        public bool Handled { get; set; }
    }
}

namespace GridView4WP7
{
    /// <summary>
    /// Shows its ItemsSource a row each, built from ItemTemplate, and follows the collection's changes.
    /// </summary>
    public class GridView : ItemsControl
    {
        INotifyCollectionChanged followed;

        public DataTemplate ItemTemplate { get; set; }

        internal List<FrameworkElement> Rows { get; } = new List<FrameworkElement>();

        internal override void OnItemsSourceChanged()
        {
            if (followed != null)
                followed.CollectionChanged -= Rebuild;
            followed = ItemsSource as INotifyCollectionChanged;
            if (followed != null)
                followed.CollectionChanged += Rebuild;
            Rebuild(null, null);
        }

        void Rebuild(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rows.Clear();
            foreach (object item in ItemsSource)
                Rows.Add((FrameworkElement)Xaml.Create(ItemTemplate.Content, ItemTemplate.Component, item, null));
        }
    }
}
