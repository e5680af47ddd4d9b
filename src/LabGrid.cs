/*
 * Holds together a grid control, its DataSet, the first table of that set and a binding source,
 * plus two callbacks and the ID of the loaded record for other code to set and read. The
 * constructor and UpdLabGrid store the same four references, so UpdLabGrid can rebind an existing
 * instance to another set.
 */
using System.Windows.Forms;
using System.Data;

namespace MelviRia
{
    public class LabGrid
    {
        private DataGridView grid;
        private DataSet _DS;
        public LoadDataCallback LoadData = null;
        public GridEnterCallback GridEnter = null;
        public DataSet DS
        {
            get { return _DS; }
            set { _DS = value; }
        }
        private DataTable _DT;
        public DataTable DT
        {
            get { return _DT; }
            set { _DT = value; }
        }
        private BindingSource gBindingSource;

        private string _loaded_id = "";

        public LabGrid(DataSet s, DataGridView g, BindingSource b)
        {
            UpdLabGrid(s, g, b);
        }

        public void UpdLabGrid(DataSet s, DataGridView g, BindingSource b)
        {
            grid = g;
            DS = s;
            // Only the first table is used; the DataSet must hold at least one, or the indexer
            // throws.
            DT = s.Tables[0];
            gBindingSource = b;
        }

        public string loaded_id
        {
            get
            {
                return _loaded_id;
            }
            set
            {
                _loaded_id = value;
            }
        }

        public void SetLoadDelegate(LoadDataCallback a)
        {
            // Wraps the given delegate in a new one of the same type, replacing any earlier one.
            LoadData = new LoadDataCallback(a);
        }

        public void SetGridEnterDelegate(GridEnterCallback a)
        {
            GridEnter = new GridEnterCallback(a);
        }

    } // LabGrid
} // MelviRia
