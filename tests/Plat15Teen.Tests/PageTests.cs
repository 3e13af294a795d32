using System.Windows.Controls;
using System.Windows.Media;
using Xunit;

namespace Plat15Teen.Tests
{
    /// <summary>Starts the App as the host does and gives it the user's input through the same calls.</summary>
    public class PageTests
    {
        private readonly App app = new App();
        private readonly Page page;

        public PageTests()
        {
            app.Start();
            page = (Page)app.RootVisual;
        }

        private TextBox Box(string name) => (TextBox)page.FindName(name);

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
    }
}
