// Stand-in for Silverlight's element base classes, routed events, message box and focus,
// written from their callers.
using System.Windows.Input;

namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement
    {
        public event EventHandler<KeyEventArgs> KeyUp;

        /// <summary>The plug-in's side: the user releases a key on this element.</summary>
        public void RaiseKeyUp(Key key) => KeyUp?.Invoke(this, new KeyEventArgs(key));
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> Names;

        public string Name { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public object FindName(string name) => Names?.GetValueOrDefault(name);
    }

    public enum MessageBoxButton { OK }

    /// <summary>The plug-in's dialog; the stand-in prints it.</summary>
    public static class MessageBox
    {
        public static void Show(string messageBoxText, string caption, MessageBoxButton button) =>
            Console.WriteLine($"[MessageBox {caption}] {messageBoxText}");
    }
}

namespace System.Windows.Input
{
    public enum Key { Left, Up, Right, Down }

    public class KeyEventArgs(Key key) : RoutedEventArgs
    {
        public Key Key { get; } = key;
    }

    public static class FocusManager
    {
        internal static object Focused;

        public static object GetFocusedElement() => Focused;
    }
}
