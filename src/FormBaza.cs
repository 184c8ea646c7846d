/*
 * Checks an SQLite database file when the form loads. If its mecto table yields no rows, it
 * creates the persona, mecto and foto tables, seeds mecto with one place, and reports the result
 * in a label. The constructor stores the path and name, reads the current language code, and
 * resolves all visible text through sUlg before the Load handler runs. When mecto already holds
 * rows, the form closes itself; otherwise it stays open until the button is clicked.
 */
#region

using System;
using System.Data;

using System.Windows.Forms;

#endregion

namespace TelleLio
{
  /// <summary>
  /// Создание новой базы
  /// </summary>
  public partial class FormBaza : Form
  {
    private sqliteclass mydb = null;

    private string sPath = string.Empty;
    private string sSql = string.Empty;
    private string sNzvBaza = string.Empty;
    private ustLang ulg = null;
    private string sTekLang = string.Empty;
    private string sTekKodLang = string.Empty;


    /// <summary>
    /// Localized status messages, filled once in the constructor so the Load handler needs no
    /// further lookups.
    /// </summary>
    private string sbSozdanie = "";
    private string sbSozdana = "";
    private string sbEst = "";

    /// <summary>
    /// конструктор
    /// </summary>
    /// <param name="sPutBaza"> путь к базе</param>
    /// <param name="sNazvBaza"> название базы </param>
    public FormBaza(string sPutBaza, string sNazvBaza)
    {
      InitializeComponent();
      sPath = sPutBaza;
      sNzvBaza = sNazvBaza;
      // The language code is captured once here; later changes to smenaClass.gKodLang do not
      // affect this form's text.
      sTekKodLang = smenaClass.gKodLang;

      Hint.SetToolTip(this.button14, sUlg("2"));
      Text = sUlg("447") + " : " + sNzvBaza;

      sbSozdanie = sUlg("462");
      sbSozdana = sUlg("463");
      sbEst = sUlg("464");
    }
    /// <summary>
    /// возвращает строку по коду
    /// </summary>
    /// <param name="sbKod"> код стринги</param>
    /// <returns>стринга</returns>
    private string sUlg(string sbKod)
    {
      string sResult = "";
      // Looks up the trimmed code for the language captured in the constructor and trims the
      // result, using a fresh ustLang for each lookup that is released afterwards.
      ulg = new ustLang();
      sResult = ulg.uLang(sbKod.Trim(), sTekKodLang).Trim();
      ulg = null;

      return sResult;
    }

    /// <summary>
    /// загрузка формы
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FormBaza_Load(object sender, EventArgs e)
    {
      bool bDirect = true;
      bool bTable = true;
      mydb = new sqliteclass();

      sSql = "SELECT * FROM  mecto";
      // Only whether at least one row exists matters: the loop stops after the first row, so iRec
      // ends as 0 or 1, and a null result counts as an empty table.
      int iRec = 0;
      DataRow[] dRows = mydb.drExecute(sPath, sSql);
      if (dRows != null)
      {
        foreach (DataRow dRow in dRows)
        {
          iRec++;
          break;
        }
      }

      if (iRec > 0) bDirect = false;

      if (bDirect)
      {
        try
        {
          for (int i = 0; i < 1; i++)
          {
            // Clearing bTable records that creation was attempted, which keeps the form open at
            // the end.
            bTable = false;
            sSql = "CREATE TABLE IF NOT EXISTS [persona]"
            + "([id] INTEGER PRIMARY KEY AUTOINCREMENT,"
            + "[Kod] INTEGER UNIQUE NOT NULL,"
            + "[Fam] TEXT,"
            + "[Imj] TEXT,"
            + "[Otch] TEXT DEFAULT NULL,"
            + "[Placer] TEXT DEFAULT NULL,"
            + "[Places] TEXT DEFAULT NULL,"
            + "[Nick] TEXT DEFAULT NULL,"
            + "[Sex] TEXT DEFAULT NULL,"
            + "[Bdatar] datetime DEFAULT NULL,"
            + "[Bdatas] datetime DEFAULT NULL,"
            + "[Pref] TEXT DEFAULT NULL,"
            + "[Datar] TEXT DEFAULT NULL,"
            + "[Datas] TEXT DEFAULT NULL,"
            + "[Text] TEXT DEFAULT NULL,"
            + "[Vibor] TEXT DEFAULT NULL);";
            mydb.iExecuteNonQuery(sPath, sSql, 0);
          }
          for (int i = 0; i < 1; i++)
          {
            bTable = false;
            sSql = "CREATE TABLE IF NOT EXISTS [mecto]"
            + "([id] INTEGER PRIMARY KEY AUTOINCREMENT,"
            + "[Kod] INTEGER  NOT NULL,"
            + "[Grup] INTEGER  NOT NULL,"
            + "[Coler] INTEGER DEFAULT 0,"
            + "[Teg] INTEGER DEFAULT 0,"
            + "[Nazv] TEXT NOT NULL);";
            mydb.iExecuteNonQuery(sPath, sSql, 1);

            // Seeds mecto with one row, so a later load of the same file finds a row and skips
            // creation.
            sSql = "INSERT INTO mecto (Nazv,Kod,Grup) values('Москва ',1,2);";
            mydb.iExecuteNonQuery(sPath, sSql, 1);
          }

          for (int i = 0; i < 1; i++)
          {
            bTable = false;
            sSql = "CREATE TABLE IF NOT EXISTS [foto]"
            + "([id] INTEGER PRIMARY KEY AUTOINCREMENT,"
            + "[Persona] INTEGER DEFAULT 0,"
            + "[Tip] INTEGER  NOT NULL,"
            + "[Nom] INTEGER NOT NULL,"
            + "[Bdata] datetime DEFAULT NULL,"

            + "[Titl] TEXT DEFAULT NULL,"
            + "[Data] TEXT DEFAULT NULL,"
            + "[Place] TEXT DEFAULT NULL,"
            + "[Temp] TEXT DEFAULT NULL,"
            + "[Vibor] TEXT DEFAULT NULL);";
            mydb.iExecuteNonQuery(sPath, sSql, 1);
          }
        }
        catch (Exception ex)
        {
          // An error from any statement skips the remaining ones and is shown here; the label
          // below is still set afterwards.
          MessageBox.Show("ERROR: ex : " + ex.Message);
        }
        mydb = null;

        if (bDirect)
        {
          label1.Text = sbSozdana + " - " + sNzvBaza;
        }
        else
        {
          string sSoob = smenaClass.gSoob;
          MessageBox.Show(sSql.Trim() + " ||| " + sSoob.Trim());
        }
      }
      mydb = null;

      // bTable stays true only when creation was skipped because mecto already had rows; the form
      // then closes right away.
      if (bTable)
      {
        label1.Text = sbEst + " - " + sNzvBaza;
        this.Close();
      }
    }

    private void button14_Click(object sender, EventArgs e)
    {
      this.Close();
    }

  }
}
