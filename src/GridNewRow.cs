using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Mono: a grid bound through a BindingSource adds two rows when its "*" row is entered (the
    /// first, with the defaults of TableNewRow, is stored), then types into a row it never had, and
    /// the navigator's "+" does not move to the row it adds. Here entering "*" adds one row to the
    /// table and makes it current; until a value of it changes it is no change of the table, and left
    /// untouched it goes again, as .NET drops it. "+" only moves to the "*" row.
    /// </summary>
    public static class GridNewRow
    {
        private delegate void AddCallback(DataGridView g, int col);
        private delegate void DropCallback(DataGridView g);

        private static DataRow made = null;

        /// <summary>The grid's "*" row adds a row as above (called where its DataSource is set).</summary>
        public static void Mend(DataGridView g)
        {
            g.RowEnter -= new DataGridViewCellEventHandler(Grid_RowEnter);
            g.RowEnter += new DataGridViewCellEventHandler(Grid_RowEnter);
            g.RowLeave -= new DataGridViewCellEventHandler(Grid_RowLeave);
            g.RowLeave += new DataGridViewCellEventHandler(Grid_RowLeave);
            g.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(Grid_RowsRemoved);
            g.RowsRemoved += new DataGridViewRowsRemovedEventHandler(Grid_RowsRemoved);
            // A list of one row bound before Grid_RowEnter was attached (the first load) was entered as
            // its "*" row (see Reenter), so it is entered again; on later loads this is a second entry.
            BindingSource bs = g.DataSource as BindingSource;
            if (bs != null && bs.Count == 1 && g.CurrentCell != null && !g.CurrentRow.IsNewRow)
                Reenter(g, new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, g.CurrentCell.RowIndex));
        }

        /// <summary>The navigator's "+" moves to the "*" row of the grid its BindingSource serves.</summary>
        public static void AddButton(BindingNavigator nav)
        {
            new Plus(nav);
        }

        private class Plus
        {
            private BindingNavigator nav;
            private ToolStripItem button;

            public Plus(BindingNavigator _nav)
            {
                nav = _nav;
                button = nav.AddNewItem;
                nav.AddNewItem = null;
                button.Click += new EventHandler(Button_Click);
                nav.RefreshItems += new EventHandler(Nav_RefreshItems);
            }

            // Without its AddNewItem the navigator no longer enables the button.
            private void Nav_RefreshItems(object sender, EventArgs e)
            {
                button.Enabled = nav.BindingSource != null;
            }

            private void Button_Click(object sender, EventArgs e)
            {
                DataGridView g = BoundGrid(nav.FindForm(), nav.BindingSource);
                if (g == null || g.NewRowIndex < 0) return;
                g.Focus(); // the current column stays, as in .NET
                g.CurrentCell = g.Rows[g.NewRowIndex].Cells[Visible(g, g.CurrentCell == null ? 0 : g.CurrentCell.ColumnIndex)];
            }
        }

        private static DataGridView BoundGrid(Control c, object source)
        {
            foreach (Control x in c.Controls)
            {
                DataGridView g = x as DataGridView;
                if (g != null && g.DataSource == source) return g;
                g = BoundGrid(x, source);
                if (g != null) return g;
            }
            return null;
        }

        // The column col or the first visible one after it (col is -1 when a row header is clicked).
        private static int Visible(DataGridView g, int col)
        {
            if (col < 0) col = 0;
            while (!g.Columns[col].Visible) col++;
            return col;
        }

        private static void AllowNew(BindingSource bs, bool allow)
        {
            bs.RaiseListChangedEvents = false;
            bs.AllowNew = allow;
            bs.RaiseListChangedEvents = true;
        }

        private static void Grid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView g = (DataGridView)sender;
            BindingSource bs = g.DataSource as BindingSource;
            if (bs != null && e.RowIndex < bs.Count && g.Rows[e.RowIndex].IsNewRow) Reenter(g, e);
            if (bs == null || !bs.AllowNew || e.RowIndex < bs.Count || !g.Rows[e.RowIndex].IsNewRow) return;
            AllowNew(bs, false); // the grid then skips its own AddNew
            g.BeginInvoke(new AddCallback(Add), g, e.ColumnIndex);
        }

        // Mono: binding a list of one row enters that row before the "*" row is put after it, so it is
        // taken for the "*" row and its cells read null. The "*" row is put in now and the row entered again.
        private static void Reenter(DataGridView g, DataGridViewCellEventArgs e)
        {
            typeof(DataGridView).GetMethod("PrepareEditingRow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { false, false });
            if (!g.Rows[e.RowIndex].IsNewRow)
                typeof(DataGridView).GetMethod("OnRowEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { e });
        }

        private static void Add(DataGridView g, int col)
        {
            BindingSource bs = (BindingSource)g.DataSource;
            DataTable t = ((DataView)bs.List).Table;
            DataRow r = t.NewRow();
            t.Rows.Add(r);
            r.AcceptChanges(); // kept out of the changes until a value changes
            t.ColumnChanging -= new DataColumnChangeEventHandler(Table_ColumnChanging);
            t.ColumnChanging += new DataColumnChangeEventHandler(Table_ColumnChanging);
            t.RowChanged -= new DataRowChangeEventHandler(Table_RowChanged);
            t.RowChanged += new DataRowChangeEventHandler(Table_RowChanged);
            t.RowDeleted -= new DataRowChangeEventHandler(Table_RowChanged);
            t.RowDeleted += new DataRowChangeEventHandler(Table_RowChanged);
            for (int i = 0; i < bs.Count; i++)
                if (((DataRowView)bs[i]).Row == r) g.CurrentCell = g.Rows[i].Cells[Visible(g, col)];
            AllowNew(bs, true);
            made = r;
        }

        // A changed value makes the row a new row of the table, to be stored.
        private static void Table_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Row != made || Equals(e.ProposedValue, e.Row[e.Column])) return;
            made.SetAdded();
            made = null;
        }

        // Mono: an edit of the row that changed no value leaves it Modified; deleted, it goes at once.
        private static void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Row == made && e.Row.RowState != DataRowState.Unchanged) e.Row.AcceptChanges();
        }

        // Mono: a list put in place of a longer one keeps the old position past its end (a reload that
        // leaves out a made row, the shorter list of another profile or control), and the grid, moving
        // there, fails on "list position".
        private static void Grid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            BindingSource bs = ((DataGridView)sender).DataSource as BindingSource;
            if (bs != null && bs.Position >= bs.Count)
                typeof(CurrencyManager).GetField("listposition", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bs.CurrencyManager, bs.Count - 1);
        }

        private static void Grid_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView g = (DataGridView)sender;
            if (made == null || e.RowIndex >= g.Rows.Count) return;
            DataRowView v = g.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (v != null && v.Row == made) g.BeginInvoke(new DropCallback(DropUntouched), g);
        }

        // Mono: a click on another cell of the row leaves and enters it again, so the current row stays.
        private static void DropUntouched(DataGridView g)
        {
            if (made == null || (g.CurrentRow != null && g.CurrentRow.DataBoundItem is DataRowView v && v.Row == made)) return;
            if (made.RowState != DataRowState.Detached) made.Table.Rows.Remove(made);
            made = null;
        }
    }
}
