using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace PomocneRad
{
    public static class PomocneGridView
    {
        /// <summary>
        /// Returns the grid's layout as "name:position:width;" for each column, in column order.
        /// </summary>
        public static string DajUstawieniaGrida(ref RadGridView Grid)
        {
            StringBuilder Ustawienia = new StringBuilder();
            foreach (DataGridViewColumn Kolumna in Grid.Columns)
                Ustawienia.AppendFormat("{0}:{1}:{2};", Kolumna.Name, Kolumna.DisplayIndex, Kolumna.Width);
            return Ustawienia.ToString();
        }
    }
}
