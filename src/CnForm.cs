/*
 * Sets up a grid of five bound columns for records holding an id, a symbol, a name, an active flag
 * and a modification time, and fills default values into each newly created row.
 */
using System;
using System.Windows.Forms;

namespace MelviRia
{
    public partial class CnForm : KonfForm
    {
        public CnForm()
        {
            InitializeComponent();
            DataGridViewTextBoxColumn cid = new DataGridViewTextBoxColumn();
            // The id column is hidden, and each column's DataPropertyName equals its Name, so it
            // binds to the data field of the same name.
            cid.Visible = false; cid.HeaderText = ""; cid.Name = "cn_id";     cid.DataPropertyName = cid.Name;
            this.AddColumn(cid);
            DataGridViewTextBoxColumn cs = new DataGridViewTextBoxColumn();
            cs.HeaderText = "symbol"; cs.Name = "cn_symbol"; cs.DataPropertyName = cs.Name;
            this.AddColumn(cs);
            DataGridViewTextBoxColumn cn = new DataGridViewTextBoxColumn();
            cn.HeaderText = "nazwa"; cn.Name = "cn_nazwa";  cn.DataPropertyName = cn.Name;
            this.AddColumn(cn);
            DataGridViewCheckBoxColumn cst = new DataGridViewCheckBoxColumn();
            cst.HeaderText = "Akt";  cst.Name = "cn_status"; cst.DataPropertyName = cst.Name; cst.Width = 35;
            // The check box stores the strings "T" and "N" rather than booleans, matching the text
            // values NewRow writes.
            cst.TrueValue = "T"; cst.FalseValue = "N";
            this.AddColumn(cst);
            DataGridViewTextBoxColumn ctm = new DataGridViewTextBoxColumn();
            ctm.HeaderText = "modyfikacja";  ctm.Name = "cn_time"; ctm.DataPropertyName = ctm.Name; ctm.ReadOnly = true; ctm.Width = 150;
            this.AddColumn(ctm);
        }
        public override void RowEnter(DataGridViewCellEventArgs e) {}
        public override void NewRow(System.Data.DataTableNewRowEventArgs e) {
            e.Row["cn_status"] = "T"; e.Row["cn_symbol"] = "NN"; e.Row["cn_nazwa"] = "NN";
            // Quoting the separators keeps '-' and ':' literal whatever the current culture's date
            // and time separators are.
            e.Row["cn_time"] = DateTime.Now.ToString("yyyy'-'MM'-'dd HH':'mm':'ss");
        }
    }
}
