#region

using System;
using System.Data;
using Mono.Data.Sqlite;

#endregion

namespace TelleLio
{
  /// <summary>
  /// Доступ к базе SQLite
  /// </summary>
  class sqliteclass
  {
    /// <summary>
    /// строки запроса
    /// </summary>
    /// <param name="sPath"> путь к базе</param>
    /// <param name="sSql"> запрос</param>
    /// <returns>строки (пустой массив, если их нет); null при ошибке, текст ошибки в smenaClass.gSoob</returns>
    public DataRow[] drExecute(string sPath, string sSql)
    {
      try
      {
        using (SqliteConnection con = new SqliteConnection(sConnect(sPath, 1)))
        using (SqliteDataAdapter da = new SqliteDataAdapter(sSql, con))
        {
          DataTable dt = new DataTable();
          da.Fill(dt);
          return dt.Select();
        }
      }
      catch (Exception ex)
      {
        smenaClass.gSoob = ex.Message;
        return null;
      }
    }

    /// <summary>
    /// выполнение запроса без строк
    /// </summary>
    /// <param name="sPath"> путь к базе</param>
    /// <param name="sSql"> запрос</param>
    /// <param name="iNew"> 0 - базу можно создать, 1 - база должна быть</param>
    /// <returns>число изменённых строк; 0 при ошибке, текст ошибки в smenaClass.gSoob</returns>
    public int iExecuteNonQuery(string sPath, string sSql, int iNew)
    {
      try
      {
        using (SqliteConnection con = new SqliteConnection(sConnect(sPath, iNew)))
        using (SqliteCommand cmd = new SqliteCommand(sSql, con))
        {
          con.Open();
          return cmd.ExecuteNonQuery();
        }
      }
      catch (Exception ex)
      {
        smenaClass.gSoob = ex.Message;
        return 0;
      }
    }

    private string sConnect(string sPath, int iNew)
    {
      return "Data Source=" + sPath + ";Version=3;FailIfMissing=" + (iNew != 0).ToString();
    }
  }
}
