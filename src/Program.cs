/*
 * Runs two windows in turn on one base name. FormBaza comes first and is given the .db3 file
 * beside the executable. korrektPersona follows and gets the remaining arguments.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;

#endregion

namespace TelleLio
{
  static class Program
  {
    /// <summary>
    /// TelleLio.exe [база [заголовок код-персоны код-партнёра код-брака тип-родства]]
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      // With no arguments the base name is TelleLio, so the file opened is TelleLio.db3 in the
      // startup folder.
      string sNzvBaza = args.Length > 0 ? args[0] : "TelleLio";
      Application.Run(new FormBaza(Path.Combine(Application.StartupPath, sNzvBaza + ".db3"), sNzvBaza));
      // This starts only after the first window's message loop ends. Missing arguments become
      // empty text or "0", and a sixth argument that is not an integer makes Convert.ToInt32
      // throw.
      Application.Run(new korrektPersona(sNzvBaza,
        args.Length > 1 ? args[1] : "",
        args.Length > 2 ? args[2] : "0",
        args.Length > 3 ? args[3] : "0",
        args.Length > 4 ? args[4] : "0",
        args.Length > 5 ? Convert.ToInt32(args[5]) : 0));
    }
  }
}
