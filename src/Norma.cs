/*
 * SQLite scalar function NORMA returning the nor_id of the reference-norm row that fits a test id,
 * a sex code and an age, or 0 when the arguments cannot be read or no row fits. Candidate rows
 * come from the shared Commo.Cur_normy table, filtered by nor_uni_id. Each row's optional lower
 * and upper age bounds are parsed and scaled, and the best match is kept while the rows are
 * scanned in table order.
 */
using System;
using System.Data;
using System.Data.SQLite;


namespace MelviRia
{
    /* 
     * Funkcja używana w zapytaniach SQLite 
     * Zwraca identyfikator normy ze słownika norm pasującej do testu, płci i wieku
     * Przykład użycia:
     *   update wynik
     *   set
     *     ID_NORMA = NORMA(1,"U", WYN_WYNIK )
     *   where
     *     CZAS_REJ like '2008-12-03 15:51%'
     */
    [SQLiteFunction(Name = "NORMA", Arguments =3, FuncType = FunctionType.Scalar)]
    class Norma : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            // Stays 0 unless a row matches, so callers get 0 both for unreadable arguments and for
            // no match.
            long rv = 0;
            DataRow[] rows;
            string any_sex_kod = "X";
            string sex = "";
            string test_id = "0";
            double wiek = 0;
            try
            {
                // A null or non-numeric age argument throws here and the function returns 0.
                wiek = Convert.ToDouble(args[2].ToString());
                sex =Convert.ToString( args[1]);
                test_id = Convert.ToString(args[0]);
            }
            catch (Exception) { return rv; }
            // An empty test id would leave the filter expression below without a value, so it
            // returns 0 first.
            if (test_id.Length == 0)
                return rv;

            rows = Commo.Cur_normy.Select("nor_uni_id=" + test_id );
            bool sex_found=false;
            bool wiek_found = false;
            foreach (DataRow row in rows)
            {
                double wiek_low =0;
                double wiek_high = 999999;
                bool is_wiek_low=false;
                bool is_wiek_high = false;
                string wiek_unit="";
                try
                {
                    // A bound counts only when its unit code is exactly one character. 'M' scales
                    // the value by 30.5, 'R' scales it by 365.25, and any other one-letter code
                    // leaves it unscaled. A missing or unparsable value leaves the bound open.
                    wiek_unit= row["nor_wiek_low_unit"].ToString();
                    if (wiek_unit.Length == 1)
                    {
                        wiek_low = Convert.ToDouble(row["nor_wiek_low"].ToString());
                        if (wiek_unit.Equals("M"))
                            wiek_low = wiek_low * 30.5;
                        if (wiek_unit.Equals("R"))
                            wiek_low = wiek_low * 365.25;
                        is_wiek_low = true;
                    }
                }
                catch (Exception) { }
                try
                {
                    wiek_unit = row["nor_wiek_high_unit"].ToString();
                    if (wiek_unit.Length == 1)
                    {
                        wiek_high = Convert.ToDouble(row["nor_wiek_high"].ToString());
                        if (wiek_unit.Equals("M"))
                            wiek_high =  wiek_high*30.5;
                        if (wiek_unit.Equals("R"))
                            wiek_high = wiek_high * 365.25;
                        is_wiek_high = true;
                    }
                }
                catch (Exception) { }
                
                // A row matches when nor_plec equals the sex argument or the wildcard "X", and the
                // age lies in [low, high). An absent bound never excludes a row.
                if ((row["nor_plec"].ToString().Equals(sex) || row["nor_plec"].ToString().Equals(any_sex_kod)) &&
                    (!is_wiek_low || wiek >= wiek_low) && (!is_wiek_high || wiek < wiek_high))
                {
                    // Later matches replace earlier ones, with two exceptions: a row without age
                    // bounds cannot replace one that had bounds, and a wildcard-sex row cannot
                    // replace an exact-sex one. Example: a row X with no bounds comes first, then
                    // a row U with low 1 'R' (365.25). For sex U and age 400, the X row is chosen
                    // first, then the U row replaces it and sets both flags.
                    if (!wiek_found || is_wiek_low || is_wiek_high)
                    {
                        if (row["nor_plec"].ToString().Equals(sex) || !sex_found)
                        {
                            rv = Convert.ToInt64(row["nor_id"].ToString());

                            if (row["nor_plec"].ToString().Equals(sex))
                                sex_found = true;
                            if (is_wiek_low || is_wiek_high)
                                wiek_found = true;
                        }
                    }
                }

            }
            return rv;
        }
    }
}
