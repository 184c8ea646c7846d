#region

using System.IO;
using System.Reflection;

#endregion

namespace TelleLio
{
  /// <summary>
  /// Тексты программы по коду и языку из таблицы ustLang.txt (строка: язык TAB код TAB текст)
  /// </summary>
  class ustLang
  {
    /// <summary>
    /// текст по коду
    /// </summary>
    /// <param name="sKod"> код текста</param>
    /// <param name="sKodLang"> код языка</param>
    /// <returns>текст; пусто, если кода нет в таблице</returns>
    public string uLang(string sKod, string sKodLang)
    {
      using (Stream st = Assembly.GetExecutingAssembly().GetManifestResourceStream("ustLang.txt"))
      using (StreamReader sr = new StreamReader(st))
      {
        string sLine;
        while ((sLine = sr.ReadLine()) != null)
        {
          string[] sPole = sLine.Split(new char[] { '\t' }, 3);
          if (sPole.Length == 3 && sPole[0] == sKodLang && sPole[1] == sKod) return sPole[2];
        }
      }
      return "";
    }
  }
}
