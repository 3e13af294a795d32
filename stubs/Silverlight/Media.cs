// Stand-in for Silverlight's brushes and colours, the browser bridge and the namespaces the app
// only names, written from their callers.
namespace System.Windows.Media
{
    public record struct Color(byte A, byte R, byte G, byte B);

    public static class Colors
    {
        public static Color Green => new Color(255, 0, 128, 0);
        public static Color Red => new Color(255, 255, 0, 0);
        public static Color Transparent => new Color(0, 255, 255, 255);
    }

    public class SolidColorBrush(Color color)
    {
        public Color Color { get; } = color;
    }
}

namespace System.Windows.Browser
{
    /// <summary>The page in the browser; the stand-in prints the script that it is handed.</summary>
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.WriteLine($"[browser Eval] {code}");
            return null;
        }
    }
}

// The app only names the next two namespaces; a namespace holding no type does not exist for
// the compiler, so each holds an empty internal one.
namespace System.Windows.Ink
{
    internal class Namespace
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Namespace
    {
    }
}
