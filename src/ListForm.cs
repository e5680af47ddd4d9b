/*
 * Shows a query's rows in a read-only grid and lets the user pick one as a modal dialog. ShowList
 * must be called before the form is shown: it stores the Db, clears db.dRow, places and sizes the
 * form and binds the first table of the query's result. Enter or a double-click on a data row
 * stores the current row in db.dRow and closes; Esc clears it and closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Modal picker of one row of a query. The chosen row is returned through db.dRow (its cells
    /// are named after the query's column aliases); db.dRow stays null when nothing was chosen.
    /// </summary>
    public class ListForm : Form
    {
        private IContainer components = null;
        private DataGridView listGridView;
        private Db db;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.listGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // listGridView
            // 
            this.listGridView.AllowUserToAddRows = false;
            this.listGridView.AllowUserToDeleteRows = false;
            this.listGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listGridView.Name = "listGridView";
            this.listGridView.ReadOnly = true;
            this.listGridView.RowHeadersVisible = false;
            this.listGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listGridView.TabIndex = 0;
            this.listGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listGridView_CellDoubleClick);
            // 
            // ListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listGridView);
            this.KeyPreview = true;
            this.Name = "ListForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Wybór";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.listGridView)).EndInit();
            this.ResumeLayout(false);
        }

        public ListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the query into the list; the caller shows the form with ShowDialog.
        /// </summary>
        public void ShowList(Db _db, string tit, string query, bool multi, int x, int y, int wid, int hei)
        {
            db = _db;
            // Cleared first, so a dialog closed from its title bar, which never runs Choose, still
            // reports no choice.
            db.dRow = null;
            this.Text = tit;
            this.Left = x;
            this.Top = y;
            this.Width = wid;
            this.Height = hei;
            listGridView.MultiSelect = multi;
            DataSet ds = db.LoadData(query);
            listGridView.DataSource = ds.Tables[0];
        }

        private void Choose()
        {
            // An empty list has no current row, so Enter then closes the form with dRow left null.
            if (listGridView.CurrentRow != null)
                db.dRow = listGridView.CurrentRow;
            this.Close();
        }

        private void listGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double-click on a column header, which must not count as a
            // choice.
            if (e.RowIndex >= 0)
                Choose();
        }

        private void ListForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                Choose();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                db.dRow = null;
                this.Close();
            }
        }
    }
}
