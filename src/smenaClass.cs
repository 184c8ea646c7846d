namespace TelleLio
{
  /// <summary>
  /// Значения, общие для всей программы
  /// </summary>
  static class smenaClass
  {
    /// <summary> код языка таблицы текстов (ustLang.txt) </summary>
    public static string gKodLang = "ru";
    /// <summary> последнее сообщение </summary>
    public static string gSoob = "";
    /// <summary> код (логин) текущего пользователя; входа в программу нет, поэтому пусто </summary>
    public static string gsKodPolz = "";
    /// <summary> тип записи фото, найденной TitlFotoUPDATE </summary>
    public static int gnTip = 0;
  }
}
