/*
 * Edits one skierowania record together with its probki, zlecone and SK-level attribute rows, or
 * registers a new record when opened with an empty id. SetDb must be called first: it stores the
 * Db, fills the header boxes and the three grids, and registers each loaded DataSet in dsets,
 * which Commit walks to save every changed set. Pickers (ListForm, ListaOsobForm, ZlForm) return
 * their choice through shared state on Db, either dRow or Cur_p_id, which the caller reads right
 * after ShowDialog. v_sk_id is the shared key: while it is empty, every load filters on a null
 * key, and InsertSk creates the record and writes the key into the probki and zlecone rows.
 * Closing the form saves, asks whether to save, or deletes a half-made new record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace MelviRia
{
    public partial class SkForm : Form
    {
        /// <summary>
        /// Set by SetDb and used by every load, commit and picker, so no other method here works
        /// before SetDb has run.
        /// </summary>
        Db db;
        /// <summary>
        /// First row of DT for an existing record. Header edits are written into it so that
        /// DoCommit on DS saves them. It is null while DT has no rows, so every use is guarded by
        /// DT.Rows.Count &gt; 0.
        /// </summary>
        DataRow DR;

        /// <summary>
        /// Grid that last received focus, set by the *_Enter handlers. LeaveGrid and EnterGrid
        /// restyle it and bindingNavigatorAddNewItem_Click branches on it. callbackGridEnter
        /// dereferences it, so a grid must have been entered before that call.
        /// </summary>
        DataGridView current_grid;
        DataSet current_DS;
        DataTable current_DT;

        /// <summary>
        /// Results of the last Validating run for the date, the number, and the number's uniqueness
        /// within one day. KeyCommit refuses to save while any of them is false. They also keep
        /// error messages from repeating, because a message is only shown while its flag is still
        /// true.
        /// </summary>
        bool valid_dat=true;
        bool valid_nr=true;
        bool valid_nr_dat=true;

        /// <summary>
        /// Holds the header row from v_skierowania. It starts empty, so for a new record
        /// DT.Rows.Count is 0 and the header lives only in the text boxes and v_* fields until
        /// InsertSk runs.
        /// </summary>
        DataSet DS = new DataSet();
        DataTable DT = new DataTable();
        DataSet prbDS = new DataSet();
        DataSet askDS = new DataSet();
        DataTable askDT = new DataTable();
        DataSet zlDS = new DataSet();
        DataTable zlDT = new DataTable();
        DataTable prbDT = new DataTable();
        BindingSource prbBindingSource = new BindingSource();
        BindingSource zlBindingSource = new BindingSource();
        BindingSource askBindingSource = new BindingSource();

        /// <summary>
        /// The three editable grids, added at the end of SetDb in this order.
        /// </summary>
        public List<DataGridView> grids = new List<DataGridView>();

        /// <summary>
        /// read_only comes from the caller or is forced by archive mode. ins_mode is true only for
        /// a writable form opened without an id. cancel marks an abandoned insert, which
        /// FormClosing turns into a delete.
        /// </summary>
        bool read_only = false;
        bool ins_mode = false;
        bool first_activ = true;
        bool cancel = false;

        /// <summary>
        /// Ids of the record and of its chosen patient, attribute, contractor, status and doctor,
        /// kept as strings; an empty string means none is chosen. v_loaded_lek_id holds the doctor
        /// id as last saved, so any difference from v_lek_id means the doctor link still has to be
        /// written.
        /// </summary>
        string v_sk_id = "";
        string v_p_id = "";
        string v_at_id = "";
        string v_k_id = "";
        string v_status = "";
        string v_lek_id = "";
        string v_loaded_lek_id = "";
        string m_caption = "Zlecenie";

        /// <summary>
        /// cancel_reg is set when the patient pick during the first activation returns nothing, so
        /// FormClosing skips both the delete and the save prompt. nr_chan forces Commit to process
        /// every set once and is cleared inside its loop. v_pro_id is a profile to order
        /// automatically for a new record.
        /// </summary>
        bool cancel_reg = false;
        bool nr_chan = false;
        string v_pro_id = "";

        /// <summary>
        /// Sets saved by Commit: slot 0 is the header, 1 probki, 2 zlecone and 3 attributes. Each
        /// load method stores its newly fetched DataSet back here, because a reload replaces the
        /// object and an old reference would show no changes.
        /// </summary>
        public DataSet[] dsets = new DataSet[4];

        public SkForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run once before the form is shown. Load order matters: skLoadData fills v_k_id and
        /// v_p_id, which the new-row handlers use. Each grid load also rebinds dbNavigator, so
        /// after SetDb the navigator points at the attribute grid's source. An empty _v_sk_id on a
        /// writable form switches to insert mode.
        /// </summary>
        public void SetDb(Db _db, string _v_sk_id,bool _read_only)
        {
            db = _db;
            labelPlec.Text = db.GetKonfig("PLEC");

            // Starting values only; each load method below overwrites its own slot with the
            // DataSet it fetched.
            dsets[0] = DS;
            dsets[1] = prbDS;
            dsets[2] = prbDS;
            dsets[3] = askDS;

            v_sk_id = _v_sk_id;
            prbGridView.RowTemplate.Height = Commo.RowHeight;
            zlGridView.RowTemplate.Height = Commo.RowHeight;


            read_only = _read_only;
            // Archive mode overrides the caller's flag, so a record opened from the archive can
            // never be edited on this form.
            if (db.Arch_mode)
            {
                read_only = true;
                this.Text += Commo.Arch();                
            }

            skLoadData();
            prbLoadData();
            zlLoadData();
            askLoadData();

            if (read_only)
            {
                kontrahentButton.Enabled = false;
                patButton.Enabled = false;
                statusButton.Enabled = false;
                prbGridView.ReadOnly = true;
                zlGridView.ReadOnly = true;
                askGridView.ReadOnly = true;
                badButton.Enabled = false;
                prbButton.Enabled = false;
            }
            else
            {
                // Only a writable form without an id becomes an insert. A read-only form opened
                // without an id just shows empty data.
                if (v_sk_id.Length == 0)
                {
                    ins_mode = true;
                    commitButton.Text = "Enter - przyjmij";
                    this.Text = "Rejestracja nowego zlecenia";
                }
            }

            grids.Add(prbGridView);
            grids.Add(zlGridView);
            grids.Add(askGridView);
            // Must come after zlLoadData, because the columns only exist once the grid is bound.
            // zlLoadData gave these same columns LockStyle, and these lines replace it.
            zlGridView.Columns["dsp_symbol"].DefaultCellStyle = Commo.RoStyle;

            zlGridView.Columns["dsp_nazwa"].DefaultCellStyle = Commo.RoStyle;

            patTextBox.Font = Commo.DefFont;
            peselTextBox.Font = Commo.DefFont;
            dataTextBox.Font = Commo.DefFont;
            plecTextBox.Font = Commo.DefFont;
            nrTextBox.Font = Commo.DefFont;
            dataUrTextBox.Font = Commo.DefFont;
            uwagiTextBox.Font = Commo.DefFont;
            kontrahentTextBox.Font = Commo.DefFont;
            lekTextBox.Font = Commo.DefFont;
            statusTextBox.Font = Commo.DefFont;


            patTextBox.Height = Commo.RowHeight;
            peselTextBox.Height = Commo.RowHeight;
            dataTextBox.Height = Commo.RowHeight;
            plecTextBox.Height = Commo.RowHeight;
            nrTextBox.Height = Commo.RowHeight;
            dataUrTextBox.Height = Commo.RowHeight;
            uwagiTextBox.Height = Commo.RowHeight;
            statusTextBox.Height = Commo.RowHeight;
            lekTextBox.Height = Commo.RowHeight;
        }

        /// <summary>
        /// Reloads the probki rows of the current record, joined with the material symbol and the
        /// status text. It binds them to prbGridView and points dbNavigator at them. With no record
        /// yet, the filter is 'is null', so a new form starts with no stored rows. Each call hooks
        /// prbDT_TableNewRow on the newly loaded table, so added rows get their defaults.
        /// </summary>
        private void prbLoadData()
        {
            // The inner joins to materialy and parametry mean that a probki row without a matching
            // material or status entry is not listed.
            string s = "select prb_id,prb_sk_id,prb_sid,prb_status,prb_data,prb_uwagi,prb_profil,prb_mat_id,mat_symbol dsp_mat_symbol,cfg_p1 dsp_status from probki,materialy,parametry where prb_mat_id=mat_id and prb_status=cfg_val and cfg_dom_id=5 and prb_sk_id ";
            // The query ends either as 'prb_sk_id is null' or as '= @v_sk_id'. The parameter is
            // only added in the second case, after ClrParams drops any parameters left from an
            // earlier query.
            if (v_sk_id.Length == 0) s += " is null";
            else
            {
                db.ClrParams();
                db.AddParam("@v_sk_id", v_sk_id);
                s += "= @v_sk_id ";
            }
            prbDS = db.LoadData(s);
            dsets[1] = prbDS;
            prbDT = prbDS.Tables[0];
            prbDT.TableName = "probki";
            prbGridView.DataSource = prbDT;
            prbDT.TableNewRow += new DataTableNewRowEventHandler(prbDT_TableNewRow);
            // dsp_ columns come from the joins and are for display only. They are edited through
            // the double-click pickers, which also set the matching id column.
            prbGridView.Columns["dsp_mat_symbol"].DefaultCellStyle = Commo.LockStyle;

            prbGridView.Columns["dsp_status"].DefaultCellStyle = Commo.LockStyle;
            prbGridView.Columns["prb_uwagi"].DefaultCellStyle = Commo.DefStyle;
            prbGridView.Columns["prb_sid"].DefaultCellStyle = Commo.DefStyle;
            prbGridView.Columns["prb_data"].DefaultCellStyle = Commo.DefStyle;
            prbGridView.Columns["prb_profil"].DefaultCellStyle = Commo.DefStyle;

            // The final binding goes through the BindingSource, so the shared navigator can add
            // rows to this table and move through it.
            prbBindingSource.DataSource = prbDT;
            dbNavigator.BindingSource = prbBindingSource;
            prbGridView.DataSource = prbBindingSource;
        }

        /// <summary>
        /// Same pattern as prbLoadData, for the zlecone rows read from v_zlecone with display
        /// columns for symbol, name and contractor. The result becomes dsets[2].
        /// </summary>
        private void zlLoadData()
        {
           string s = "select zl_id,zl_bad_id,zl_pro_id,zl_k_id,zl_sk_id,dsp_symbol ,dsp_nazwa,dsp_k_symbol dsp_k from v_zlecone where zl_sk_id ";
            if (v_sk_id.Length == 0) s += " is null";
            else
            {
                db.ClrParams();
                db.AddParam("@v_sk_id", v_sk_id);
                s += "= @v_sk_id ";
            }
            zlDS = db.LoadData(s);
            dsets[2]= zlDS;
            zlDT = zlDS.Tables[0];
            zlDT.TableName = "zlecone";
            zlGridView.DataSource = zlDT;
            zlDT.TableNewRow += new DataTableNewRowEventHandler(zlDT_TableNewRow);
            zlGridView.Columns["dsp_symbol"].DefaultCellStyle = Commo.LockStyle;

            zlGridView.Columns["dsp_nazwa"].DefaultCellStyle = Commo.LockStyle;

            zlGridView.Columns["dsp_k"].DefaultCellStyle = Commo.LockStyle;

            zlBindingSource.DataSource = zlDT;
            dbNavigator.BindingSource = zlBindingSource;
            zlGridView.DataSource = zlBindingSource;
        }

        /// <summary>
        /// Lists every active SK-level attribute together with this record's value, if there is
        /// one. The record filter sits in the join condition, not in the where clause, so
        /// attributes with no stored value still appear, with null ask_id and ask_val, ready for
        /// entry. DoCommitAsk later saves them against v_sk_id.
        /// </summary>
        private void askLoadData()
        {
            string ww;

            // For a new record the join asks for ask_sk_id is null, so every attribute row comes
            // back without a value.
            if (v_sk_id.Length == 0) ww = " is null";
            else
            {
                db.ClrParams();
                db.AddParam("@v_sk_id", v_sk_id);
                ww = "= @v_sk_id ";
            }

            string s = "select ask_id,at_typ,ask_at_id,ask_sk_id,at_symbol,ask_val,at_druk,at_id "
                       + " from atrybuty "
                       + " left outer join skierowania_at on ask_at_id=at_id  and ask_sk_id " + ww
                       + " where at_poziom='SK' "
                       + " and at_status='T' ";
            askDS = db.LoadData(s);
            dsets[3] = askDS;
            askDT = askDS.Tables[0];
            askDT.TableName = "askecone";
            askGridView.DataSource = askDT;
            askDT.TableNewRow += new DataTableNewRowEventHandler(askDT_TableNewRow);

            askGridView.Columns["at_symbol"].DefaultCellStyle = Commo.RoStyle;

            askGridView.Columns["at_druk"].DefaultCellStyle = Commo.RoStyle;
            // Values for this column come from the hint picker in askGridView_CellDoubleClick or
            // from typing, which askGridView_CellValidating checks.
            askGridView.Columns["ask_val"].DefaultCellStyle = Commo.LockStyle;

            askBindingSource.DataSource = askDT;
            dbNavigator.BindingSource = askBindingSource;
            askGridView.DataSource = askBindingSource;
        }

        /// <summary>
        /// Fills the header boxes. For a new record it sets the current time, a fresh number from
        /// db.NewNr and status N, and leaves DS empty. Otherwise it loads the row from
        /// v_skierowania into DS, copies the display fields into the boxes and the keys into
        /// v_status, v_k_id and v_p_id, and reads the doctor link through GetSkOso.
        /// </summary>
        private void skLoadData()
        {
            if (v_sk_id.Length == 0)
            {
                dataTextBox.Text = Commo.Now();
                nrTextBox.Text =  db.NewNr();
                v_status = "N";
                statusTextBox.Text = "Nowy";
            }
            else
            {
                db.ClrParams();
                db.AddParam("@v_sk_id", v_sk_id);
                string s = "select * from v_skierowania "
                          + "where sk_id= @v_sk_id ";
                DS = db.LoadData(s);
                dsets[0] = DS;
                DT = DS.Tables[0];
                // If no row matches, DR stays unset and the boxes are left as they were; later
                // code checks DT.Rows.Count before touching DR.
                if (DT.Rows.Count == 0) return;
                DR = DT.Rows[0];
                DT.TableName = "skierowania";

                patTextBox.Text = DR["p_nazwisko"].ToString() + " " + DR["p_imie"].ToString();
                peselTextBox.Text = DR["p_pid"].ToString();
                dataUrTextBox.Text = DR["p_ur"].ToString();
                plecTextBox.Text = DR["p_plec"].ToString();
                // In insert mode, after InsertSk has set the id and Commit reloads, the number
                // already in the box is kept instead of being replaced by the stored one.
                if (!ins_mode)
                nrTextBox.Text = DR["sk_nr"].ToString();
                dataTextBox.Text = DR["sk_data"].ToString();
                statusTextBox.Text = DR["cfg_p1"].ToString();
                kontrahentTextBox.Text = DR["k_symbol"].ToString();
                uwagiTextBox.Text = DR["sk_uwagi"].ToString();

                v_status = DR["sk_status"].ToString();
                v_k_id = DR["sk_k_id"].ToString();
                v_p_id = DR["sk_p_id"].ToString();

                string s2="";
                // GetSkOso returns the linked doctor's id and display text through the two ref
                // strings. The id is copied into v_loaded_lek_id, so Commit sees no change until a
                // different doctor is picked.
                db.GetSkOso(v_sk_id,"LEK",ref v_lek_id,ref s2);
                lekTextBox.Text = s2;
                v_loaded_lek_id = v_lek_id;
            }
        }
        /// <summary>
        /// Reloads one grid's data, chosen by the grid's Name, for callers that hold a grid from
        /// the public grids list. An unknown name does nothing.
        /// </summary>
        public void callbackLoadData(string Name)
        {
            switch (Name)
            {
                case "prbGridView":
                    prbLoadData();
                    break;
                case "zlGridView":
                    zlLoadData();
                    break;
                case "askGridView":
                    askLoadData();
                    break;
            }
        }

        /// <summary>
        /// Replays the Enter handler of current_grid, which restores its binding and navigator
        /// state.
        /// </summary>
        public void callbackGridEnter(object sender, EventArgs e)
        {
            switch (current_grid.Name)
            {
                case "zlGridView":
                    zlGridView_Enter(sender, e);
                    break;
                case "prbGridView":
                    prbGridView_Enter(sender, e);
                    break;
                case "askGridView":
                    askGridView_Enter(sender, e);
                    break;
            }
        }


        /// <summary>
        /// Defaults for a new zlecone row: the record id when known, and the form's contractor id
        /// and symbol. On a new record zl_sk_id stays empty until InsertSk fills it in.
        /// </summary>
        private void zlDT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            if (v_sk_id.Length > 0) e.Row["zl_sk_id"] = Convert.ToInt64(v_sk_id);
            if (v_k_id.Length > 0)
            {
                e.Row["zl_k_id"] = Convert.ToInt64(v_k_id);
                e.Row["dsp_k"] = kontrahentTextBox.Text;
            }
         }

        /// <summary>
        /// Attribute rows get no defaults; askGridView_Enter always hides the add button for this
        /// grid.
        /// </summary>
        private void askDT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
        }

        /// <summary>
        /// A new probki row gets status N with its display text, the current time, and the record
        /// number as prb_sid. prbButton_Click supplies the same values itself when it adds a row.
        /// </summary>
        private void prbDT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            if (v_sk_id.Length > 0) e.Row["prb_sk_id"] = Convert.ToInt64(v_sk_id);
            e.Row["prb_data"] = Commo.Now();
            e.Row["prb_status"] = "N";
            e.Row["dsp_status"] = "Pobrana";
            e.Row["prb_sid"] = nrTextBox.Text;
        }

        /// <summary>
        /// Saves the header and child sets. In insert mode the header is inserted first, so the
        /// child rows carry its key. A set is committed when it has changes, when the doctor
        /// changed, or when nr_chan is set. The header uses DoCommit with the sk_ prefix, the
        /// attributes use DoCommitAsk keyed by v_sk_id, and the others use plain DoCommit. With
        /// refresh, the header, probki and zlecone are reloaded; the attributes are not.
        /// </summary>
        private bool Commit(bool refresh)
        {
            Validate();
            askBindingSource.EndEdit(); // Mono's Validate() leaves the attribute row in edit, unsaved
            if (ins_mode) InsertSk(); // a new order is made before what hangs on it is stored, as F9 does
            bool ok = true;
            foreach(DataSet ds in dsets)
            {
                if (ds.HasChanges() || v_loaded_lek_id!=v_lek_id || nr_chan)
                {
                    nr_chan = false;
                    if (ds == DS)
                    {
                        ok = db.DoCommit(ds, "sk_");
                        // Once the header is saved for a record that had no id, the new key is
                        // read back from the skierowania sequence and published on db.Cur_sk_id.
                        if (v_sk_id.Length == 0)
                        {
                            v_sk_id = db.LastSequence("skierowania");
                            db.Cur_sk_id = v_sk_id;
                        }
                    }
                    else
                    if (ds == askDS)
                    {
                        ok = db.DoCommitAsk(ds, v_sk_id);                    
                    }
                    else
                    ok = db.DoCommit(ds);
                    // AcceptChanges marks the rows as saved, so HasChanges is false next time.
                    // RejectChanges drops the unsaved edits, so the set again holds its loaded
                    // state.
                    if (ok) ds.AcceptChanges(); else ds.RejectChanges();
                }
                // This sits inside the loop but writes the link at most once per call, because
                // v_loaded_lek_id is updated right after the write.
                if (v_loaded_lek_id != v_lek_id)
                {
                    db.SetSkOso(v_sk_id, "LEK",v_lek_id);
                    v_loaded_lek_id = v_lek_id;
                }
            }
            if (refresh)
            {
                skLoadData();
                prbLoadData();
                zlLoadData();
            }
            return ok;
        }

        /// <summary>
        /// Gate used before closing, printing or opening ZlForm. It returns false on Cancel, on a
        /// non-numeric number, or on a failed save, and true otherwise. A read-only form always
        /// passes.
        /// </summary>
        private bool CanContinue(bool refresh)
        {
            Validate(); 
            if (read_only == true) return true;
            // For an existing record the number box must parse as a 64-bit integer; for example
            // '12a' makes Convert.ToInt64 throw and the caller stays where it is. A valid but
            // changed number is written into DR, so the header set counts as changed.
            if (DT.Rows.Count > 0)
            {
                try { Convert.ToInt64(nrTextBox.Text); }
                catch (Exception) { return false; }
                string s = DR["sk_nr"].ToString();
                if (s != nrTextBox.Text) DR["sk_nr"] = nrTextBox.Text;
            }

            // A new record always prompts, even with no edits, because it is not stored yet.
            if (Commo.AnyHasChanges(dsets) || v_sk_id.Length == 0 || v_loaded_lek_id!=v_lek_id)
            {
                string caption = m_caption;
                if (v_sk_id.Length == 0) caption = "Rejestracja nowego zlecenia";
                DialogResult dr = Commo.AskCommit(caption);
                if (dr == DialogResult.Cancel) return false;
                // Yes saves. No falls through to true and leaves the edits unsaved in memory.
                if (dr == DialogResult.Yes)
                {
                    InsertSk();
                    if (!Commit(refresh)) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the person list in the LEK role with the current doctor preselected, and reads the
        /// choice from db.Cur_p_id. Cur_p_id is cleared first, so closing the dialog without a pick
        /// reads as no choice. Only a different, non-empty id replaces v_lek_id, and Commit then
        /// writes the link.
        /// </summary>
        private void ListaLekarzy()
        {
            if (read_only) return;
            db.Cur_p_id = "";
            ListaOsobForm fo = new ListaOsobForm();
            fo.SetDb(db, "LEK", false, true, true, false,v_lek_id);
            fo.ShowDialog();

            if (db.Cur_p_id != v_lek_id)
            {
                if (db.Cur_p_id.Length > 0)
                {
                    v_lek_id = db.Cur_p_id;
                    List<string> tt = db.SelectStrings("select p_nazwisko,p_imie,p_pid,p_ur,p_plec from osoby where p_id=" + db.Cur_p_id, 1);
                    lekTextBox.Text = tt[0] + " " + tt[1];
                }
            }
            lekTextBox.Focus();
        }

        /// <summary>
        /// Chooses the patient. The starting id comes from the header row or from v_p_id. A changed
        /// pick is stored in DR and v_p_id. In insert mode the pick also decides v_pro_id, the
        /// profile that SkForm_Activated orders automatically.
        /// </summary>
        private void patButton_Click(object sender, EventArgs e)
        {
            if (read_only) return;
            string s;
            if (DT.Rows.Count > 0)
            {
                s = DR["sk_p_id"].ToString();
            }
            else
            {
                s= v_p_id;
            }
            db.Cur_p_id = "";
            ListaOsobForm fo = new ListaOsobForm();
            fo.SetDb(db, "", false, true, true, ins_mode, s);
            fo.ShowDialog();

            string t = s.Trim();
            // Example: a starting id of 15 and a pick of 27 shows person 27; no pick keeps showing
            // 15; no starting id and no pick leaves the boxes as they are.
            if (db.Cur_p_id.Length > 0) t = db.Cur_p_id;

            if (t.Length > 0)
            {
                List<string> tt = db.SelectStrings("select p_nazwisko,p_imie,p_pid,p_ur,p_plec from osoby where p_id=" + t, 1);
                patTextBox.Text = tt[0] + " " + tt[1];
                peselTextBox.Text = tt[2];
                dataUrTextBox.Text = tt[3];
                plecTextBox.Text = tt[4];
            }

            if (db.Cur_p_id != s)
            {
                if (db.Cur_p_id.Length > 0)
                {
                    if (DT.Rows.Count > 0)
                    {
                        DR["sk_p_id"] = db.Cur_p_id;
                    }
                    v_p_id = db.Cur_p_id;

                    if (ins_mode)
                    {
                        // A default profile is first taken from the konfig and profile query, or
                        // none if that query throws. If exactly one active BADANIE profile exists
                        // and no active single tests exist, that one profile is used instead.
                        string r = db.SelectString("select count(*) from profile where pro_status='T' and pro_typ='BADANIE'");
                        try
                        {
                            v_pro_id = db.SelectString("select pro_id from konfig,profile where ko_symbol='DEF' and ko_wartosc='T' and pro_lp='0' and pro_status='T' ");
                        }
                        catch (Exception)
                        {
                            v_pro_id = "";                        
                        }
                    
                        if (r.Equals("1"))
                        {
                            r = db.SelectString("select count(*) from badania where bad_status='T' and bad_single='T'");
                            if (r.Equals("0"))
                            {
                                v_pro_id = db.SelectString("select pro_id from profile where pro_status='T' and pro_typ='BADANIE'");
                            }
                        }
                    }

                }
            }
            patTextBox.Focus();
        }

        private void kontrahentButton_Click(object sender, EventArgs e)
        {
            if (read_only) return;
            ListaKontrahentow();
            string s;
            if (DT.Rows.Count > 0)
            {
                s = DR["sk_k_id"].ToString();
            }
            else
            {
                s = v_k_id;
            }

            // db.dRow is null when there is no active contractor or no pick, and then nothing
            // changes. A pick updates the text box and, when the id differs, both DR and v_k_id.
            if (db.dRow != null)
            {
                if (db.dRow.Cells["dsp"].Value.ToString() != kontrahentTextBox.Text)
                    kontrahentTextBox.Text = db.dRow.Cells["dsp"].Value.ToString();
                if (s != db.dRow.Cells["id"].Value.ToString())
                {
                    if (DT.Rows.Count > 0)
                        DR["sk_k_id"] = db.dRow.Cells["id"].Value.ToString();
                    v_k_id = db.dRow.Cells["id"].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Same pattern as kontrahentButton_Click, applied to sk_status, with the list read from
        /// parametry.
        /// </summary>
        private void statusButton_Click(object sender, EventArgs e)
        {
            if (read_only) return;
            ListForm f = new ListForm();
            f.ShowList(db, "Wybór statusu", "select cfg_val id,cfg_p1 dsp from parametry where cfg_dom_id=4", false, 0, 0, 300, 300);
            f.ShowDialog();

            string s = "";
            if (DT.Rows.Count > 0)
            {
                s = DR["sk_status"].ToString();
            }
            else s = v_status;

            if (db.dRow != null)
            {
                if (db.dRow.Cells["dsp"].Value.ToString() != statusTextBox.Text)
                    statusTextBox.Text = db.dRow.Cells["dsp"].Value.ToString();
                if (s != db.dRow.Cells["id"].Value.ToString())
                {
                    if (DT.Rows.Count > 0)
                        DR["sk_status"] = db.dRow.Cells["id"].Value.ToString();
                    v_status = db.dRow.Cells["id"].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Marks an insert as abandoned, so FormClosing deletes any record InsertSk has already
        /// created.
        /// </summary>
        private void exitButton_Click(object sender, EventArgs e)
        {
            if (ins_mode) cancel = true;
            Close();
        }

        /// <summary>
        /// Save used by the commit button, by F4, and by Enter in insert mode. Validate runs the
        /// text boxes' Validating handlers first, so a bad date or number stops the save. An insert
        /// closes the form after saving; cancel is still false at that point, so the record is
        /// kept.
        /// </summary>
        private void KeyCommit()
        {
            Validate();
            if (!valid_dat || !valid_nr || !valid_nr_dat) return;

            Commit(true);
            if (ins_mode) Close();
        }

        private void commitButton_Click(object sender, EventArgs e)
        {
            KeyCommit();
        }

        /// <summary>
        /// Escape closes the form, abandoning an insert. F4 saves, Enter saves only in insert mode,
        /// F3 prints, F5 picks the patient, F6 the status, F7 the contractor, F8 adds a sample, F9
        /// opens the orders, F10 picks the doctor. The handlers get null sender and args, and none
        /// of them reads those.
        /// </summary>
        private void SkForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                if (ins_mode) cancel = true;
                Close();
            }
            else
            {
                if (e.KeyCode == Keys.F4)
                {
                    KeyCommit();
                }
                else
                    if (e.KeyCode == Keys.Enter && ins_mode)
                {
                    KeyCommit();
                }
                else
                    if (e.KeyCode == Keys.F7)
                {
                    kontrahentButton_Click(null, null);
                }
                else
                    if (e.KeyCode == Keys.F6)
                {
                    statusButton_Click(null, null);
                }
                else
                    if (e.KeyCode == Keys.F5)
                {
                    patButton_Click(null, null);
                }
                else
                    if (e.KeyCode == Keys.F8)
                {
                    prbButton_Click(null, null);
                }
                else
                    if (e.KeyCode == Keys.F9)
                {
                    badButton_Click(null, null);
                }
                else
                    if (e.KeyCode == Keys.F10)
                {
                    ListaLekarzy();
                }
                else
                    if (e.KeyCode == Keys.F3)
                    {
                        Print();
                    }
            }
        }

        /// <summary>
        /// Three cases. A close during the first activation after a failed patient pick passes with
        /// no prompt. An abandoned insert deletes any record InsertSk already created and clears
        /// Cur_sk_id. Anything else goes through CanContinue and keeps the form open when it
        /// returns false.
        /// </summary>
        private void SkForm_FormClosing(object sender, FormClosingEventArgs e)
       {
           if (cancel_reg) return;
           if (ins_mode && cancel)
           {
               if (v_sk_id.Length > 0)
               {
                   db.KasujSk(v_sk_id);
                   v_sk_id = "";
                   db.Cur_sk_id = "";
               }
           }
           else
           if (!CanContinue(false)) 
           {
                e.Cancel = true;
           }
       }

        /// <summary>
        /// Checks the date, rewrites it through ReFormatDateTime and, for an existing record,
        /// copies it into DR. An empty result from the reformat also counts as invalid. Cancelling
        /// keeps focus in the box, and valid_dat passes the result to KeyCommit.
        /// </summary>
        private void dataTextBox_Validating(object sender, CancelEventArgs e)
        {
                if (!Commo.CheckDate(dataTextBox.Text))
                {
                    valid_dat = false;
                    e.Cancel = true;
                }
                else
                {
                    // The reformatted text replaces what was typed, so the uniqueness check in
                    // nrTextBox_Validating reads the date in this form.
                    string s = Commo.ReFormatDateTime(dataTextBox.Text);
                    if (s.Length > 0)
                    {
                        dataTextBox.Text = s;
                        if (DT.Rows.Count > 0)
                            if (DR["sk_data"].ToString() != s) DR["sk_data"] = s;
                    }
                    else
                    {
                        e.Cancel = true;
                        valid_dat = false;
                        return;
                    }
                    valid_dat = true;
                }
        }

        /// <summary>
        /// Two checks. The number must parse as Int64 when it is not empty, and it must not already
        /// be used on the same day by another record whose status is not A, Q or QA. Each message
        /// is shown only on the first of a run of failures.
        /// </summary>
        private void nrTextBox_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (nrTextBox.Text.Length > 0) Convert.ToInt64(nrTextBox.Text);               
                valid_nr = true;
                if (DT.Rows.Count > 0)
                    if (DR["sk_nr"].ToString() != nrTextBox.Text) DR["sk_nr"] = nrTextBox.Text;
            }
            catch (Exception)
            {
                if (valid_nr) Commo.Err("Pole 'Numer' musi być liczbą całkowitą!");
                valid_nr = false;
                e.Cancel = true;
                return;
            }

            // An empty number skips the uniqueness check and is accepted.
            if (nrTextBox.Text.Length == 0) return;

            db.ClrParams();
            db.AddParam(nrTextBox.Text);
            // The first ten characters of the date box give the day, and the two parameters cover
            // that whole day from 00:00:00 to 23:59:59.
            string d = dataTextBox.Text.Substring(0, 10);
            db.AddParam(d+" 00:00:00");
            db.AddParam(d+" 23:59:59");
            string s = "select sk_nr from skierowania "
                    + " where sk_status not in('A','Q','QA') and sk_nr is not null "
                    + " and sk_nr=? "
                    + " and sk_data between ? and ? ";
             // Excludes the record itself, so saving an unchanged number passes. The parameters
             // are positional, so this one has to be added last to match the last question mark.
             if (v_sk_id.Length>0)
            {
                s += " and sk_id<>? ";
                db.AddParam(v_sk_id);
            }
            string s2 = db.SelectString(s);

            if (s2.Length > 0)
            {
                if (valid_nr_dat) Commo.Err("Nie wolno w ramach dnia nadać wielokrotnie tego samego numeru!");
                valid_nr_dat = false;
                e.Cancel = true;
            }
            else valid_nr_dat = true;
        }

        /// <summary>
        /// Copies the notes into DR for an existing record; a new record takes the text from the
        /// box in InsertSk.
        /// </summary>
        private void uwagiTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (DT.Rows.Count > 0)
                if (DR["sk_uwagi"].ToString() != uwagiTextBox.Text) DR["sk_uwagi"] = uwagiTextBox.Text;
       }

        /// <summary>
        /// A double-click on the material or status column opens a picker and writes both the
        /// display text and the id column of that row. Every double-click ends with Validate, which
        /// pushes the edit into the bound row.
        /// </summary>
        private void prbGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (read_only) return;
            if (e.ColumnIndex == prbGridView.Columns["dsp_mat_symbol"].Index)
            {
                ListaMaterialow();
                if (db.dRow != null)
                {
                    prbGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = db.dRow.Cells["dsp"].Value.ToString();
                    prbGridView.Rows[e.RowIndex].Cells["prb_mat_id"].Value = db.dRow.Cells["id"].Value.ToString();
                }
            }
            if (e.ColumnIndex == prbGridView.Columns["dsp_status"].Index)
            {
                ListForm f = new ListForm();
                f.ShowList(db, "Wybór statusu", "select cfg_val id,cfg_p1 dsp from parametry where cfg_dom_id=5", false, 0, 0, 300, 300);
                f.ShowDialog();

                if (db.dRow != null)
                {
                    prbGridView.Rows[e.RowIndex].Cells["dsp_status"].Value = db.dRow.Cells["dsp"].Value.ToString();
                    prbGridView.Rows[e.RowIndex].Cells["prb_status"].Value = db.dRow.Cells["id"].Value.ToString();
                }
            }
            Validate();
        }

        /// <summary>
        /// Shows the active materials; the pick is left in db.dRow for the caller.
        /// </summary>
        private void ListaMaterialow()
        {
            ListForm f = new ListForm();
            f.ShowList(db, "Wybór materiału", "select mat_id id,mat_symbol dsp from materialy where mat_status='T'", false, 20, 20, 300, 500);
            f.ShowDialog();
        }

 
        /// <summary>
        /// Clears db.dRow first, so a skipped dialog reads as no choice. When SelectString returns
        /// an empty string for the query, no dialog is shown.
        /// </summary>
        private void ListaKontrahentow()
        {
            db.dRow = null;
            string s="select k_id id,k_symbol dsp,k_nazwa nazwa from kontrahenci where k_status='T'";
            string s2 = db.SelectString(s);
            if (s2.Length == 0) return;

            ListForm f = new ListForm();
            f.ShowList(db, "Wybór kontrahenta", s, false, 0, 0, 300, 300);
            f.ShowDialog();
        }

        /// <summary>
        /// Writes the picked hint text to the grid cell and to the askDT row at the same index.
        /// </summary>
        private void askGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (read_only) return;
            db.dRow = null;
            askGridView.EndEdit(); // Mono opens the cell's editor on the double click; its empty text would overwrite the pick
            ListaPodpowiedzi();
            if (db.dRow != null)
            {
                askGridView.Rows[e.RowIndex].Cells["ask_val"].Value = db.dRow.Cells["dsp"].Value.ToString();
                askDT.Rows[e.RowIndex]["ask_val"] = db.dRow.Cells["dsp"].Value.ToString();
            }
        }

        /// <summary>
        /// Offers values for the attribute of the current row, whose id askGridView_RowEnter sets.
        /// No stored values means no dialog, and db.dRow stays null.
        /// </summary>
        private void ListaPodpowiedzi()
        {
            if (v_at_id.Length == 0) return;
            ListForm f = new ListForm();

            string s = "select av_wartosc from atrybuty_val where av_at_id = " + v_at_id;
            string s2 = db.SelectString(s);
            if (s2.Length == 0) return;

            // If the attribute's value starts with select, case-insensitively, that text is itself
            // used as the list query; otherwise the stored values are listed.
            if (s2.ToLower().StartsWith("select"))
                s = s2;
            else
                s = "select av_id id,av_wartosc dsp from atrybuty_val where av_at_id = " + v_at_id;
            f.ShowList(db, "Wybór podpowiedzi", s, false, 0, 0, 300, 300);
            f.ShowDialog();
        }

        /// <summary>
        /// Builds a picker of active single tests and non-GRUPA profiles that are not already in
        /// zlDT. Both id lists start with 0, so 'not in (0,...)' is always a complete list; a
        /// length above 1 means at least one id was appended.
        /// </summary>
        private void ListaZleconych()
        {
            ListForm f = new ListForm();
            string s = "0";
            string t = "0";
            foreach (DataRow dr in zlDT.Rows)
            {
                if (dr["zl_bad_id"] != null)
                    if (dr["zl_bad_id"].ToString().Length > 0) s = s + "," + dr["zl_bad_id"].ToString();
                if (dr["zl_pro_id"] != null)
                    if (dr["zl_pro_id"].ToString().Length > 0) t = t + "," + dr["zl_pro_id"].ToString();
            }

            // lp_id left-pads lp to seven characters for ordering: for lp '7', '0000007' from
            // position 1 gives '0000007'; for lp '12', '00000012' from position 2 gives '0000012'.
            string w = "select bad_id id,bad_symbol dsp,bad_nazwa nazwa,'BADANIE POJEDYNCZE' typ,"+
                       "substr('000000'||bad_lp,length(bad_lp)) lp_id "
                       + " from badania where bad_status='T' and bad_single='T' ";
            if (s.Length > 1)
                w = w + " and bad_id not in(" + s + ") ";

            w += " union select pro_id id,pro_symbol dsp,pro_nazwa nazwa,pro_typ typ,"+
                "substr('000000'||pro_lp,length(pro_lp)) lp_id "+
                "from profile where pro_status='T'  and pro_typ<>'GRUPA' ";
            if (t.Length > 1)
                w = w + " and pro_id not in (" + t + ") ";

            f.ShowList(db, "Wybór badania/profilu", w + " order by lp_id", false, 0, 0, 300, 300);
            f.ShowDialog();
        }

        /// <summary>
        /// Only the contractor column opens a picker; the chosen symbol and id go into that row.
        /// Validate then pushes the edit.
        /// </summary>
        private void zlGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (read_only) return;
            if (e.ColumnIndex == zlGridView.Columns["dsp_k"].Index)
            {
                ListaKontrahentow();
                if (db.dRow != null)
                {
                    zlGridView.Rows[e.RowIndex].Cells["dsp_k"].Value = db.dRow.Cells["dsp"].Value.ToString();
                    zlGridView.Rows[e.RowIndex].Cells["zl_k_id"].Value = db.dRow.Cells["id"].Value.ToString();
                }
            }
            Validate();
        }

        /// <summary>
        /// The grid losing focus gets a flat look and the new current_grid a raised 3D look, so the
        /// active grid stands out.
        /// </summary>
        private void LeaveGrid()
        {
            if (current_grid != null)
            {
                current_grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                current_grid.BorderStyle = BorderStyle.None;
            }
        }
        private void EnterGrid()
        {
            if (current_grid != null)
            {
                current_grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                current_grid.BorderStyle = BorderStyle.Fixed3D;
            }            
        }

        /// <summary>
        /// Makes the attribute grid current and rebinds the navigator to it. Add and delete are
        /// always hidden, because attribute rows come from the attribute list.
        /// </summary>
        private void askGridView_Enter(object sender, EventArgs e)
        {
            LeaveGrid();
            askBindingSource.DataSource = askDT;
            dbNavigator.BindingSource = askBindingSource;
            askGridView.DataSource = askBindingSource;
            current_grid = askGridView;
            current_DS = askDS;
            current_DT = askDT;
            bindingNavigatorAddNewItem.Visible = false;
            bindingNavigatorDeleteItem.Visible = false;

            EnterGrid();
        }

        /// <summary>
        /// Same for probki, except that the navigator buttons are hidden only on a writable form;
        /// on a read-only form their visibility is left unchanged.
        /// </summary>
        private void prbGridView_Enter(object sender, EventArgs e)
        {
            LeaveGrid();
            prbBindingSource.DataSource = prbDT;
            dbNavigator.BindingSource = prbBindingSource;
            prbGridView.DataSource = prbBindingSource;
            current_grid = prbGridView;
            current_DS = prbDS;
            current_DT = prbDT;
            if (!read_only)
            {
                bindingNavigatorAddNewItem.Visible = false;
                bindingNavigatorDeleteItem.Visible = false;
            }
            EnterGrid();

        }

        private void zlGridView_Enter(object sender, EventArgs e)
        {
            LeaveGrid();
            zlBindingSource.DataSource = zlDT;
            dbNavigator.BindingSource = zlBindingSource;
            zlGridView.DataSource = zlBindingSource;
            current_grid = zlGridView;
            current_DS = zlDS;
            current_DT = zlDT;
            if (!read_only)
            {
                bindingNavigatorAddNewItem.Visible = false;
                bindingNavigatorDeleteItem.Visible = false;
            }
            EnterGrid();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            Commit(true);
        }

        /// <summary>
        /// Creates the header record from the boxes and v_* fields when it has no id yet, then
        /// writes the new key into every probki and zlecone row so their commits link to it. Once
        /// v_sk_id is set, further calls do nothing.
        /// </summary>
        private void InsertSk()
        {
            if (v_sk_id.Length == 0)
            {
                v_sk_id = db.InsertSk(v_p_id, dataTextBox.Text, nrTextBox.Text, v_status, v_k_id, uwagiTextBox.Text);    
                foreach (DataRow dr in prbDT.Rows)
                {
                    dr["prb_sk_id"] = Convert.ToInt64(v_sk_id);
                }
                foreach (DataRow dr in zlDT.Rows)
                {
                    dr["zl_sk_id"] = Convert.ToInt64(v_sk_id);
                }
            }
        }

        /// <summary>
        /// Opens ZlForm on the record's orders. A new record is inserted first so ZlForm has a key;
        /// an existing record must pass CanContinue with refresh. Afterwards zlecone and probki are
        /// reloaded, so the grids show what is now stored.
        /// </summary>
        private void badButton_Click(object sender, EventArgs e)
        {
            if (read_only) return;
            if (ins_mode)
            {
                InsertSk();
            }
            else
            if (!CanContinue(true)) return;

            ZlForm fzl = new ZlForm();
            fzl.SetDb(db, v_sk_id, v_k_id, ins_mode);
            fzl.ShowDialog();
            zlLoadData();
            prbLoadData();
        }

        private void prbButton_Click(object sender, EventArgs e)
        {
            if (read_only) return;

            ListaMaterialow();
            if (db.dRow != null)
            {
                // Values follow the column order of the prbLoadData query: id 0, record id, sid
                // from the number box, status N, the current time, empty notes and profile,
                // material id and symbol, and the status text. The new row then becomes current at
                // column 2, prb_sid.
                object[] prb =  {0L,Convert.ToInt64(v_sk_id),nrTextBox.Text,"N",Commo.Now(),"","",
                                db.dRow.Cells["id"].Value.ToString(),db.dRow.Cells["dsp"].Value.ToString(),
                                    "Pobrana"};
                prbDT.Rows.Add(prb);
                prbGridView.Focus();
                prbGridView.CurrentCell = prbGridView.Rows[prbGridView.Rows.Count - 1].Cells[2];
            }
        }

        /// <summary>
        /// The navigator's add button routes to the same pickers as F8 and F9, depending on the
        /// focused grid.
        /// </summary>
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            if (read_only) return;
            if (current_grid == prbGridView) prbButton_Click(null, null);
            else
            if (current_grid == zlGridView) badButton_Click(null, null);
        }

        /// <summary>
        /// Pending edits are settled through CanContinue before printing, and nothing is printed
        /// without a record id.
        /// </summary>
        private void Print()
        {
            if (!CanContinue(false)) return;
            if (v_sk_id.Length > 0) db.PrintSk(v_sk_id, true, "");
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            Print();
        }

        /// <summary>
        /// Publishes the new record's id, or an empty string if it was abandoned, on db.Cur_sk_id
        /// for the caller.
        /// </summary>
        private void SkForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (ins_mode) db.Cur_sk_id = v_sk_id;
        }

        /// <summary>
        /// Drives a new registration on the first activation: patient pick, closing with no prompts
        /// if there is none; then contractor pick; then either ZlForm when no default profile was
        /// found, or an automatic order for v_pro_id followed by Pozycje, a save and a close.
        /// </summary>
        private void SkForm_Activated(object sender, EventArgs e)
        {
            if (ins_mode && first_activ)
            {
                // Cleared before any dialog opens, because closing a modal dialog activates this
                // form again and would otherwise restart the sequence.
                first_activ = false;
                patButton_Click(null, null);
                if (db.Cur_p_id.Length == 0)
                {
                    cancel_reg = true;
                    Close();
                    return;
                }

                kontrahentButton_Click(null, null);
                if (v_pro_id.Length == 0)
                    badButton_Click(null, null);

                if (v_pro_id.Length > 0)
                {
                            InsertSk();
                            List<string> com = new List<string>();
                            // The order row is inserted directly in the database with its own
                            // commit, not through zlDT; Pozycje is then called with the record id.
                            com.Add("insert into zlecone(zl_pro_id,zl_sk_id) values(" + v_pro_id + "," + v_sk_id + ")");
                            com.Add("commit");
                            db.ExecuteCommandList(com, true);
                            db.Pozycje(v_sk_id);
                            KeyCommit();
                            Close();
                }
            }

            // Existing records also clear the flag, so later activations do nothing.
            if (first_activ) first_activ = false;
        }

        /// <summary>
        /// Remembers the attribute id of the entered row for ListaPodpowiedzi; if the value can't
        /// be read, it is left empty.
        /// </summary>
        private void askGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                v_at_id = askGridView.Rows[e.RowIndex].Cells["at_id"].Value.ToString();
            }
            catch (Exception) { v_at_id = ""; }
        }
        /// <summary>
        /// Handling the event, even with an empty body, keeps DataGridView from showing its default
        /// error dialog for bad values in the attribute grid.
        /// </summary>
        private void askGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {}

        private void lekButton_Click(object sender, EventArgs e)
        {
            ListaLekarzy();    
        }

        /// <summary>
        /// Runs the sizing step at once instead of waiting for the timer.
        /// </summary>
        private void SkForm_Load(object sender, EventArgs e)
        {
            scaleTimer_Tick(null, null);
        }

        /// <summary>
        /// Sizes the form to the primary screen's working area with a 50-pixel margin on each side;
        /// for example, a 1920x1040 area gives a 1820x940 form at 50,50. When the konfig value
        /// PACJENT is T and an existing record has no patient (empty or 0), it offers to pick the
        /// patient and, if also missing, the contractor.
        /// </summary>
        private void scaleTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so the step runs once. Any exception turns it back on, so
            // the step is tried again on a later tick.
            scaleTimer.Enabled=false;
            try
            {
                this.Top = 50;
                this.Left = 50;
                this.Width = Screen.PrimaryScreen.WorkingArea.Width - 100;
                this.Height = Screen.PrimaryScreen.WorkingArea.Height - 100;
                string s = db.GetKonfig("PACJENT");
                if (s.Equals("T"))
                {
                    if (v_sk_id.Length > 0)
                    {
                        if (v_p_id.Length == 0 || v_p_id.Equals("0"))
                        {
                            if (MessageBox.Show("Uzupełnić brakującego pacjenta?", "Brak danych",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                if (v_p_id.Length == 0 || v_p_id.Equals("0")) patButton_Click(null, null);
                                if (v_k_id.Length == 0 || v_k_id.Equals("0")) kontrahentButton_Click(null, null);                            
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                scaleTimer.Enabled=true;
            }
        }

        /// <summary>
        /// Checks typed ask_val text against the row's at_typ through Commo.CheckField and cancels
        /// the edit when the check fails. Empty text, other columns and attributes without a type
        /// are not checked.
        /// </summary>
        private void askGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.FormattedValue == null) return;
            if (e.FormattedValue.ToString().Length == 0) return;
            string s = e.FormattedValue.ToString();
            string s2 = "";
            try
            {
                s2=askGridView.Columns[e.ColumnIndex].Name;
            }
            catch (Exception)
            {
                return;
            }

            if (s2.Equals("ask_val"))
            {
                string s3 = askGridView.Rows[e.RowIndex].Cells["at_typ"].Value.ToString();
                if (s3.Length>0)
                    if (!Commo.CheckField(s,s3)) e.Cancel = true;
            }
        }
    }
}
