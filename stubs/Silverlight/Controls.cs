// Stand-in for Silverlight's controls (System.Windows.Controls) and the Toolkit's Expander,
// written from their callers. Nothing is drawn; the host prints the element tree.
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows.Controls
{
    /// <summary>
    /// Builds only the element tree that the XAML loader and the host need, with TextChanged and
    /// Expanded or Collapsed raised at once from the property setters.
    /// </summary>
    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public enum Orientation { Vertical, Horizontal }

    public class Control : FrameworkElement
    {
        public SolidColorBrush Background { get; set; }

        /// <summary>
        /// Unlike Silverlight, whose Focus can fail and return false, this stub always takes the
        /// focus and returns true.
        /// </summary>
        public bool Focus()
        {
            FocusManager.Focused = this;
            return true;
        }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class TextBox : Control
    {
        private string text = "";

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public bool IsReadOnly { get; set; }

        /// <summary>A change of the text, also one made by a TextChanged handler, raises TextChanged.</summary>
        public string Text
        {
            get => text;
            set
            {
                if (text == value)
                    return;
                text = value;
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class StackPanel : FrameworkElement
    {
        public Orientation Orientation { get; set; }
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Expander : Control
    {
        private bool isExpanded;

        public event EventHandler<RoutedEventArgs> Expanded;
        public event EventHandler<RoutedEventArgs> Collapsed;

        public string Header { get; set; }
        public object Content { get; set; }

        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                if (isExpanded == value)
                    return;
                isExpanded = value;
                (value ? Expanded : Collapsed)?.Invoke(this, new RoutedEventArgs());
            }
        }
    }
}
