/*
 * Edits or creates one row of the persona table in a SQLite file named after the first constructor
 * argument and kept beside the executable. The constructor sets the localized captions through
 * sUlg. Load fills the fields through ZagruzAbonent unless the person code is "0". The save button
 * normalizes the date with stringDate, then calls personUPDATE for an existing code or
 * personINSERT for "0". Inserts confirm duplicate names via proverkaFamPERSON, take a free code
 * from nomerIdKod, and report failures in label19 while the form stays open.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;

namespace TelleLio
{
    public class korrektPersona : Form
    {
        private Button button2;
        private Button button1;
        private ToolTip Hint;
        private Label label20;
        private Label label18;
        private TextBox LbText;
        private Button button12;
        private Label labelMat;
        private Label labelOtec;
        private Label label9;
        private Button button15;
        private TextBox Sex;
        private Label label6;
        private TextBox Imj;
        private TextBox Fam;
        private GroupBox groupBox1;
        private TextBox Placer;
        private TextBox Datar;
        private DateTimePicker Bdatar;
        private Label label3;
        private Label label2;
        private Label label19;
        private Label label11;
        private Label label8;
        private HelpProvider helpProvider1;
        /// <summary>
        /// Full path of the .db3 file, set once in the constructor and passed to every sqliteclass
        /// call.
        /// </summary>
        private string sPutBaza = String.Empty;
        /// <summary>
        /// Shared SQL text; each query method overwrites it before executing, so its value only
        /// means something within a single call.
        /// </summary>
        private string sSql = String.Empty;
        private string sNzvBaza = String.Empty;
        private ustLang ulg = null;
        private string sTekLang = String.Empty;
        private string sTekKodLang = String.Empty;
        private string sTekFIO = String.Empty;
        private string sKodPartner = String.Empty;
        private string sKod = String.Empty;
        private string sNazv = String.Empty;
        private string sTemp = String.Empty;
        /// <summary>
        /// Code of the person being edited. "0" means a new record, and personINSERT replaces it
        /// with the generated code after a successful insert.
        /// </summary>
        private string sKodAbonNew = "";
        private string sFamImjNew = "";
        private string sKodSemja = "0";
        private string sKodBrak = "0";
        private string ssSex = "";
        /// <summary>
        /// Vibor value read by poiskFIO, or the marker poiskFIO sets first when no row matches;
        /// personINSERT searches it for the current login.
        /// </summary>
        private string sDopKodPolz = "";
        /// <summary>
        /// Relationship type passed by the caller; it is written into the Vibor column of inserted
        /// rows.
        /// </summary>
        private int vidRodnj = 0;
        private sqliteclass mydb = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only stores the arguments and sets captions; reading the database waits for Load.
        /// KodAbon "0" opens an empty form for a new person, and tipRod and KodPartner are later
        /// packed into Vibor on insert.
        /// </summary>
        public korrektPersona(string NzvBaza, string sFIO, string KodAbon, string KodPartner, string KodBrak, int tipRod)
        {
            InitializeComponent();

            sNzvBaza = NzvBaza;
            sTekFIO = sFIO;
            sKodAbonNew = KodAbon;
            sKodPartner = KodPartner;
            sKodBrak = KodBrak;
            vidRodnj = tipRod;
            //-------------------------------------------------------------------------------------
            sPutBaza = Path.Combine(Application.StartupPath, (sNzvBaza.Trim() + ".db3"));
            //----------------------------------------------------------------------
            sTekKodLang = smenaClass.gKodLang;
            //--------------------------------
            Hint.SetToolTip(this.button1, sUlg("2"));
            Hint.SetToolTip(this.button2, sUlg("4"));
            Hint.SetToolTip(this.button12, sUlg("27"));
            //-------------------------
            label2.Text = sUlg("11");
            label3.Text = sUlg("12");
            label6.Text = sUlg("21") + " : ";
            label20.Text = sUlg("110") + " : ";
            // Default sex code for a new person. The code toggles between "P" and "L", and label9
            // shows the matching caption: key 53 for P, 54 for L.
            Sex.Text = "P";
            label8.Text = sFIO ?? "";
            label9.Text = sUlg("53");

            groupBox1.Text = sUlg("23");
        }
        private void korrektPersona_Load(object sender, EventArgs e)
        {
            sKodSemja = sKodBrak;

            // Returns 0 and keeps the constructor defaults when the code is "0" or no row matches.
            ZagruzAbonent(sKodAbonNew);
        }
        /// <summary>
        /// Looks up a UI string by numeric key in the language code captured at construction,
        /// trimming the result; a new ustLang is created for each call.
        /// </summary>
        private string sUlg(string sbKod)
        {
            string sResult = "";
            ulg = new ustLang();
            sResult = ulg.uLang(sbKod.Trim(), sTekKodLang).Trim();
            ulg = null;
            return sResult;
        }
        //-------------------------
        private string sqlKav(string s)
        {
            // Doubles each apostrophe so the value can sit inside a single-quoted SQL literal,
            // e.g. it's becomes it''s; null becomes an empty string.
            return (s ?? "").Replace("'", "''");
        }
        //-------------------------
        private string poiskFIO(string sKodAb)
        {
            // Resets the shared holder to a marker first, so when no row matches, the later
            // IndexOf test sees the marker rather than a value left over from an earlier lookup.
            sDopKodPolz = "&*@%!";
            sSql = "SELECT Kod,Fam,Imj,Vibor FROM persona WHERE Kod = '" + sKodAb.Trim() + "';";
            sqliteclass mydbzagr = new sqliteclass();
            DataRow[] dr = mydbzagr.drExecute(sPutBaza, sSql);
            foreach (DataRow dz in dr)
            {
                // Codes are compared again, trimmed, in C#. Only an exact match fills sDopKodPolz
                // and returns "Fam Imj"; otherwise the result is an empty string.
                if (dz["Kod"].ToString().Trim() == sKodAb.Trim())
                {
                    mydbzagr = null;
                    sDopKodPolz = dz["Vibor"].ToString().Trim();
                    return dz["Fam"].ToString().Trim() + " " + dz["Imj"].ToString().Trim();
                }
            }
            mydbzagr = null;
            return "";
        }
        private void Bdatar_CloseUp(object sender, EventArgs e)
        {
            // Converts the picker's display text to YYYY.MM.DD via stringDate with Par 0 when it
            // contains a month name from the language list; otherwise the picker text is copied
            // unchanged.
            Datar.Text = stringDate(Bdatar.Text, 0);
        }
        //------------------------
        private void personClear()
        {
            // Resets every editable field to its new-person state. It does not touch sKodAbonNew,
            // so a later save still updates a code that was loaded.
            labelOtec.Text = "";
            labelMat.Text = "";
            Fam.Text = "";
            Imj.Text = "";
            Placer.Text = "";
            Sex.Text = "P";
            Datar.Text = "";
            LbText.Text = "";
            label9.Text = sUlg("53");
        }
        //----------------
        private string stringDate(string tDate, int Par)
        {
            // Month names come from language keys 101 and 105, joined and split on '|'. With a
            // recognized name, Par 0 yields YYYY.MM.DD and any other Par yields DD.MM.YYYY.
            // Without one, Par 0 returns the trimmed input and Par > 0 falls through to a numeric
            // Y.M.D reformat.
            string s = sUlg("101").Trim() + sUlg("105").Trim();
            string ssum = sUlg("103");
            int nMon = 0;
            int posMon = 0;
            int m = 0;

            // The '#' sentinel guarantees a non-digit after the last character, so the digit scan
            // below also flushes a trailing year.
            string a = tDate.Trim() + "#";

            string[] smons = s.Split('|');
            // If the key-103 text occurs, the month is fixed at 5 without searching the list.
            posMon = a.IndexOf(ssum.Trim());
            if (posMon < 0)
            {
                // Every entry, including skipped "0" entries, advances nMon, so nMon is the
                // 1-based position in the combined list.
                foreach (string x in smons)
                {
                    nMon++;
                    if (x.Trim() == "0") { continue; }
                    posMon = a.IndexOf(x.Trim());
                    if (posMon >= 0)
                    {
                        m = nMon;
                        break;
                    }
                }
                // The combined list holds two sets of names, and positions past 12 fold back; for
                // example, a match at position 15 gives month 3.
                if (nMon > 12)
                {
                    nMon = nMon - 12;
                    m = nMon;
                }
            }
            else
            {
                m = 5;
            }
            // The month text must start at index 2 or 3, just after a one- or two-digit day and
            // one separator. "5 X..." gives 2 and "15 X..." gives 3; any other position disables
            // parsing.
            if (posMon < 2 || posMon > 3) m = 0;
            //------------------------
            if (m > 0)
            {
                int i = a.IndexOf("#");
                // i equals the trimmed input length, so inputs of three or fewer characters are
                // not parsed.
                if (i > 3)
                {
                    int pos = -1;
                    int len = 0;
                    int lenDD = 0;
                    int lenYYYY = 0;
                    Regex reg = new Regex("^\\d*$");
                    string sDD = "00";
                    string sYYYY = "0000";

                    // Collects digit runs through the '#' inclusive. A run of 1–2 digits becomes
                    // the day (the last such run wins) and a run of exactly 4 becomes the year;
                    // runs of 3 or more than 4 digits are ignored.
                    for (int x = 0; x <= i; x++)
                    {
                        bool b = false;
                        // The regex sees one character at a time, so it matches only when that
                        // character is a digit.
                        foreach (Match z in reg.Matches(a.Substring(x, 1)))
                        {
                            b = true;
                        }
                        if (b)
                        {
                            if (pos < 0) pos = x;
                            len++;
                        }
                        else
                        {
                            if (len > 0 && pos > -1)
                            {
                                if (len < 3)
                                {
                                    sDD = a.Substring(pos, len);
                                    lenDD = len;
                                }
                                if (len == 4)
                                {
                                    sYYYY = a.Substring(pos, len);
                                    lenYYYY = len;
                                }
                            }
                            pos = -1;
                            len = 0;
                        }
                    }
                    // Without both a day and a year, Par 0 and 1 return the trimmed input; Par 2
                    // or more continues with the defaults "00" and "0000".
                    if (lenDD == 0 || lenYYYY == 0) { if (Par < 2) return tDate.Trim(); }
                    string sMM = m.ToString().Trim();
                    if (sDD.Trim().Length  < 2) sDD = "0" + sDD.Trim();
                    if (sMM.Trim().Length < 2) sMM = "0" + sMM.Trim();
                    if (sYYYY.Trim().Length < 4) sYYYY = "0" + sYYYY.Trim();
                    // Example: "5 <third month name> 1950" gives day 5, month 3 and year 1950, so
                    // Par 0 returns "1950.03.05" and Par 1 returns "05.03.1950".
                    if (Par == 0)
                    {
                        return sYYYY + "." + sMM.Trim() + "." + sDD;
                    }
                    else
                    {
                        return sDD + "." + sMM.Trim() + "." + sYYYY;
                    }
                }
                else
                {
                    if (Par == 0) return tDate.Trim();
                }
            }
            else
            {
                if (Par == 0) return tDate.Trim();
            }
            // Reached for Par > 0 when no month name was usable; the input is then read as Y.M.D
            // numbers.
            if (Par > 0)
            {
                // The suffix guarantees at least three parts after Split, e.g. "1950" yields year
                // 1950, month 0 and day 0. Convert.ToInt32 throws a FormatException for a
                // non-numeric part, including the empty first part of an empty input.
                string sDate = tDate.Trim() + ".0000.00.00";
                string[] ssD = sDate.Split('.');
                int IY = System.Convert.ToInt32(ssD[0].Trim());
                int IM = System.Convert.ToInt32(ssD[1].Trim());
                int ID = System.Convert.ToInt32(ssD[2].Trim());
                string sDD = ID.ToString().Trim();
                string sMM = "";
                string sYYYY = "";

                if (ID < 10) sDD = "0" + ID.ToString().Trim();
                //-------------------------------
                sMM = IM.ToString().Trim();
                if (IM < 10) sMM = "0" + IM.ToString().Trim();
                sYYYY = IY.ToString().Trim();
                // Years under 1000 get a single leading zero, so 950 becomes "0950" but 95 becomes
                // "095".
                if (IY < 1000) sYYYY = "0" + IY.ToString().Trim();
                //-------------------------------
                if (IY > 0 && IM > 0 && ID > 0)
                {
                    //-------------
                    if (Par == 1)
                    {
                        return sYYYY.Trim() + "." + sMM + "." + sDD.Trim();
                    }
                    else
                    {
                        return sDD.Trim() + "." + sMM + "." + sYYYY.Trim();
                    }
                    //----------
                }
                else
                {
                    // For Par 1 a bare year is kept, with month and day set to 01, so "1950" gives
                    // "1950.01.01"; Par 2 gets an empty string.
                    if (IY > 0 && Par == 1) return sYYYY.Trim() + ".01.01";
                    else return "";
                }
            }
            else return "";
        }
        //--------------------------
        private int ZagruzAbonent(string KodPerson)
        {
            // Fills the form from the row whose Kod equals KodPerson and returns 1; returns 0 for
            // code "0" or when no row matches. labelOtec and labelMat are cleared rather than
            // filled.
            if (KodPerson.Trim() == "0")
            {
                return 0;
            }
            mydb = new sqliteclass();
            sSql = "SELECT * FROM persona WHERE Kod = '" + KodPerson.Trim() + "'";
            DataRow[] dr = mydb.drExecute(sPutBaza, sSql);
            foreach (DataRow dz in dr)
            {
                if (dz["Kod"].ToString().Trim() == KodPerson.Trim())
                {
                    labelOtec.Text = "";
                    labelMat.Text = "";
                    Fam.Text = dz["Fam"].ToString().Trim();
                    Imj.Text = dz["Imj"].ToString().Trim();
                    Placer.Text = dz["Placer"].ToString().Trim();
                    Sex.Text = dz["Sex"].ToString().Trim();
                    Datar.Text = dz["Datar"].ToString().Trim();
                    if (Sex.Text == "L")
                    {
                        label9.Text = sUlg("54");
                    }
                    else
                    {
                        label9.Text = sUlg("53");
                    }
                    LbText.Text = dz["Text"].ToString().Trim();
                    mydb = null;
                    return 1;
                }
            }
            mydb = null;
            return 0;
        }
        //-------------------------
        private int viborAbonent(string KodPerson)
        {
            // Checks that a row exists for KodPerson and returns 1, leaving "Fam Imj" in sTemp. An
            // empty code writes message 203 to label19 and returns 0. A code below 1 returns 0
            // without a query, and a non-numeric code makes Convert.ToInt32 throw.
            if (KodPerson.Trim() == string.Empty)
            {
                label19.Text = sUlg("203");

            }
            else
            {
                int k = System.Convert.ToInt32(KodPerson.Trim());
                if (k < 1)
                {
                    return 0;
                }

                bool flagV = false;
                mydb = new sqliteclass();
                sSql = "SELECT Kod,Fam,Imj FROM persona WHERE Kod = '" + KodPerson.Trim() + "'";
                DataRow[] dr = mydb.drExecute(sPutBaza, sSql);
                foreach (DataRow dz in dr)
                {
                    if (dz["Kod"].ToString().Trim() == KodPerson.Trim())
                    {
                        flagV = true;
                        sTemp = dz["Fam"].ToString().Trim() + " " + dz["Imj"].ToString().Trim();
                        break;
                    }
                }
                mydb = null;
                if (flagV)
                {
                    return 1;
                }
            }
            return 0;
        }
        //---------------------
        private void button11_Click(object sender, EventArgs e)
        {
            personClear();
        }
        private void button12_Click(object sender, EventArgs e)
        {
            // The single-pass loop is a block that break can leave. flagv records a failed step so
            // the form stays open with its message in label19.
            bool flagv = false;
            for (int x = 0; x < 1; x++)
            {
                // The date is normalized before either write, so it is stored as YYYY.MM.DD
                // whenever a month name is recognized.
                Datar.Text = stringDate(Datar.Text, 0);
                if (Fam.Text.Trim() == string.Empty)
                {
                    label19.Text = "86." + sUlg("206");
                    flagv = true;
                    break;
                }
                // Existing codes are updated. sKodAbonNew is not changed in this branch, so the
                // insert branch below cannot also run on the same click.
                if (sKodAbonNew != "0")
                {
                    if (personUPDATE(sKodAbonNew) < 1)
                    {
                        label19.Text = "82." + sUlg("111") + " " + sKodAbonNew;
                        flagv = true;
                        break;
                    }
                    else
                    {
                        label18.Text = "Kod : " + sKodAbonNew;
                    }
                }
                // On success personINSERT stores the new code in sKodAbonNew.
                if (sKodAbonNew == "0")
                {
                    if (personINSERT() < 1)
                    {
                        label19.Text = "88." + sUlg("198");
                        flagv = true;
                        break;
                    }
                }
            }
            if (flagv) { }
            else Close();
        }
        //---------------
        private void button15_Click(object sender, EventArgs e)
        {
            // The Sex box is disabled, so this toggle is how the user switches it between "L" and
            // "P" along with its caption.
            if (Sex.Text == "L")
            {
                Sex.Text = "P";
                label9.Text = sUlg("53");
            }
            else
            {
                Sex.Text = "L";
                label9.Text = sUlg("54");
            }
        }
        //--------------------
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void LbText_TextChanged(object sender, EventArgs e)
        {
        }
        //--------------------------
        private int personINSERT()
        {
            string s;
            // An existing row with the same trimmed surname and first name triggers a Yes/No
            // prompt; any answer but Yes cancels the insert and returns 0.
            if (proverkaFamPERSON() == 1)
            {
                label19.Text = sUlg("212");
                s = sUlg("212") + " ?";
                string caption = sUlg("187");
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;

                result = MessageBox.Show(s, caption, buttons);
                if (result == DialogResult.Yes)
                {
                }
                else
                {
                    return 0;
                }
            }
            //-------------
            int newID = nomerIdKod("persona");
            if (newID > 0)
            {
                string dta = Datar.Text.Trim();
                // The designer fills Datar and Placer with these placeholder texts; left
                // untouched, they are stored as empty strings.
                if (dta.Trim() == "??Date") dta = "";
                //-------------------------------
                string plr = Placer.Text.Trim();
                if (plr.Trim() == "??Place") plr = "";
                mydb = new sqliteclass();
                string sP = "old";
                string sLogin = smenaClass.gsKodPolz.Trim();
                // Looks up a row already holding newID. nomerIdKod returns a code absent from its
                // list, so this normally finds none and sDopKodPolz keeps poiskFIO's marker.
                poiskFIO(newID.ToString().Trim());
                if (sDopKodPolz.IndexOf(sLogin.Trim()) < 0) sP = "new";
                // Needed because IndexOf with an empty login returns 0, which would otherwise keep
                // "old".
                if (sLogin.Trim() == string.Empty) sP = "new";
                // Vibor is stored as login|old-or-new|relationship type|partner code, e.g. login
                // 7, type 2 and partner 12 give "7|new|2|12".
                sLogin = sLogin + "|" + sP.Trim() + "|" + vidRodnj.ToString().Trim() + "|" + sKodPartner.Trim();
                // Otch, Places, Nick, Pref and Datas are written as empty strings, and user text
                // passes through sqlKav.
                sSql = "INSERT INTO persona (Kod,Fam,Imj,Otch,Placer,Places,Nick,Sex,Pref,Datar,Datas,Text,Vibor) values('" +
                    newID.ToString().Trim() + "','" + sqlKav(this.Fam.Text.Trim()) + "','" + sqlKav(this.Imj.Text.Trim()) +
                    "','','" + sqlKav(plr.Trim()) + "','','','" + sqlKav(this.Sex.Text.Trim()) + "','','" + sqlKav(dta.Trim()) + "','','" +
                    sqlKav(LbText.Text.Trim()) + "','" + sqlKav(sLogin.Trim()) + "');";
                // A result of 0 from iExecuteNonQuery is treated as a failed insert, and the
                // method returns 0.
                if (mydb.iExecuteNonQuery(sPutBaza, sSql, 1) == 0)
                {
                    label19.Text = "3." + sUlg("451") + " : persona";
                }
                else
                {
                    mydb = null;
                    sKodAbonNew = newID.ToString().Trim();
                    return 1;
                }
                mydb = null;
            }
            return 0;
        }
        //-------------------------
        private int personUPDATE(string sKodPers)
        {
            // Overwrites the editable columns of an existing row and blanks Otch, Places, Nick,
            // Pref and Datas. Returns 1 with a message in label11, or 0 if the code is absent or
            // the update reports 0.
            bool flagp = false;
            //----------
            mydb = new sqliteclass();
            // Existence is checked first, so a missing code returns 0 without any UPDATE being
            // run.
            sSql = "SELECT Kod FROM persona WHERE Kod = '" + sKodPers.Trim() + "'";
            DataRow[] drp = mydb.drExecute(sPutBaza, sSql);
            foreach (DataRow dr in drp)
            {
                if (dr["Kod"].ToString().Trim() == sKodPers.Trim())
                {
                    flagp = true;
                    break;
                }
            }
            //----------
            if (flagp)
            {

                sSql = "UPDATE persona SET Fam = '" + sqlKav(Fam.Text.Trim()) + "', Imj = '" + sqlKav(Imj.Text.Trim()) + "', Otch = '', " +
                    "Placer = '" + sqlKav(Placer.Text.Trim()) + "', Places = '', Nick = '', Sex = '" + sqlKav(Sex.Text.Trim()) + "', " +
                    "Pref = '', Datar = '" + sqlKav(Datar.Text.Trim()) + "', Datas = '', Text = '" + sqlKav(LbText.Text.Trim()) +
                    "' WHERE Kod ='" + sKodPers.Trim() + "';";

                if (mydb.iExecuteNonQuery(sPutBaza, sSql, 1) == 0)
                {
                    label19.Text = "1." + sUlg("111") + " : " + sKodPers + " " + sFamImjNew;
                }
                else
                {
                    mydb = null;
                    label11.Text = sUlg("112") + " :: " + sKodPers;
                    return 1;
                }
            }
            mydb = null;
            return 0;
        }
        //-------------------------
        private int proverkaFamPERSON()
        {
            // Returns 1 if some row has the form's surname and first name, compared again trimmed
            // in C#, else 0; the patronymic plays no part in the test.
            mydb = new sqliteclass();
            sSql = "SELECT Kod,Fam,Imj,Otch FROM persona WHERE Fam = '" + sqlKav(Fam.Text.Trim()) + "' AND Imj = '" +
                sqlKav(Imj.Text.Trim()) + "';";
            DataRow[] drFile = mydb.drExecute(sPutBaza, sSql);
            foreach (DataRow dr in drFile)
            {
                if (dr["Fam"].ToString().Trim() == Fam.Text.Trim() &&
                    dr["Imj"].ToString().Trim() == Imj.Text.Trim())
                {
                    return 1;
                }
            }
            mydb = null;
            return 0;
        }
        //***************************
        private int nomerIdKod(string sTablica)
        {
            // Returns the smallest positive code not in use, reading Kod values in ascending
            // order. Kods 1,2,4 give 3, Kods 1,2,3 give 4, and an empty table gives 1. Any table
            // name other than "persona" reads semja, and a non-numeric Kod makes Convert.ToInt32
            // throw.
            sqliteclass mydbseq1 = new sqliteclass();
            int a = 0;
            int m = 0;

            sSql = "SELECT id,Kod FROM semja ORDER BY Kod;";
            if (sTablica.Trim() == "persona") sSql = "SELECT id,Kod FROM persona ORDER BY Kod;";
            DataRow[] idFile = mydbseq1.drExecute(sPutBaza, sSql);
            mydbseq1 = null;

            foreach (DataRow dr in idFile)
            {
                a = System.Convert.ToInt32(dr["Kod"].ToString().Trim());
                // A jump of more than one past the previous code means m + 1 is free. Duplicates
                // leave m unchanged, so Kods 1,1,2 give 3.
                if ((m + 1) < a)
                {
                    return (m + 1);
                }
                else
                {
                    m = System.Convert.ToInt32(dr["Kod"].ToString().Trim());
                }
            }
            return a + 1;
        }

        private int nomerIdKodstar(string sTablica)
        {
            // Starts from the table's SQLite AUTOINCREMENT counter in sqlite_sequence plus one, or
            // 1 when there is no entry. It then probes up to 10000 consecutive codes and returns
            // the first with no matching Kod, or 0 if all are taken; seq 40 with Kod 41 in use
            // gives 42.
            mydb = new sqliteclass();
            int a = 0;
            bool flag = true;
            sSql = "SELECT name,seq FROM  sqlite_sequence WHERE name = '" + sTablica.Trim() + "'";
            DataRow[] drFile = mydb.drExecute(sPutBaza, sSql);
            foreach (DataRow dr in drFile)
            {
                a = System.Convert.ToInt32(dr["seq"]);
                break;
            }

            a = a + 1;
            for (int y = 0; y < 10000; y++)
            {
                int b = a + y;
                flag = true;
                sSql = "SELECT Kod FROM " + sTablica + " WHERE Kod = '" + b.ToString().Trim() + "'";
                drFile = mydb.drExecute(sPutBaza, sSql);
                foreach (DataRow dr in drFile)
                {
                    if (dr["Kod"].ToString().Trim() == b.ToString().Trim())
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    a = b;
                    mydb = null;
                    return a;
                }
            }
            mydb = null;
            return 0;
        }
        //*****************
        //-------------------
        private void button2_Click(object sender, EventArgs e)
        {
            // Opens help topic 7, the same topic helpProvider1 shows on F1 for this button.
            System.Windows.Forms.Help.ShowHelp(this, "TelleLio.chm", HelpNavigator.TopicId, "7");
        }
        //---------------------------------------------------------
        //-------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Datar and Placer start with the placeholder texts that personINSERT
        /// strips, Sex is disabled so the user changes it through button15, and the CloseUp, Click
        /// and Load handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(korrektPersona));
            this.Hint = new System.Windows.Forms.ToolTip(this.components);
            this.label20 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.LbText = new System.Windows.Forms.TextBox();
            this.labelMat = new System.Windows.Forms.Label();
            this.labelOtec = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.button15 = new System.Windows.Forms.Button();
            this.Sex = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Imj = new System.Windows.Forms.TextBox();
            this.Fam = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Placer = new System.Windows.Forms.TextBox();
            this.Datar = new System.Windows.Forms.TextBox();
            this.Bdatar = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.button12 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label20.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label20.Location = new System.Drawing.Point(39, 379);
            this.label20.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(62, 20);
            this.label20.TabIndex = 108;
            this.label20.Text = "label20";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label18.Location = new System.Drawing.Point(24, 126);
            this.label18.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(24, 20);
            this.label18.TabIndex = 107;
            this.label18.Text = "...";
            // 
            // LbText
            // 
            this.LbText.Location = new System.Drawing.Point(44, 409);
            this.LbText.Margin = new System.Windows.Forms.Padding(5);
            this.LbText.Multiline = true;
            this.LbText.Name = "LbText";
            this.LbText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.LbText.Size = new System.Drawing.Size(890, 149);
            this.LbText.TabIndex = 103;
            this.LbText.TextChanged += new System.EventHandler(this.LbText_TextChanged);
            // 
            // labelMat
            // 
            this.labelMat.AutoSize = true;
            this.labelMat.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMat.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelMat.Location = new System.Drawing.Point(816, 474);
            this.labelMat.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelMat.Name = "labelMat";
            this.labelMat.Size = new System.Drawing.Size(21, 20);
            this.labelMat.TabIndex = 100;
            this.labelMat.Text = "...";
            // 
            // labelOtec
            // 
            this.labelOtec.AutoSize = true;
            this.labelOtec.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelOtec.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelOtec.Location = new System.Drawing.Point(169, 471);
            this.labelOtec.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelOtec.Name = "labelOtec";
            this.labelOtec.Size = new System.Drawing.Size(21, 20);
            this.labelOtec.TabIndex = 99;
            this.labelOtec.Text = "...";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Green;
            this.label9.Location = new System.Drawing.Point(508, 255);
            this.label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 20);
            this.label9.TabIndex = 94;
            this.label9.Text = "label9";
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(543, 277);
            this.button15.Margin = new System.Windows.Forms.Padding(5);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(41, 39);
            this.button15.TabIndex = 93;
            this.button15.Text = "...";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // Sex
            // 
            this.Sex.Enabled = false;
            this.Sex.Location = new System.Drawing.Point(445, 282);
            this.Sex.Margin = new System.Windows.Forms.Padding(5);
            this.Sex.Name = "Sex";
            this.Sex.Size = new System.Drawing.Size(85, 27);
            this.Sex.TabIndex = 92;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label6.Location = new System.Drawing.Point(440, 250);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 20);
            this.label6.TabIndex = 91;
            this.label6.Text = "тип";
            // 
            // Imj
            // 
            this.Imj.Location = new System.Drawing.Point(325, 205);
            this.Imj.Margin = new System.Windows.Forms.Padding(5);
            this.Imj.Name = "Imj";
            this.Imj.Size = new System.Drawing.Size(224, 27);
            this.Imj.TabIndex = 87;
            // 
            // Fam
            // 
            this.Fam.Location = new System.Drawing.Point(29, 203);
            this.Fam.Margin = new System.Windows.Forms.Padding(5);
            this.Fam.Name = "Fam";
            this.Fam.Size = new System.Drawing.Size(265, 27);
            this.Fam.TabIndex = 86;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Placer);
            this.groupBox1.Controls.Add(this.Datar);
            this.groupBox1.Controls.Add(this.Bdatar);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBox1.Location = new System.Drawing.Point(29, 243);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox1.Size = new System.Drawing.Size(404, 154);
            this.groupBox1.TabIndex = 82;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Дата и место ";
            // 
            // Placer
            // 
            this.Placer.Location = new System.Drawing.Point(11, 104);
            this.Placer.Margin = new System.Windows.Forms.Padding(5);
            this.Placer.Name = "Placer";
            this.Placer.Size = new System.Drawing.Size(379, 27);
            this.Placer.TabIndex = 2;
            this.Placer.Text = "??Place";
            // 
            // Datar
            // 
            this.Datar.Location = new System.Drawing.Point(14, 66);
            this.Datar.Margin = new System.Windows.Forms.Padding(5);
            this.Datar.Name = "Datar";
            this.Datar.Size = new System.Drawing.Size(379, 27);
            this.Datar.TabIndex = 1;
            this.Datar.Text = "??Date";
            // 
            // Bdatar
            // 
            this.Bdatar.Location = new System.Drawing.Point(10, 29);
            this.Bdatar.Margin = new System.Windows.Forms.Padding(5);
            this.Bdatar.Name = "Bdatar";
            this.Bdatar.Size = new System.Drawing.Size(379, 27);
            this.Bdatar.TabIndex = 0;
            this.Bdatar.CloseUp += new System.EventHandler(this.Bdatar_CloseUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(350, 170);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 20);
            this.label3.TabIndex = 81;
            this.label3.Text = "Имя";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(84, 170);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 20);
            this.label2.TabIndex = 80;
            this.label2.Text = "Фамилия";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label19.ForeColor = System.Drawing.Color.Red;
            this.label19.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label19.Location = new System.Drawing.Point(285, 49);
            this.label19.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(24, 20);
            this.label19.TabIndex = 112;
            this.label19.Text = "...";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label11.ForeColor = System.Drawing.Color.Maroon;
            this.label11.Location = new System.Drawing.Point(285, 11);
            this.label11.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(24, 20);
            this.label11.TabIndex = 111;
            this.label11.Text = "...";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label8.Location = new System.Drawing.Point(21, 89);
            this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(70, 25);
            this.label8.TabIndex = 113;
            this.label8.Text = "label8";
            // 
            // button12
            // 
            this.button12.Image = ((System.Drawing.Image)(resources.GetObject("button12.Image")));
            this.button12.Location = new System.Drawing.Point(191, 9);
            this.button12.Margin = new System.Windows.Forms.Padding(5);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(84, 77);
            this.button12.TabIndex = 101;
            this.button12.Text = "\r\nСохр.";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button2
            // 
            this.button2.AccessibleDescription = "";
            this.button2.AccessibleName = "";
            this.helpProvider1.SetHelpKeyword(this.button2, "7");
            this.helpProvider1.SetHelpNavigator(this.button2, System.Windows.Forms.HelpNavigator.TopicId);
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(6, 8);
            this.button2.Margin = new System.Windows.Forms.Padding(5);
            this.button2.Name = "button2";
            this.helpProvider1.SetShowHelp(this.button2, true);
            this.button2.Size = new System.Drawing.Size(84, 77);
            this.button2.TabIndex = 30;
            this.button2.Tag = "";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(100, 8);
            this.button1.Margin = new System.Windows.Forms.Padding(5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(84, 77);
            this.button1.TabIndex = 29;
            this.button1.Text = "\r\nВыход";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "TelleLio.chm";
            // 
            // korrektPersona
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(856, 481);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.LbText);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.labelMat);
            this.Controls.Add(this.labelOtec);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.button15);
            this.Controls.Add(this.Sex);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.Imj);
            this.Controls.Add(this.Fam);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "korrektPersona";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "korrektPersona";
            this.Load += new System.EventHandler(this.korrektPersona_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
