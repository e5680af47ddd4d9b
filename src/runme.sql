/* MelviRia lab.db schema, derived from the SQL in src/*.cs.
   Run by MainForm_Load (Db.RunScript) when it lies in the working folder, which then deletes it.
   The build copies it there again, so every statement is harmless when repeated.
   Rules for Db.RunScript: every statement ends with a semicolon at the end of a line,
   no semicolon inside a statement or a comment, no double-dash comments, ASCII only
   (Polish letters in seed text are UTF-8 byte literals: CAST(X'..' AS TEXT)).
   Every table has its INTEGER PRIMARY KEY AUTOINCREMENT id as the FIRST column, because
   Db.DoCommit/ColNames skip column 0 and use it in the WHERE of updates and deletes.
   Dates/times are TEXT yyyy-MM-dd HH:mm:ss. Decimal values typed by users are TEXT. */

CREATE TABLE IF NOT EXISTS konfig (
 ko_id INTEGER PRIMARY KEY AUTOINCREMENT,
 ko_symbol TEXT UNIQUE,
 ko_wartosc TEXT
);

CREATE TABLE IF NOT EXISTS dziedziny (
 dom_id INTEGER PRIMARY KEY AUTOINCREMENT,
 dom_val TEXT UNIQUE
);

CREATE TABLE IF NOT EXISTS parametry (
 cfg_id INTEGER PRIMARY KEY AUTOINCREMENT,
 cfg_dom_id INTEGER,
 cfg_val TEXT,
 cfg_p1 TEXT,
 UNIQUE (cfg_dom_id, cfg_val)
);

CREATE TABLE IF NOT EXISTS atrybuty (
 at_id INTEGER PRIMARY KEY AUTOINCREMENT,
 at_symbol TEXT UNIQUE,
 at_nazwa TEXT,
 at_typ TEXT,
 at_poziom TEXT,
 at_druk TEXT,
 at_status TEXT
);

CREATE TABLE IF NOT EXISTS atrybuty_val (
 av_id INTEGER PRIMARY KEY AUTOINCREMENT,
 av_at_id INTEGER,
 av_wartosc TEXT
);

CREATE TABLE IF NOT EXISTS osoby (
 p_id INTEGER PRIMARY KEY AUTOINCREMENT,
 p_nazwisko TEXT,
 p_imie TEXT,
 p_pid TEXT,
 p_ur TEXT,
 p_plec TEXT,
 p_status TEXT,
 p_time TEXT
);

CREATE TABLE IF NOT EXISTS osoby_at (
 pat_id INTEGER PRIMARY KEY AUTOINCREMENT,
 pat_p_id INTEGER,
 pat_at_id INTEGER,
 pat_val TEXT,
 UNIQUE (pat_p_id, pat_at_id) ON CONFLICT REPLACE
);

CREATE TABLE IF NOT EXISTS kontrahenci (
 k_id INTEGER PRIMARY KEY AUTOINCREMENT,
 k_symbol TEXT UNIQUE,
 k_nazwa TEXT UNIQUE,
 k_status TEXT,
 k_kod TEXT
);

CREATE TABLE IF NOT EXISTS kontrahenci_at (
 kt_id INTEGER PRIMARY KEY AUTOINCREMENT,
 kt_k_id INTEGER,
 kt_at_id INTEGER,
 kt_val TEXT,
 UNIQUE (kt_k_id, kt_at_id) ON CONFLICT REPLACE
);

CREATE TABLE IF NOT EXISTS materialy (
 mat_id INTEGER PRIMARY KEY AUTOINCREMENT,
 mat_symbol TEXT,
 mat_nazwa TEXT,
 mat_kod TEXT,
 mat_status TEXT
);

CREATE TABLE IF NOT EXISTS badania (
 bad_id INTEGER PRIMARY KEY AUTOINCREMENT,
 bad_lp INTEGER,
 bad_symbol TEXT,
 bad_nazwa TEXT,
 bad_mat_id INTEGER,
 bad_single TEXT,
 bad_status TEXT
);

CREATE TABLE IF NOT EXISTS badania_jednostki (
 uni_id INTEGER PRIMARY KEY AUTOINCREMENT,
 uni_bad_id INTEGER,
 uni_jednostka TEXT
);

CREATE TABLE IF NOT EXISTS normy (
 nor_id INTEGER PRIMARY KEY AUTOINCREMENT,
 nor_uni_id INTEGER,
 nor_plec TEXT,
 nor_wiek_low TEXT,
 nor_wiek_low_unit TEXT,
 nor_wiek_high TEXT,
 nor_wiek_high_unit TEXT,
 nor_low TEXT,
 nor_high TEXT,
 nor_opis TEXT
);

CREATE TABLE IF NOT EXISTS badania_wyniki (
 mw_id INTEGER PRIMARY KEY AUTOINCREMENT,
 mw_bad_id INTEGER,
 mw_lp INTEGER,
 mw_val TEXT
);

CREATE TABLE IF NOT EXISTS protokoly (
 prot_id INTEGER PRIMARY KEY AUTOINCREMENT,
 prot_symbol TEXT UNIQUE
);

CREATE TABLE IF NOT EXISTS maszyny (
 masz_id INTEGER PRIMARY KEY AUTOINCREMENT,
 masz_nazwa TEXT,
 masz_prot_id INTEGER,
 masz_status TEXT
);

CREATE TABLE IF NOT EXISTS protokoly_at (
 dev_id INTEGER PRIMARY KEY AUTOINCREMENT,
 dev_masz_id INTEGER,
 dev_prot_id INTEGER,
 dev_at_id INTEGER,
 dev_val TEXT
);

CREATE TABLE IF NOT EXISTS badania_protokoly (
 am_id INTEGER PRIMARY KEY AUTOINCREMENT,
 am_prot_id INTEGER,
 am_bad_id INTEGER,
 am_val TEXT
);

CREATE TABLE IF NOT EXISTS profile (
 pro_id INTEGER PRIMARY KEY AUTOINCREMENT,
 pro_lp INTEGER,
 pro_symbol TEXT,
 pro_nazwa TEXT,
 pro_typ TEXT,
 pro_status TEXT
);

CREATE TABLE IF NOT EXISTS profile_profile (
 pp_id INTEGER PRIMARY KEY AUTOINCREMENT,
 pp_main_pro_id INTEGER,
 pp_sub_pro_id INTEGER
);

CREATE TABLE IF NOT EXISTS profile_protokoly (
 amp_id INTEGER PRIMARY KEY AUTOINCREMENT,
 amp_prot_id INTEGER,
 amp_pro_id INTEGER,
 amp_val TEXT
);

CREATE TABLE IF NOT EXISTS badania_profile (
 bp_id INTEGER PRIMARY KEY AUTOINCREMENT,
 bp_pro_id INTEGER,
 bp_bad_id INTEGER
);

CREATE TABLE IF NOT EXISTS skierowania (
 sk_id INTEGER PRIMARY KEY AUTOINCREMENT,
 sk_data TEXT,
 sk_status TEXT,
 sk_time TEXT,
 sk_p_id INTEGER,
 sk_k_id INTEGER,
 sk_nr INTEGER,
 sk_uwagi TEXT
);

CREATE TABLE IF NOT EXISTS skierowania_at (
 ask_id INTEGER PRIMARY KEY AUTOINCREMENT,
 ask_at_id INTEGER,
 ask_sk_id INTEGER,
 ask_val TEXT,
 UNIQUE (ask_sk_id, ask_at_id)
);

CREATE TABLE IF NOT EXISTS osoby_sk (
 psk_id INTEGER PRIMARY KEY AUTOINCREMENT,
 psk_sk_id INTEGER,
 psk_p_id INTEGER,
 psk_funkcja TEXT
);

CREATE TABLE IF NOT EXISTS zlecone (
 zl_id INTEGER PRIMARY KEY AUTOINCREMENT,
 zl_sk_id INTEGER,
 zl_bad_id INTEGER,
 zl_pro_id INTEGER,
 zl_k_id INTEGER
);

CREATE TABLE IF NOT EXISTS pozycje (
 ps_id INTEGER PRIMARY KEY AUTOINCREMENT,
 ps_sk_id INTEGER,
 ps_bad_id INTEGER,
 ps_pro_id INTEGER,
 ps_wyniki TEXT,
 ps_status TEXT
);

CREATE TABLE IF NOT EXISTS probki (
 prb_id INTEGER PRIMARY KEY AUTOINCREMENT,
 prb_sk_id INTEGER,
 prb_sid TEXT,
 prb_status TEXT,
 prb_data TEXT,
 prb_uwagi TEXT,
 prb_profil TEXT,
 prb_mat_id INTEGER
);

CREATE TABLE IF NOT EXISTS serie (
 ser_id INTEGER PRIMARY KEY AUTOINCREMENT,
 ser_data TEXT,
 ser_prb_id INTEGER,
 ser_masz_id INTEGER,
 ser_status TEXT,
 ser_pro_id INTEGER
);

CREATE TABLE IF NOT EXISTS wyniki (
 wyn_id INTEGER PRIMARY KEY AUTOINCREMENT,
 wyn_ser_id INTEGER,
 wyn_am TEXT,
 wyn_bad_id INTEGER,
 wyn_nor_id INTEGER,
 wyn_liczba TEXT,
 wyn_tekst TEXT,
 wyn_typ TEXT,
 wyn_unit TEXT,
 wyn_data TEXT,
 wyn_status TEXT
);

/* Only emptied by Db.Kasowanie, columns are a placeholder */
CREATE TABLE IF NOT EXISTS wyniki_normy (
 wn_id INTEGER PRIMARY KEY AUTOINCREMENT,
 wn_wyn_id INTEGER,
 wn_nor_id INTEGER
);

CREATE TABLE IF NOT EXISTS kontrolki (
 qc_id INTEGER PRIMARY KEY AUTOINCREMENT,
 qc_symbol TEXT,
 qc_nazwa TEXT,
 qc_status TEXT,
 qc_lot TEXT,
 qc_uwagi TEXT,
 qc_data TEXT
);

CREATE TABLE IF NOT EXISTS kontrolki_badania (
 qcbad_id INTEGER PRIMARY KEY AUTOINCREMENT,
 qcbad_qc_id INTEGER,
 qcbad_bad_id INTEGER,
 qcbad_unit TEXT,
 qcbad_sd TEXT,
 qcbad_nom TEXT,
 qcbad_gdb TEXT
);

CREATE TABLE IF NOT EXISTS kontrolki_skierowania (
 qcsk_id INTEGER PRIMARY KEY AUTOINCREMENT,
 qcsk_sk_id INTEGER,
 qcsk_qc_id INTEGER
);

CREATE TABLE IF NOT EXISTS archiwum (
 arch_id INTEGER PRIMARY KEY AUTOINCREMENT,
 arch_plik TEXT,
 arch_opis TEXT,
 arch_time TEXT
);

/* Saved list filters read through v_sk_war (SkListaForm warButton):
   og_sk_war is ANDed to v_skierowania, og_ps_war to v_pozycje, og_wyn_war to v_wyniki */
CREATE TABLE IF NOT EXISTS ograniczenia (
 og_id INTEGER PRIMARY KEY AUTOINCREMENT,
 og_nazwa TEXT,
 og_sk_war TEXT,
 og_ps_war TEXT,
 og_wyn_war TEXT
);


/* Orders with patient, contractor and status text (status domain 4 = SSK).
   sk_id must stay first and every sk_ column must be a real skierowania column:
   SkForm writes SELECT * FROM v_skierowania back with Db.DoCommit(ds,'sk_'). */
CREATE VIEW IF NOT EXISTS v_skierowania AS
SELECT s.sk_id, s.sk_data, s.sk_status, s.sk_time, s.sk_p_id, s.sk_k_id, s.sk_nr, s.sk_uwagi,
 st.cfg_p1,
 o.p_nazwisko, o.p_imie, o.p_pid, o.p_ur, o.p_plec,
 k.k_symbol
FROM skierowania s
LEFT JOIN osoby o ON o.p_id = s.sk_p_id
LEFT JOIN kontrahenci k ON k.k_id = s.sk_k_id
LEFT JOIN parametry st ON st.cfg_dom_id = 4 AND st.cfg_val = s.sk_status;

/* Ordered tests or profiles of an order, with display symbol and name */
CREATE VIEW IF NOT EXISTS v_zlecone AS
SELECT z.zl_id, z.zl_bad_id, z.zl_pro_id, z.zl_k_id, z.zl_sk_id,
 coalesce(b.bad_symbol, p.pro_symbol) AS dsp_symbol,
 coalesce(b.bad_nazwa, p.pro_nazwa) AS dsp_nazwa,
 k.k_symbol AS dsp_k_symbol
FROM zlecone z
LEFT JOIN badania b ON b.bad_id = z.zl_bad_id
LEFT JOIN profile p ON p.pro_id = z.zl_pro_id
LEFT JOIN kontrahenci k ON k.k_id = z.zl_k_id;

/* Positions of an order. ps_single = T for profile rows and for test rows that are not
   a component (badania_profile) of a profile position of the same order. */
CREATE VIEW IF NOT EXISTS v_pozycje AS
SELECT ps.ps_id, ps.ps_sk_id, ps.ps_bad_id, ps.ps_pro_id, ps.ps_wyniki, ps.ps_status,
 coalesce(b.bad_symbol, p.pro_symbol) AS dsp_symbol,
 coalesce(b.bad_nazwa, p.pro_nazwa) AS dsp_nazwa,
 CASE WHEN ps.ps_pro_id IS NOT NULL THEN 'T'
  WHEN EXISTS (SELECT 1 FROM pozycje pp JOIN badania_profile bp ON bp.bp_pro_id = pp.ps_pro_id
   WHERE pp.ps_sk_id = ps.ps_sk_id AND bp.bp_bad_id = ps.ps_bad_id) THEN 'N'
  ELSE 'T' END AS ps_single
FROM pozycje ps
LEFT JOIN badania b ON b.bad_id = ps.ps_bad_id
LEFT JOIN profile p ON p.pro_id = ps.ps_pro_id;

/* Series with sample, order, patient, contractor, material, profile.
   ser_id must stay first (Db.DoCommitSer updates WHERE column 0). cfg_p1 = order status text. */
CREATE VIEW IF NOT EXISTS v_serie AS
SELECT se.ser_id, se.ser_masz_id, se.ser_data, se.ser_prb_id, se.ser_status, se.ser_pro_id,
 pr.pro_symbol,
 pb.prb_id, pb.prb_sid, pb.prb_mat_id, pb.prb_data, pb.prb_sk_id, pb.prb_status,
 s.sk_id, s.sk_status, s.sk_data, s.sk_nr,
 s.sk_p_id AS p_id, s.sk_k_id AS k_id,
 o.p_nazwisko, o.p_imie, o.p_pid, o.p_ur, o.p_plec,
 m.mat_symbol, st.cfg_p1, k.k_symbol
FROM serie se
JOIN probki pb ON pb.prb_id = se.ser_prb_id
JOIN skierowania s ON s.sk_id = pb.prb_sk_id
LEFT JOIN osoby o ON o.p_id = s.sk_p_id
LEFT JOIN kontrahenci k ON k.k_id = s.sk_k_id
LEFT JOIN materialy m ON m.mat_id = pb.prb_mat_id
LEFT JOIN profile pr ON pr.pro_id = se.ser_pro_id
LEFT JOIN parametry st ON st.cfg_dom_id = 4 AND st.cfg_val = s.sk_status;

/* Results with series, sample, test, material, profile of the series and unit.
   Must expose no sk_ column (RetroForm joins it with skierowania and correlates sk_id)
   and no nor_ column (callers LEFT JOIN normy ON nor_id=NORMA(uni_id,...)).
   uni_id: unit of the test whose name equals wyn_unit, else the first (lowest id) unit of the test. */
CREATE VIEW IF NOT EXISTS v_wyniki AS
SELECT w.wyn_id, w.wyn_ser_id, w.wyn_am, w.wyn_bad_id, w.wyn_nor_id, w.wyn_liczba, w.wyn_tekst,
 w.wyn_typ, w.wyn_unit, w.wyn_data, w.wyn_status,
 se.ser_id, se.ser_data, se.ser_prb_id, se.ser_masz_id, se.ser_status, se.ser_pro_id,
 pb.prb_id, pb.prb_sk_id, pb.prb_sid, pb.prb_mat_id, pb.prb_data, pb.prb_status,
 b.bad_id, b.bad_lp, b.bad_symbol, b.bad_nazwa, b.bad_mat_id, b.bad_single, b.bad_status,
 m.mat_id, m.mat_symbol, m.mat_nazwa,
 pr.pro_id, pr.pro_symbol, pr.pro_nazwa, pr.pro_typ,
 u.uni_id, u.uni_jednostka
FROM wyniki w
JOIN serie se ON se.ser_id = w.wyn_ser_id
LEFT JOIN probki pb ON pb.prb_id = se.ser_prb_id
LEFT JOIN badania b ON b.bad_id = w.wyn_bad_id
LEFT JOIN materialy m ON m.mat_id = pb.prb_mat_id
LEFT JOIN profile pr ON pr.pro_id = se.ser_pro_id
LEFT JOIN badania_jednostki u ON u.uni_id = coalesce(
 (SELECT min(u2.uni_id) FROM badania_jednostki u2 WHERE u2.uni_bad_id = w.wyn_bad_id AND u2.uni_jednostka = w.wyn_unit),
 (SELECT min(u3.uni_id) FROM badania_jednostki u3 WHERE u3.uni_bad_id = w.wyn_bad_id));

/* Composite tests (profiles of type BADANIE) containing a test.
   Joined as LEFT JOIN nadbadania ON bp_bad_id=bad_id in SkListaForm/WynMaszForm ListaProbek. */
CREATE VIEW IF NOT EXISTS nadbadania AS
SELECT bp.bp_bad_id, p.pro_id, p.pro_symbol, p.pro_nazwa
FROM badania_profile bp
JOIN profile p ON p.pro_id = bp.bp_pro_id
WHERE p.pro_typ = 'BADANIE' AND p.pro_status = 'T';

/* Template rows for manually entered results: ordered tests of an order (pozycje) that have
   a sample of their material, an active analyser able to run them, the composite test they
   belong to (pro_id NULL when none), the first unit and the default hint (mw_lp = 0). */
CREATE VIEW IF NOT EXISTS v_nowe_wyniki AS
SELECT pb.prb_id, pb.prb_sk_id, pb.prb_mat_id,
 b.bad_id, b.bad_lp, b.bad_symbol, b.bad_nazwa, b.bad_mat_id,
 ma.masz_id, ma.masz_nazwa,
 nb.pro_id, nb.pro_symbol,
 u.uni_id, u.uni_jednostka,
 (SELECT mw.mw_val FROM badania_wyniki mw WHERE mw.mw_bad_id = b.bad_id AND mw.mw_lp = 0
  ORDER BY mw.mw_id LIMIT 1) AS mw_val
FROM pozycje ps
JOIN badania b ON b.bad_id = ps.ps_bad_id AND b.bad_status = 'T'
JOIN probki pb ON pb.prb_sk_id = ps.ps_sk_id AND pb.prb_mat_id = b.bad_mat_id
JOIN badania_protokoly am ON am.am_bad_id = b.bad_id
JOIN maszyny ma ON ma.masz_prot_id = am.am_prot_id AND ma.masz_status = 'T'
LEFT JOIN nadbadania nb ON nb.bp_bad_id = b.bad_id
LEFT JOIN badania_jednostki u ON u.uni_id = (SELECT min(u2.uni_id) FROM badania_jednostki u2
 WHERE u2.uni_bad_id = b.bad_id);

/* Every active contractor-level attribute (at_poziom K) for every contractor, with its value */
CREATE VIEW IF NOT EXISTS v_kontrahenci_at AS
SELECT a.at_id, a.at_typ, a.at_nazwa, a.at_symbol, k.k_id, kt.kt_val
FROM kontrahenci k
CROSS JOIN atrybuty a
LEFT JOIN kontrahenci_at kt ON kt.kt_k_id = k.k_id AND kt.kt_at_id = a.at_id
WHERE a.at_poziom = 'K' AND a.at_status = 'T';

/* Saved filters for SkListaForm: id, dsp, h1_id (orders), h2_id (positions), h3_id (results) */
CREATE VIEW IF NOT EXISTS v_sk_war AS
SELECT og_id AS id, og_nazwa AS dsp, og_sk_war AS h1_id, og_ps_war AS h2_id, og_wyn_war AS h3_id
FROM ograniczenia;

/* ===== Seed rows the code relies on by fixed value ===== */

/* Value domains. 4 = order status, read as cfg_dom_id=4 and as dom_val SSK.
   5 = sample status (INNER JOIN in SkForm.prbLoadData). 7 = sex (PlecForm, print). */
INSERT OR IGNORE INTO dziedziny (dom_id, dom_val) VALUES (4, 'SSK');
INSERT OR IGNORE INTO dziedziny (dom_id, dom_val) VALUES (5, 'SPRB');
INSERT OR IGNORE INTO dziedziny (dom_id, dom_val) VALUES (7, 'PLEC');

INSERT OR IGNORE INTO parametry (cfg_id, cfg_dom_id, cfg_val, cfg_p1) VALUES (1, 4, 'N', 'Nowe');
INSERT OR IGNORE INTO parametry (cfg_id, cfg_dom_id, cfg_val, cfg_p1) VALUES (2, 4, 'P', 'Przetwarzane');
INSERT OR IGNORE INTO parametry (cfg_id, cfg_dom_id, cfg_val, cfg_p1) VALUES (3, 4, 'T', 'Zatwierdzone');
INSERT OR IGNORE INTO parametry (cfg_id, cfg_dom_id, cfg_val, cfg_p1) VALUES (4, 4, 'A', 'Anulowane');
INSERT OR IGNORE INTO parametry (cfg_id, cfg_dom_id, cfg_val, cfg_p1) VALUES (5, 5, 'N', 'Pobrana');
INSERT OR IGNORE INTO parametry (cfg_id, cfg_dom_id, cfg_val, cfg_p1) VALUES (6, 5, 'A', 'Anulowana');
INSERT OR IGNORE INTO parametry (cfg_id, cfg_dom_id, cfg_val, cfg_p1) VALUES (7, 7, 'M', 'M'||CAST(X'C499C5BC' AS TEXT)||'czyzna');
INSERT OR IGNORE INTO parametry (cfg_id, cfg_dom_id, cfg_val, cfg_p1) VALUES (8, 7, 'K', 'Kobieta');
INSERT OR IGNORE INTO parametry (cfg_id, cfg_dom_id, cfg_val, cfg_p1) VALUES (9, 7, 'N', 'Nieznana');

/* Attribute symbols read by fixed name. LEK: person is a doctor (Db.UpdOsobyAt).
   CONTYPE..FDAT: analyser connection settings stored in protokoly_at (Db.Devices, DriverCore). */
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (1, 'LEK', 'Lekarz', 'BOOL', 'P', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (2, 'CONTYPE', 'Typ po'||CAST(X'C582C485' AS TEXT)||'czenia (COM/IP)', 'TEXT', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (3, 'COM', 'Port szeregowy', 'COM', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (4, 'BAUD', 'Pr'||CAST(X'C499' AS TEXT)||'dko'||CAST(X'C59BC487' AS TEXT)||' transmisji', 'INT', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (5, 'DATABITS', 'Bity danych', 'INT', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (6, 'PARITY', 'Parzysto'||CAST(X'C59BC487' AS TEXT)||' (None/Odd/Even/Space)', 'TEXT', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (7, 'STOPBITS', 'Bity stopu (One/Two/OnePointFive/None)', 'TEXT', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (8, 'RTS', 'RTS', 'BOOL', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (9, 'DTR', 'DTR', 'BOOL', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (10, 'IP', 'Adres IP serwera', 'IP', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (11, 'PORT', 'Port TCP serwera', 'INT', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (12, 'DEVIP', 'Adres IP aparatu', 'IP', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (13, 'DEVPORT', 'Port TCP aparatu', 'INT', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (14, 'QTIMING', 'Odst'||CAST(X'C499' AS TEXT)||'p transmisji [ms]', 'INT', 'M', 'N', 'T');
INSERT OR IGNORE INTO atrybuty (at_id, at_symbol, at_nazwa, at_typ, at_poziom, at_druk, at_status) VALUES (15, 'FDAT', 'Format daty aparatu', 'TEXT', 'M', 'N', 'T');

/* Protocol symbols recognised by Devices.Activate */
INSERT OR IGNORE INTO protokoly (prot_id, prot_symbol) VALUES (1, 'KX21');
INSERT OR IGNORE INTO protokoly (prot_id, prot_symbol) VALUES (2, 'K1000');
INSERT OR IGNORE INTO protokoly (prot_id, prot_symbol) VALUES (3, 'K4500');
INSERT OR IGNORE INTO protokoly (prot_id, prot_symbol) VALUES (4, 'ERMA PCE 210');
INSERT OR IGNORE INTO protokoly (prot_id, prot_symbol) VALUES (5, 'Clinitek500');
INSERT OR IGNORE INTO protokoly (prot_id, prot_symbol) VALUES (6, 'BC2300');

/* Mail (MailForm): SMTP server and port, sender, default recipient (the consultant) */
INSERT OR IGNORE INTO konfig (ko_symbol, ko_wartosc) VALUES ('SMTP_SERVER', NULL);
INSERT OR IGNORE INTO konfig (ko_symbol, ko_wartosc) VALUES ('SMTP_PORT', '25');
INSERT OR IGNORE INTO konfig (ko_symbol, ko_wartosc) VALUES ('MAIL_FROM', NULL);
INSERT OR IGNORE INTO konfig (ko_symbol, ko_wartosc) VALUES ('MAIL_TO', NULL);
