// Stands in for the Windows Phone SDK (Silverlight's System.Windows.Controls): the controls that SampleStockWP's
// pages hold, with the members that they use.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class ProgressBar : FrameworkElement
    {
    }

    public class Image : FrameworkElement
    {
        public object Source { get; set; }
    }

    public class ItemsControl : FrameworkElement
    {
        IEnumerable itemsSource;

        public List<object> Items { get; } = new List<object>();

        public IEnumerable ItemsSource
        {
            get => itemsSource;
            set
            {
                // As in Silverlight, the XAML's items and an ItemsSource exclude each other.
                if (Items.Count > 0)
                    throw new InvalidOperationException("Items collection must be empty before using ItemsSource.");
                itemsSource = value;
                OnItemsSourceChanged();
            }
        }

        internal virtual void OnItemsSourceChanged()
        {
        }
    }

    public class ComboBox : Selector
    {
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    public class Selector : ItemsControl
    {
        int selectedIndex = -1;

        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                // Every set raises SelectionChanged, even when the index is unchanged, and the
                // index is not checked against the items. Silverlight raises the event only when
                // the selection actually changes, and its args list the added and removed items,
                // which these args lack.
                selectedIndex = value;
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            }
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
    }
}
