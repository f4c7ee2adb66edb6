// Stand-in for Telerik's RadGridView: a DataGridView whose columns are generated from the bound
// items' properties, addressed through the row and cell members that i_Kontrola calls.
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum GridViewSelectionMode { FullRowSelect, CellSelect }

    public class RadGridView : DataGridView
    {
        public RadGridView()
        {
            AllowUserToAddRows = false;
        }

        public new GridViewRowCollection Rows { get { return new GridViewRowCollection(base.Rows); } }

        /// <summary>Switching the mode keeps the cells already selected, as Telerik's grid does.</summary>
        public new GridViewSelectionMode SelectionMode
        {
            set
            {
                DataGridViewCell[] selected = new DataGridViewCell[SelectedCells.Count];
                SelectedCells.CopyTo(selected, 0);
                base.SelectionMode = value == GridViewSelectionMode.FullRowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
                foreach (DataGridViewCell cell in selected)
                    cell.Selected = true;
            }
        }
    }

    public class GridViewRowCollection
    {
        private readonly DataGridViewRowCollection rows;
        internal GridViewRowCollection(DataGridViewRowCollection rows) { this.rows = rows; }
        public int Count { get { return rows.Count; } }
        public GridViewRowInfo this[int index] { get { return new GridViewRowInfo(rows[index]); } }
    }

    public class GridViewRowInfo
    {
        private readonly DataGridViewRow row;
        internal GridViewRowInfo(DataGridViewRow row) { this.row = row; }
        public object DataBoundItem { get { return row.DataBoundItem; } }
        public GridViewCellCollection Cells { get { return new GridViewCellCollection(row.Cells); } }
        public bool IsSelected { get { return row.Selected; } set { row.Selected = value; } }

        public bool IsCurrent
        {
            set { if (value) row.DataGridView.CurrentCell = row.Cells[0]; }
        }
    }

    public class GridViewCellCollection
    {
        private readonly DataGridViewCellCollection cells;
        internal GridViewCellCollection(DataGridViewCellCollection cells) { this.cells = cells; }
        public GridViewCellInfo this[string name] { get { return new GridViewCellInfo(cells[name]); } }
    }

    public class GridViewCellInfo
    {
        private readonly DataGridViewCell cell;
        internal GridViewCellInfo(DataGridViewCell cell) { this.cell = cell; }
        public bool IsSelected { get { return cell.Selected; } set { cell.Selected = value; } }
    }
}
