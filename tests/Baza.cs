using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelleLio.Tests
{
  /// <summary>
  /// A family base of its own for each test, made by FormBaza as the program makes it; its
  /// name is a full path, so that Path.Combine(Application.StartupPath, name + ".db3") lands in
  /// a temporary folder.
  /// </summary>
  public abstract class Baza : IDisposable
  {
    protected readonly string sDir = Path.Combine(Path.GetTempPath(), "TelleLio-" + Guid.NewGuid().ToString("N"));
    protected readonly string sNzv;
    protected readonly string sPut;

    protected Baza()
    {
      Directory.CreateDirectory(sDir);
      sNzv = Path.Combine(sDir, "semja");
      sPut = Path.Combine(Application.StartupPath, sNzv + ".db3");
    }

    public void Dispose()
    {
      Directory.Delete(sDir, true);
    }

    protected FormBaza MakeBaza()
    {
      FormBaza f = new FormBaza(sPut, sNzv);
      f.Show();
      Application.DoEvents();
      return f;
    }

    protected string[] Rows(string sSql, string sPole)
    {
      return Array.ConvertAll(new sqliteclass().drExecute(sPut, sSql), r => r[sPole].ToString());
    }

    protected static string Text(string sKod)
    {
      return new ustLang().uLang(sKod, smenaClass.gKodLang);
    }

    protected static T Get<T>(object o, string sName)
    {
      return (T)o.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    protected static object Call(object o, string sName, params object[] args)
    {
      return o.GetType().GetMethod(sName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
    }

    protected static void Click(object o, string sName)
    {
      Call(o, sName, o, EventArgs.Empty);
    }
  }
}
