/*
 * Lists the materials catalogue in a grid of symbol, name, analyser code and an active flag, on
 * top of KonfForm's editing. Only one form is kept: GetMaterialyFormInstance returns the open form
 * or builds one, and closing the form clears that reference so the next call builds a fresh form.
 * SetDb supplies the query, table, sort order and caption, and NewRow fills defaults for rows
 * added in the grid.
 */
using System.Data;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Katalogi -> Materiały; mat_kod is the material code the analysers send (KREW, MOCZ).
    /// </summary>
    public class MaterialyForm : KonfForm
    {
        /// <summary>
        /// Shared instance returned by GetMaterialyFormInstance; null until the first call and
        /// again after the form closes.
        /// </summary>
        private static MaterialyForm m_MaterialyForm;

        public static MaterialyForm GetMaterialyFormInstance()
        {
            if (m_MaterialyForm == null) m_MaterialyForm = new MaterialyForm();
            return m_MaterialyForm;
        }

        public MaterialyForm()
        {
            DataGridViewTextBoxColumn cs = new DataGridViewTextBoxColumn();
            cs.HeaderText = "Symbol"; cs.Name = "mat_symbol"; cs.DataPropertyName = cs.Name;
            this.AddColumn(cs);
            DataGridViewTextBoxColumn cn = new DataGridViewTextBoxColumn();
            cn.HeaderText = "Nazwa"; cn.Name = "mat_nazwa"; cn.DataPropertyName = cn.Name; cn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.AddColumn(cn);
            DataGridViewTextBoxColumn ck = new DataGridViewTextBoxColumn();
            ck.HeaderText = "Kod w analizatorze"; ck.Name = "mat_kod"; ck.DataPropertyName = ck.Name;
            this.AddColumn(ck);
            DataGridViewCheckBoxColumn cst = new DataGridViewCheckBoxColumn();
            cst.HeaderText = "Akt"; cst.Name = "mat_status"; cst.DataPropertyName = cst.Name; cst.Width = 35;
            // mat_status holds the text T or N, not a boolean, so a ticked box maps to T and a
            // clear box to N.
            cst.TrueValue = "T"; cst.FalseValue = "N";
            this.AddColumn(cst);
            this.FormClosed += new FormClosedEventHandler(this.MaterialyForm_FormClosed);
        }

        private void MaterialyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this reset, GetMaterialyFormInstance would keep returning the closed form.
            m_MaterialyForm = null;
        }

        public void SetDb(Db db, string mode, bool read_only, bool dial)
        {
            SetDb(db, mode, read_only, dial, "select mat_id,mat_symbol,mat_nazwa,mat_kod,mat_status from materialy", "materialy", " order by mat_symbol", "Katalog materiałów");
        }

        public override void NewRow(DataTableNewRowEventArgs e)
        {
            // New rows start active, with NN as a placeholder symbol and name until the user edits
            // them.
            e.Row["mat_status"] = "T";
            e.Row["mat_symbol"] = "NN";
            e.Row["mat_nazwa"] = "NN";
        }
    }
}
