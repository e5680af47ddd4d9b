/*
 * Shared static helpers for the application's forms. They hold the shared database handle and a
 * lazily loaded norms table, and they build cached grid cell styles whose font size comes from the
 * FSIZE configuration entry. Other helpers write log lines with control characters made visible,
 * show Polish confirmation and error boxes, and validate field text, showing an error box on
 * failure. They convert between dates and PESEL numbers, format dates as text, and translate
 * instrument result words. Zed builds a ZedGraph chart from a pipe-separated description.
 * Cur_normy and anything using the static handle need curDb assigned first.
 */
#region using

using System;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;
using System.Diagnostics;

#endregion

namespace MelviRia
{
    /// <summary>
    /// All state lives in static fields, so every form shares one database handle, one cached norms
    /// table and one set of style objects for the life of the process.
    /// </summary>
    public static class Commo
    {
        #region Prywatne

        // instancja dostępu do bazy danych 
        private static Db db = null;

        /// <summary>
        /// Stays null until Cur_normy is first read or CurNormyReload runs; cur_normy_ds holds the
        /// DataSet that owns the table.
        /// </summary>
        private static System.Data.DataTable cur_normy = null;
        private static System.Data.DataSet cur_normy_ds = null;

        /// <summary>
        /// A null style or font, or a zero size or height, means the value has not been built yet;
        /// each property fills its field on first read and then returns the same instance.
        /// </summary>
        private static System.Windows.Forms.DataGridViewCellStyle _lockStyle = null;
        private static System.Windows.Forms.DataGridViewCellStyle _roStyle = null;
        private static Font _defFont = null;
        private static float fisiz = 0;
        private static int rowHeight = 0;
        private static System.Windows.Forms.DataGridViewCellStyle _defStyle = null;

        private static readonly log4net.ILog _Log = log4net.LogManager.GetLogger(typeof(Commo));

        #endregion

        #region Publiczne

        /*************************************************************
         * Funkcja stwierdza czy jakis z dataset-ow w tablicy ma cos do zapisania
         */
        public static bool AnyHasChanges(System.Data.DataSet[] dsets)
        {
            // Stops at the first DataSet with pending changes; an empty array gives false, and a
            // null element throws.
            foreach (System.Data.DataSet dset in dsets)
                if (dset.HasChanges()) return true;
            return false;
        }

            /// <summary>
            /// The handle used by CurNormyReload; Fsiz opens its own Db instead of using this one.
            /// </summary>
            public static Db curDb
            {
                get
                {
                    return db;
                }
                set
                {
                    db = value;
                }
            }

            public static System.Data.DataTable Cur_normy
            {
                get
                {
                    // Loads only on the first read; later reads return the cached table until
                    // CurNormyReload is called again.
                    if (cur_normy == null)
                        CurNormyReload();
                    return cur_normy;
                }
            }


            public static void CurNormyReload()
            {
                // Uses the static handle, so curDb must be set before this runs; the rows come
                // back sorted by nor_plec.
                cur_normy_ds = db.LoadData("select nor_id,nor_plec,nor_uni_id,nor_wiek_low,nor_wiek_high,nor_wiek_low_unit,nor_wiek_high_unit from normy order by nor_plec");
                cur_normy = cur_normy_ds.Tables[0];
            }

            /// <summary>
            /// Turns non-printing characters into readable tags so log lines stay on one line and
            /// show the protocol bytes, for example a CR LF pair becomes "[CR][LF]".
            /// </summary>
            public static string LogSpecChars(string s)
            {
                string str = s;
                str = str.Replace("\x06", "[ACK]");
                str = str.Replace("\x15", "[NAK]");
                str = str.Replace("\x05", "[ENQ]");
                str = str.Replace("\x04", "[EOT]");
                str = str.Replace("\x02", "[STX]");
                str = str.Replace("\x17", "[ETB]");
                str = str.Replace("\x03", "[ETX]");
                str = str.Replace("\r", "[CR]");
                str = str.Replace("\n", "[LF]"); 
                str = str.Replace("\x1C", "[FS]");
                str = str.Replace("\x1D", "[GS]");
                str = str.Replace("\x1E", "[RS]");
                str = str.Replace("\x01", "[SOH]");
                
                // Runs after the named replacements, so it only catches the remaining codes 1 to
                // 31 and writes them as two hex digits; a tab (code 9) becomes "[09]".
                for (int i = 1; i < 32; i++)
                {
                    string stri = "[" + i.ToString("X2") + "]";
                    string xc = new String((char) i, 1);
                    str=str.Replace(xc, stri);
                }
                return str;
            }

            public static void LogFatal(string s)
            {
                // Every log wrapper passes its text through LogSpecChars before handing it to
                // log4net.
                _Log.Fatal(LogSpecChars(s));
            }
            public static void LogInfo(string s)
            {
                _Log.Info(LogSpecChars(s));
            }
            public static void LogDbg(string s)
            {
                _Log.Debug(LogSpecChars(s));
            }
            public static void LogWarn(string s)
            {
                _Log.Warn(LogSpecChars(s));
            }
            public static void LogErr(string s)
            {
                _Log.Error(LogSpecChars(s));
            }


            public static float Fsiz
            {
                get
                {
                    // Zero means the size has not been read yet; a successful read stores the
                    // configured value, so the database is asked only once.
                    if (fisiz == 0)
                    { 
                        Db db = new Db();
                        try
                        {
                            string s = db.GetKonfig("FSIZE");
                            // Convert.ToInt32 requires a whole number: "10" gives 10, while "9.5"
                            // or a missing entry throws and falls through to the default.
                            fisiz = Convert.ToInt32(s);
                        }
                        catch (Exception err)
                        {
                            Commo.LogErr(err.Message);
                            // The fallback is logged and cached, so the fonts and row height below
                            // use 8 points.
                            fisiz = 8;
                        }
                    }
                    return fisiz;
                }
        
            }

            public static DataGridViewCellStyle LockStyle
            {
                get
                {
                    if (_lockStyle == null)
                    {
                        _lockStyle = new DataGridViewCellStyle();
                        _lockStyle.BackColor = Color.LightGray;
                        // Builds its own Font at the Fsiz size instead of reusing DefFont; the
                        // look matches, but the two are separate objects.
                        _lockStyle.Font = new Font("Microsoft Sans Serif", Fsiz, FontStyle.Regular);
                    }
                    return _lockStyle;
                }
            }

            /// <summary>
            /// The returned instance is shared, so changing its properties changes every grid cell
            /// that uses it; the same holds for LockStyle and DefStyle.
            /// </summary>
            public static DataGridViewCellStyle RoStyle
            {
                get
                {
                    if (_roStyle == null)
                    {
                        _roStyle = new DataGridViewCellStyle();
                        _roStyle.BackColor = Color.LightSteelBlue;
                        _roStyle.Font = DefFont;
                    }
                    return _roStyle;
                }
            }


            /// <summary>
            /// Built once from Fsiz, so a later change to FSIZE takes effect only in a new process.
            /// </summary>
            public static Font DefFont
            {
                get
                {
                    if (_defFont == null)
                    {
                        _defFont = new Font("Microsoft Sans Serif", Fsiz, FontStyle.Regular);
                    }
                    return _defFont;
                }
            }

            public static DataGridViewCellStyle DefStyle
            {
                get
                {
                    if (_defStyle == null)
                    {
                        _defStyle = new DataGridViewCellStyle();
                        _defStyle.BackColor = Color.White;
                        _defStyle.Font = DefFont;
                    }
                    return _defStyle;
                }
            }

            public static int RowHeight
            {
                get
                {
                    if (rowHeight == 0)
                    {
                        // Grows with the font size and drops the fraction: Fsiz 8 gives 10 + 12 =
                        // 22, and Fsiz 9 gives 10 + 13 = 23.
                        rowHeight = 10 + (int)(Commo.Fsiz * 1.5);
                    }
                    return rowHeight;
                }
            }

            /// <summary>
            /// Returns Yes, No or Cancel; the caption is the given form title.
            /// </summary>
            public static DialogResult AskCommit(string frm)
            {
                return MessageBox.Show("Czy zapisać dokonane zmiany?", frm, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            }

            public static DialogResult AskCommitNoCancel(string frm)
            {
                return MessageBox.Show("Czy zapisać dokonane zmiany?", frm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            public static DialogResult AskCommit()
            {
                return AskCommit("Zmiany w bazie");
            }

            public static DialogResult AskExitApp()
            {
                return MessageBox.Show("Czy zakończyć pracę programu?", "Koniec", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }

            public static void AskExitApp(Form f)
            {
                // The form is closed only when the user answers Yes.
                if (AskExitApp() == DialogResult.Yes)
                    f.Close();
            }


            public static string Translate(string src)
            {
                // Replaces fixed English phrases from database error text: "column x is not
                // unique" becomes "kolumna x nie jest unikalna".
                return src.Replace("column", "kolumna").Replace("is not unique", "nie jest unikalna").Replace("Abort due to constraint violation", "Naruszono ograniczenie: ");
            }

            /// <summary>
            /// Builds the first six PESEL digits (YYMMMDD as YYMMDD) from a "yyyy-MM-dd" string;
            /// CheckDate runs first and shows an error box for bad input, which then gives "".
            /// </summary>
            public static string Data2Pesel(string data)
            {
                string ret = "";
                if (!CheckDate(data)) return ret;
                try
                {
                    // Reads the date by fixed positions, so the input must use four-digit years
                    // and two-digit month and day at characters 0, 5 and 8.
                    Int16 v_rok = Convert.ToInt16(data.Substring(0, 4));
                    Int16 v_mies = Convert.ToInt16(data.Substring(5, 2));
                    Int16 v_dzien = Convert.ToInt16(data.Substring(8, 2));

                    ret = data.Substring(2, 2);
                    // Years from 2000 add 20 to the month: "2005-03-14" gives "05" + "23" + "14" =
                    // "052314", while "1987-11-02" gives "871102".
                    if (v_rok >= 2000)
                        v_mies += 20;
                    ret += v_mies.ToString("00");
                    ret += v_dzien.ToString("00");

                }
                catch (Exception)
                {
                }
                return ret;
            }

            /// <summary>
            /// Reverses Data2Pesel on the first six digits; any parse failure, including too short
            /// input, returns "".
            /// </summary>
            public static string Pesel2Data(string data)
            {
                string ret = "";
                try
                {
                    Int16 rok = Convert.ToInt16(data.Substring(0, 2));
                    Int16 mies = Convert.ToInt16(data.Substring(2, 2));
                    Int16 dzien = Convert.ToInt16(data.Substring(4, 2));

                    // A month above 20 means a year from 2000: "052314..." gives month 3 and year
                    // 2005, and "871102..." gives year 1987.
                    if (mies > 20)
                    {
                        mies -= 20;
                        rok += 2000;
                    }
                    else rok += 1900;

                    ret = rok.ToString();
                    ret += "-" + mies.ToString("00");
                    ret += "-" + dzien.ToString("00");
                    // Parsing the built text again rejects impossible days, such as day 31 in
                    // month 2, through the catch; the result is normalised to "yyyy-MM-dd".
                    ret = Convert.ToDateTime(ret).ToString("yyyy'-'MM'-'dd");
                }
                catch (Exception)
                {
                    ret = "";
                }
                return ret;
            }

            public static string Pesel2Plec(string data)
            {
                string ret = "N";
                try
                {
                    // The tenth digit (index 9) decides: even gives "K" and odd gives "M"; input
                    // that is short or not numeric keeps "N".
                    Int16 plec = Convert.ToInt16(data.Substring(9, 1));
                    if (plec % 2 == 0)
                        ret = "K";
                    else
                        ret = "M";
                }
                catch (Exception)
                {
                }
                return ret;
            }

            public static void Err(string kom)
            {
                MessageBox.Show(kom, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            /// <summary>
            /// Fills the birth date and sex from a non-empty PESEL and leaves them unchanged for an
            /// empty one; the result is always Yes.
            /// </summary>
            public static DialogResult CheckPesel(ref string pesel, ref string plec, ref string ur)
            {
                DialogResult x = DialogResult.Yes;
                if (pesel.Length > 0)
                {
                    ur = Pesel2Data(pesel);
                    plec = Pesel2Plec(pesel);
                }
                return x;
            }

            /// <summary>
            /// Returns false for a wrong length, a non-numeric value or an invalid encoded date. A
            /// differing birth date or sex given by the caller only adds a warning; both are then
            /// overwritten from the PESEL.
            /// </summary>
            public static bool ValidPesel(ref string pesel, ref string plec, ref string ur, bool suppres_msg)
            {
                bool ret = true;
                string s = "";
                if (pesel.Length != 11)
                {
                    s += "Błędna długość PESEL-a!";
                    ret = false;

                }
                else
                {

                    try
                    {
                        Int64 l = Convert.ToInt64(pesel);

                    }
                    catch (Exception)
                    {
                        s += "\rPESEL powinien być liczbą!";
                        ret = false;

                    }
                    if (ret)
                    {
                        // The check runs only when the caller supplied a value, and it compares
                        // against the "yyyy-MM-dd" form produced by Pesel2Data.
                        if (ur.Length > 0)
                            if (ur != Pesel2Data(pesel)) s += "\rPESEL zawiera inną datę urodzenia niż podana!";
                        if (plec.Length > 0)
                            if (plec != Pesel2Plec(pesel)) s += "\rPESEL zawiera inną płeć niż podana!";
                        // Runs after the comparisons so they see the caller's original values
                        // before ur and plec are replaced.
                        ur = Pesel2Data(pesel);
                        if (ur.Length == 0)
                        {
                            s += "\rPESEL zawiera nieprawidłową datę!";
                            ret = false;

                        }
                        plec = Pesel2Plec(pesel);
                    }
                }
                // All collected messages, joined by carriage returns, appear in one warning box.
                if (s.Length > 0)
                    MessageBox.Show(s, "Ostrzeżenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return ret;
            }

            public static bool CheckField(string data, string type)
            {
                bool ret = true;
                // Type names match exactly and case-sensitively; an unknown type, or none, passes
                // as valid without any check.
                switch (type)
                {
                    case "EMAIL":
                        ret = CheckEmail(data);
                        break;
                    case "INT":
                        ret = CheckInt(data);
                        break;
                    case "DOUBLE":
                        ret = CheckDouble(data);
                        break;
                    case "DATE":
                        ret = CheckDate(data);
                        break;
                    case "BOOL":
                        ret = CheckBool(data);
                        break;
                    default:
                        break;
                }
                return ret;
            }

            public static bool CheckIp(string data)
            {
                bool ret = true;
                string pattern = @"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$";
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(pattern);
                ret = rx.IsMatch(data);
                if (!ret)
                {
                    Err("Ciąg '" + data + "' nie jest prawidłowym adresem IP!");
                }
                return ret;
            }

            public static bool CheckBool(string data)
            {
                bool ret = true;
                // Only the exact capitals "T" and "N" pass; "t" or "" fail and show the error box.
                if (!data.Equals("T") && !data.Equals("N"))
                {
                    ret = false;
                    Err("Pole może przyjmować wyłącznie wartości T/N!");
                }
                return ret;
            }

            public static bool CheckDate(string data)
            {
                bool ret = true;
                try 
                {
                    // Parsing follows the current culture, so which formats pass depends on the
                    // machine's regional settings.
                    DateTime d = Convert.ToDateTime(data);
                    
                }
                catch (Exception)
                {
                    ret = false;
                    Err("Ciąg '" + data + "' nie jest prawidłową datą!");
                }
                return ret;
            }

            public static bool CheckDouble(string data)
            {
                bool ret = true;
                try
                {
                    string s = data;
                    // Lets through one leading ">=", "<=", ">", "<" or "=" before the number.
                    if (s.StartsWith(">=") || s.StartsWith("<=")) s = s.Substring(2);
                    else if (s.Length > 0 && "<>=".IndexOf(s[0]) >= 0) s = s.Substring(1);
                    // After the prefix is removed, an empty remainder such as the bare "<" throws
                    // and counts as invalid; the number is parsed with the current culture's
                    // decimal separator.
                    double d = Convert.ToDouble(s);
                }
                catch (Exception)
                {
                    ret = false;
                    Err("Ciąg '" + data + "' nie jest prawidłową liczbą!");
                }
                return ret;
            }

            public static bool CheckInt(string data)
            {
                bool ret = true;
                try
                {
                    // Values outside the Int32 range, such as "2147483648", fail the same way as
                    // non-digits.
                    int i = Convert.ToInt32(data);
                }
                catch (Exception)
                {
                    ret = false;
                    Err("Ciąg '" + data + "' nie jest prawidłową liczbą całkowitą!");
                }
                return ret;
            }

            public static bool CheckEmail(string data)
            {
                bool ret = true;
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$");
                ret = rx.IsMatch(data);
                if (!ret)
                {
                    Err("Ciąg '" + data + "' nie jest prawidłowym adresem e-mail!");
                }
                return ret;
            }

            public static string ReFormatDate(string data)
            {
                string ret = "";
                try
                {
                    // Gives "" after showing the exception text, so callers can tell failure from
                    // success by an empty result.
                    ret = Convert.ToDateTime(data).ToString("yyyy'-'MM'-'dd");
                }
                catch (Exception er)
                {
                    Err(er.Message);
                }
                return ret;
            }

            public static string ReFormatDateTime(string data)
            {
                string ret = "";
                try
                {
                    ret = Convert.ToDateTime(data).ToString(Commo.def_dat_frm);
                }
                catch (Exception)
                {
                    Err("Ciąg '" + data + "' nie został rozpoznany jako prawidłowa data!");
                }
                return ret;
            }

            /// <summary>
            /// Capitalises a name: "anna-maria" gives "Anna-Maria". Only the first hyphen
            /// capitalises the next letter, so "a-b-c" gives "A-B-c", and a hyphen at the end is
            /// left alone.
            /// </summary>
            public static string InitCap(string i)
            {
                // This check runs before trimming, so a single space comes back unchanged, while
                // longer all-space input is trimmed to "".
                if (i.Length <= 1)
                    return i.ToUpper();

                string str = i.ToLower().Trim();
                if (str.Length == 0) return str;
                str = str.Substring(0, 1).ToUpper() + str.Substring(1);

                if (str.Contains("-") && str.IndexOf("-") < str.Length - 1)
                {
                    int l = str.IndexOf("-");
                    str = str.Substring(0, l + 1) + str.Substring(l + 1, 1).ToUpper() + str.Substring(l + 2);
                }

                return str;
            }

            /// <summary>
            /// The quoted separators print as literal "-" and ":" whatever the culture, so results
            /// sort and compare as text.
            /// </summary>
            public static readonly string def_dat_frm = "yyyy'-'MM'-'dd HH':'mm':'ss";

            public static string Now()
            {
                return System.DateTime.Now.ToString(Commo.def_dat_frm);
            }

            public static string Today()
            {
                // Today gives midnight at the start of the current day, MaxToday gives 23:59:59 of
                // the same day, and Tomorrow gives midnight of the next day, so together they mark
                // the bounds of one day.
                return System.DateTime.Today.ToString(Commo.def_dat_frm);
            }
            public static string Tomorrow()
            {
                // na poczatek nastepnego dnia
                System.DateTime dt = System.DateTime.Today;
                dt = dt.AddDays(1);
                return dt.ToString(Commo.def_dat_frm);

            }

            public static string MaxToday()
            {
                // konc biezacego dnia
                System.DateTime dt = System.DateTime.Today;
                dt = dt.AddDays(1);
                dt = dt.AddSeconds(-1);
                return dt.ToString(Commo.def_dat_frm);

            }

            public static string Arch()
            {
                return " TRYB ARCHIWALNY";
            }



            /// <summary>
            /// Unlike CheckDouble, null or empty text passes, no comparison prefix is allowed, and
            /// no message box is shown.
            /// </summary>
            public static bool ValidateNumber(string FormattedValue)
            {
                bool ret = true;
                if (FormattedValue == null) return ret;
                if (FormattedValue.Length > 0)
                {
                    try
                    {
                        double d = Convert.ToDouble(FormattedValue);
                    }
                    catch (Exception)
                    {
                        ret = false;
                    }
                }
                return ret;
            }

            /// <summary>
            /// Restores the flat borders that EnterGrid replaces, so the pair marks which grid is
            /// active.
            /// </summary>
            public static void LeaveGrid(DataGridView current_grid)
            {
                if (current_grid != null)
                {
                    current_grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                    current_grid.BorderStyle = BorderStyle.None;
                    current_grid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                }
            }


            public static void EnterGrid(DataGridView current_grid)
            {
                if (current_grid != null)
                {
                    current_grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                    current_grid.BorderStyle = BorderStyle.Fixed3D;
                    current_grid.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
                }
            }

            /// <summary>
            /// Builds a chart from "|"-separated tokens: settings such as TITLE=, MAXX=, COLOR= and
            /// SER=, and "x;y" points. Each SER= closes the previous series, and the rest is drawn
            /// as the last one. The db parameter hides the static field.
            /// </summary>
            public static ZedGraphControl Zed(string dane, bool prtn, Db db)
            {
                ZedGraphControl zg = new ZedGraphControl();
                GraphPane gp = zg.GraphPane;

                zg.Top = 0;
                zg.Left = 0;
                zg.Width = 320;
                zg.Height = 240;
                // If the printer size cannot be read, the 320x240 default stays; if only the
                // height fails, the configured width stays with a height of 240.
                if (prtn)
                {
                    try
                    {
                        zg.Width = Convert.ToInt32(db.GetKonfig("IMG_WID"));
                        zg.Height = Convert.ToInt32(db.GetKonfig("IMG_HEI"));
                    }
                    catch (Exception) { }
                }

                string[] s = dane.Split('|');

                // zerowanie tytulow osi wykresu

                gp.XAxis.Title.Text = "";
                gp.YAxis.Title.Text = "";
                gp.Y2Axis.Title.Text = "";
                // Defaults to a hidden 0 to 255 range on both axes; the tokens below can override
                // it.
                gp.YAxis.Scale.Min = 0;
                gp.XAxis.Scale.Min = 0;
                gp.XAxis.Scale.Max = 255;
                gp.YAxis.Scale.Max = 255;
                gp.YAxis.Scale.IsVisible = false;
                gp.XAxis.Scale.IsVisible = false;
                gp.XAxis.Scale.MajorStep = 32;
                gp.XAxis.Scale.MinorStep = 16;
                gp.YAxis.Scale.MajorStep = 32;
                gp.YAxis.Scale.MinorStep = 16;


                gp.Title.FontSpec.Size = 30;
                gp.XAxis.Scale.FontSpec.Size = 25;
                gp.YAxis.Scale.FontSpec.Size = 25;
                gp.XAxis.Title.FontSpec.Size = 25;

                double multix = 1;
                double multiy = 1;
                PointPairList pl = new PointPairList();
                string serie = "";
                Color clr = Color.Black;
                // Tokens are handled in order, so TITLE= must come before MAXX= for the histogram
                // rescaling, and a later MULTIX= replaces the computed factor. Malformed numbers
                // in the setting tokens are not caught and throw to the caller.
                foreach (string ss in s)
                {
                    if (ss.StartsWith("ZEDGRAPH"))
                        gp.Title.Text = "";
                    else if (ss.StartsWith("TITLE="))
                        gp.Title.Text = ss.Replace("TITLE=", "");
                    else if (ss.StartsWith("MAXX="))
                    {
                        double d = Convert.ToDouble(ss.Replace("MAXX=", ""));
                        if (gp.Title.Text.StartsWith("WBC"))
                        {
                            // Rescales the x values to a 0 to 300 fL axis: MAXX=128 gives multix =
                            // 300/128 = 2.34375, so point x = 64 is drawn at 150.
                            multix = 300.0 / d;
                            d = 300;
                            gp.XAxis.Scale.MajorStep = 100;
                            gp.XAxis.Scale.BaseTic = 100;
                            gp.XAxis.Title.Text = "fL";
                            gp.XAxis.Scale.FormatAuto = false;
                            gp.XAxis.Scale.Format = "f0";
                            gp.XAxis.Scale.IsVisible = true;
                        }
                        else if (gp.Title.Text.StartsWith("RBC"))
                        {
                            multix = 250.0 / d;
                            d = 250;
                            gp.XAxis.Scale.MajorStep = 100;
                            gp.XAxis.Scale.BaseTic = 100;
                            gp.XAxis.Title.Text = "fL";
                            gp.XAxis.Scale.FormatAuto = false;
                            gp.XAxis.Scale.Format ="f0";
                            gp.XAxis.Scale.IsVisible = true;
                        }
                        else if (gp.Title.Text.StartsWith("PLT"))
                        {
                            // The same rescaling onto 0 to 40 fL: MAXX=64 gives multix 0.625, so x
                            // = 32 lands at 20.
                            multix = 40.0 / d;
                            d = 40;
                            gp.XAxis.Scale.MajorStep = 10;
                            gp.XAxis.Scale.BaseTic = 10;
                            gp.XAxis.Title.Text = "fL";
                            gp.XAxis.Scale.FormatAuto = false;
                            gp.XAxis.Scale.Format = "f0";
                            gp.XAxis.Scale.IsVisible = true;
                        }
                        gp.XAxis.Scale.Max = d;
                    }
                    else if (ss.StartsWith("MAXY="))
                        gp.YAxis.Scale.Max = Convert.ToDouble(ss.Replace("MAXY=", ""));
                    else if (ss.StartsWith("MINX="))
                        gp.XAxis.Scale.Min = Convert.ToDouble(ss.Replace("MINX=", ""));
                    else if (ss.StartsWith("MINY="))
                        gp.YAxis.Scale.Min = Convert.ToDouble(ss.Replace("MINY=", ""));
                    else if (ss.StartsWith("MULTIX="))
                        multix = Convert.ToDouble(ss.Replace("MULTIX=", ""));
                    else if (ss.StartsWith("MULTIY="))
                        multiy = Convert.ToDouble(ss.Replace("MULTIY=", ""));
                    else if (ss.StartsWith("COLOR="))
                    {
                        // Matches names case-insensitively, and any unknown name gives black. The
                        // colour is read when a series is closed, so a COLOR= placed after a
                        // series' points still applies to that series.
                        string color = ss.Replace("COLOR=", "").ToLower();
                        switch (color)
                        {
                            case "red":
                                clr = Color.Red;
                                break;
                            case "green":
                                clr = Color.Green;
                                break;
                            case "blue":
                                clr = Color.Blue;
                                break;
                            case "yellow":
                                clr = Color.Yellow;
                                break;
                            default:
                                clr = Color.Black;
                                break;

                        }

                    }

                    else if (ss.StartsWith("SER="))
                    {
                        // The name comes from the SER= before the points, and points before any
                        // SER= form a series with an empty name.
                        if (pl.Count > 0)
                        {
                            gp.AddCurve(serie, pl, clr, SymbolType.None);
                            pl = new PointPairList();
                        }
                        serie = ss.Replace("SER=", "");
                    }
                    else
                    {
                        // Any other token with exactly one ";" is a point; a point with a
                        // non-numeric part is skipped, and other tokens are ignored.
                        string[] punkty = ss.Split(';');
                        if (punkty.Length == 2)
                        {
                            try
                            {
                                double x = Convert.ToDouble(punkty[0]);
                                double y = Convert.ToDouble(punkty[1]);
                                // Both factors start at 1, so unscaled data keeps its raw values.
                                pl.Add(x * multix, y * multiy);
                            }
                            catch (Exception) { }
                        }


                    }
                }
                if (pl.Count > 0)
                    gp.AddCurve(serie, pl, clr, SymbolType.None);

                return zg;

            }

            public static void EndSk(ref Db db, string v_sk_id)
            {
                // The database check decides whether all ordered items have approved results; only
                // then is the user asked, and only a Yes closes the order.
                if (db.Ask2EndSk(v_sk_id))
                    if (MessageBox.Show("Wszystkie zlecone pozycje mają zatwierdzone wyniki.\rZatwierdzić całość zlecenia?", "Zatwierdzenie zlecenia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        db.EndSk(v_sk_id);
            }

            public static void PartSk(ref Db db, string v_sk_id)
            {
                // Same pattern as EndSk: the status changes only when the database allows it and
                // the user confirms.
                if (db.Ask2PartSk(v_sk_id))
                    if (MessageBox.Show("Zlecenie posiada już wyniki.\rZmienić status na 'Przetwarzane'?", "Zmiana statusu", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        db.PartialSk(v_sk_id);
            }

            public static bool CheckLp(DataGridViewCellValidatingEventArgs e, DataGridView gr)
            {
                bool ret = true;
                if (e.FormattedValue == null) return ret;
                string s = e.FormattedValue.ToString();
                if (s.Length == 0) return ret;
                string c = gr.Columns[e.ColumnIndex].Name;

                // Only columns whose names end in "_lp" are checked; empty or null values always
                // pass.
                if (c.EndsWith("_lp"))
                    if (!CheckInt(s)) ret = false;
                return ret;

            }

            public static double Wiek(string dat, string ur)
            {
                try
                {
                    System.DateTime d = Convert.ToDateTime(dat);
                    System.DateTime u = Convert.ToDateTime(ur);
                    System.TimeSpan ts = d.Subtract(u);
                    // Returns whole elapsed days, negative when dat is before ur; for example, two
                    // dates 36 hours apart give 1. Any parse failure gives 0.
                    return ts.Days;

                }
                catch (Exception)
                {
                    return 0;
                }

            }


            public static string Translate(string ang, string tst)
            {
                string pol = ang;

                // Matching is exact and case-sensitive, so "Yellow" or "YELLOW " fall to the
                // default and return the input unchanged.
                switch (ang)
                {
                    case "YELLOW":
                        pol = "żółty";
                        break;
                    case "NEGATIVE":
                        pol = "wyn. ujemny";
                        break;
                    case "NEG":
                        pol = "wyn. ujemny";
                        break;
                    case "POSITIVE":
                        pol = "wyn. dodatni";
                        break;
                    case "POS":
                        pol = "wyn. dodatni";
                        break;
                    case "TRACE":
                        pol = "ślad";
                        break;
                    case "NORM":
                        pol = "w normie";
                        break;
                    case "CLEAR":
                        pol = "klarowny";
                        break;
                    case "SL CLOUDY":
                        pol = "średnio mętny";
                        break;
                    case "SL. CLOUDY":
                        pol = "średnio mętny";
                        break;
                    case "CLOUDY":
                        pol = "mętny";
                        break;
                    case "TURBID":
                        pol = "mętny";
                        break;
                    case "LT.YELLOW":
                        pol = "jasnożółty";
                        break;
                    case "LT. YELLOW":
                        pol = "jasnożółty";
                        break;
                    case "ORANGE":
                        pol = "pomarańczowy";
                        break;
                    case "GREEN":
                        pol = "zielony";
                        break;
                    case "RED":
                        pol = "czerwony";
                        break;
                    case "BROWN":
                        pol = "brązowy";
                        break;
                    case "OTHER":
                        pol = "inny";
                        break;
                    case "SMALL":
                        pol = "nieliczne";
                        break;
                    case "MODERATE":
                        pol = "średnia ilość";
                        break;
                    case "DK. YELLOW":
                        pol = "ciemnożółty";
                        break;
                    case "TRACE-LYSED":
                        pol = "ślad-wyługowane";
                        break;
                    case "TRACE-INTACT":
                        pol = "ślad-świeże";
                        break;
                    case "DK. RED":
                        pol = "ciemnoczerwony";
                        break;
                    case "LARGE":
                        pol = "duża ilość";
                        break;
                    case "DK. ORANGE":
                        pol = "ciemnopomarańczowy";
                        break;
                    default:
                        pol = ang;
                        break;
                }
                return pol;
            }
        #endregion
    }
}
