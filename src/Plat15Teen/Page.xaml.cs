/*
 * Runs a 3x3 number puzzle in which nine single-character cells must be filled so that every row,
 * column and both diagonals add up to 15. Each edit to a cell goes through TextBox_TextChanged,
 * which rejects repeated values, recomputes the eight line sums into their display boxes and then
 * checks for a win through checkWin. The helper val turns any cell or sum box into a number,
 * treating empty or unparseable text as 0. Arrow keys move focus between neighbouring cells, and a
 * help panel resizes the control when it opens or closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Plat15Teen
{
    public partial class Page : UserControl
    {

        public Page()
        {
            // Loads the XAML, which creates the named boxes Cell1 to Cell9 and the sum boxes that
            // every handler below reads.
            InitializeComponent();
        }
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var t=sender as TextBox;
            // Only empty text or one character passes; two or more characters are cleared in the
            // else branch. A single character can never parse as negative, so the val check adds
            // no further filter, and a non-digit such as "x" passes as 0.
            if(t.Text.Length<2 && val(t)>=0)
            {
                // The cells form a grid read row by row: Cell1 to Cell3 are the top row and Cell7
                // to Cell9 the bottom, as the sums below show.
                switch (t.Name)
                {
                    case "Cell1":
                        // Empty cells count as 0, so entering "0" while any other cell is empty
                        // matches that 0 and is cleared. Likewise, if Cell4 holds "5", typing "5"
                        // here is cleared.
                        if (checkDup(val(t), val(Cell2), val(Cell3), val(Cell4), val(Cell5), val(Cell6), val(Cell7), val(Cell8), val(Cell9)))
                            t.Text = "";
                        break;
                    case "Cell2":
                        if (checkDup(val(t), val(Cell1), val(Cell3), val(Cell4), val(Cell5), val(Cell6), val(Cell7), val(Cell8), val(Cell9)))
                            t.Text = "";
                        break;
                    case "Cell3":
                        if (checkDup(val(t), val(Cell1), val(Cell2), val(Cell4), val(Cell5), val(Cell6), val(Cell7), val(Cell8), val(Cell9)))
                            t.Text = "";
                        break;
                    case "Cell4":
                        if (checkDup(val(t), val(Cell1), val(Cell2), val(Cell3), val(Cell5), val(Cell6), val(Cell7), val(Cell8), val(Cell9)))
                            t.Text = "";
                        break;
                    case "Cell5":
                        if (checkDup(val(t), val(Cell1), val(Cell2), val(Cell3), val(Cell4), val(Cell6), val(Cell7), val(Cell8), val(Cell9)))
                            t.Text = "";
                        break;
                    case "Cell6":
                        if (checkDup(val(t), val(Cell1), val(Cell2), val(Cell3), val(Cell4), val(Cell5), val(Cell7), val(Cell8), val(Cell9)))
                            t.Text = "";
                        break;
                    case "Cell7":
                        if (checkDup(val(t), val(Cell1), val(Cell2), val(Cell3), val(Cell4), val(Cell5), val(Cell6), val(Cell8), val(Cell9)))
                            t.Text = "";
                        break;
                    case "Cell8":
                        if (checkDup(val(t), val(Cell1), val(Cell2), val(Cell3), val(Cell4), val(Cell5), val(Cell6), val(Cell7), val(Cell9)))
                            t.Text = "";
                        break;
                    case "Cell9":
                        if (checkDup(val(t), val(Cell1), val(Cell2), val(Cell3), val(Cell4), val(Cell5), val(Cell6), val(Cell7), val(Cell8)))
                            t.Text = "";
                        break;
                }                
                // The sums are recomputed after the duplicate check, so a cleared cell already
                // contributes 0 to them.
                ColumnSum1.Text = (val(Cell1) + val(Cell4) + val(Cell7)).ToString();
                ColumnSum2.Text = (val(Cell2) + val(Cell5) + val(Cell8)).ToString();
                ColumnSum3.Text = (val(Cell3) + val(Cell6) + val(Cell9)).ToString();
                DiagonalSum.Text = (val(Cell1) + val(Cell5) + val(Cell9)).ToString();
                AntiDiagonalSum.Text = (val(Cell3) + val(Cell5) + val(Cell7)).ToString();
                RowSum1.Text = (val(Cell1) + val(Cell2) + val(Cell3)).ToString();
                RowSum2.Text = (val(Cell4) + val(Cell5) + val(Cell6)).ToString();
                RowSum3.Text = (val(Cell7) + val(Cell8) + val(Cell9)).ToString();
                // Winning needs all eight sums to be exactly 15. For example, the rows 2 7 6, 9 5
                // 1 and 4 3 8 satisfy every line.
                if (checkWin(ColumnSum1, ColumnSum2, ColumnSum3, DiagonalSum, RowSum3, RowSum2, RowSum1, AntiDiagonalSum))
                    MessageBox.Show("Congratulatins ! You Win\nYou are a genius.\n\nRefresh the page to play again!", "15Teen", MessageBoxButton.OK);

            }
            else
                t.Text= "";
        }
        /// <summary>
        /// Returns true as soon as any value in a equals no. An empty list returns false.
        /// </summary>
        private bool checkDup(int no, params int[] a)
        {
            // Cells that are not filled in also arrive here as 0, which is why a 0 entry collides
            // with them.
            foreach (int i in a)
                if (i == no)
                    return true;
            return false;
        }

        /// <summary>
        /// Reads a box as an integer. Empty text gives 0, and text that int.Parse rejects is caught
        /// and also gives 0. Callers therefore cannot tell a blank box from one holding "0" or a
        /// non-number.
        /// </summary>
        private int val(TextBox t)
        {
            try
            {
            return string.IsNullOrEmpty(t.Text)?0:int.Parse(t.Text);
            }
            catch(Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Sum boxes are passed in, and their numeric text is read back through val.
        /// </summary>
        private bool checkWin(params TextBox[] t)
        {
            foreach (TextBox b in t)
                if (val(b) != 15)
                {
                    // Stops at the first box whose value is not 15. With no boxes passed, the loop
                    // is skipped and the method returns true.
                    return false;
                }                   
            return true;
        }
        /// <summary>
        /// Colours whichever box raised the event by its value: exactly 15 gives green, more than
        /// 15 gives red, and anything else, including empty, is transparent. A new brush is created
        /// on each change.
        /// </summary>
        private void s_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox t = (TextBox)sender;
            if (val(t) == 15)
                t.Background = new SolidColorBrush(Colors.Green);
            else if (val(t) > 15)
                t.Background = new SolidColorBrush(Colors.Red);
            else
                t.Background = new SolidColorBrush(Colors.Transparent);
        }

        /// <summary>
        /// Moves focus with the arrow keys, comparing the key's name as a string. Each cell only
        /// lists the directions that stay inside the 3x3 grid, so for example Right on Cell3 or
        /// Down on Cell7 does nothing, and focus never wraps.
        /// </summary>
        private void t_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox t = sender as TextBox;
            switch (t.Name)
            {
                case "Cell1":
                    // Cell1 is the top-left corner, so only Down and Right lead anywhere.
                    switch (e.Key.ToString())
                    {
                        case "Down":
                            Cell4.Focus();
                            break;
                        case "Right":
                            Cell2.Focus();
                            break;
                    }
                    break;
                case "Cell2":
                    switch (e.Key.ToString())
                    {
                        case "Left":
                            Cell1.Focus();
                            break;
                        case "Down":
                            Cell5.Focus();
                            break;
                        case "Right":
                            Cell3.Focus();
                            break;
                    }
                    break;
                case "Cell3":
                    switch (e.Key.ToString())
                    {
                        case "Left":
                            Cell2.Focus();
                            break;
                        case "Down":
                            Cell6.Focus();
                            break;
                    }
                    break;
                case "Cell4":
                    switch (e.Key.ToString())
                    {
                        case "Up":
                            Cell1.Focus();
                            break;
                        case "Down":
                            Cell7.Focus();
                            break;
                        case "Right":
                            Cell5.Focus();
                            break;
                    }
                    break;
                // Cell5 is the centre, the only cell with all four directions.
                case "Cell5":
                    switch (e.Key.ToString())
                    {
                        case "Up":
                            Cell2.Focus();
                            break;
                        case "Left":
                            Cell4.Focus();
                            break;
                        case "Down":
                            Cell8.Focus();
                            break;
                        case "Right":
                            Cell6.Focus();
                            break;
                    }
                    break;
                case "Cell6":
                    switch (e.Key.ToString())
                    {
                        case "Up":
                            Cell3.Focus();
                            break;
                        case "Left":
                            Cell5.Focus();
                            break;
                        case "Down":
                            Cell9.Focus();
                            break;
                    }
                    break;
                case "Cell7":
                    switch (e.Key.ToString())
                    {
                        case "Up":
                            Cell4.Focus();
                            break;
                        case "Right":
                            Cell8.Focus();
                            break;
                    }
                    break;
                case "Cell8":
                    switch (e.Key.ToString())
                    {
                        case "Up":
                            Cell5.Focus();
                            break;
                        case "Left":
                            Cell7.Focus();
                            break;
                        case "Right":
                            Cell9.Focus();
                            break;
                    }
                    break;
                case "Cell9":
                    switch (e.Key.ToString())
                    {
                        case "Up":
                            Cell6.Focus();
                            break;
                        case "Left":
                            Cell8.Focus();
                            break;
                    }
                    break;

            }
        }

        /// <summary>
        /// Enlarges the control so the opened help panel fits. howto_Collapsed subtracts the same
        /// 200 and 300, so the size returns to its start only if expand and collapse events
        /// alternate.
        /// </summary>
        private void howto_Expanded(object sender, RoutedEventArgs e)
        {
            this.Height+=200;
            this.Width += 300;
        }

        /// <summary>
        /// Reverses the growth from howto_Expanded by the same amounts.
        /// </summary>
        private void howto_Collapsed(object sender, RoutedEventArgs e)
        {
            this.Height -= 200;
            this.Width -= 300;
        }
    }
}
