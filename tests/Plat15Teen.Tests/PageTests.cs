/*
 * Checks the page from outside, only through what the App exposes: the element tree found by name,
 * the sums' texts and colours, the focus, the page size and the console output. Each test gets a
 * fresh App and a fresh captured console, because xUnit builds a new instance per test. All input
 * goes through app.Run, as the host sends it, so work the app queues on the dispatcher runs before
 * each assertion.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Xunit;

// MessageBox and the browser print to the console, which the tests read.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plat15Teen.Tests
{
    /// <summary>Starts the App as the host does and gives it the user's input through the same calls.</summary>
    public class PageTests
    {
        private readonly App app = new App();
        private readonly Page page;
        private readonly StringWriter output = new StringWriter();

        public PageTests()
        {
            // Redirected before Start, so everything the app prints, such as message boxes and
            // browser script, lands in output for the assertions.
            Console.SetOut(output);
            app.Start();
            page = (Page)app.RootVisual;
        }

        private TextBox Box(string name) => (TextBox)page.FindName(name);

        private void Click(string cell) => app.Run(() => Box(cell).Focus());

        /// <summary>
        /// Each character is its own Run, so the app reacts to every intermediate text. Typing "x7"
        /// into a filled cell first makes two characters, which empties the cell, and then leaves
        /// just "7".
        /// </summary>
        private void Type(string cell, string text)
        {
            Click(cell);
            foreach (char c in text)
                app.Run(() => Box(cell).Text += c);
        }

        /// <summary>
        /// Order of the rows, columns and diagonals that Sums returns; the assertions below compare
        /// against it by position.
        /// </summary>
        private static readonly string[] SumNames =
            { "RowSum1", "RowSum2", "RowSum3", "ColumnSum1", "ColumnSum2", "ColumnSum3", "DiagonalSum", "AntiDiagonalSum" };

        private string[] Sums() => SumNames.Select(name => Box(name).Text).ToArray();

        [Fact]
        public void StartShowsThePageLoadedFromItsXaml()
        {
            Assert.Equal((200.0, 220.0), (page.Width, page.Height));
            for (int i = 1; i <= 9; i++)
                Assert.Equal("", Box("Cell" + i).Text);
            Assert.Equal(Enumerable.Repeat("0", 8), Sums());
            Assert.All(SumNames, name => Assert.Equal(Colors.Transparent, Box(name).Background.Color));
            Assert.False(((Expander)page.FindName("howto")).IsExpanded);
        }

        [Fact]
        public void TypingADigitUpdatesAllEightSums()
        {
            Type("Cell1", "8");
            Type("Cell2", "1");
            Type("Cell6", "7");
            // Cell1=8, Cell2=1, Cell6=7 give rows 9, 7, 0, columns 8 (Cell1), 1 (Cell2), 7
            // (Cell6), diagonal 8 (Cell1) and anti-diagonal 0.
            Assert.Equal(new[] { "9", "7", "0", "8", "1", "7", "8", "0" }, Sums());
        }

        [Fact]
        public void ASecondCharacterOrADuplicateDigitEmptiesTheCell()
        {
            Type("Cell5", "5");
            Type("Cell1", "8");
            // Cell1 becomes "84", a second character, so it is emptied and RowSum1 drops back to 0
            // while RowSum2 keeps Cell5's 5.
            Type("Cell1", "4");
            Assert.Equal("", Box("Cell1").Text);
            Assert.Equal("5", Box("RowSum2").Text);
            Assert.Equal("0", Box("RowSum1").Text);
            // 5 is already in Cell5, so the duplicate empties Cell9 and Cell5 keeps its digit.
            Type("Cell9", "5");
            Assert.Equal(("5", ""), (Box("Cell5").Text, Box("Cell9").Text));
        }

        [Fact]
        public void ASumIsGreenAt15RedAboveAndTransparentBelow()
        {
            Type("Cell1", "8");
            Type("Cell2", "1");
            Type("Cell3", "6");
            Assert.Equal(Colors.Green, Box("RowSum1").Background.Color);
            // 8+1+7 = 16 is above 15, so red; after "x5", 8+1+5 = 14 is below, so transparent.
            Type("Cell3", "x7");
            Assert.Equal(Colors.Red, Box("RowSum1").Background.Color);
            Type("Cell3", "x5");
            Assert.Equal("14", Box("RowSum1").Text);
            Assert.Equal(Colors.Transparent, Box("RowSum1").Background.Color);
        }

        [Fact]
        public void AMagicSquareWins()
        {
            // The rows, columns and diagonals of 8 1 6 / 3 5 7 / 4 9 2 all sum to 15, yet the win
            // appears only once the ninth cell is filled.
            string[] square = { "8", "1", "6", "3", "5", "7", "4", "9", "2" };
            for (int i = 0; i < 8; i++)
                Type("Cell" + (i + 1), square[i]);
            Assert.DoesNotContain("You Win", output.ToString());
            Type("Cell9", square[8]);
            Assert.Contains("[MessageBox 15Teen] Congratulatins ! You Win", output.ToString());
        }

        [Fact]
        public void ArrowKeysMoveTheFocusWithinTheGrid()
        {
            Click("Cell5");
            // Pairs of key and expected focus, starting from Cell5. A repeated key at an edge of
            // the grid leaves the focus where it is, with no wrapping.
            foreach (var (key, focused) in new[] { (Key.Up, "Cell2"), (Key.Up, "Cell2"), (Key.Right, "Cell3"), (Key.Right, "Cell3"),
                (Key.Down, "Cell6"), (Key.Down, "Cell9"), (Key.Down, "Cell9"), (Key.Left, "Cell8"), (Key.Left, "Cell7"), (Key.Left, "Cell7") })
            {
                app.Run(() => ((UIElement)FocusManager.GetFocusedElement()).RaiseKeyUp(key));
                Assert.Same(Box(focused), FocusManager.GetFocusedElement());
            }
        }

        [Fact]
        public void OpeningTheHowToEnlargesThePageAndClosingItRestoresTheSize()
        {
            var howto = (Expander)page.FindName("howto");
            app.Run(() => howto.IsExpanded = !howto.IsExpanded);
            Assert.Equal((500.0, 420.0), (page.Width, page.Height));
            app.Run(() => howto.IsExpanded = !howto.IsExpanded);
            Assert.Equal((200.0, 220.0), (page.Width, page.Height));
        }

        [Fact]
        public void AnUnhandledErrorIsHandledAndReportedToTheBrowserAfterItsHandler()
        {
            // Added after Start, so this handler runs after whatever handlers the app added while
            // starting.
            Box("Cell1").KeyUp += (sender, e) => throw new InvalidOperationException("bad \"key\"\r\nnext line");
            string duringHandler = null;
            app.UnhandledException += (sender, e) => duringHandler = output.ToString();
            Click("Cell1");
            app.Run(() => Box("Cell1").RaiseKeyUp(Key.Up));
            // The report to the browser is absent while the handlers run and appears by the end of
            // Run. It therefore comes from work queued on the dispatcher, which Run drains after
            // the input.
            Assert.DoesNotContain("Eval", duringHandler);
            string[] reports = output.ToString().Split("[browser Eval] ").Skip(1).ToArray();
            // The expected script turns the message's double quotes into single quotes and its
            // line break into the two characters backslash and n, so the JavaScript string stays
            // valid on one line.
            Assert.StartsWith(@"throw new Error(""Unhandled Error in Silverlight 2 Application bad 'key'\nnext line", Assert.Single(reports));
            // Typing still works afterwards, so the error was marked handled. Otherwise Guard
            // would have rethrown it out of Run.
            Type("Cell1", "8");
            Assert.Equal("8", Box("RowSum1").Text);
        }
    }
}
