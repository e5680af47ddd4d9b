/*
 * Edits the rows of the parametry table that belong to one domain: each code with the text printed
 * for it. SetDb stores the domain id and binds it as @dom so the query loads only that domain.
 * NewRow stamps the same id on each added row so it stays in that domain.
 */
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Katalogi -> Znaczenia pola "Płeć": the codes of one parametry domain and their printed meaning.
    /// </summary>
    public class PlecForm : KonfForm
    {
        private string domId = "";

        public PlecForm()
        {
            DataGridViewTextBoxColumn cv = new DataGridViewTextBoxColumn();
            cv.HeaderText = "Kod"; cv.Name = "cfg_val"; cv.DataPropertyName = cv.Name; cv.Width = 60;
            this.AddColumn(cv);
            DataGridViewTextBoxColumn cp = new DataGridViewTextBoxColumn();
            cp.HeaderText = "Znaczenie na wydruku"; cp.Name = "cfg_p1"; cp.DataPropertyName = cp.Name; cp.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.AddColumn(cp);
        }

        public void SetDb(Db db, string _domId, string caption)
        {
            // Kept for NewRow, which runs after SetDb and needs the same id.
            domId = _domId;
            pars.Add(new SQLiteParameter("@dom", domId));
            SetDb(db, "", false, true, "select cfg_id,cfg_dom_id,cfg_val,cfg_p1 from parametry where cfg_dom_id=@dom", "parametry", " order by cfg_id", caption);
        }

        public override void NewRow(DataTableNewRowEventArgs e)
        {
            e.Row["cfg_dom_id"] = domId;
        }
    }
}
