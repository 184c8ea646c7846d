/*
 * Inserts or updates photo and person records in a database file through sqliteclass, building
 * each SQL statement as text. Each public method copies its database path and subscriber code into
 * fields, rejects codes above 50000, looks the record up, then inserts or updates it and usually
 * re-reads its id. Results come back two ways: the int return value and a message left in
 * smenaClass.gSoob, whose text comes from numeric codes passed through sUlg. sUlg needs
 * sTekKodLang, which each method copies from smenaClass.gKodLang before its first check.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelleLio {
    class failbazaClass {
        /// <summary>
        /// These fields are overwritten at the start of every public call, so an instance only
        /// holds the state of its latest call.
        /// </summary>
        private string sPutBaza = string.Empty;
        private string sTekBaza = string.Empty;
        private string sSql = string.Empty;
        private string sNzvBaza = string.Empty;
        ustLang ulg = null;
        private string sTekKodLang = string.Empty;
        private string sTekLang = string.Empty;
        private string sKodAbon = "";
        private string sKodSemja = "";
        private string ssSoob = "";
        private string sDopKodPolz = "";
        private string gsGrup;
        private string gsKod;
        private string ssGrup;
        private string ssVid;

        /// <summary>
        /// Passes the trimmed code and the current sTekKodLang to a fresh ustLang and returns the
        /// trimmed result, which callers put into smenaClass.gSoob.
        /// </summary>
        string sUlg(string sbKod) {
            string sResult = "";
            ulg = new ustLang();
            sResult = ulg.uLang(sbKod.Trim(), sTekKodLang).Trim();
            ulg = null;
            return sResult;
        }

        /// <summary>
        /// Doubles each single quote so text can sit inside a quoted SQL literal: O'Neil becomes
        /// O''Neil.
        /// </summary>
        string sKav(string sb) {
            return sb.Replace("'", "''");
        }

        /// <summary>
        /// Ввести / Изменить данные - Файл ФОТО
        /// </summary>
        /// <param name="sPutBaz">Имя файла базы данных</param>
        /// <param name="KodAbon">Код абонента</param>
        /// <param name="KodSem">Код семьи для семьи получается после записи персоны</param>
        /// <param name="sText">Изменяемая запись</param>
        /// <param name="tipKol">Тип записи (как часть SQL)</param>
        /// <param name="Nom">Порядковый номер записи</param>
        /// <returns>возвращает код записи ID</returns>
        public int FileFotoUPDATE(string sPutBaz, string KodAbon, string KodSem, string sText, int tipKol, int Tip, int Nom) {
            sPutBaza = sPutBaz;
            sKodAbon = KodAbon;
            sKodSemja = KodSem;
            
            sTekKodLang = smenaClass.gKodLang;
            // Throws if KodAbon is not an integer; for example "60000" yields message 315 plus ":
            // 60000" and a return of 0, while "12345" goes on.
            int nKod = System.Convert.ToInt32(sKodAbon.Trim());
            if (nKod > 50000) {
                smenaClass.gSoob = sUlg("315") + " : " + sKodAbon;
                return 0;
            }

            int nTip = Tip;
            int nNom = Nom;
            int nID = 0;
            ssSoob = "Ok";
            // The check compares the untrimmed string, so only exactly "0" gets message 323.
            if (sKodAbon == "0") {
                smenaClass.gSoob = sUlg("323");
                return 0;
            }
            bool bId = true;
            bool fOk = false;
            sqliteclass sqlcl = new sqliteclass();
            // Chooses the column that receives sText: 1 Titl, 2 Data, 3 Place, 6 Tip, and any
            // other tipKol keeps Titl.
            string sKolSql = "Titl";
            if (tipKol == 1) sKolSql = "Titl";
            if (tipKol == 2) sKolSql = "Data";
            if (tipKol == 3) sKolSql = "Place";
            if (tipKol == 6) sKolSql = "Tip";
            string sbSqlNom = "' AND Nom = '" + nNom.ToString().Trim() + "';";
            // With tipKol 11 the lookup filters on Tip instead of Nom.
            if (tipKol == 11) sbSqlNom = "' AND Tip = '" + nTip.ToString().Trim() + "';";
            sSql = "SELECT id,Persona,Tip,Nom FROM foto WHERE Persona = '" + sKodAbon.Trim() + sbSqlNom;
            DataRow[] dr = sqlcl.drExecute(sPutBaza, sSql);
            foreach (DataRow r in dr) {
                string sZN = r["Nom"].ToString().Trim();
                // For tipKol 11 the row's Nom is replaced by "0", so a row counts as a match only
                // when Nom was passed as 0.
                if (tipKol == 11) sZN = "0";
                if (r["Persona"].ToString().Trim() == sKodAbon.Trim() &&
                    sZN.Trim() == nNom.ToString().Trim()) {
                    bId = false;
                    nID = System.Convert.ToInt32(r["id"].ToString().Trim());
                    // A tipKol above 10 is a lookup only: the matched row's Nom is returned and
                    // nothing is written.
                    if (tipKol > 10) {
                        sqlcl = null;
                        return System.Convert.ToInt32(r["Nom"].ToString().Trim());
                    }
                    break;
                }
            }
            // A lookup with no match returns 0 and leaves gSoob unchanged.
            if (tipKol > 10) {
                //Новые номера файлов создаются только как часть процедуры
                sqlcl = null;
                return 0;
            }
            // The current user's code from smenaClass.gsKodPolz is written to Vibor on both insert
            // and update.
            string gsLogPolz = smenaClass.gsKodPolz.Trim();
            if (bId) {
                sSql = "INSERT INTO foto (Persona,Tip,Nom,Vibor," + sKolSql 
                    + ") values('" + sKodAbon.Trim() + "','" + nTip.ToString().Trim()
                    + "','" + nNom.ToString().Trim()
                    + "','" + sKav(gsLogPolz.Trim()) + "','" + sKav(sText.Trim()) + "');";
                if (sqlcl.iExecuteNonQuery(sPutBaza, sSql, 1) == 0) {
                    fOk = true;
                    ssSoob = "71." + sUlg("457");
                }
            }
            else {
                // Updates every row for this subscriber and Nom whose Tip compares greater than
                // '0', not just the row found above.
                sSql = "UPDATE foto SET " + sKolSql.Trim() + " = '" + sKav(sText.Trim())
                    + "', Vibor = '" + sKav(gsLogPolz.Trim())
                    + "' WHERE Persona = '" + sKodAbon.Trim() + "' AND Nom = '" + nNom.ToString().Trim()
                    + "'  AND Tip > '0' ;";
                // fOk, and the message with prefix 72., are set only when iExecuteNonQuery returns
                // 0; otherwise ssSoob stays "Ok".
                if (sqlcl.iExecuteNonQuery(sPutBaza, sSql, 1) == 0) {
                    fOk = true;
                    ssSoob = "72." + sUlg("111");
                }
            }
            // Re-reads the id after the write, so a newly inserted row's id replaces the 0 from
            // the first search.
            sSql = "SELECT id,Persona,Tip,Nom FROM foto WHERE Persona = '" + sKodAbon.Trim()
                    + "' AND Nom = '" + nNom.ToString().Trim() + "'";
            DataRow[] dr1 = sqlcl.drExecute(sPutBaza, sSql);
            foreach (DataRow r in dr1) {
                if (r["Persona"].ToString().Trim() == sKodAbon.Trim()
                    && r["Nom"].ToString().Trim() == nNom.ToString().Trim()) {
                    nID = System.Convert.ToInt32(r["id"].ToString().Trim());
                    break;
                }
            }
            sqlcl = null;
            smenaClass.gSoob = ssSoob;
            // Returns 0 when the write call returned 0, otherwise the id found by the re-read, or
            // 0 if none was found.
            if (fOk)
                return 0;
            else
                return nID;
        }

        /// <summary>
        /// Ввести / Изменить данные - Файл ТИТУЛ
        /// </summary>
        /// <param name="sPutBaz">Имя файла базы данных</param>
        /// <param name="KodAbon">Код абонента</param>
        /// <param name="sText">Изменяемая запись</param>
        /// <param name="Nom">Порядковый номер записи</param>
        /// <returns>возвращает код записи ID</returns>
        public int TitlFotoUPDATE(string sPutBaz, string KodAbon, string sText, int Nom, int nmID, int nmTip) {
            // gnTip is cleared first, so callers reading it afterwards see 0 unless a row with the
            // given id is found below.
            smenaClass.gnTip = 0;
            sPutBaza = sPutBaz;
            sKodAbon = KodAbon;

            sTekKodLang = smenaClass.gKodLang;
            int nKod = System.Convert.ToInt32(sKodAbon.Trim());
            if (nKod > 50000) {
                smenaClass.gSoob = sUlg("315") + " : " + sKodAbon;
                return 0;
            }
            // Nom is treated as a type/number (nTip), nmID as the row id and nmTip as the new
            // photo type (nFoto).
            int nTip = Nom;
            int nID = nmID;
            int nFoto = nmTip;
            int nIDzap = 0;
            ssSoob = "Ok";
            if (sKodAbon == "0") {
                smenaClass.gSoob = sUlg("323");
                return 0;
            }
            bool fOk = false;
            sqliteclass sqlcl = new sqliteclass();
            sSql = "SELECT id,Persona,Tip FROM foto WHERE Persona = '" + sKodAbon.Trim() + "' AND id = '" + nID.ToString().Trim() + "';";
            DataRow[] dr = sqlcl.drExecute(sPutBaza, sSql);
            foreach (DataRow r in dr) {
                if (nID == System.Convert.ToInt32(r["id"].ToString().Trim())) {
                    nIDzap = nID;
                    // The found row's Tip is published to callers through smenaClass.gnTip.
                    smenaClass.gnTip = System.Convert.ToInt32(r["Tip"].ToString().Trim());
                    break;
                }
            }
            // An nTip below 1 skips all writes and returns 1 without setting gSoob.
            if (nTip >= 1) {
                if (nIDzap == 0) {
                    // With no matching row, an nFoto below 1 returns 0 and nothing is inserted.
                    if (nFoto < 1) return 0;
                    // A new row always gets Tip '1' and Vibor '0', with nTip stored as Nom; the
                    // nFoto value itself is not written.
                    sSql = "INSERT INTO foto (Persona,Tip,Nom,Vibor,Titl" 
                        + ") values('" + sKodAbon.Trim() + "','1','" + nTip.ToString().Trim()
                        + "','0','" + sKav(sText.Trim()) + "');";
                    if (sqlcl.iExecuteNonQuery(sPutBaza, sSql, 1) == 0) {
                        fOk = true;
                        ssSoob = "71." + sUlg("457");
                    }
                }
                else {
                    // For an existing row, nFoto 0 changes only the title; any other nFoto,
                    // negative included, replaces Tip.
                    if (nFoto == 0) {
                        sSql = "UPDATE foto SET Titl = '" + sKav(sText.Trim())
                            + "' WHERE Persona = '" + sKodAbon.Trim() + "' AND id = '" + nIDzap.ToString().Trim() + "';";
                    }
                    else {
                        sSql = "UPDATE foto SET Tip = '" + nFoto.ToString().Trim()
                            + "' WHERE Persona = '" + sKodAbon.Trim() + "' AND id = '" + nIDzap.ToString().Trim() + "';";
                    }
                    if (sqlcl.iExecuteNonQuery(sPutBaza, sSql, 1) == 0) {
                        fOk = true;
                        ssSoob = "72." + sUlg("111");
                    }
                }
            }
            else
                return 1;
            sqlcl = null;
            smenaClass.gSoob = ssSoob;
            // Returns 0 when the write call returned 0, otherwise the id found by the first
            // lookup, which is 0 after a failed insert.
            if (fOk)
                return 0;
            else
                return nIDzap;
        }

        /// <summary>
        /// Ввести / Изменить данные - Файл ПЕРСОНА
        /// </summary>
        /// <param name="sPutBaz">Имя файла базы данных</param>
        /// <param name="KodAbon">Код абонента</param>
        /// <param name="Name">Имя данных для Edit / Update</param>
        /// <param name="sUpdate">Изменяемая запись</param>
        /// <param name="sInsert">Данные для записи нового</param>
        /// <returns>возвращает код записи ID</returns>
        public int FilePersonaUPDATE(string sPutBaz, string KodAbon, string Name, string sUpdate, string sInsert, int Par) {
            sPutBaza = sPutBaz;
            sKodAbon = KodAbon;

            sTekKodLang = smenaClass.gKodLang;
            int nKod = System.Convert.ToInt32(sKodAbon.Trim());
            if (nKod > 50000) {
                smenaClass.gSoob = sUlg("315") + " : " + sKodAbon;
                return 0;
            }
            int nID = 0;
            ssSoob = "Ok";
            string sS = "";
            bool bId = true;
            bool fOk = false;
            sqliteclass sqlcl = new sqliteclass();
            string sEditName = Name;
            sSql = "SELECT id,Kod FROM persona WHERE Kod = '" + sKodAbon.Trim() + "';";
            // gSoob briefly holds this SELECT text; on the Par == 1 path it is never overwritten.
            smenaClass.gSoob = sSql;
            DataRow[] dr = sqlcl.drExecute(sPutBaza, sSql);
            foreach (DataRow r in dr) {
                if (r["Kod"].ToString().Trim() == sKodAbon.Trim()) {
                    bId = false;
                    nID = System.Convert.ToInt32(r["id"].ToString().Trim());
                    break;
                }
            }
            // Par 1 is a lookup only and returns the person's id, or 0 if there is none.
            if (Par == 1) {
                sqlcl = null;
                return nID;
            }
            if (bId) {
                if (sUpdate.Trim() == "0") {
                    // sUpdate "0" marks a new person: Name must be "Fam|Imj|Otch", such as
                    // "Ivanov|Ivan|Petrovich"; fewer than three parts returns 0 with no write.
                    string[] sFIO = sEditName.Trim().Split('|');
                    int nFIO = sFIO.Length;
                    if (nFIO < 3) {
                        return 0;
                    }
                    sSql = "SELECT id,Kod,Fam,Imj,Otch FROM persona WHERE Fam = '" + sKav(sFIO[0].Trim())
                        + "' AND Imj = '" + sKav(sFIO[1].Trim()) 
                        + "' AND Otch = '" + sKav(sFIO[2].Trim()) + "';";
                    DataRow[] dfio = sqlcl.drExecute(sPutBaza, sSql);
                    foreach (DataRow r in dfio) {
                        // The query already filters on all three name parts, and this loop checks
                        // only Fam and Imj; any hit returns -1 with message 227 and nothing is
                        // inserted.
                        if (r["Fam"].ToString().Trim() == sFIO[0].Trim()
                            && r["Imj"].ToString().Trim() == sFIO[1].Trim()) {
                            sqlcl = null;
                            smenaClass.gSoob = sKodAbon.Trim() + " : " + sUlg("227") + " : " + sEditName + " | ";
                            return -1;
                        }
                    }
                }
                // sInsert is placed as-is, so the caller must supply all fifteen values, quoted
                // and in this column order; only Name goes through sKav.
                sSql = "INSERT INTO persona (Kod,Fam,Imj,Otch,Placer,Places,Nick,Sex,Bdatar,Bdatas,Pref,Datar,Datas,Text,Vibor) values(" + sInsert.Trim() + ");";
                if (sqlcl.iExecuteNonQuery(sPutBaza, sSql, 1) == 0) {
                    fOk = true;
                    ssSoob = "71." + sUlg("457") + " | " + sSql.Trim() + " | " + sInsert.Trim();
                    sS += ssSoob;
                }
            }
            else {
                // An existing person with sUpdate "0" is reported with message 460 and the code,
                // and 0 is returned without a write.
                if (sUpdate.Trim() == "0") {
                    smenaClass.gSoob = sUlg("460") + " : " + sKodAbon.Trim() + " | " + sS;
                    return 0;
                }
                // Name is used as the column name and is not quoted, so it must be a valid persona
                // column such as Fam or Nick.
                sSql = "UPDATE persona SET " + sEditName.Trim() + " = '" + sKav(sUpdate.Trim()) + "' WHERE Kod ='" + sKodAbon.Trim()
                    + "';";
                if (sqlcl.iExecuteNonQuery(sPutBaza, sSql, 1) == 0) {
                    fOk = true;
                    ssSoob = "72." + sUlg("111") + " | " + sSql + " | " + sUpdate.Trim();
                    sS += ssSoob;
                }
            }
            sSql = "SELECT id,Kod FROM persona WHERE Kod = '" + sKodAbon.Trim() + "';";
            DataRow[] d1 = sqlcl.drExecute(sPutBaza, sSql);
            foreach (DataRow r in d1) {
                if (r["Kod"].ToString().Trim() == sKodAbon.Trim()) {
                    nID = System.Convert.ToInt32(r["id"].ToString().Trim());
                    break;
                }
            }
            sqlcl = null;
            // gSoob gets the success message together with the SQL and value used, or an empty
            // string when the write call did not return 0.
            smenaClass.gSoob = sS;
            // Returns 0 when the write call returned 0, otherwise the id found by the re-read.
            if (fOk) {
                return 0;
            }
            else
                return nID;
        }

    }
}
