// Stand-in for the Silverlight browser plug-in: creates and starts the App, hands it the user's
// input, one command a line ("click NAME", "type TEXT", "key KEY"), and prints the page as text.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

// Drives the app from console lines, one Run call per command, then reprints the page as indented
// text. Typed text goes in one character per Run, so the app handles each character's change on
// its own.
var app = new Plat15Teen.App();
app.Start();
var page = (UserControl)app.RootVisual;
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', 2);
    string command = words[0], argument = words.Length > 1 ? words[1] : "";
    switch (command)
    {
        case "click" when page.FindName(argument) is TextBox box:
            app.Run(() => box.Focus());
            break;
        case "click" when page.FindName(argument) is Expander expander:
            app.Run(() => expander.IsExpanded = !expander.IsExpanded);
            break;
        case "type" when FocusManager.GetFocusedElement() is TextBox box:
            foreach (char c in argument)
                if (!box.IsReadOnly)
                    app.Run(() => box.Text += c);
            break;
        case "key" when Enum.TryParse(argument, true, out Key key) && FocusManager.GetFocusedElement() is UIElement element:
            app.Run(() => element.RaiseKeyUp(key));
            break;
        default:
            Console.WriteLine($"cannot do \"{line}\": use click NAME, type TEXT (into the focused box) or key {string.Join("|", Enum.GetNames<Key>())}");
            continue;
    }
    Show();
}
app.Stop();

void Show() => Console.WriteLine($"-- page {page.Width} x {page.Height}\n{Text(page.Content)}");

string Text(object element) => element switch
{
    StackPanel { Orientation: Orientation.Horizontal } panel => string.Join("  ", panel.Children.Select(Text)),
    StackPanel panel => string.Join("\n", panel.Children.Select(Text)),
    TextBox box => $"{box.Name}[{box.Text}]" + Colour(box.Background) + (FocusManager.GetFocusedElement() == box ? "<" : ""),
    TextBlock block => block.Text,
    Expander expander => expander.IsExpanded ? $"[-] {expander.Header}\n{Text(expander.Content)}" : $"[+] {expander.Header}",
    _ => "",
};

string Colour(SolidColorBrush brush) =>
    brush == null || brush.Color == Colors.Transparent ? "" : " " + typeof(Colors).GetProperties().First(p => brush.Color.Equals(p.GetValue(null))).Name;
