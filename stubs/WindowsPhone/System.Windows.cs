// Stands in for the Windows Phone SDK (Silverlight's System.Windows): the members that SampleStockWP calls,
// and the XAML reader, the UI thread's queue and the message box that the console phone in stubs/Phone runs.
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public FrameworkElement RootVisual { get; set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Builds the component from its XAML, at "/Assembly;component/path".
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Xaml.Load(component, Xaml.Read(Assembly.Load(parts[0]), parts[1]));
        }

        internal bool Handled(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }
        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class FrameworkElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public string Name { get; set; }

        public Dispatcher Dispatcher => Dispatcher.UI;

        public event EventHandler<RoutedEventArgs> Loaded;
        public event EventHandler<RoutedEventArgs> Unloaded;

        public object FindName(string name) => names.TryGetValue(name, out object element) ? element : null;

        internal void OnLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());

        internal void OnUnloaded() => Unloaded?.Invoke(this, new RoutedEventArgs());
    }

    public class DataTemplate
    {
        internal XElement Content;
        internal object Component;
    }

    public enum MessageBoxButton { OK, OKCancel }

    public enum MessageBoxResult { None, OK, Cancel }

    public static class MessageBox
    {
        /// <summary>
        /// The phone, which shows the box and waits for the user's answer.
        /// </summary>
        internal static Func<string, string, MessageBoxButton, MessageBoxResult> Ask;

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button) => Ask(messageBoxText, caption, button);
    }

    /// <summary>
    /// Builds an element tree from XAML, as Silverlight's parser does for what the stand-in's types hold.
    /// </summary>
    internal static class Xaml
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        internal static XElement Read(Assembly assembly, string path)
        {
            using (Stream stream = assembly.GetManifestResourceStream(path))
                return stream == null ? null : XElement.Load(stream);
        }

        internal static string Class(XElement root) => (string)root.Attribute(X + "Class");

        internal static void Load(object component, XElement root) =>
            Fill(component, root, component, null, (component as FrameworkElement)?.names);

        /// <summary>
        /// Creates an element; events go to the component's methods, and a {Binding} reads the row's item.
        /// </summary>
        internal static object Create(XElement element, object component, object item, Dictionary<string, object> names)
        {
            string ns = element.Name.NamespaceName;
            string[] clr = ns.StartsWith("clr-namespace:") ? new[] { ns.Substring(14).Split(';')[0] } : new[] { "System.Windows.Controls", "System.Windows" };
            Type type = clr.Select(n => n + "." + element.Name.LocalName)
                .Select(n => typeof(Xaml).Assembly.GetType(n) ?? component.GetType().Assembly.GetType(n)).First(t => t != null);
            object created = Activator.CreateInstance(type);
            if (created is DataTemplate template)
            {
                template.Content = element.Elements().Single();
                template.Component = component;
            }
            else
                Fill(created, element, component, item, names);
            return created;
        }

        static void Fill(object target, XElement element, object component, object item, Dictionary<string, object> names)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                // Attached properties (Grid.Row), x:Class and the designer's attributes are left out.
                if (attribute.IsNamespaceDeclaration || name.Contains('.') || attribute.Name == X + "Class"
                    || (attribute.Name.Namespace != XNamespace.None && attribute.Name.Namespace != X))
                    continue;
                EventInfo ev = type.GetEvent(name);
                if (ev != null)
                {
                    ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, component, attribute.Value));
                    continue;
                }
                if (name == "Name" && names != null)
                    names[attribute.Value] = target;
                PropertyInfo property = type.GetProperty(name);
                object value = Value(attribute.Value, item);
                if (value != null && property != null && property.CanWrite && (property.PropertyType == typeof(string) || property.PropertyType == typeof(object)))
                    property.SetValue(target, value);
            }
            foreach (XElement child in element.Elements())
            {
                string[] owner = child.Name.LocalName.Split('.');
                if (owner.Length == 1)
                {
                    object created = Create(child, component, item, names);
                    if (target is Panel panel)
                        panel.Children.Add((FrameworkElement)created);
                    else if (target is ItemsControl items)
                        items.Items.Add(created);
                    else
                        type.GetProperty("Content").SetValue(target, created);
                    continue;
                }
                // A property element: one that holds items is filled, a layout one (Grid.RowDefinitions) left out.
                PropertyInfo property = type.GetProperty(owner[1]);
                if (property?.GetValue(target) is IList list)
                    foreach (XElement e in child.Elements())
                        list.Add(Create(e, component, item, names));
                else if (property != null && property.CanWrite)
                    property.SetValue(target, Create(child.Elements().Single(), component, item, names));
            }
        }

        /// <summary>
        /// Other markup extensions (StaticResource, ...) are styles, which the stand-in leaves out.
        /// </summary>
        static object Value(string text, object item)
        {
            if (!text.StartsWith("{"))
                return text;
            if (item == null || !text.StartsWith("{Binding "))
                return null;
            return item.GetType().GetProperty(text.Substring(9).TrimEnd('}').Trim()).GetValue(item);
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Threading
{
    /// <summary>
    /// The UI thread's queue: the service callbacks arrive on worker threads and hand their work on here.
    /// </summary>
    public class Dispatcher
    {
        internal static Dispatcher UI;

        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        public void BeginInvoke(Action action) => work.Add(action);

        /// <summary>
        /// Runs the UI thread until stopped. An exception that escapes a handler goes to
        /// Application.UnhandledException and, when not handled there, ends the app.
        /// </summary>
        internal void Run(Action afterEach, CancellationToken stop)
        {
            foreach (Action action in work.GetConsumingEnumerable(stop))
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    if (!Application.Current.Handled(exception))
                        throw;
                }
                afterEach();
            }
        }
    }
}
