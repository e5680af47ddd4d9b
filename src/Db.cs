/*
 * Keeps one SQLite connection, to lab.db or to an archive file, and turns queries and edited
 * DataSets into SQL on it. Reads open the connection through begin() and bind the shared pars
 * list, which AddParam fills and each query clears. Writes return at once in archive mode;
 * otherwise they run in a transaction ended by a literal commit, mostly through
 * ExecuteCommandList. Instrument results follow a fixed order: MaszNewSer opens a transaction and
 * a series on masz_cmd, MaszInsert adds results to it, and MaszEndSer commits, may print and
 * raises MaszEndSerEvent. Printing lays out positioned Labels through PrintHeader, PrintBreak and
 * _PrintSk and hands them to PCPrint.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SQLite;
using System.Linq;

using Printing;
using log4net;

namespace MelviRia {
 /// <summary>
 /// The constructor and both Connect methods assign the instance to Commo.curDb. Its fields carry
 /// the current selection and the open instrument series from one call to the next, so calls on one
 /// instance depend on each other's state.
 /// </summary>
 public class Db {
  public bool printing = false;

  /// <summary>
  /// Age used to pick reference ranges. PrintHeader sets it from the sk date and birth date through
  /// Commo.Wiek, or leaves it at 0 when that call throws. _PrintSk then passes it to NORMA in the
  /// results query.
  /// </summary>
  private double cur_wiek = 0;

  private bool _CancelRegSk = false;

  public bool CancelRegSk {
   get { return _CancelRegSk; }
   set { _CancelRegSk = value; }
  }

  /// <summary>
  /// These events are raised with empty EventArgs. Handlers read MaszCallBack and MaszCallBackIdx,
  /// which the Com* methods set just before raising.
  /// </summary>
  public event MaszEndSerEventHandler MaszEndSerEvent;
  public event MaszDataEventHandler MaszDataEvent;
  public event MaszOpenedEventHandler MaszOpenedEvent;
  public event MaszClosedEventHandler MaszClosedEvent;

  /// <summary>
  /// Each raiser checks for subscribers first, so raising with none attached does nothing instead
  /// of throwing a NullReferenceException.
  /// </summary>
  protected virtual void OnMaszEndSer(EventArgs e) {
   if(MaszEndSerEvent != null) MaszEndSerEvent(this, e);
  }
  protected virtual void OnMaszData(EventArgs e) {
   if(MaszDataEvent != null) MaszDataEvent(this, e);
  }
  protected virtual void OnMaszOpened(EventArgs e) {
   if(MaszOpenedEvent != null) MaszOpenedEvent(this, e);
  }
  protected virtual void OnMaszClosed(EventArgs e) {
   if(MaszClosedEvent != null) MaszClosedEvent(this, e);
  }

  private string _MaszCallBack = "";
  private string _MaszCallBackIdx = "";
  /// <summary>
  /// Holds the AUTO konfig value captured by MaszNewSer, forced to T for control series. While it
  /// is T, MaszInsert stores results with status T and MaszEndSer prints the sk.
  /// </summary>
  private string v_auto = "";

  public string MaszCallBackIdx {
   get { return _MaszCallBackIdx; }
   set { _MaszCallBackIdx = value; }
  }

  public string MaszCallBack {
   get { return _MaszCallBack; }
   set { _MaszCallBack = value; }
  }

  /// <summary>
  /// Paths of the temporary PNG files that _PrintSk writes for graph results, appended once per
  /// image.
  /// </summary>
  List<String> imgs = new List<string>();

  /// <summary>
  /// Stores the index and text before raising, because the event carries no data and handlers read
  /// both from these properties.
  /// </summary>
  public void ComOpened(string idx, string txt) {
   MaszCallBack = txt;
   MaszCallBackIdx = idx;

   OnMaszOpened(new EventArgs()); 
  }

  public void ComClosed(string idx, string txt) {
   MaszCallBack = txt;
   MaszCallBackIdx = idx;

   OnMaszClosed(new EventArgs()); 
  }

  /// <summary>
  /// Clears the index so a handler cannot read the one left behind by an earlier open or close.
  /// </summary>
  public void ComData(string txt) {
   MaszCallBack = txt;
   MaszCallBackIdx = "";

   OnMaszData(new EventArgs());
  }

  /// <summary>
  /// Tryb przeglądania archiwalnej bazy danych
  /// </summary>
  private bool arch_mode = false;

  /// <summary>
  /// Set at the start of every _PrintSk from the A5 konfig entry. While it is true, layout widths,
  /// font sizes (through a5s) and page-break limits shrink, the margin grows by 575 and the page
  /// prints landscape.
  /// </summary>
  private bool A5 = false;
  /// <summary>
  /// Recomputed by each _PrintSk from the MARGIN konfig entry, falling back to 100 when that value
  /// cannot be parsed, and passed to PCPrint.
  /// </summary>
  private int margin = 0;

  /// <summary>
  /// Returns the working directory as it was when this object was built.
  /// </summary>
  public string CurDir() { return cur_dir; }

  public bool Arch_mode {
   get { return arch_mode; }
   set { arch_mode = value; }
  }

  /// <summary>
  /// Captured once at construction. ExecuteCommandList makes it the working directory again before
  /// opening, so the relative file name in con_str points at the same folder for every write.
  /// </summary>
  private string cur_dir = Directory.GetCurrentDirectory();

  private string cur_type = "";
  private string cur_val = "";

  /// <summary>
  /// Scratch grid row and table that callers share through dRow and dTable; ClearList drops both.
  /// </summary>
  DataGridViewRow row = null;
  DataTable table = null;

  public string Cur_type { get { return cur_type; } set { cur_type = value; } }
  public string Cur_val { get { return cur_val; } set { cur_val = value; } }
  public DataGridViewRow dRow { get { return row; } set{row=value;}}

  public DataTable dTable { get { return table; } set { table = value; } }
  /// <summary>
  /// Czyszczenie 'roboczych' danych 
  /// </summary>
  public void ClearList() {
   row = null;
   table = null;
  }

  /// <summary>
  /// Current-selection ids kept for callers. Within this class only cur_p_id and cur_ser_id are
  /// used: PrintHeader overwrites cur_p_id from the sk row before SelectPatient reads it, and
  /// MaszNewSer sets cur_ser_id for MaszInsert and MaszEndSer.
  /// </summary>
  private string cur_pro_id = "";
  private string cur_mat_id = "";
  private string cur_p_id = "";
  private string cur_sk_id = "";
  private string cur_ser_id = "";
  private string cur_prb_id = "";
  private string cur_at_id = "";
  private string cur_k_id = "";
  private string cur_uni_id = "";
  private string cur_wyn_id = "";

  public string Cur_pro_id {
   get{
    return cur_pro_id;
   } 
   set { cur_pro_id = value; }
  }
  public string Cur_mat_id {
   get{
    return cur_mat_id;
   } 
   set { cur_mat_id = value; }
  }
  public string Cur_p_id {
   get{
    return cur_p_id;
   } 
   set { cur_p_id = value; }
  }
  public string Cur_sk_id {
   get{
    return cur_sk_id;
   } 
   set { cur_sk_id = value; }
  }
  public string Cur_ser_id {
   get{
    return cur_ser_id;
   } 
   set { cur_ser_id = value; }
  }
  public string Cur_prb_id {
   get{
    return cur_prb_id;
   } 
   set { cur_prb_id = value; }
  }
  public string Cur_at_id {
   get{
    return cur_at_id;
   } 
   set { cur_at_id = value; }
  }
  public string Cur_k_id {
   get{
    return cur_k_id;
   } 
   set { cur_k_id = value; }
  }
  public string Cur_uni_id {
   get{
    return cur_uni_id;
   } 
   set { cur_uni_id = value; }
  }
  public string Cur_wyn_id {
   get{
    return cur_wyn_id;
   } 
   set { cur_wyn_id = value; }
  }


  /// <summary>
  /// Fizyczne zamknięcie bazy danych
  /// </summary>
  public void ConClose() { 
   // The nested checks make the call a no-op when con is null or already closed, so the Connect
   // methods can call it unconditionally.
   if (con!=null)
    if (con.State != System.Data.ConnectionState.Closed)
     con.Close();
  }
  /// <summary>
  /// Przerzut do bazy archiwalnej
  /// </summary>
  /// <param name="plik">Nazwa pliku bazy archiwalnej</param>
  public void ConnectArchBase(string plik) {
   // Closes the old connection before the reference is replaced. Setting arch_mode makes every
   // write method below return without touching the archive file.
   ConClose();
   con = new SQLiteConnection("Data Source=" + plik);
   arch_mode = true;
   Commo.curDb = this;
   Commo.LogDbg("Podłączono archiwalną bazę " + plik);
  }
  /// <summary>
  /// Przerzut do bazy bieżącej.
  /// </summary>
  public void ConnectCurrentBase() {
   ConClose();
   // Rebuilds the connection from con_str, so after an archive session the working file is lab.db
   // again and writes are allowed.
   con = new SQLiteConnection(con_str);
   arch_mode = false;
   Commo.curDb = this;
   Commo.LogDbg("Podłączono bieżącą bazę ");
  }
  /// <summary>
  /// Plik bazy danych
  /// </summary>
  public string dbfile() { return "lab.db"; }

  /// <summary>
  /// Relative path, resolved against the working directory at the moment the connection opens.
  /// </summary>
  private string con_str = "Data Source=lab.db";

  /// <summary>
  /// Main connection. Write paths close and reopen it before each transaction, reads open it only
  /// when it is closed, and the Connect methods replace it.
  /// </summary>
  private SQLiteConnection con;
  /// <summary>
  /// MaszNewSer sets masz_con to con itself. masz_cmd is the one command that MaszNewSer,
  /// MaszInsert and MaszEndSer share, so every row of an instrument series lands in the transaction
  /// MaszNewSer started.
  /// </summary>
  private SQLiteConnection masz_con;
  private SQLiteCommand masz_cmd;

  /// <summary>
  /// Shared parameter list: AddParam appends to it, and SelectString, SelectStrings and LoadData
  /// bind its contents and then clear it. Callers call ClrParams first so leftovers from an aborted
  /// query are not bound. The order of additions decides which ? placeholder each value fills.
  /// </summary>
  List<SQLiteParameter> pars = new List<SQLiteParameter>();

  /// <summary>
  /// konstruktr uruchamiający połączenie
  /// </summary>
  public Db() { 
   // Only creates the connection object; begin() or a write method opens it on first use.
   con = new SQLiteConnection(con_str);
   Commo.curDb = this;
  }

  /// <summary>
  /// Czyszczenie listy parametrów zapytania
  /// </summary>
  public void ClrParams() { pars.Clear();}
  /// <summary>
  /// An empty string becomes DBNull, so blank fields are stored as NULL, the same rule IfIsNull
  /// applies to literal SQL. val must not be null, because its Length is read.
  /// </summary>
  public void AddParam(string nam, string val) {
   SQLiteParameter p = new SQLiteParameter(nam);
   if (val.Length == 0) p.Value = DBNull.Value; else p.Value = val;
   pars.Add(p);
  }
  /// <summary>
  /// Adds an unnamed parameter for ? placeholders, matched by position. For example, GetDomPar adds
  /// v_dom and then v_par for its first and second ?.
  /// </summary>
  public void AddParam(string val) {
   SQLiteParameter p = new SQLiteParameter();
   if (val.Length == 0) p.Value = DBNull.Value; else p.Value = val;
   pars.Add(p);
  }
  /// <summary>
  /// Ends a transaction that a previous write left open by running commit. With no transaction
  /// active, SQLite rejects the commit and the error is ignored, so the warning is logged only when
  /// something was actually committed.
  /// </summary>
  private void zapomniane() {
   if (con.State != System.Data.ConnectionState.Closed)
    try {
     SQLiteCommand sql_cmd = con.CreateCommand();
     sql_cmd.CommandText = "commit";
     sql_cmd.ExecuteNonQuery();
     Commo.LogWarn("Zamknięto niezakończoną transakcję");
    }catch(Exception){
    }
  }
  /// <summary>
  /// Opens the connection when it is closed but starts no transaction. Reads therefore run in
  /// autocommit mode, or inside whatever transaction a write left open.
  /// </summary>
  private void begin() {
   if (con.State == System.Data.ConnectionState.Closed) con.Open();
  }
  /// <summary>
  /// Commits leftovers, then closes and reopens so every write starts on a freshly opened
  /// connection. The transaction object is discarded: callers end the transaction by executing the
  /// text commit (or rollback) on a command.
  /// </summary>
  private void BeginTransaction() {
   zapomniane();
   if (con.State != System.Data.ConnectionState.Closed)
    con.Close();
   con.Open();
   con.BeginTransaction();
   Commo.LogDbg("Rozpoczęto transakcję");
  }
  /// <summary>
  /// Moves every parameter in pars onto the adapter's select command, fills the whole result and
  /// clears pars. Callers read Tables[0].
  /// </summary>
  public DataSet LoadData(string CommandText) {
   begin();
   SQLiteDataAdapter dAdapter = new SQLiteDataAdapter(
    CommandText, con);
   foreach (SQLiteParameter p in pars) dAdapter.SelectCommand.Parameters.Add(p);
   DataSet ds = new DataSet();
   dAdapter.Fill(ds);
   ClrParams();
   return ds;
  }

  /// <summary>
  /// Binds the given list instead of pars, but still clears pars afterwards.
  /// </summary>
  public DataSet LoadData(string CommandText, List<SQLiteParameter> _pars) {
   begin();
   SQLiteDataAdapter dAdapter = new SQLiteDataAdapter(CommandText, con);
   foreach (SQLiteParameter p in _pars) {
    dAdapter.SelectCommand.Parameters.Add(p);
   }
   DataSet ds = new DataSet();
   dAdapter.Fill(ds);
   ClrParams();
   return ds;
  }
  /// <summary>
  /// Pobranie statusu skierowania
  /// </summary>
  /// <param name="v_sk_id">Identyfikator skierowania</param>
  /// <returns>Wartość</returns>
  public string SkStatus(string v_sk_id) {
   ClrParams();
   AddParam("@v_sk_id", v_sk_id);
   return SelectString("select sk_status from skierowania where sk_id= @v_sk_id ");
  }
  /// <summary>
  /// Two ? placeholders bound in order: the domain value, then the parameter value. Returns cfg_p1
  /// of the match, or an empty string.
  /// </summary>
  public string GetDomPar(string v_dom, string v_par) {
   ClrParams();
   AddParam(v_dom);
   AddParam(v_par);
   return SelectString("select cfg_p1 from dziedziny,parametry " +
    " where cfg_dom_id=dom_id " +
    " and dom_val=? and cfg_val=? ");
  }

  /// <summary>
  /// True only when the sk is not in status T or A and every position flagged ps_single='T' has at
  /// least one result with wyn_status T. The match is on profile when ps_pro_id is set, otherwise
  /// on test. The first uncovered position returns false, and an sk with no such positions returns
  /// true. Always false in archive mode or for an empty id.
  /// </summary>
  public bool Ask2EndSk(string v_sk_id) {
   bool ok = false;
   if (v_sk_id.Length == 0) return ok;
   if (arch_mode) return ok;

   string sts = SkStatus(v_sk_id);
   if (sts.Equals("T") || sts.Equals("A")) return false;

   ClrParams();
   AddParam("@v_sk_id", v_sk_id);
   string cmd = "select ps_bad_id,ps_pro_id from v_pozycje " +
    " where ps_sk_id= @v_sk_id " +
    " and ps_single='T' ";
   DataSet DS = LoadData(cmd);

   string bad_id, pro_id;
   foreach (DataRow row in DS.Tables[0].Rows) {
    bad_id = "";pro_id = "";
    // Indexing a missing column throws and a NULL cell gives an empty string; either way the id
    // stays empty, and a position with neither id is skipped.
    try { bad_id = row["ps_bad_id"].ToString(); } catch(Exception) { bad_id = ""; }
    try { pro_id = row["ps_pro_id"].ToString(); } catch(Exception) { pro_id = ""; }

    if (pro_id.Length > 0) {
     ClrParams();
     AddParam("@v_sk_id", v_sk_id);
     AddParam("@pro_id", pro_id);

     // SelectString returns an empty string when no row matches, which here means no approved
     // result covers this profile.
     if (SelectString("select 1 from v_wyniki where prb_sk_id= @v_sk_id " +
     " and wyn_status='T' and pro_id = @pro_id ").Length == 0) return ok;
    } else if (bad_id.Length > 0) {
     ClrParams();
     AddParam("@v_sk_id", v_sk_id);
     AddParam("@bad_id", bad_id);

     if (SelectString("select 1 from v_wyniki where prb_sk_id= @v_sk_id " +
     " and wyn_status='T' and wyn_bad_id = @bad_id ").Length == 0) return ok;
    }
   }
   return true;
  }

  /// <summary>
  /// Stricter on status than Ask2EndSk, since it also refuses P, but it needs only one approved
  /// result anywhere in the sk.
  /// </summary>
  public bool Ask2PartSk(string v_sk_id) {
   bool ok = false;
   if (v_sk_id.Length == 0) return ok;
   if (arch_mode) return ok;

   string sts = SkStatus(v_sk_id);
   if (sts.Equals("T") || sts.Equals("A") || sts.Equals("P")) return false;

   ClrParams();
   AddParam("@v_sk_id", v_sk_id);

   if (SelectString("select 1 from v_wyniki where prb_sk_id= @v_sk_id " +
    " and wyn_status='T' ").Length == 0) return false;
   return true;
  }
  public void EndSk(string v_sk_id) {
   SetSkSts(v_sk_id, "T");
  }
  public void PartialSk(string v_sk_id) {
   SetSkSts(v_sk_id, "P");
  }

  /// <summary>
  /// Values go into the SQL as quoted literals via IfIsNull. The trailing commit entry ends the
  /// transaction that ExecuteCommandList opens. Does nothing for an empty id or in archive mode.
  /// </summary>
  public void SetSkSts(string v_sk_id, string sts) {
   if (v_sk_id.Length == 0) return;
   if (arch_mode) return;

   List<string> cmds = new List<string>();
   cmds.Add("update skierowania set sk_status=" + IfIsNull(sts) + " where sk_id=" + IfIsNull(v_sk_id));
   cmds.Add("commit");
   ExecuteCommandList(cmds, true);
  }
  public void KasujSk(string v_sk_id) {
   if (v_sk_id.Length == 0) return;
   if (arch_mode) return;

   BeginTransaction();

   Commo.LogDbg("Kasowanie skierowania " + v_sk_id);

   SQLiteCommand sql_cmd = con.CreateCommand();
   SQLiteParameter parSk = new SQLiteParameter("@v_sk_id"); parSk.Value = v_sk_id; sql_cmd.Parameters.Add(parSk);
   sql_cmd.CommandText = "Delete from probki where prb_sk_id= @v_sk_id ";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from zlecone where zl_sk_id= @v_sk_id ";
   sql_cmd.ExecuteNonQuery();

   sql_cmd.CommandText = "Delete from pozycje where ps_sk_id= @v_sk_id ";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from osoby_sk where psk_sk_id= @v_sk_id ";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from skierowania_at where ask_sk_id= @v_sk_id ";
   sql_cmd.ExecuteNonQuery();

   sql_cmd.CommandText = "Delete from skierowania where sk_id= @v_sk_id ";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from kontrolki_skierowania where qcsk_sk_id= @v_sk_id ";
   sql_cmd.ExecuteNonQuery();

   // Ends the transaction that BeginTransaction opened.
   sql_cmd.CommandText = "commit";
   sql_cmd.ExecuteNonQuery();
  }
  /// <summary>
  /// Empties the listed tables in the order shown and, when pat is set, prunes osoby. It then
  /// records plik, opis and tim in archiwum, all in one transaction ended by commit.
  /// </summary>
  public void Kasowanie(bool pat, string plik, string opis, string tim) {
   if (arch_mode) return;

   BeginTransaction();

   Commo.LogDbg("Czyszczenie bazy danych ");

   SQLiteCommand sql_cmd = con.CreateCommand();
   sql_cmd.CommandText = "Delete from wyniki_normy";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from wyniki";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from zlecone";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from serie";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from pozycje";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from probki";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from osoby_sk";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from skierowania_at";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from kontrolki_skierowania";
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "Delete from skierowania";
   sql_cmd.ExecuteNonQuery();

   if (pat) {
    // A person survives only with at least one osoby_at row whose value is neither NULL nor N,
    // whatever the attribute; all other persons are deleted.
    sql_cmd.CommandText = "Delete from osoby where p_id not in (select pat_p_id from osoby_at where pat_val is not null and pat_val<>'N' ) ";
    sql_cmd.ExecuteNonQuery();
   }

   sql_cmd.CommandText = "insert into archiwum(arch_plik,arch_opis,arch_time)values(" +
    IfIsNull(plik) + "," +
    IfIsNull(opis) + "," +
    IfIsNull(tim) + ")";
   sql_cmd.ExecuteNonQuery();

   sql_cmd.CommandText = "commit";
   sql_cmd.ExecuteNonQuery();
  }

  /// <summary>
  /// Uruchomienie instrukcji SQL 
  /// </summary>
  /// <param name="CommandText">Polecenie SQL</param>
  public void NonQuery(string CommandText) {
   // Runs one arbitrary statement in its own transaction and commits it; does nothing in archive
   // mode.
   if (arch_mode) return;

   BeginTransaction();
   Commo.LogDbg("NonQuery: " + CommandText);
   SQLiteCommand sql_cmd = con.CreateCommand();
   sql_cmd.CommandText = CommandText;
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "commit";
   sql_cmd.ExecuteNonQuery();
  }

  /// <summary>
  /// Joins with commas and no leading comma: Ad("", "a") gives a, and Ad("a", "b") gives a,b.
  /// </summary>
  private string Ad(string src, string v) {
   string res = "";
   if (src.Length == 0) res = v; else res = src + "," + v;
   return res;
  }

  /// <summary>
  /// Lists column names from index 1, skipping column 0 (which the commit methods use only as the
  /// key in where clauses) and columns starting with dsp. ColValues and ColSet skip the same
  /// columns, so names and values line up: columns p_id, p_nazwisko, dsp_lekarz give p_nazwisko.
  /// </summary>
  public string ColNames(DataTable t) {
   string res = "";
   for (int f = 1; f < t.Columns.Count; f++) {
    string col = t.Columns[f].ColumnName;
    if (!col.StartsWith("dsp")) res = Ad(res, col);
   }
   return res;
  }

  /// <summary>
  /// With wz set, only columns starting with wz are taken. With an empty wz, every column from
  /// index 1 is taken, dsp ones included.
  /// </summary>
  public string ColNames(DataTable t, string wz) {
   string res = "";
   for (int f = 1; f < t.Columns.Count; f++) {
    string col = t.Columns[f].ColumnName;
    if (col.StartsWith(wz) || wz.Length==0) res = Ad(res, col);
   }
   return res;
  }

  /// <summary>
  /// Turns a value into an SQL literal. Null or empty gives null; anything else is wrapped in
  /// single quotes with inner quotes doubled, so a'b becomes 'a''b'. Numbers are quoted too: 5
  /// becomes '5'.
  /// </summary>
  public string IfIsNull(string val) {
   string src = val;
   if (val == null) src = "null";
   else if (val.Length == 0) src = "null";
   else src = "'" + src.Replace("'", "''") + "'";
   return src;
  }

  /// <summary>
  /// A NULL cell converts to an empty string and so becomes null in the SQL.
  /// </summary>
  public string ColValues(DataRow r) {
   string res = "";
   for (int f = 1; f < r.Table.Columns.Count; f++) {
    string col = r.Table.Columns[f].ColumnName;
    if (!col.StartsWith("dsp")) {
     res = Ad(res, IfIsNull(r[f].ToString()));
    }
   }
   return res;
  }
  public string ColValues(DataRow r, string wz) {
   string res = "";
   for (int f = 1; f < r.Table.Columns.Count; f++) {
    string col = r.Table.Columns[f].ColumnName;
    if (col.StartsWith(wz) || wz.Length==0) {
     res = Ad(res, IfIsNull(r[f].ToString()));
    }
   }
   return res;
  }
  /// <summary>
  /// Builds name=literal pairs for an update, with the same column rules as ColNames(DataTable):
  /// p_nazwisko holding a'b gives p_nazwisko='a''b'.
  /// </summary>
  public string ColSet(DataRow r) {
   DataTable t = r.Table;
   string res = "";
   for (int f = 1; f < t.Columns.Count; f++) {
    string col = r.Table.Columns[f].ColumnName;
    if (!col.StartsWith("dsp")) res = Ad(res, t.Columns[f].ColumnName + "=" + IfIsNull(r[f].ToString()));
   }
   return res;
  }
  public string ColSet(DataRow r, string wz) {
   DataTable t = r.Table;
   string res = "";
   for (int f = 1; f < t.Columns.Count; f++) {
    string col = r.Table.Columns[f].ColumnName;
    if (col.StartsWith(wz) || wz.Length == 0) res = Ad(res, t.Columns[f].ColumnName + "=" + IfIsNull(r[f].ToString()));
   }
   return res;
  }
  /// <summary>
  /// Overwrites every column from index 1 whose name ends with time with Commo.Now(). Inserts and
  /// updates therefore both carry a fresh stamp before the row is turned into SQL.
  /// </summary>
  private void SetTimestamp(DataRow r) {
   DataTable t = r.Table;
   for (int f = 1; f < t.Columns.Count; f++) {
    string col = t.Columns[f].ColumnName;
    if (col.EndsWith("time")) r[f] = Commo.Now();
   }
  }

  /// <summary>
  /// Returns active machines whose CONTYPE attribute is COM or IP, each paired with its protocol
  /// symbol.
  /// </summary>
  public System.Collections.Generic.List<DevPair> Devices() {
   System.Collections.Generic.List<DevPair> res = new System.Collections.Generic.List<DevPair>();
   begin();
   SQLiteCommand sql_cmd = con.CreateCommand();
   sql_cmd.CommandText = "select masz_id,prot_symbol " +
    " from maszyny,protokoly,protokoly_at,atrybuty " +
    " where masz_status='T' and masz_prot_id=prot_id " +
    " and dev_masz_id=masz_id " +
    " and dev_at_id=at_id and dev_val in ('COM','IP') and at_symbol='CONTYPE' ";
   SQLiteDataReader sqlite_datareader = sql_cmd.ExecuteReader();
   string id;
   while (sqlite_datareader.Read()) {
    id = "";
    // The id may be stored as text or as an integer; when GetString throws, the integer reader is
    // the fallback.
    try { id = sqlite_datareader.GetString(0); } catch(Exception) { id = sqlite_datareader.GetInt32(0).ToString(); }
    string s = sqlite_datareader.GetString(1);
    res.Add(new DevPair(id, s));
   }
   sqlite_datareader.Close();
   return res;
  }


  /// <summary>
  /// Pobranie wartosci pojedynczego pola z bazy danych
  /// </summary>
  /// <param name="cmd">Polecenie SQL z dwoma polami</param>
  /// <param name="id">pierwsze pole jako wartość id</param>
  /// <param name="dsp">Drugie pole jako wartość wyświetlana</param>
  /// <returns>true jeżeli znaleziono rekord</returns>
  public bool SelectString(string cmd, ref string id, ref string dsp) {
   bool ok = false;
   begin();
   SQLiteCommand sql_cmd = con.CreateCommand();
   sql_cmd.CommandText = cmd;
   SQLiteDataReader sqlite_datareader = sql_cmd.ExecuteReader();
   if (sqlite_datareader.Read()) {
    try { id = sqlite_datareader.GetString(0); }catch(Exception){ id = sqlite_datareader.GetInt32(0).ToString(); }
    dsp = sqlite_datareader.GetString(1);
    ok = true;
   }
   sqlite_datareader.Close();
   return ok;
  }

  /// <summary>
  /// Proposes the next sk number for today. It returns 1 when no numbered sk dated today has a
  /// status outside A, Q and QA; otherwise it returns the largest such number plus 1. With today's
  /// numbers 3 and 7, the count is 2 and the result is 8. A query that throws is logged, and res
  /// keeps 1 unless the second query succeeded.
  /// </summary>
  public string NewNr() {
   string res = "1";
   string cmd;
   try {
    // The day window is a string range from Commo.Today() to Commo.MaxToday(), compared against
    // sk_data as stored.
    cmd = "select count(*) from skierowania where sk_status not in('A','Q','QA') and sk_nr is not null " +
     " and sk_data between '" + Commo.Today() + "' and '" + Commo.MaxToday() + "' ";
    string id = SelectString(cmd);
    if (id.Equals("0")) return res;
   } catch(Exception e) {
    Commo.LogErr(e.Message);
   }

   try {
    cmd = "select max(sk_nr)+1 from skierowania where sk_status not in('A','Q','QA') and sk_nr is not null " +
     " and sk_data between '" + Commo.Today() + "' and '" + Commo.MaxToday() + "' ";
    res = SelectString(cmd);
   } catch(Exception e) {
    Commo.LogErr(e.Message);
   }
   return res;
  }
  /// <summary>
  /// Pobranie wartosci pojedynczego pola z bazy danych
  /// </summary>
  /// <param name="cmd">Polecenie SQL</param>
  /// <returns>Wartość</returns>
  public string SelectString(string cmd) {
   begin();
   SQLiteCommand sql_cmd = con.CreateCommand();
   sql_cmd.CommandText = cmd;
   return SelectString(cmd, ref sql_cmd);
  }
  /// <summary>
  /// Pobranie wartosci pojedynczego pola z bazy danych bez tworzenia połączenia - korzystaj w pętlach
  /// </summary>
  /// <param name="cmd">Polecenie SQL</param>
  /// <param name="sql_cmd">Wskaźnik tworzony za pomocą 'begin()'</param>
  /// <returns>Wartość</returns>
  public string SelectString(string cmd, ref SQLiteCommand sql_cmd) {
   string vl="";
   sql_cmd.CommandText = cmd;
   // Cleared first because the same command is reused in loops and across calls; otherwise
   // parameters from the previous statement would stay bound.
   sql_cmd.Parameters.Clear();
   foreach (SQLiteParameter p in pars) sql_cmd.Parameters.Add(p);
   SQLiteDataReader sqlite_datareader = sql_cmd.ExecuteReader();
   if (sqlite_datareader.Read()) {
    try {
     vl = sqlite_datareader.GetString(0);
    }catch(Exception) {
     try { vl = sqlite_datareader.GetInt64(0).ToString(); }catch(Exception) { vl = sqlite_datareader.GetValue(0).ToString(); 
     }
    }
   }
   sqlite_datareader.Close();
   ClrParams();
   return vl;
  }

  /// <summary>
  /// Pobranie wartości pól z kolejnych wierszy wyniku zapytania
  /// </summary>
  /// <param name="cmd">Polecenie SQL</param>
  /// <param name="maxrows">Maksymalna liczba wierszy</param>
  /// <returns>Wartości kolejnych pól</returns>
  public List<string> SelectStrings(string cmd, int maxrows) {
   List<string> res=new List<string>();
   begin();
   SQLiteCommand sql_cmd = con.CreateCommand();
   sql_cmd.CommandText = cmd;
   foreach (SQLiteParameter p in pars) sql_cmd.Parameters.Add(p);

   SQLiteDataReader sqlite_datareader = sql_cmd.ExecuteReader();
   int x = 0;
   int c;
   string v;
   while (sqlite_datareader.Read()&&x<maxrows) {
    for (c = 0; c < sqlite_datareader.FieldCount; c++) {
     v = "";
     try {
      v = sqlite_datareader.GetString(c);
     }catch(Exception) {
      try { v = sqlite_datareader.GetInt32(c).ToString(); }catch(Exception) { v = ""; }
     }
     res.Add(v);
    }
    x++;
   }
   sqlite_datareader.Close();
   ClrParams();
   return res;
  }

  /// <summary>
  /// Pobranie danych bieżącego pacjenta
  /// </summary>
  /// <returns>true jeżeli znaleziono pacjenta</returns>
  public bool SelectPatient(ref string nazwisko, ref string imie, ref string pid, ref string ur, ref string plec) {
   bool check = false;
   if (cur_p_id.Length == 0) return check;
   begin();
   SQLiteCommand sql_cmd = con.CreateCommand();
   sql_cmd.CommandText = "select p_nazwisko,p_imie,p_pid,p_ur,p_plec from osoby where p_id= @cur_p_id ";
   SQLiteParameter parId = new SQLiteParameter("@cur_p_id"); parId.Value = cur_p_id; sql_cmd.Parameters.Add(parId);

   SQLiteDataReader sqlite_datareader = sql_cmd.ExecuteReader();
   if (sqlite_datareader.Read()) {
    check = true;
    try { nazwisko = sqlite_datareader.GetString(0); } catch(Exception) { nazwisko = ""; }
    try { imie = sqlite_datareader.GetString(1); } catch(Exception) { imie = ""; }
    try { pid = sqlite_datareader.GetString(2); } catch(Exception) { pid = ""; }
    try { ur = sqlite_datareader.GetString(3); } catch(Exception) { ur = ""; }
    try { plec = sqlite_datareader.GetString(4); } catch(Exception) { plec = ""; }
   }
   sqlite_datareader.Close();
   return check;
  }

  /// <summary>
  /// Pobranie ostatniej wartości sekwencji tabeli
  /// </summary>
  /// <param name="name">Nazwa tabeli</param>
  /// <returns>Wartość</returns>
  public string LastSequence(string name) {
   begin();
   SQLiteCommand sql_cmd = con.CreateCommand();
   return LastSequence(name, ref sql_cmd);
  }
  /// <summary>
  /// Pobranie ostatniej wartości sekwencji tabeli bez tworzenia połączenia - korzystaj w pętlach
  /// </summary>
  /// <param name="name">Nazwa tabeli</param>
  /// <param name="sql_cmd">Wskaźnik tworzony za pomocą 'begin()'</param>
  /// <returns>Wartość</returns>
  public string LastSequence(string name, ref SQLiteCommand sql_cmd) {
   string vl="";
   sql_cmd.CommandText = "select seq from sqlite_sequence where name= @nam ";
   SQLiteParameter parNam = new SQLiteParameter("@nam"); parNam.Value = name; sql_cmd.Parameters.Add(parNam);

   SQLiteDataReader sqlite_datareader = sql_cmd.ExecuteReader();
   if (sqlite_datareader.Read()) {
    try{
     vl=sqlite_datareader.GetString(0);
    }catch(Exception) {
     vl=sqlite_datareader.GetInt32(0).ToString();
    }
   }
   sqlite_datareader.Close();
   return vl;
  }

  /// <summary>
  /// Returns the konfig value for the symbol, or an empty string when the key is missing or the
  /// value is empty.
  /// </summary>
  public string GetKonfig(string v_symbol) {
   ClrParams();
   AddParam("@v_symbol", v_symbol);
   string vl = SelectString("select ko_wartosc from konfig where ko_symbol= @v_symbol ");
   if (vl == null) return "";
   else if (vl.Length == 0) return "";
   return vl;
  }
  /// <summary>
  /// Reads a per-machine attribute through protokoly_at, matched by attribute symbol; returns def
  /// when nothing is stored or the value is empty.
  /// </summary>
  public string GetParameter(string v_masz_id, string v_at_symbol, string def) {
   ClrParams();
   AddParam("@v_masz_id", v_masz_id);
   AddParam("@v_at_symbol", v_at_symbol);
   string vl = SelectString("select dev_val from protokoly_at,atrybuty where dev_at_id=at_id " +
    " and dev_masz_id= @v_masz_id " +
    " and at_symbol= @v_at_symbol ");
   if (vl == null) return def;
   else if (vl.Length == 0) return def;
   return vl;
  }
  /// <summary>
  /// Maps the machine's own code am_val to a test through the machine's protocol, then returns that
  /// test's unit, or def when nothing matches.
  /// </summary>
  public string GetUnit(string v_masz_id, string v_am_val, string def) {
   ClrParams();
   AddParam("@v_masz_id", v_masz_id);
   AddParam("@v_am_val", v_am_val);
   string vl = SelectString("select uni_jednostka " +
    " from maszyny, badania_protokoly, badania_jednostki " +
    " where masz_id= @v_masz_id " +
    " and am_val = @v_am_val " +
    " and masz_prot_id=am_prot_id " +
    " and am_bad_id=uni_bad_id ");
   if (vl == null) return def;
   else if (vl.Length == 0) return def;
   return vl;
  }
  /// <summary>
  /// Reverse of the mapping in GetUnit: returns the machine code am_val for a test id, or an empty
  /// string.
  /// </summary>
  public string GetAm(string v_masz_id, string v_bad_id) {
   ClrParams();
   AddParam("@v_masz_id", v_masz_id);
   AddParam("@v_bad_id", v_bad_id);
   string vl = SelectString("select am_val " +
    " from maszyny, badania_protokoly " +
    " where masz_id= @v_masz_id " +
    " and masz_prot_id=am_prot_id " +
    " and am_bad_id=@v_bad_id ");
   if (vl == null) return "";
   return vl;
  }
  /// <summary>
  /// Passes the default down as text, so a missing value converts back to def. A stored value that
  /// is not an integer makes Convert throw and also yields def: stored 12 gives 12, stored abc
  /// gives def.
  /// </summary>
  public int GetParameter(string v_masz_id, string v_at_symbol, int def) {
   int res = def;
   try {
    string o = GetParameter(v_masz_id, v_at_symbol, def.ToString());
    res = Convert.ToInt32(o);
   }catch(Exception) { }
   return res;
  }        
  /// <summary>
  /// Bez ustawień każda wartość jest przyjmowana.
  /// </summary>
  public bool SimpleValidation(ref string data) { return true; }
  /// <summary>
  /// Tworzenie nowego skierowania
  /// </summary>
  /// <returns>Idnetyfikator skierowania</returns>
  public string InsertSk(string p_id, string data, string nr, string status, string k_id, string uwagi) {
   string new_id = "";
   if (arch_mode) return new_id;

   BeginTransaction();
   SQLiteCommand sql_cmd = con.CreateCommand();
   sql_cmd.CommandText = "insert into skierowania(sk_data,sk_status,sk_time,sk_p_id,sk_k_id,sk_nr,sk_uwagi)values(" +
    IfIsNull(data) + "," + IfIsNull(status) + "," + IfIsNull(Commo.Now()) + "," + IfIsNull(p_id) + "," +
    IfIsNull(k_id) + "," + IfIsNull(nr) + "," + IfIsNull(uwagi) + ")";
   Commo.LogDbg("InsertSk: " + sql_cmd.CommandText);
   sql_cmd.ExecuteNonQuery();
   sql_cmd.CommandText = "commit";
   sql_cmd.ExecuteNonQuery();
   new_id = LastSequence("skierowania", ref sql_cmd);
   return new_id;
  }

  /// <summary>
  /// Kalkulacja pozycji dla podanego skierowania.Sprowadza pozycje do właściwego stanu.
  /// Wykonać na zmianę 'ps' lub 'zl'
  /// </summary>
  /// <param name="sk_id"></param>
  public void Pozycje(string sk_id) {
   if (arch_mode) return;
   BeginTransaction();
   Commo.LogDbg("db.Pozycje ");
   string pro_id = "0";
   string bad_id = "0";
   string psp_id = "0";
   string psb_id = "0";

   SQLiteCommand sql_cmd = con.CreateCommand();
   SQLiteParameter parSk = new SQLiteParameter("@sk_id"); parSk.Value = sk_id; sql_cmd.Parameters.Add(parSk);
   // Profiles to track: the sub-profiles of every ordered profile, plus ordered profiles of type
   // BADANIE themselves. union also drops duplicates. If zlecone orders profile 5 of that type,
   // pro_id becomes 0,5.
   sql_cmd.CommandText = "select pp_sub_pro_id pro_id from profile_profile,zlecone " +
    " where zl_pro_id=pp_main_pro_id and zl_sk_id= @sk_id " +
    " union select pro_id from profile,zlecone where zl_pro_id=pro_id and pro_typ='BADANIE' and zl_sk_id= @sk_id ";

   SQLiteDataReader sqlite_datareader = sql_cmd.ExecuteReader();
   string id;
   while (sqlite_datareader.Read()) {
    id = "";
    try { id = sqlite_datareader.GetString(0); } catch(Exception) { id = sqlite_datareader.GetInt32(0).ToString(); }
    pro_id = pro_id + "," + id;
   }
   sqlite_datareader.Close();
   sql_cmd.CommandText = "select ps_pro_id from pozycje where ps_pro_id is not null and ps_sk_id= @sk_id ";
   sqlite_datareader = sql_cmd.ExecuteReader();
   while (sqlite_datareader.Read()) {
    id = "";
    try { id = sqlite_datareader.GetString(0); } catch(Exception) { id = sqlite_datareader.GetInt32(0).ToString(); }
    psp_id = psp_id + "," + id;
   }
   sqlite_datareader.Close();

   sql_cmd.CommandText = "select ps_bad_id from pozycje where ps_bad_id is not null and ps_sk_id= @sk_id ";
   sqlite_datareader = sql_cmd.ExecuteReader();
   while (sqlite_datareader.Read()) {
    id = "";
    try { id = sqlite_datareader.GetString(0); } catch(Exception) { id = sqlite_datareader.GetInt32(0).ToString(); }
    psb_id = psb_id + "," + id;
   }
   sqlite_datareader.Close();

   // Tests to track: tests ordered directly plus the tests of every profile in pro_id. With test 9
   // ordered and profile 5 holding tests 11 and 12, bad_id becomes 0,9,11,12.
   sql_cmd.CommandText = "select bad_id from badania,zlecone " +
    " where zl_bad_id=bad_id and zl_sk_id= @sk_id union " +
    "select bp_bad_id bad_id from badania_profile where bp_pro_id in(" + pro_id + ")";
   sqlite_datareader = sql_cmd.ExecuteReader();
   while (sqlite_datareader.Read()) {
    id = "";
    try { id = sqlite_datareader.GetString(0); } catch(Exception) { id = sqlite_datareader.GetInt32(0).ToString(); }
    bad_id = bad_id + "," + id;
   }
   sqlite_datareader.Close();

   // Only positions with ps_wyniki='N' are removed, so a position already marked as having results
   // stays even when its order is withdrawn.
   sql_cmd.CommandText = "delete from pozycje " +
    " where ps_bad_id is not null and ps_sk_id= @sk_id and ps_bad_id  not in(" + bad_id + ") " +
    " and ps_wyniki='N' ";
   sql_cmd.ExecuteNonQuery();

   sql_cmd.CommandText = "delete from pozycje " +
    " where ps_pro_id is not null and ps_sk_id= @sk_id and ps_pro_id  not in(" + pro_id + ") " +
    " and ps_wyniki='N' ";
   sql_cmd.ExecuteNonQuery();

   // Adds positions for tracked active tests that have none yet, using psb_id to skip existing
   // ones. New positions start with ps_wyniki and ps_status N.
   sql_cmd.CommandText = "insert into pozycje(ps_bad_id,ps_sk_id,ps_wyniki,ps_status) " +
    "select bad_id, @sk_id ,'N','N' from badania where " +
    " bad_id in(" + bad_id + ") " +
    " and bad_id not in(" + psb_id + ") " +
    " and bad_status='T' ";
   sql_cmd.ExecuteNonQuery();

   sql_cmd.CommandText = "insert into pozycje(ps_pro_id,ps_sk_id,ps_wyniki,ps_status) " +
    "select pro_id, @sk_id ,'N','N' from profile where " +
    " pro_id in(" + pro_id + ") " +
    " and pro_id not in(" + psp_id + ") " +
    " and pro_status='T' ";
   sql_cmd.ExecuteNonQuery();

   // Adds one new sample per distinct material of the tracked active tests, skipping materials the
   // sk already has a sample for. The sample number is the sk number and the date is now.
   sql_cmd.CommandText = "insert into probki(prb_mat_id,prb_sid,prb_status,prb_sk_id,prb_data) " +
        "select distinct bad_mat_id,sk_nr,'N',sk_id," + IfIsNull(Commo.Now()) +
        " from skierowania,badania where sk_id= @sk_id and bad_id in(" + bad_id + ") " +
        " and bad_status='T' " +
        " and  bad_mat_id not in(select prb_mat_id from probki where prb_sk_id=sk_id) ";
   sql_cmd.ExecuteNonQuery();

   sql_cmd.CommandText = "commit";
   sql_cmd.ExecuteNonQuery();
   Commo.LogDbg("db.Pozycje - zakończono ");
  }
  /// <summary>
  /// Zapis wyników oddanych przez maszynę.
  /// </summary>
  /// <param name="DS">Weryfikacja dataset danych.csv</param>
  /// <param name="masz_id">Numer maszyny</param>
  /// <returns></returns>
  public bool DoCommitSer(DataSet DS, string masz_id) {
   bool ok = true;
   if (arch_mode) return ok;
   if (!DS.HasChanges()) return ok;
   BeginTransaction();
   Commo.LogDbg("db.DoCommitSer ");
   SQLiteCommand sql_cmd = con.CreateCommand();

   DataSet DSC = DS.GetChanges();
   DataTable t = DSC.Tables[0];

   string ser_id, sk_id, prb_id, old_p_id, new_p_id, old_k_id, new_k_id, prb_sid, old_prb_sid, mat_id, old_mat_id;
   string ser_data, ser_status,sk_status;
   bool new_sk = false;

   string ser_pro_id;
   try {
    foreach (DataRow r in t.Rows) {
     if (r.RowState == DataRowState.Deleted) {
      ser_id = r["ser_id", DataRowVersion.Original].ToString();

      sql_cmd.CommandText = "delete from serie where ser_id=" + IfIsNull(ser_id);
      sql_cmd.ExecuteNonQuery();
     } else {
      sk_id = "";
      prb_id = "";
      old_p_id = "";
      new_p_id = "";
      old_k_id = "";
      new_k_id = "";
      prb_sid = "";
      old_prb_sid = "";
      mat_id = "";
      old_mat_id = "";
      ser_status = "N";
      sk_status = "N";
      ser_data = "";
      ser_pro_id = "";
      new_sk = false;
      // Added rows have no Original version and reading it throws, so old values stay empty; any
      // non-empty new value then counts as a change.
      try { old_k_id = r["k_id", DataRowVersion.Original].ToString(); } catch(Exception) { }
      try {new_k_id = r["k_id"].ToString(); }catch(Exception) { }
      // Read without a guard, so the grid must carry a ser_pro_id column.
      ser_pro_id = r["ser_pro_id"].ToString();

      try { ser_status = r["ser_status"].ToString(); } catch(Exception) { }
      try { sk_status = r["sk_status"].ToString(); } catch(Exception) { }
      try { ser_data = r["ser_data"].ToString(); } catch(Exception) { }
      try { old_prb_sid = r["prb_sid", DataRowVersion.Original].ToString(); } catch(Exception) { }
      try { prb_sid = r["prb_sid"].ToString(); } catch(Exception) { }
      try { old_mat_id = r["prb_mat_id", DataRowVersion.Original].ToString(); } catch(Exception) { }
      try { mat_id = r["prb_mat_id"].ToString(); } catch(Exception) { }
      try { old_p_id = r["p_id", DataRowVersion.Original].ToString(); } catch(Exception) { }
      try { new_p_id = r["p_id"].ToString(); } catch(Exception) { }
      try { sk_id = r["sk_id"].ToString(); } catch(Exception) { }
      try { prb_id = r["ser_prb_id"].ToString(); } catch(Exception) { }
      // With no sk yet, it creates one dated now with status N, using the sample number as sk_nr.
      // It flags the sk as new so the sample is moved to it below.
      if (sk_id.Length == 0) {
       sql_cmd.CommandText = "insert into skierowania(sk_data,sk_status,sk_time,sk_p_id,sk_k_id,sk_nr)values(" +
        IfIsNull(Commo.Now()) + ",'N'," +IfIsNull(Commo.Now()) + "," +
        IfIsNull(new_p_id) + "," + IfIsNull(new_k_id) + "," + IfIsNull(prb_sid) + ")";
       sql_cmd.ExecuteNonQuery();
       sk_id = LastSequence("skierowania", ref sql_cmd);
       new_sk = true;
      } else if (old_p_id != new_p_id || old_k_id != new_k_id || old_prb_sid != prb_sid) {
       sql_cmd.CommandText = "update skierowania set sk_p_id=" + IfIsNull(new_p_id) +
        ", sk_k_id=" + IfIsNull(new_k_id) + ", sk_nr=" + IfIsNull(prb_sid) +
        " where sk_id=" + IfIsNull(sk_id);
       sql_cmd.ExecuteNonQuery();
      }
      if (prb_id.Length == 0) {
       sql_cmd.CommandText = "insert into probki(prb_mat_id,prb_status,prb_sk_id,prb_sid,prb_data)values(" +
        IfIsNull(mat_id) + ",'N'," +
        IfIsNull(sk_id) + "," +
        IfIsNull(prb_sid) + "," +
        IfIsNull(Commo.Now()) + ")";
       sql_cmd.ExecuteNonQuery();
       prb_id = LastSequence("probki", ref sql_cmd);
      } else if (old_prb_sid != prb_sid || old_mat_id != mat_id || new_sk) {
       sql_cmd.CommandText = "update probki set prb_sk_id=" + IfIsNull(sk_id) +
        ",prb_sid=" + IfIsNull(prb_sid) +
        ",prb_mat_id=" + IfIsNull(mat_id) +
        " where prb_id=" + IfIsNull(prb_id);
       sql_cmd.ExecuteNonQuery();
      }


      if (r.RowState == DataRowState.Added) {
       sql_cmd.CommandText = "insert into serie  (ser_data,ser_prb_id,ser_masz_id,ser_status,ser_pro_id)values(" +
        IfIsNull(ser_data) + "," +
        IfIsNull(prb_id) + "," +
        IfIsNull(masz_id) + "," +
        IfIsNull(ser_status) + ","+
        IfIsNull(ser_pro_id)+")";
       sql_cmd.ExecuteNonQuery();
      } else if (r.RowState == DataRowState.Modified) {
       // Column 0 is the series key; its original value selects the row even if the key cell was
       // edited.
       ser_id = r[0, DataRowVersion.Original].ToString();
       sql_cmd.CommandText = "update serie set ser_data=" + IfIsNull(ser_data) +
       ",ser_prb_id=" + IfIsNull(prb_id) +
        ",ser_masz_id=" + IfIsNull(masz_id) +
        ",ser_status=" + IfIsNull(ser_status) +
        ",ser_pro_id=" + IfIsNull(ser_pro_id)+
        " where " + t.Columns[0].ColumnName + " = " + IfIsNull(ser_id);
       sql_cmd.ExecuteNonQuery();
       // Modified rows also copy sk_status from the grid into the sk.
       sql_cmd.CommandText = "update skierowania set sk_status=" + IfIsNull(sk_status)+
        " where sk_id=" + IfIsNull(sk_id);
       sql_cmd.ExecuteNonQuery();
      }
     }
    }
    sql_cmd.CommandText = "commit";
    sql_cmd.ExecuteNonQuery();
    DS.AcceptChanges();
   } catch (Exception ex) {
    // Saved before it is replaced by rollback, so the message names the statement that failed.
    string cmd = sql_cmd.CommandText;
    sql_cmd.CommandText = "rollback";
    sql_cmd.ExecuteNonQuery();
    ok = false;
    Commo.Err(cmd + "\rNieudany zapis danych:\r" + Commo.Translate(ex.Message));
   }
   // The connection is closed after both commit and rollback.
   con.Close();
   return ok;
  }

  /// <summary>
  /// Each Modified row toggles one test order for the sk: has_bad 0 deletes the zlecone row, and
  /// any other value inserts one with k_id. Column 0 holds the test id, and Added and Deleted rows
  /// are ignored. DS is accepted even when nothing was written; an SQL error thrown by
  /// ExecuteCommandList skips that step.
  /// </summary>
  public bool DoCommitZlBad(DataSet DS, string sk_id, string k_id) {
   bool vl = true;
   if (arch_mode) return vl;
   if (!DS.HasChanges()) return vl;
   bool any_changes = false;
   DataSet DSC = DS.GetChanges();
   DataTable t = DSC.Tables[0];
   List<string> cmds = new List<string>();

   string bad_id, has_bad;
   foreach (DataRow r in t.Rows) {
    if (r.RowState == DataRowState.Modified) {
     bad_id = r[0].ToString();
     has_bad = r["has_bad"].ToString();
     if (has_bad == "0")
      cmds.Add("delete from zlecone where zl_sk_id= " + IfIsNull(sk_id) + " and zl_bad_id=" + IfIsNull(bad_id));
     else
      cmds.Add("insert into zlecone(zl_sk_id,zl_bad_id,zl_k_id)values( " + IfIsNull(sk_id) + "," +
       IfIsNull(bad_id) + "," +
       IfIsNull(k_id) + ")");
     any_changes = true;
    }
   }
   if (any_changes) {
    cmds.Add("commit");
    Commo.LogDbg("DoCommitZlBad");
    vl = ExecuteCommandList(cmds, true);
   }
   DS.AcceptChanges();
   return vl;
  }

  /// <summary>
  /// Same toggle as DoCommitZlBad, for profile orders keyed by has_pro.
  /// </summary>
  public bool DoCommitZlPro(DataSet DS, string sk_id, string k_id) {
   bool vl = true;
   if (arch_mode) return vl;
   if (!DS.HasChanges()) return vl;
   bool any_changes = false;
   DataSet DSC = DS.GetChanges();
   DataTable t = DSC.Tables[0];
   List<string> cmds = new List<string>();

   string pro_id, has_pro;
   foreach (DataRow r in t.Rows) {
    if (r.RowState == DataRowState.Modified) {
     pro_id = r[0].ToString();
     has_pro = r["has_pro"].ToString();
     if (has_pro == "0")
      cmds.Add("delete from zlecone where zl_sk_id= " + IfIsNull(sk_id) + " and zl_pro_id=" + IfIsNull(pro_id));
     else
      cmds.Add("insert into zlecone(zl_sk_id,zl_pro_id,zl_k_id)values( " + IfIsNull(sk_id) + "," +
       IfIsNull(pro_id) + "," +
       IfIsNull(k_id) + ")");
     any_changes = true;
    }
   }
   if (any_changes) {
    cmds.Add("commit");
    Commo.LogDbg("DoCommitZlPro");
    vl = ExecuteCommandList(cmds, true);
   }
   DS.AcceptChanges();
   return vl;
  }
  /// <summary>
  /// Generic writer for table tab, taking only columns that start with pref. Deleted rows are
  /// deleted by the original key in column 0. Other rows are inserted when Added or when their
  /// original key is blank, but only if wyn_liczba or wyn_tekst holds something; Modified rows with
  /// a key are updated. The grid must have wyn_liczba and wyn_tekst columns whatever tab is.
  /// </summary>
  public bool DoCommitWyn(DataSet DS, string tab, string pref, string ser_id) {
   bool vl = true;
   if (arch_mode) return vl;
   if (!DS.HasChanges()) return vl;
   bool any_changes = false;
   DataSet DSC = DS.GetChanges();
   DataTable t = DSC.Tables[0];
   List<string> cmds = new List<string>();

   string id;
   bool add;
   bool chk;
   foreach (DataRow r in t.Rows) {
    if (r.RowState == DataRowState.Deleted) {
     id = r[0, DataRowVersion.Original].ToString();
     cmds.Add("delete from " + tab + " where " + t.Columns[0].ColumnName + "=" + id);
     any_changes = true;
    } else {
     // For wyniki, rows without a series id are attached to ser_id, and an existing series id is
     // kept.
     if (tab == "wyniki") {
      try {
       add = true;
       if (r["wyn_ser_id"] != null) if (r["wyn_ser_id"].ToString() != null) if (r["wyn_ser_id"].ToString().Length > 0) add = false;
       if(add)r["wyn_ser_id"] =ser_id;
      }catch(Exception) {
       r["wyn_ser_id"] = ser_id;
      }
     }

     // The Added test comes first because reading the Original version of an Added row throws. For
     // other rows, a blank original key also means the row was never stored.
     if (r.RowState == DataRowState.Added || r[0, DataRowVersion.Original].ToString().Length == 0) {
      chk = false;
      if (r["wyn_liczba"] != null) if (r["wyn_liczba"].ToString().Length > 0) chk = true;
      if (r["wyn_tekst"] != null) if (r["wyn_tekst"].ToString().Length > 0) chk = true;

      // An entry with neither a number nor a text is not written.
      if (chk) {
       cmds.Add("insert into " + tab + " (" + ColNames(t, pref) + ")values(" + ColValues(r, pref) + ")");
       any_changes = true;
      }
     } else if (r.RowState == DataRowState.Modified) {
      id = r[0, DataRowVersion.Original].ToString().Trim();
      if (id.Length > 0) {
       cmds.Add("update " + tab + " set " + ColSet(r, pref) + " where " + t.Columns[0].ColumnName + " = " + id);
       any_changes = true;
      } else {
       chk = false;
       if (r["wyn_liczba"] != null) if (r["wyn_liczba"].ToString().Length > 0) chk = true;
       if (r["wyn_tekst"] != null) if (r["wyn_tekst"].ToString().Length > 0) chk = true;

       if (chk) {
        cmds.Add("insert into " + tab + " (" + ColNames(t, pref) + ")values(" + ColValues(r, pref) + ")");
        any_changes = true;
       }
      }
     }
    }
   }
   if (any_changes) {
    cmds.Add("commit");
    Commo.LogDbg("DoCommitWyn");
    vl = ExecuteCommandList(cmds, true);
   }
   DS.AcceptChanges();
   return vl;
  }
  /// <summary>
  /// Upserts sk attributes: for each changed row, count(*) on the (sk, attribute) pair decides
  /// between insert and update. The count runs through SelectString on the same command, so it sees
  /// rows written earlier in this transaction. An exception rolls back, reports the failing
  /// statement and returns false.
  /// </summary>
  public bool DoCommitAsk(DataSet DS,  string v_sk_id) {
   bool vl = true;
   if (arch_mode) return vl;
   if (!DS.HasChanges()) return vl;
   BeginTransaction();
   Commo.LogDbg("DoCommitAsk");
   SQLiteCommand sql_cmd = con.CreateCommand();
   DataSet DSC = DS.GetChanges();
   DataTable t = DSC.Tables[0];
   string at_id, ask_val, xil;

   try {
    foreach (DataRow r in t.Rows) {

     at_id = r["at_id"].ToString();
     ask_val = r["ask_val"].ToString();

     xil = SelectString("select count(*) from skierowania_at " +
      " where ask_sk_id=" + IfIsNull(v_sk_id) + " and ask_at_id=" + IfIsNull(at_id), ref sql_cmd);
     if (xil == "0") {
      sql_cmd.CommandText = "insert into skierowania_at(ask_at_id,ask_sk_id,ask_val)values(" +
       IfIsNull(at_id) + "," +
       IfIsNull(v_sk_id) + "," +
       IfIsNull(ask_val) + ")";
      sql_cmd.ExecuteNonQuery();
     } else {
      sql_cmd.CommandText = "update skierowania_at " +
       " set ask_val=" + IfIsNull(ask_val) +
       " where ask_sk_id=" + IfIsNull(v_sk_id) + " and ask_at_id=" + IfIsNull(at_id) + "";
      sql_cmd.ExecuteNonQuery();
     }
    }
    sql_cmd.CommandText = "commit";
    sql_cmd.ExecuteNonQuery();
    DS.AcceptChanges();
   } catch (Exception ex) {
    string cmd = sql_cmd.CommandText;
    sql_cmd.CommandText = "rollback";
    sql_cmd.ExecuteNonQuery();
    vl = false;
    Commo.Err(cmd + "\rNieudany zapis danych:\r" + Commo.Translate(ex.Message));
   }
   return vl;
  }

  /// <summary>
  /// Stores per-machine protocol attributes in the table named by t.TableName. Each row is first
  /// forced to belong to masz_id. An existing (protocol, machine, attribute) row is updated by the
  /// original key in column 0; otherwise a new one is inserted. Everything runs in one transaction,
  /// and an exception rolls back and returns false.
  /// </summary>
  public bool DoCommitDevAt(DataSet DS, string masz_id) {
   bool vl = true;
   if (arch_mode) return vl;
   if (!DS.HasChanges()) return vl;
   BeginTransaction();
   Commo.LogDbg("DoCommitDevAt");
   SQLiteCommand sql_cmd = con.CreateCommand();
   DataSet DSC = DS.GetChanges();
   DataTable t = DSC.Tables[0];
   string id, old_id;

   try {
    foreach (DataRow r in t.Rows) {
     r["dev_masz_id"]=masz_id;
     // SelectString binds this onto sql_cmd and clears it again, so it is added afresh for every
     // row.
     AddParam("@v_masz_id", masz_id);
     id = SelectString("select count(*) from protokoly_at " +
      " where dev_prot_id=" + r["dev_prot_id"].ToString() + 
      " and dev_masz_id= @v_masz_id" +
      " and dev_at_id=" + r["dev_at_id"].ToString() , ref sql_cmd);
     if (id == "0") {
      sql_cmd.CommandText = "insert into " + t.TableName + " (" + ColNames(t) + ")values(" + ColValues(r) + ")";
      sql_cmd.ExecuteNonQuery();
     } else {
      old_id = r[0, DataRowVersion.Original].ToString();
      sql_cmd.CommandText = "update " + t.TableName + " set " + ColSet(r) +
       " where " + t.Columns[0].ColumnName + " = " + old_id;
      sql_cmd.ExecuteNonQuery();
     }
    }
    sql_cmd.CommandText = "commit";
    sql_cmd.ExecuteNonQuery();
    DS.AcceptChanges();
   } catch (Exception ex) {
    string cmd = sql_cmd.CommandText;
    sql_cmd.CommandText = "rollback";
    sql_cmd.ExecuteNonQuery();
    vl = false;
    Commo.Err(cmd + "\rNieudany zapis danych:\r" + Commo.Translate(ex.Message));
   }
   return vl;
  }

  /// <summary>
  /// Pobranie identyfikatora i wyświetlanej wartosci z zadeklarowanej osoby.
  /// </summary>
  /// <param name="v_sk_id">Numer skierowania</param>
  /// <param name="fun">WKaźnik funkcji osoby</param>
  /// <param name="id">Wyjściowa wartość identyfikatora</param>
  /// <param name="dsp">Wyjściowa wartość wyświetlana</param>
  public void GetSkOso(string v_sk_id, string fun, ref string id, ref string dsp) {
   if (v_sk_id.Length == 0) return;
   ClrParams();
   AddParam("@v_sk_id", v_sk_id);
   List<string> ls=SelectStrings("select p_id,p_nazwisko||' '||p_imie p " +
    " from osoby_sk,osoby " +
    " where psk_sk_id= @v_sk_id " +
    "and psk_p_id=p_id " +
    " and psk_funkcja=" + IfIsNull(fun),1);
   // One row of two columns gives two entries, id first.
   if (ls.Count > 0) {
    id = ls[0];
    dsp = ls[1];
   } else {
    id = "";
    dsp = "";
   }
  }
  /// <summary>
  /// Deklaracja i ustawienie nowej osoby
  /// </summary>
  /// <param name="v_sk_id">Numer skierowania</param>
  /// <param name="fun">WKaźnik funkcji osoby</param>
  /// <param name="p_id">Nowa wartość identyfikatora</param>
  public void SetSkOso(string v_sk_id, string fun,string p_id) {
   if (v_sk_id.Length == 0) return;
   List<string> cmds = new List<string>();
   cmds.Add("delete from osoby_sk where psk_sk_id=" + IfIsNull(v_sk_id)+" and psk_funkcja="+IfIsNull(fun));
   cmds.Add("insert into osoby_sk(psk_sk_id,psk_p_id,psk_funkcja)values(" +
    IfIsNull(v_sk_id) + "," + IfIsNull(p_id) + "," + IfIsNull(fun) + ")");
   cmds.Add("commit");
   ExecuteCommandList(cmds, true);
  }

  /// <summary>
  /// Runs each non-empty statement on a freshly opened connection, inside a transaction when trans
  /// is true. Callers end the list with commit; without it, the transaction stays open until the
  /// next zapomniane commits it. A failing statement rolls back the open transaction and rethrows,
  /// so res is true whenever the method returns. Does nothing in archive mode.
  /// </summary>
  public bool ExecuteCommandList(List<string> cmds, bool trans) {
   bool res = true;
   if (arch_mode) return res;
   // Restores the working directory captured at construction, so the relative database path opens
   // the same file.
   Directory.SetCurrentDirectory(cur_dir);
   zapomniane();
   Commo.LogDbg("ExecuteCommandList");
   // Calls that lock the same connection object run one at a time.
   lock (con) {
    if (con.State != System.Data.ConnectionState.Closed) con.Close();
    con.Open();
    if (trans) {
     con.BeginTransaction();
     Commo.LogDbg("ExecuteCommandList - BeginTransaction");
    }

    foreach (string c in cmds) {
     if (c.Length > 0) {
      // The word begintransaction, in any case, starts a transaction instead of being executed.
      // This lets a list run with trans false, as RunScript's is, open its own transaction.
      if (c.ToLower().Equals("begintransaction")){
       con.BeginTransaction();
       Commo.LogDbg("ExecuteCommandList - BeginTransaction");
      }else {
       SQLiteCommand sql_cmd = con.CreateCommand();
       sql_cmd.CommandText = c;
       try {
        sql_cmd.ExecuteNonQuery();
       } catch (Exception) {
        // AutoCommit is false only while a transaction is open. A rollback outside one would
        // itself throw and hide the original error.
        if (!con.AutoCommit) {
         sql_cmd.CommandText = "rollback";
         sql_cmd.ExecuteNonQuery();
        }
        throw;
       }
      }
     }
    }
   }
   Commo.LogDbg("ExecuteCommandList - end");
   return res;
  }

  /// <summary>
  /// Only builds the statement, which callers add to a command list. It removes the person's
  /// attribute rows whose attribute has the given symbol.
  /// </summary>
  public string UpdOsobyAtDel(string p_id, string symbol) {
   Commo.LogDbg("UpdOsobyAtDel");
   string v_at = " (select at_id from atrybuty where at_symbol=" + IfIsNull(symbol)+") ";
   string cmd = "delete from osoby_at where pat_p_id=" + IfIsNull(p_id) + " and pat_at_id in "+v_at;

   return cmd;
  }

  /// <summary>
  /// Builds an insert of one attribute row. With an empty p_id, the person id is read from
  /// sqlite_sequence for osoby, which is the id of the person inserted just before in the same
  /// command list: after an insert giving id 42, the row gets 42. The statement must therefore
  /// follow that insert.
  /// </summary>
  public string UpdOsobyAt(string p_id, string val, string symbol) {
   Commo.LogDbg("UpdOsobyAt");
   string v_at = " (select at_id from atrybuty where at_symbol=" + IfIsNull(symbol) + ") ";
   string cmd="insert into osoby_at(pat_p_id,pat_at_id,pat_val)";
   if (p_id.Length == 0) {
    cmd = cmd + "select seq," + v_at + "," + IfIsNull(val) + " from sqlite_sequence where name='osoby'";
   } else {
    cmd = cmd + "values(" + IfIsNull(p_id) + "," + v_at + "," + IfIsNull(val) + ")";
   }
   return cmd;
  }

  /// <summary>
  /// Writes person rows plus their LEK attribute taken from dsp_lekarz. Deleted rows remove the
  /// attribute, then the person. Added rows insert the person, then the attribute keyed by the new
  /// sequence value. Modified rows update the person, then replace the attribute. All statements
  /// run as one list with a final commit.
  /// </summary>
  public bool DoCommitP(DataSet DS, string wz) {
   List<string> cmds = new List<string>();
   bool vl = true;
   if (arch_mode) return vl;
   if (!DS.HasChanges()) return vl;
   if (con.State != System.Data.ConnectionState.Closed) con.Close();
   con.Open();
   DataSet DSC = DS.GetChanges();
   DataTable t = DSC.Tables[0];
   bool any_changes = false;
   string id;

   string lek;
   foreach (DataRow r in t.Rows) {
    if (r.RowState == DataRowState.Deleted) {              
     id = r[0, DataRowVersion.Original].ToString();
     cmds.Add(UpdOsobyAtDel(id, "LEK"));
     cmds.Add("delete from " + t.TableName + " where " + t.Columns[0].ColumnName + "=" + id);
     any_changes = true;
    } else {
     SetTimestamp(r);
     // Read without a guard, so the grid must have a dsp_lekarz column.
     lek = r["dsp_lekarz"].ToString();
     if (r.RowState == DataRowState.Added) {
      cmds.Add("insert into " + t.TableName + " (" + ColNames(t, wz) + ")values(" + ColValues(r, wz) + ")");
      cmds.Add(UpdOsobyAt("", lek, "LEK"));
      any_changes = true;
     } else if (r.RowState == DataRowState.Modified) {
      id = r[0, DataRowVersion.Original].ToString();
      cmds.Add("update " + t.TableName + " set " + ColSet(r, wz) + " where " + t.Columns[0].ColumnName + " = " + id);
      cmds.Add(UpdOsobyAtDel(id, "LEK"));
      cmds.Add(UpdOsobyAt(id, lek, "LEK"));
      any_changes = true;
     }
    }
   }
   if (any_changes) {
    cmds.Add("commit");
    Commo.LogDbg("DoCommitP");
    vl = ExecuteCommandList(cmds, true);
   }
   DS.AcceptChanges();
   return vl;
  }

  /// <summary>
  /// Generic writer taking columns that start with wz, with extra steps for two tables. For osoby,
  /// the LEK attribute is written from dsp_lekarz; for wyniki, a new row with neither number nor
  /// text is not inserted. Statements are collected and run by ExecuteCommandList at the end.
  /// </summary>
  public bool DoCommit(DataSet DS, string wz) {
   List<string> cmds = new List<string>();
   bool vl = true;
   if (arch_mode) return vl;
   if (!DS.HasChanges()) return vl;
   if (con.State != System.Data.ConnectionState.Closed) con.Close();
   con.Open();
   DataSet DSC = DS.GetChanges();
   DataTable t = DSC.Tables[0];
   bool any_changes = false;
   string id;

   string lek;
   foreach (DataRow r in t.Rows) {
    if (r.RowState == DataRowState.Deleted) {
     id = r[0, DataRowVersion.Original].ToString();
     // For a deleted person, an N LEK attribute row is queued before the person row is deleted.
     if (t.TableName.Equals("osoby")) cmds.Add(UpdOsobyAt(id, "N", "LEK"));
     cmds.Add("delete from " + t.TableName + " where " + t.Columns[0].ColumnName + "=" + id);
     any_changes = true;
    } else {
     SetTimestamp(r);
     lek = "";
     try { lek = r["dsp_lekarz"].ToString(); }catch(Exception) { lek = ""; }
     // Added is tested first because the Original version of an Added row cannot be read; a blank
     // original key also counts as new.
     if (r.RowState == DataRowState.Added || r[0, DataRowVersion.Original].ToString().Trim().Length == 0) {
      bool ok=true;
      if(t.TableName.Equals("wyniki"))
       if(r["wyn_liczba"].ToString().Trim().Length==0)
        if(r["wyn_tekst"].ToString().Trim().Length==0)
         ok=false;
      // any_changes is set even when the wyniki insert is skipped, so a commit runs even if the
      // list holds no other statement.
      if(ok)
       cmds.Add("insert into " + t.TableName + " (" + ColNames(t, wz) + ")values(" + ColValues(r, wz) + ")");
      // New persons get a LEK row only when lek is non-empty; modified persons always get one,
      // with NULL when lek is empty.
      if (t.TableName.Equals("osoby"))
       if (lek.Length>0) cmds.Add(UpdOsobyAt("", lek, "LEK"));
      any_changes = true;
     } else if (r.RowState == DataRowState.Modified) {
      id = r[0, DataRowVersion.Original].ToString();
      cmds.Add("update " + t.TableName + " set " + ColSet(r, wz) + " where " + t.Columns[0].ColumnName + " = " + id);
      if (t.TableName.Equals("osoby")) cmds.Add(UpdOsobyAt(id, lek, "LEK"));
      any_changes = true;
     }
    }
   }
   if (any_changes) {
    Commo.LogDbg("DoCommit");
    cmds.Add("commit");
    vl = ExecuteCommandList(cmds, true);
   }
   DS.AcceptChanges();
   return vl;
  }

  /// <summary>
  /// Writes kontrahenci_at one row at a time. The insert is tried first; when ExecuteCommandList
  /// throws for it, the same values are written by an update keyed on k_id and at_id. Each row gets
  /// its own call and transaction, and the returned value reflects only the last row.
  /// </summary>
  public bool DoCommitKt(DataSet DS) {
   List<string> cmds = new List<string>();
   bool vl = true;
   if (arch_mode) return vl;
   if (!DS.HasChanges()) return vl;
   if (con.State != System.Data.ConnectionState.Closed) con.Close();
   con.Open();
   DataSet DSC = DS.GetChanges();
   DataTable t = DSC.Tables[0];

   con.BeginTransaction();
   foreach (DataRow r in t.Rows) {
    try {
     cmds.Clear();
     cmds.Add("Insert into kontrahenci_at(kt_k_id,kt_at_id,kt_val)values('"+
      r["k_id"].ToString().Replace("'", "''")+
      "','"+r["at_id"].ToString().Replace("'", "''")+
      "','"+r["kt_val"].ToString().Replace("'", "''")+
      "')");
     cmds.Add("commit");
     vl = ExecuteCommandList(cmds, true);
    }catch(Exception) {
     cmds.Clear();
     cmds.Add("update kontrahenci_at "+
     " set kt_val='"+r["kt_val"].ToString().Replace("'", "''")+
     "' where kt_k_id="+IfIsNull(r["k_id"].ToString())+
     "  and kt_at_id="+IfIsNull(r["at_id"].ToString())
      );
     cmds.Add("commit");
     vl = ExecuteCommandList(cmds, true);
    }
   }
   DS.AcceptChanges();
   return vl;
  }
  /// <summary>
  /// Same insert-then-update sequence as DoCommitKt, for person attributes in osoby_at.
  /// </summary>
  public bool DoCommitPat(DataSet DS) {
   List<string> cmds = new List<string>();
   bool vl = true;
   if (arch_mode) return vl;
   if (!DS.HasChanges()) return vl;
   if (con.State != System.Data.ConnectionState.Closed) con.Close();
   con.Open();
   DataSet DSC = DS.GetChanges();
   DataTable t = DSC.Tables[0];

   con.BeginTransaction();
   foreach (DataRow r in t.Rows) {
    try {
     cmds.Clear();
     cmds.Add("Insert into osoby_at(pat_p_id,pat_at_id,pat_val)values('" +
      r["p_id"].ToString().Replace("'", "''") +
      "','" + r["at_id"].ToString().Replace("'", "''") +
      "','" + r["pat_val"].ToString().Replace("'", "''") +
      "')");
     cmds.Add("commit");
     vl = ExecuteCommandList(cmds, true);
    } catch(Exception) {
     cmds.Clear();
     cmds.Add("update osoby_at " +
     " set pat_val='" + r["pat_val"].ToString().Replace("'", "''") +
     "' where pat_p_id=" + IfIsNull(r["p_id"].ToString()) +
     "  and pat_at_id=" + IfIsNull(r["at_id"].ToString())
      );
     cmds.Add("commit");
     vl = ExecuteCommandList(cmds, true);
    }
   }
   DS.AcceptChanges();
   return vl;
  }

  /// <summary>
  /// Generic writer over all columns from index 1, minus dsp ones. Every non-deleted row is checked
  /// first: a p_nazwisko column, or one ending in _nazwa or _symbol, must be non-empty. Otherwise
  /// an exception stops the method before any SQL runs, and DS keeps its changes.
  /// </summary>
  public bool DoCommit(DataSet DS) {
   List<string> cmds = new List<string>();
   bool vl = true;
   if (arch_mode) return vl;
   if (!DS.HasChanges()) return vl;
   if (con.State != System.Data.ConnectionState.Closed) con.Close();
   con.Open();
   DataSet DSC = DS.GetChanges();
   DataTable t = DSC.Tables[0];
   bool any_changes = false;
   string id;

   string pol;
   foreach (DataRow r in t.Rows) {
    if (r.RowState == DataRowState.Deleted) {
     id = r[0, DataRowVersion.Original].ToString();
     cmds.Add("delete from " + t.TableName + " where " + t.Columns[0].ColumnName + "=" + id);
     any_changes = true;
    } else {
     SetTimestamp(r);

     foreach (DataColumn c in t.Columns) {
      pol = "";
      if(r[c.ColumnName]!=null)pol = r[c.ColumnName].ToString();
      if (pol.Length == 0)
       if (c.ColumnName == "p_nazwisko" || c.ColumnName.EndsWith("_nazwa") || c.ColumnName.EndsWith("_symbol")) {
        // The material column of badania gets its own message instead of the generic one.
        if (t.TableName.Equals("badania") && c.ColumnName.Equals("dsp_mat_symbol"))
         throw new Exception("Nie wybrano materiału!");
        throw new Exception("Kolumna " + c.ColumnName + " nie moża być pusta!");
       }
     }

     if (r.RowState == DataRowState.Added) {
      cmds.Add("insert into " + t.TableName + " (" + ColNames(t) + ")values(" + ColValues(r) + ")");
      any_changes = true;
     } else if (r.RowState == DataRowState.Modified) {
      id = r[0, DataRowVersion.Original].ToString();
      cmds.Add("update " + t.TableName + " set " + ColSet(r) + " where " + t.Columns[0].ColumnName + " = " + id);
      any_changes = true;
     }
    }
   }
   if (any_changes) {
    Commo.LogDbg("DoCommit");
    cmds.Add("commit");
    vl = ExecuteCommandList(cmds, true);
   }
   DS.AcceptChanges();
   return vl;
  }

  /// <summary>
  /// Trims the symbol and returns the id of the active control that has it, or an empty string.
  /// </summary>
  public string MaszFindQcId(string _sid) {
   ClrParams();
   AddParam(_sid.Trim());
   return SelectString("select qc_id from kontrolki where qc_status='T' and qc_symbol= ?");
  }

  /// <summary>
  /// Rozpoczęcie serii wyników przesłanych przez maszynę
  /// </summary>
  /// <param name="pac">Komenda w postaci ciągu znaków</param>
  public void MaszNewSer(string pac,string _sid, string ser_data, string masz_id,
   string pro_symbol, string mat_kod,bool qc,string v_qc_id) {
   if (arch_mode) return;
   BeginTransaction();
   Commo.LogDbg("MaszNewSer");

   masz_con = con;
   string sid = _sid.Trim();
   masz_cmd = masz_con.CreateCommand();
   // Runs on masz_cmd so the read happens inside the new transaction; a control series always
   // counts as automatic.
   v_auto = SelectString("select ko_wartosc from konfig where ko_symbol='AUTO'", ref masz_cmd);
   if (qc) v_auto = "T";
   // Builds the day window from the first ten characters of ser_data, so ser_data must be at least
   // ten characters long.
   string minDto = ser_data.Substring(0,10) + " 00:00:00";
   string maxDto = ser_data.Substring(0, 10) + " 23:59:59";

   string prb_id = "";
   string sk_id = "";
   string sk_sts = "";

   ClrParams();
   // masz_cmd is reused for every statement, and the direct ExecuteNonQuery calls below do not
   // clear it, so each block starts by clearing both pars and the command's parameters.
   masz_cmd.Parameters.Clear();
   AddParam(sid);
   AddParam(mat_kod);
   AddParam(minDto);
   AddParam(maxDto);
   List<string> ls;
   // Control series skip the lookup, so they always get a new sk and a new sample.
   if(!qc){
   ls = SelectStrings("select prb_id,prb_sk_id,sk_status from probki,skierowania,materialy" +
    " where prb_sk_id=sk_id and prb_sid= ? and prb_mat_id=mat_id and mat_kod= ? " +
    " and prb_data between ? and ? " +
    " and sk_status not in('A','Q','QA') and prb_status <>'A' ", 1);
   if (ls.Count > 0) {
    prb_id = ls[0];
    sk_id = ls[1];
    sk_sts = ls[2];
   } else {
    ClrParams();
    masz_cmd.Parameters.Clear();
    AddParam(sid);
    AddParam(minDto);
    AddParam(maxDto);
    // Fallback: an sk whose number equals the sample number within the same window, even if it has
    // no sample of this material.
    List<string> ln = SelectStrings("select sk_id,sk_status from skierowania where sk_nr= ? and sk_data between ? and ? and sk_status not in('A','Q','QA') ", 1);
    if (ln.Count > 0) {
     sk_id = ln[0];
     sk_sts = ln[1];
    }
   }
   }
   ClrParams();
   masz_cmd.Parameters.Clear();
   AddParam("@pro_symbol", pro_symbol);
   AddParam("@masz_id", masz_id);
   // Translates the profile the instrument reported through the machine's protocol. When unmapped
   // it is empty: no position is created and ser_pro_id is stored as NULL.
   string pro_id = SelectString("select amp_pro_id from profile_protokoly,maszyny " +
    " where amp_val= @pro_symbol  " +
    " and amp_prot_id=masz_prot_id " +
    " and masz_id= @masz_id ", ref masz_cmd);

   ClrParams();
   masz_cmd.Parameters.Clear();
   AddParam("@mat_kod", mat_kod);
   string mat_id = SelectString("select mat_id from materialy where mat_kod= @mat_kod ", ref masz_cmd);

   string st;
   if (prb_id.Length == 0) {
    st = "P";
    if(qc)st = "Q";
    if (sk_id.Length == 0) {
     ClrParams();
     masz_cmd.Parameters.Clear();
     AddParam(sid);
     AddParam(ser_data);
     AddParam(st);
     AddParam(ser_data);
     // ser_data is used both as sk_data and as sk_time.
     masz_cmd.CommandText = "insert into skierowania(sk_nr,sk_data,sk_status,sk_time)" +
    "values(?,?,?,?)";
     foreach (SQLiteParameter p in pars) masz_cmd.Parameters.Add(p);
     masz_cmd.ExecuteNonQuery();
     sk_id = LastSequence("skierowania", ref masz_cmd);
    }
    // A control sk is linked to its control definition only when an id was given.
    if (v_qc_id.Length > 0 && qc) {
     ClrParams();
     masz_cmd.Parameters.Clear();
     AddParam(sk_id);
     AddParam(v_qc_id);

     masz_cmd.CommandText = "insert into kontrolki_skierowania(qcsk_sk_id,qcsk_qc_id)values(?,?)";
     foreach (SQLiteParameter p in pars) masz_cmd.Parameters.Add(p);
     masz_cmd.ExecuteNonQuery();
    }

    ClrParams();
    masz_cmd.Parameters.Clear();
    AddParam(sk_id);
    AddParam(mat_id);
    AddParam(sid);
    AddParam(ser_data);
    masz_cmd.CommandText = "insert into probki(prb_sk_id,prb_mat_id,prb_status,prb_sid,prb_data)" +
    "values(?,?,'N',?,?)";
    foreach (SQLiteParameter p in pars) masz_cmd.Parameters.Add(p);
    masz_cmd.ExecuteNonQuery();
    prb_id = LastSequence("probki", ref masz_cmd);
   } else {
    // Only an sk still in status N is moved to P; other statuses are left alone.
    if (sk_sts.Equals("N")) {
     ClrParams();
     masz_cmd.Parameters.Clear();
     AddParam(sk_id);
     masz_cmd.CommandText = "update skierowania set sk_status='P' where sk_id=?";
     foreach (SQLiteParameter p in pars) masz_cmd.Parameters.Add(p);
     masz_cmd.ExecuteNonQuery();
    }
   }

   if (pro_id.Length > 0) {
    ClrParams();
    masz_cmd.Parameters.Clear();
    AddParam(sk_id);
    AddParam(pro_id);
    string id = SelectString("select ps_id from pozycje " +
     " where ps_sk_id=? and ps_pro_id=?", ref masz_cmd);
    // Creates the profile position only once per sk, already marked as having results.
    if (id.Length == 0) {
     ClrParams();
     masz_cmd.Parameters.Clear();
     AddParam(sk_id);
     AddParam(pro_id);
     masz_cmd.CommandText = "insert into pozycje(ps_sk_id,ps_pro_id,ps_wyniki,ps_status)" +
    "values(?,?,'T','T')";
     foreach (SQLiteParameter p in pars) masz_cmd.Parameters.Add(p);
     masz_cmd.ExecuteNonQuery();
    }
   }

   ClrParams();
   masz_cmd.Parameters.Clear();
   string _qc="N";
   // The series status is N, or Q for a control series.
   if(qc)_qc="Q";
   AddParam(ser_data);
   AddParam(prb_id);
   AddParam(masz_id);
   AddParam(_qc);
   AddParam(pro_id);
   masz_cmd.CommandText = "insert into serie  (ser_data,ser_prb_id,ser_masz_id,ser_status,ser_pro_id)" +
    "values(?,?,?,?,?)";
   foreach (SQLiteParameter p in pars) masz_cmd.Parameters.Add(p);
   masz_cmd.ExecuteNonQuery();

   cur_ser_id = LastSequence("serie", ref masz_cmd);
  }

  /// <summary>
  /// Inserts a series with status N and returns its id. The id is read before commit, inside the
  /// same transaction in which the insert already updated sqlite_sequence.
  /// </summary>
  public string NewSer(string ser_data,string prb_id,  string masz_id,
   string pro_id) {
   string new_id = "";
   if (arch_mode) return new_id;
   BeginTransaction();
   Commo.LogDbg("NewSer");
   SQLiteCommand sql_cmd = con.CreateCommand();
   sql_cmd.CommandText = "insert into serie  (ser_data,ser_prb_id,ser_masz_id,ser_status,ser_pro_id)" +
    "values(" +
    IfIsNull(ser_data) + "," +
     IfIsNull(prb_id) + "," +
     IfIsNull(masz_id) +
     ",'N'," +
     IfIsNull(pro_id) + ")";
    sql_cmd.ExecuteNonQuery();
   new_id = LastSequence("serie", ref sql_cmd);
   sql_cmd.CommandText = "commit";
   sql_cmd.ExecuteNonQuery();
   return new_id;
  }
  public void MaszInsert(string masz_id, string data, string bad, string wyn,string unit, double dive) {
   string w;
   try {
    w = (Convert.ToDouble(wyn.Replace(".",",").Trim()) / dive).ToString();
   }catch(Exception) {
    w = wyn;
   }
   MaszInsert(masz_id, data, bad, w, unit,false);
  }

  public void MaszInsert(string masz_id, string data, string bad, string wyn, string unit) {
   MaszInsert(masz_id, data, bad, wyn, unit,false); 
  }

  /// <summary>
  /// Stores one instrument result in the open series (cur_ser_id) on masz_cmd, so MaszNewSer must
  /// have run first. A value that parses is stored as a number, and a value prefixed by =, &lt; or
  /// &gt; whose rest parses keeps its prefix in the number field. Anything else goes to text
  /// through Commo.Translate. The test is found through the machine's protocol, and the unit comes
  /// from the test when none was sent.
  /// </summary>
  public void MaszInsert(string masz_id, string data, string bad, string wyn, string _unit, bool histogram) {
   if (arch_mode) return;
   Commo.LogDbg(bad + "='" + wyn + "'");
   string n = "", tx = "";
   double del;
   if (wyn.Trim().StartsWith("=") || wyn.Trim().StartsWith("<") || wyn.Trim().StartsWith(">")) {
    try {
     del = Convert.ToDouble(wyn.Replace(".", ",").Replace("<", "").Replace(">", "").Replace("=", "").Trim());
     tx = "";
     // Kept verbatim with its prefix and the dot swapped for a comma: <0.5 is stored as <0,5.
     n = wyn.Replace(".", ",").Trim();
    } catch(Exception) {
     tx = Commo.Translate(wyn, bad);
    }
   } else {
    try {
     del = Convert.ToDouble(wyn.Replace(".", ",").Trim());
     // Reformatted from the parsed value, so under a comma culture 7.0 is stored as 7.
     n = del.ToString();
     tx = "";
    } catch(Exception) {
     tx = Commo.Translate(wyn, bad);
    }
   }
   ClrParams();
   AddParam("@bad", bad);
   AddParam("@masz_id", masz_id);
   string bad_id = SelectString("select am_bad_id from badania_protokoly,maszyny " +
    " where am_val= @bad  " +
    " and am_prot_id=masz_prot_id " +
    " and masz_id= @masz_id ", ref masz_cmd);
   string st = "N";
   // Results count as approved at once when v_auto is T.
   if (v_auto.Equals("T")) st = "T";
   string u = _unit;
   if (u.Length == 0 && bad_id.Length > 0) {
    ClrParams();
    AddParam("@bad_id", bad_id);
    u = SelectString("select uni_jednostka from badania_jednostki " +
     " where uni_bad_id= @bad_id  ", ref masz_cmd);
   }
   ClrParams();
   AddParam(cur_ser_id);
   AddParam(bad);
   AddParam(bad_id);
   AddParam(n);
   AddParam(tx);
   AddParam(u);
   AddParam(data);
   AddParam(st);
   masz_cmd.CommandText = "insert into wyniki " +
    "(wyn_ser_id,wyn_am,wyn_bad_id,wyn_liczba,wyn_tekst,wyn_unit,wyn_data,wyn_status)" +
    "values(?,?,?,?,?,?,?,?)";
   // For histograms, the text value is stored in wyn_typ instead of wyn_tekst; the placeholders
   // stay the same.
   if (histogram) masz_cmd.CommandText = masz_cmd.CommandText.Replace("wyn_tekst", "wyn_typ");
   foreach (SQLiteParameter p in pars) masz_cmd.Parameters.Add(p);
   masz_cmd.ExecuteNonQuery();
  }

  /// <summary>
  /// Commits and closes the series transaction that MaszNewSer opened. When v_auto is T, it prints
  /// the sk that owns cur_ser_id, limited to that series, then raises MaszEndSerEvent. Exceptions
  /// raised after the commit are swallowed, and the event is skipped when one occurs before it.
  /// </summary>
  public void MaszEndSer() {
   if (arch_mode) return;
   Commo.LogDbg("MaszEndSer");
   masz_cmd.CommandText = "commit";
   masz_cmd.ExecuteNonQuery();
   masz_con.Close();
   try {
    if (v_auto.Equals("T")) {
     ClrParams();
     AddParam("@cur_ser_id", cur_ser_id);
     string sk_id = SelectString("select prb_sk_id from probki,serie " +
      " where ser_prb_id=prb_id and ser_id= @cur_ser_id ");
     if (sk_id.Length > 0)
      PrintSk(sk_id,cur_ser_id,false,"");
    }
    OnMaszEndSer(new EventArgs());
   } catch(Exception) {
   }
  }
  /// <summary>
  /// Default form name passed to Commo.AskCommit.
  /// </summary>
  public DialogResult AskCommit(DataSet DS) { return AskCommit(DS, "Baza danych"); }

  /// <summary>
  /// Returns Yes without asking when nothing changed. Any answer other than Yes is returned without
  /// saving, and a save that returns false turns Yes into Cancel. Validation exceptions from
  /// DoCommit propagate to the caller.
  /// </summary>
  public DialogResult AskCommit(DataSet DS, string frm) {
   if (!DS.HasChanges()) return DialogResult.Yes;
   DialogResult dr = Commo.AskCommit(frm);
   if (dr != DialogResult.Yes) return dr;
   if (!DoCommit(DS)) dr = DialogResult.Cancel;
   return dr;
  }

  /// <summary>
  /// Builds one positioned label for the printout. Style names are compared case-insensitively, and
  /// unknown ones give Regular. The print code here passes alignment letters R, C, L or an empty
  /// string in tag, and _PrintSk also passes image file paths as the text.
  /// </summary>
  public Label Lbl(string _txt, int _top, int _left,
   string _font, string _style, float _fsiz, int _hei, int _wid, string tag) {
   Label lbl = new Label();
   lbl.Text = _txt;
   lbl.Top = _top;
   lbl.Left = _left;
   FontStyle fst = FontStyle.Regular;
   if (_style.ToLower() == "bold") fst = FontStyle.Bold;
   if (_style.ToLower() == "italic") fst = FontStyle.Italic;
   if (_style.ToLower() == "underline") fst = FontStyle.Underline;
   lbl.Font = new Font(_font, _fsiz, fst);
   lbl.Height = _hei;
   lbl.Width = _wid;
   lbl.Tag = tag;
   return lbl;
  }
  /// <summary>
  /// Text overload; Convert throws on values that are not numbers.
  /// </summary>
  public Label Lbl(string _txt, string _top, string _left,
   string _font, string _style, string _fsiz, string _hei, string _wid,
   string tag
   ) {
   return Lbl(_txt, Convert.ToInt32(_top),
    Convert.ToInt32(_left), _font, _style, (float)Convert.ToDouble(_fsiz),
    Convert.ToInt32(_hei), Convert.ToInt32(_wid), tag);
  }

  /// <summary>
  /// Font-size offset: -2 points in A5 mode, 0 otherwise.
  /// </summary>
  private int a5s() {
   if (A5) return -2; return 0;
  }

  /// <summary>
  /// Ends a page with a continuation note carrying the print time, a signature line and caption,
  /// and then a label with the text break. y restarts at 5, and x is left at 400, so callers reset
  /// x themselves.
  /// </summary>
  private void PrintBreak(ref List<Label> ck,ref int x, ref int y, string data) {
   x = 50;
   y = y + 50;
   ck.Add(Lbl("Data: " + data + ", kontynuacja na następnej stronie.",
    y, x, "Arial", "italic", 6, 50, 550, ""));
   x = 400;
   y = y + 10;
   ck.Add(Lbl("...........................................",
    y, x, "Arial", "italic", 6, 50, 150, "C"));
   y = y + 10;
   ck.Add(Lbl("osoba autoryzująca",
    y, x, "Arial", "italic", 6, 50, 150, "C"));
   y = y + 10;
   ck.Add(Lbl("break",
    y, x, "Arial", "italic", 6, 50, 150, "C"));
   y = 5;
  }

  /// <summary>
  /// Lays out the sk header from y onwards and returns the sex code. The page number appears only
  /// near the top of a page (y below 30). The lab name and patient block appear only for single
  /// prints or the first sk of a multi print, and a multi print stops after the date line. Side
  /// effects: cur_p_id is set from the sk before SelectPatient reads it, and cur_wiek is
  /// recomputed.
  /// </summary>
  private string PrintHeader(string v_sk_id, ref List<Label> ck, ref int x, ref int y,
    int str, bool multi, bool first_sk) {
   x = 50;
   y = y + 5;
   int dx;
   int w = 600;
   if(A5)w=400;
   if (y < 30) ck.Add(Lbl("         Str. " + str.ToString(),
       y, x + 100, "Arial", "italic", 8, 50, w, "R"));

   int wid=600;
   int hei=80;
   if(A5){wid=375;hei=60;}
   
   if(!multi || first_sk){
    ck.Add(Lbl(GetKonfig("LAB"),
     y, x + 100, "Arial", "bold", 15+a5s(), hei, wid, ""));
    if(A5)y = y + 50;else y = y + 90;
   }
   
   ClrParams();
   AddParam("@v_sk_id", v_sk_id);
   // With maxrows 1, this yields sk_p_id, sk_k_id, sk_data and sk_nr. If the sk does not exist,
   // the list is empty and cp[0] throws.
   List<string>cp = SelectStrings("select sk_p_id,sk_k_id,sk_data,sk_nr from skierowania where sk_id= @v_sk_id ",1);
   cur_p_id = cp[0];
   string ur = "";
   string plec_dsp = "";
   string nazwisko = "";
   string imie = "";
   string pid = "";
   string data = cp[2];
   string nr = cp[3];
   string k = "";
   if(cp[1].Length>0){
    ClrParams();
    AddParam("@v_k_id", cp[1]);
    k = SelectString("select k_nazwa from kontrahenci where k_id= @v_k_id");
   }
   SelectPatient(ref nazwisko, ref imie, ref pid, ref ur, ref plec_dsp);

   // plec keeps the raw code for the norm lookup, while plec_dsp is replaced by display text
   // further down.
   string plec=plec_dsp;

   cur_wiek = 0;
   try {
    cur_wiek = Commo.Wiek(data, ur);
   }catch(Exception) { }
   string pat = nazwisko+" "+imie;
   if(pat.Trim().Length==0) pat = "<NIEZNANY>";

   dx = 100; if(A5)dx=70;
   bool any=false;
   if (!multi || first_sk) {
    ck.Add(Lbl("Pacjent:", y + 4, x,
     "Arial", "Regular", 10+a5s(), 50, dx, "R"));
    x = x + dx;
    ck.Add(Lbl(pat, y, x,
     "Arial", "bold", 15+a5s(), 50, 1300, ""));
    if(A5)y = y + 20;else y = y + 25;
    x = 50;
    if (pid.Length > 0) {
     dx=100;if(A5)dx=70;
     ck.Add(Lbl("PESEL:", y + 2, x,
     "Arial", "Regular", 10+a5s(), 50, dx, "R"));
     x = x + dx;
     dx = 120;
     ck.Add(Lbl(pid, y, x, "Arial", "bold", 12+a5s(), 50, dx, ""));
     x = x + dx;
     any=true;
    }
    if (ur.Length > 0) {
     dx=100;if(A5)dx=70;
     ck.Add(Lbl("Data ur.:", y + 2, x,
     "Arial", "Regular", 10+a5s(), 50, dx, "R"));
     x = x + dx;
     if(A5)dx=80;
     ck.Add(Lbl(ur, y, x, "Arial", "bold", 12+a5s(), 50, dx, ""));
     x = x + dx;
     any = true;
    }
    if (plec_dsp.Length > 0) {
     dx = 100; if(A5)dx=70;
     ck.Add(Lbl(GetKonfig("PLEC")+":", y + 2, x,
      "Arial", "Regular", 10+a5s(), 50, dx, "R"));
     x = x + dx;
     ClrParams();
     AddParam(plec_dsp);
     // Looks up the display text for the sex code in parametry; <NN> is shown when none is
     // configured.
     plec_dsp = SelectString("select cfg_p1 from parametry where cfg_dom_id=7 and cfg_val=?");
     if (plec_dsp.Length == 0) plec_dsp = "<NN>";
     dx = 150;if(A5)dx=100;
     ck.Add(Lbl(plec_dsp, y, x, "Arial", "bold", 12+a5s(), 50, dx, ""));
     x = x + dx;
     any = true;
    }
    if(any){if(A5)y=y+15;else y = y + 20;}
   }
   any=false;
   if (data.Length > 0) {
    dx=100;if(A5)x=20;else x=50;
    ck.Add(Lbl("Data badania:", y + 2, x,
     "Arial", "Regular", 10+a5s(), 50, dx, "R"));
    x = x + dx;
    dx=120;if(A5)dx=80;
    // sk_data must have at least ten characters, and only those are printed.
    ck.Add(Lbl(data.Substring(0,10), y, x, "Arial", "bold", 12+a5s(), 50, dx, ""));
    x = x + dx;
    any=true;
   }
   if(multi){
    y = y + 20;
    return plec;
   }
   
   if (nr.Length > 0) {
    dx=100;
    ck.Add(Lbl("Numer:", y + 2, x,
     "Arial", "Regular", 10+a5s(), 50, dx, "R"));
    x = x + dx;
    ck.Add(Lbl(nr, y, x, "Arial", "bold", 12+a5s(), 50, 1300, ""));
    any=true;
   }
   if(any){if(A5)y=y+15;else y = y + 20;}
   if (k.Length > 0) {
    dx=100;x=50;if(A5)dx=70;
    ck.Add(Lbl("Kontrahent:", y + 2, x,
     "Arial", "Regular", 10+a5s(), 50, dx, "R"));
    x = x + dx;
    ck.Add(Lbl(k, y, x, "Arial", "bold", 12+a5s(), 50, 1300, ""));
    y = y + 13;if(A5)y=y+5;
   }
   string urz = "";
   string nurz = "";
   GetSkOso(v_sk_id, "LEK", ref nurz, ref urz);
   if (urz.Length > 0) {
    dx=100;x=50;if(A5)dx=70;
    ck.Add(Lbl("Skierował:", y + 2, x,
     "Arial", "Regular", 10+a5s(), 50, dx, "R"));
    x = x + dx;
    ck.Add(Lbl(urz, y, x, "Arial", "bold", 12+a5s(), 50, 1300, ""));
    y = y + 13;
    if(A5)y=y+5;
   }
   ClrParams();
   AddParam("@v_sk_id", v_sk_id);
   // Printable, active sk-level attributes of this sk, in at_id order. A name longer than 20
   // characters gets 15 extra units of height.
   DataSet ask = LoadData("select at_nazwa,ask_val from atrybuty,skierowania_at " +
    " where at_poziom='SK' and at_druk='T' and at_status='T' " +
    " and ask_at_id=at_id and ask_sk_id= @v_sk_id order by at_id ");
   foreach (DataRow n in ask.Tables[0].Rows) {
    x = 0;dx=150;if(A5)dx=120;

    ck.Add(Lbl(n["at_nazwa"].ToString()+":", y + 2, x,
     "Arial", "Regular", 10+a5s(), 50, dx, "R"));
    x = x + dx;
    ck.Add(Lbl(n["ask_val"].ToString(), y, x, "Arial", "bold", 12+a5s(), 50, 1300, ""));
    if (n["at_nazwa"].ToString().Length > 20) y = y + 15;
    y = y + 13;if(!A5)y=y+7;
   }


   x = 0;
   if(!A5)y = y + 10;
   w=700;if(A5)w=500;
   ck.Add(Lbl("Wyniki badań laboratoryjnych",
     y, x, "Arial", "bold", 12+a5s(), 50, w, "C"));
   if(A5)y = y + 20; else y = y + 30;

   // Column headers: outside A5, badanie sits at x 0, wynik at 200 and zakres referencyjny at 400.
   // In A5 the first column narrows to 60, moving the others to 60 and 260.
   x = 0;
   dx = 200;if(A5)dx=60;
   ck.Add(Lbl("badanie", y,
     x, "Arial", "italic", 8, 50, dx, "R"));
   x = x + dx;
   dx = 200;
   ck.Add(Lbl("wynik", y,
     x, "Arial", "italic", 8, 50, dx, "R"));
   x = x + dx;
   dx = 300;
   ck.Add(Lbl("zakres referencyjny", y,
     x, "Arial", "italic", 8, 50, dx, "C"));
   x = x + dx;
   y = y + 20;
   return plec;
  }
  /// <summary>
  /// Prints every approved result of the sk, not limited to one series.
  /// </summary>
  public void PrintSk(string v_sk_id, bool warn, string v_printer) {
   PrintSk(v_sk_id, "", warn, v_printer);
  }
  /// <summary>
  /// Prints every sk matching v_sk_war in one job, with results limited by v_bad_war. An exception
  /// triggers a retry, up to three attempts in all.
  /// </summary>
  public void PrintAll(string v_sk_war, string v_bad_war, string v_printer) {
   Cursor.Current = Cursors.WaitCursor;
   int i = 0;
   while (i < 3) {
    try {
     _PrintSk("", "", false, true, v_sk_war, v_bad_war, v_printer);
     return;
    } catch(Exception) {
    }
    i++;
   }
   Cursor.Current = Cursors.Default;
  }
  /// <summary>
  /// Retries _PrintSk up to three times. Exceptions are swallowed, so a print failure never reaches
  /// the caller.
  /// </summary>
  public void PrintSk(string v_sk_id, string v_ser_id, bool warn, string v_printer) {
   Cursor.Current = Cursors.WaitCursor;
   int i = 0;
   while (i < 3) {
    try {
     _PrintSk(v_sk_id,v_ser_id, warn, false, "", "", v_printer);
     return;
    } catch(Exception) {
    }
    i++;
   }
   Cursor.Current = Cursors.Default;
  }

  /// <summary>
  /// Builds the whole report as Labels and sends it to PCPrint. It walks either one sk or, in multi
  /// mode, every sk matching v_sk_war in date order: per sample, per series, per result row, then
  /// graph images, breaking pages whenever y passes the limits. Only results with status T are
  /// printed, optionally limited to v_ser_id and to the raw SQL condition v_bad_war.
  /// </summary>
  public void _PrintSk(string _v_sk_id, string v_ser_id, bool warn, bool multi, 
   string v_sk_war, string v_bad_war,
   string v_printer) {
   float scale=100;
   try {
    // IMG_SCA is a percentage for graph images; an empty or unparsable value keeps 100.
    scale = Convert.ToSingle(GetKonfig("IMG_SCA"));
   }catch(Exception) { }
   try {
    margin = (int)Convert.ToDouble(GetKonfig("MARGIN"));
   }catch(Exception){
    margin = 100;
   }
   // A5 mode also widens the margin by 575 and switches the page to landscape below.
   if (GetKonfig("A5") == "T") { A5 = true; margin += 575; } else A5 = false;
   string now=Commo.Now();
   
   bool first_sk=true;
   begin();

   ClrParams();
   DataSet sk = null;
   string cmd = "select sk_id from skierowania where sk_id=@v_sk_id ";
   if (!multi) {
    AddParam("@v_sk_id", _v_sk_id);
   } else {
    cmd = "select sk_id from skierowania where " + v_sk_war + " order by sk_data ";
   }
   sk = LoadData(cmd);
   int x = 50, y = 50, m;
   int str = 1;

   y = 5;

   List<Label> ck = new List<Label>();

   foreach (DataRow rs in sk.Tables[0].Rows) {
    // Page break between sks once y passes 800, or 600 in A5.
    if (y > 800 || (A5 && y>600)) {
     PrintBreak(ref ck, ref x, ref y, now);
     str++;
    }

    string v_sk_id = rs[0].ToString();
    ClrParams();
    AddParam("@v_sk_id", v_sk_id);
    string s=SelectString("select sk_status from skierowania where sk_id= ?");
    // An sk whose status starts with Q is never printed: a single print stops, and a multi print
    // moves on.
    if (s.StartsWith("Q")) { if (!multi) return; continue; }

    ClrParams();
    AddParam("@v_sk_id", v_sk_id);
    string q = "";
    string qax = "";
    q = "select count(*) "+
     " from v_wyniki where wyn_ser_id=ser_id and ser_prb_id=prb_id and prb_sk_id= @v_sk_id " +
     " AND WYN_STATUS  LIKE 'T' ";
    if (v_bad_war.Length > 0) q = q + " and " + v_bad_war;
    if (v_ser_id.Length > 0) {
     q = q +" and wyn_ser_id= @v_ser_id";
     AddParam("@v_ser_id", v_ser_id);
    }
    // Counts approved results. In single mode, zero stops printing, and Commo.Err is called only
    // when warn is set.
    qax=SelectString(q);
    if (!multi) {
     if (qax.Equals("0")) {
      if (warn) Commo.Err("Drukowanie zatrzymane z uwagi na brak zatwierdzonych wyników");
      return;
     }
    }

    if (!qax.Equals("0")) {
     ClrParams();
     AddParam("@v_sk_id", v_sk_id);
     q = "select distinct prb_id,mat_nazwa,prb_data from v_wyniki where wyn_ser_id=ser_id and ser_prb_id=prb_id and prb_sk_id= @v_sk_id " +
     " AND WYN_STATUS  LIKE 'T' ";
     if (v_ser_id.Length > 0) {
      q = q +" and wyn_ser_id= @v_ser_id";
      AddParam("@v_ser_id", v_ser_id);
     }
     if (v_bad_war.Length > 0) q = q + " and " + v_bad_war;
     List<string> cm = SelectStrings(q, 50);
    
     // cm holds prb_id, mat_nazwa and prb_data per sample, so two samples give six entries and ln
     // = 2; at most 50 samples are read.
     int ct = 3;
     int ln=cm.Count / ct;
     int k=0;
     string prb_id;

     // first_sk is cleared after the first header, so later sks in a multi print omit the lab name
     // and patient block.
     string pat_plec=PrintHeader(v_sk_id, ref ck, ref x, ref y, str, multi,first_sk);
     first_sk = false;
     bool last_sk=false;

     for(int l=0;l<ln;l++){
      // last_sk is set on the last sample of this sk. Together with last_row and last_bad, it
      // marks the final result line, after which no page break is added.
      if (l == ln - 1) last_sk = true;
      string mat_dsp;
      prb_id = cm[k++];
      mat_dsp = cm[k++];
      string pro_dsp = cm[k++];
      x = 50;y += 10;
      ck.Add(Lbl(mat_dsp+", pobrany: "+pro_dsp,
        y, x,
        "Arial", "italic", 6, 50, 800, "L"));

      ClrParams();
      AddParam("@v_sk_id", v_sk_id);
      AddParam("@prb_id", prb_id);
      q = "select distinct ser_id,IfNull(pro_nazwa,'N') profil from v_wyniki where wyn_ser_id=ser_id and ser_prb_id=prb_id and prb_sk_id= @v_sk_id " +
       " AND WYN_STATUS  LIKE 'T' " +
       " and prb_id= @prb_id ";
      if (v_ser_id.Length > 0) {
       q = q +" and wyn_ser_id= @v_ser_id";
       AddParam("@v_ser_id", v_ser_id);
      }
      if (v_bad_war.Length > 0) q = q + " and " + v_bad_war;
      List<string> cp = SelectStrings(q, 50);
      // cp holds ser_id and the profile name per series; IfNull turns a missing profile into N.
      int c = 2;
      int n=cp.Count / c;
      int ik = 0;
      y += 10;

      bool last_row=false;
      for(int i=0;i<n;i++){
       if (i == n - 1) last_row = true;
       string ser_id=cp[ik++];
       string profil=cp[ik++];
       bool profil_print=true;
       // A real profile name prints as a bold heading, and the test symbols below it lose their
       // bold style.
       if (profil != "N") {
        x = 30;
        y += 15;
        ck.Add(Lbl(profil, y, x, "Arial", "bold", 10, 50, 800, "L"));
        y += 20;
        profil_print=false;
       }

       ClrParams();
       AddParam("@v_sk_id", v_sk_id);
       AddParam("@prb_id", prb_id);
       AddParam("@ser_id", ser_id);
       // Joins the reference range through NORMA with the unit id, the sex code and cur_wiek. Rows
       // with neither number nor text are left out, and results follow bad_lp order.
       q="select bad_symbol,wyn_tekst,wyn_liczba,wyn_unit, nor_low,nor_high,nor_opis,wyn_bad_id "+
        "from v_wyniki " +
        " left outer join normy on nor_id=NORMA(uni_id,'" + 
        pat_plec.Replace("'", "''") + "'," + 
        cur_wiek.ToString() + ") " +
        " where wyn_ser_id=ser_id and ser_prb_id=prb_id and prb_sk_id= @v_sk_id " +
        " AND WYN_STATUS  LIKE 'T' " +
        " and prb_id= @prb_id " +
        " and ser_id= @ser_id " +
        " and (wyn_liczba is not null or wyn_tekst is not null) ";
       if (v_ser_id.Length > 0) {
        q = q+" and wyn_ser_id= @v_ser_id";
        AddParam("@v_ser_id", v_ser_id);
       }
       if (v_bad_war.Length > 0) q = q + " and " + v_bad_war;
       q=q+
        " order by bad_lp ";

       List<string> cw = SelectStrings(q, 50);
       // Eight entries per result: symbol, text, number, unit, low, high, description and test id,
       // which iw walks in that order.
       ct = 8;
       int hx=cw.Count / ct;
       int iw = 0;
       int wyn_frame=0;
       bool last_bad=false;
       for (int h = 0; h < hx; h++) {
        if (h == hx - 1) last_bad = true;
        x = 0;
        // az becomes the description width. It starts at 100, each missing low or high bound adds
        // 60, and case 5 adds 40: both bounds present give 140, and both missing give 260.
        int az = 100;
        double dw_min=0;
        double dw_max = 0;
        double lw = 0;
        double lw_bool = 0;
        bool ok = true;
        int pos = 0;
        for (int t = 0; t < ct; t++) {
         string v = cw[iw++];
         string align = "";
         m = 100;
         string style="Regular";
         string font="Arial";
         string bad_id="";
         switch (t) {
          case 0: m = 200;align="R";if(A5)m=100;
           if(profil_print)style="bold";
           break;
          case 1: align="C";if(A5)m=50;
           // Here iw already points at the number. The text column widens into empty neighbours:
           // +100 without a number, another +100 without a unit, and +180 more when low, high and
           // description are all empty. A text-only result therefore gets 480 (430 in A5).
           if (cw[iw].Length == 0) {
            m = m + 100;
            if (cw[iw + 1].Length == 0) {
             m = m + 100;
             if (cw[iw + 2].Length == 0 &&
              cw[iw + 3].Length == 0 &&
              cw[iw + 4].Length == 0) m = m + 180;
            }
            // Rough line count at seven units per character: width 480 holds 68 characters, so a
            // 150-character text gives ty = 2 and 30 extra units of height.
            int tx = m/7;
            if (tx < v.Length) {
             int ty = v.Length / tx;
             wyn_frame = 15*(ty);
            }
           }
           break;
          case 2: m = 100;
           if (v.Length == 0) m = 0;
           align = "R";
           // Parses low, high and the number for the range check, retrying a number with a <, > or
           // = prefix without it. ok is false only when the number itself cannot be parsed.
           try{
            dw_min = Convert.ToDouble(cw[iw + 1]);
            dw_max = Convert.ToDouble(cw[iw + 2]);
            lw = Convert.ToDouble(v);
            lw_bool = lw;
            ok = true;
           }catch(Exception) {
            try {
             lw_bool = Convert.ToDouble(v.Replace(">", "").Replace("<", "").Replace("=", ""));
             ok=true;
            }catch(Exception) {ok=false;}
           }
           break;
          case 3: m = 100;
           // A unit of brak is not printed.
           if (v == "brak") v = "";
           break;
          case 4: m = 40;
           // pos remembers where the low column starts, so the extra range rows line up under it.
           pos = x;
           if (v.Length == 0) {
            m = 0;
            az = az + 60;
           }
           align = "R";
           break;
          case 5: m = 40;
           az = az + m;
           if (v.Length == 0) {
            m = 0;
            az = az + 60;
           }
           break;
          case 6: m = az;
           align = "";
           // When there is no description, the range is valid (dw_min below dw_max) and the value
           // parsed, an out-of-range value gets a marker. The marker is the character 8 below
           // dw_min or 7 above dw_max, drawn in the ArrowsAPlentySH font.
           if (dw_min < dw_max && v.Length==0 && ok) {
            if (lw_bool < dw_min) v = "8";
            if (lw_bool > dw_max) v = "7";
            font = "ArrowsAPlentySH";
           }
           break;
          // The test id is not drawn; it triggers the extra range rows below.
          case 7: bad_id = v;
           v = "";
           break;
         }

         if (v.Length > 0) {
          ck.Add(Lbl(v, y, x, font, style, 10+a5s(), 60, m, align));
         }

         x = x + m;

         // The dash between the bounds is drawn only when the low bound was printed.
         if (t == 4 && v.Length > 0) {
          ck.Add(Lbl("-", y, x, font, "Regular", 10+a5s(), 50, 20, "C"));
          x = x + 20;
         }
         // Prints each normy row with nor_plec A for the test's units on its own line, starting at
         // pos, below the result line.
         if (bad_id.Length > 0) {
          ClrParams();
          AddParam("@bad_id", bad_id);
          string nor = "select nor_low,nor_high,nor_opis from normy,badania_jednostki " +
           " where uni_bad_id= @bad_id" +
           " and nor_uni_id=uni_id " +
           " and nor_plec='A' ";
          DataSet uns = LoadData(nor);
          DataTable unt = uns.Tables[0];
          if (unt.Rows.Count > 0) {
           foreach (DataRow un in unt.Rows) {
            if(A5)y += 13;else y += 20;
            x = pos;
            string nor_low = "";
            string nor_high = "";
            string nor_opis = "";
            try { nor_low = un["nor_low"].ToString(); } catch(Exception) { }
            try { nor_high = un["nor_high"].ToString(); } catch(Exception) { }
            try { nor_opis = un["nor_opis"].ToString(); } catch(Exception) { }
            m = 40;
            ck.Add(Lbl(nor_low, y, x, font, style, 10+a5s(), 60, m, "R"));
            x = x + m;
            m = 20;
            ck.Add(Lbl("-", y, x, font, "Regular", 10+a5s(), 50, m, "C"));
            x = x + m;
            m = 40;
            ck.Add(Lbl(nor_high, y, x, font, style, 10+a5s(), 60, 40, ""));
            x = x + m;
            m = 100;
            if (nor_opis.Length > 0) ck.Add(Lbl(nor_opis, y, x, font, style,10+a5s(), 60, m, ""));
           }
          }
         }
        }
        // Advances by the wrapped-text height plus one line. Past 1000 (700 in A5), a page break
        // and a repeated header follow, except after the final result line.
        y += wyn_frame;
        if(A5)y+=13;else y += 20;
        if ((y > 1000 || (A5 && y>700)) && !(last_bad && last_sk && last_row)) {
         PrintBreak(ref ck, ref x, ref y, now);
         str++;
         PrintHeader(v_sk_id, ref ck, ref x, ref y, str, multi,first_sk);
        }
       }
       ClrParams();
       AddParam("@ser_id", ser_id);
       // Graph results of this series: a wyn_typ starting with ZEDGRAPH| is handed to Commo.Zed,
       // and results it does not turn into a control are skipped.
       q= "select wyn_typ,wyn_id from wyniki,badania where wyn_bad_id=bad_id " +
        "and wyn_ser_id= @ser_id " +
        " and wyn_status='T' ";
       if (v_bad_war.Length > 0) q = q + " and " + v_bad_war;
       q=q+
        " and wyn_typ like 'ZEDGRAPH|%' order by bad_lp ";

       DataSet hs = LoadData(q);
       if (hs.Tables[0].Rows.Count > 0) {
        if (y > 800 || (A5 && y>600)) {
         PrintBreak(ref ck, ref x, ref y, now);
         str++;
         PrintHeader(v_sk_id, ref ck, ref x, ref y, str, multi, first_sk);
        }
        y += 10;
        x = 10;
        float high = 0;
        int xc = 0;
        foreach (DataRow ra in hs.Tables[0].Rows) {
         xc++;
         ZedGraph.ZedGraphControl z = Commo.Zed(ra["wyn_typ"].ToString(),true,this);
         if (z == null) continue;

         string pth = global::System.IO.Path.GetTempPath();
         if (!pth.EndsWith(global::System.IO.Path.DirectorySeparatorChar.ToString())) pth = pth + global::System.IO.Path.DirectorySeparatorChar;

         // Each image is saved in the temp folder as IMP plus wyn_id. The label text is that path,
         // sized at the scaled width and height, and the path is added to imgs.
         pth = pth + "IMP" + ra["wyn_id"].ToString() + ".PNG";

         Image img = z.GetImage();
         float hi = img.Height*(scale/100);

         float wi = img.Width*(scale/100);
         if (hi > high) high = hi;
         img.Save(pth, System.Drawing.Imaging.ImageFormat.Png);

         ck.Add(Lbl(pth,
          y, x, "Arial", "italic", 6, (int)hi, (int)wi, "C"));
         imgs.Add(pth);

         // Images flow left to right, and the wrap test uses the unscaled width after the image is
         // placed. At scale 50 with 600-wide images, the first sits at x 10 (610 fits in 900) and
         // the next at 320; 920 then exceeds 900 and the row ends, so two images share a row.
         if (x + img.Width > 900 || (A5 && (x+img.Width)>500)) {
          x = 10;
          y += (int)high;
          high = 0;
          if ((y > 800 || (A5 && y>600)) &&
           !(last_row && last_sk && xc==hs.Tables[0].Rows.Count)) {
           PrintBreak(ref ck, ref x, ref y, now);
           str++;
           PrintHeader(v_sk_id, ref ck, ref x, ref y, str, multi, first_sk);
           x = 10;
          }
          img.Dispose(); z.Dispose();
          continue;
         }
         x = x + (int)wi+10;
         img.Dispose(); z.Dispose();
        }
        x = 10;
        y += (int)high;
       }
      }
     }
     x = 50;
     y += 50;
    }
   }
   // Footer after the last sk: print time, signature line and caption.
   ck.Add(Lbl("Data: " + Commo.Now() + ", koniec wydruku",
         y, x, "Arial", "italic", 6, 50, 550, ""));
   x = 400;
   y = y + 10;

   ck.Add(Lbl("...........................................",
         y, x, "Arial", "italic", 6, 50, 150, "C"));
   y = y + 10;
   ck.Add(Lbl("osoba autoryzująca",
         y, x, "Arial", "italic", 6, 50, 150, "C"));

   // PCPrint receives the margin, the multi flag, the label list and this Db; a given printer name
   // overrides the default.
   PCPrint cq = new PCPrint(margin,multi);

   cq.ck = ck;
   cq.head_img = true;
   if (v_printer.Length > 0) cq.PrinterSettings.PrinterName = v_printer;
   cq.EndPrint += new System.Drawing.Printing.PrintEventHandler(printer_EndPrint);
   if(A5)cq.DefaultPageSettings.Landscape=true;else cq.DefaultPageSettings.Landscape = false;
   cq.db = this;
   cq.Print();
  }

  private void printer_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
  }

  /// <summary>
  /// Runs an SQL script from a windows-1250 text file; a missing file or empty name does nothing.
  /// Lines are trimmed at the end, joined with single spaces and cut at every semicolon, so a
  /// statement may span lines and text after the last semicolon never runs. With trans false,
  /// statements autocommit unless the script uses begintransaction, so the first failure throws and
  /// leaves earlier statements in place.
  /// </summary>
  public void RunScript(string fil, bool silent) {
   if (fil.Length > 0)
    if (File.Exists(fil)) {
     string lds = "";
     List<string> lst = new List<string>();
     using(StreamReader sr=new StreamReader(fil,Encoding.GetEncoding("windows-1250"))) {
     for (string sl=sr.ReadLine();sl!=null;sl=sr.ReadLine()) {
      if (lds.Length > 0) lds = lds + " ";
      lds = lds + sl.TrimEnd();
      while (lds.Contains(";")) {
       lst.Add(lds.Substring(0, lds.IndexOf(";")));
       lds = lds.Substring(lds.IndexOf(";") + 1);
      }
     }
     }

     if (lst.Count > 0) {
      ExecuteCommandList(lst, false);
      if (!silent)
       MessageBox.Show("Skrypt wykonany.");
     } else {
      if (!silent) Commo.Err("Plik nie zawierał poleceń SQL!");
     }
    }
  }
 }
}
