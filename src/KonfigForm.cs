using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Administracja -> Parametry: the konfig table; MainForm gives the query, table and caption.
    /// </summary>
    public class KonfigForm : KonfForm
    {
        public KonfigForm()
        {
            DataGridViewTextBoxColumn cs = new DataGridViewTextBoxColumn();
            cs.HeaderText = "Symbol"; cs.Name = "ko_symbol"; cs.DataPropertyName = cs.Name; cs.Width = 150;
            this.AddColumn(cs);
            DataGridViewTextBoxColumn cw = new DataGridViewTextBoxColumn();
            cw.HeaderText = "Wartość"; cw.Name = "ko_wartosc"; cw.DataPropertyName = cw.Name; cw.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.AddColumn(cw);
        }
    }
}
