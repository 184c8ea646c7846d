/*
 * Drives failbazaClass directly against a base FormBaza has just made. The tests check the row ids
 * it returns, the codes it refuses and the messages it leaves in smenaClass.gSoob.
 */
using Xunit;

namespace TelleLio.Tests
{
  public class failbazaClassTests : Baza
  {
    private readonly failbazaClass fb = new failbazaClass();

    public failbazaClassTests()
    {
      MakeBaza().Close();
    }

    /// <summary>
    /// Builds the values list for a new persona. The bar-separated name becomes three quoted
    /// columns, so "Иванов|Иван|Иванович" gives 'Иванов','Иван','Иванович', followed by sex P and
    /// the fixed date 1950.03.12.
    /// </summary>
    private int Persona(string sKod, string sName, string sUpdate, int iPar = 0)
    {
      return fb.FilePersonaUPDATE(sPut, sKod, sName, sUpdate,
        "'" + sKod + "','" + sName.Replace("|", "','") + "','','','','P',NULL,NULL,'','1950.03.12','','',''", iPar);
    }

    [Fact]
    public void PersonaIsInsertedThenItsColumnUpdated()
    {
      int id = Persona("5", "Иванов|Иван|Иванович", "0");
      Assert.True(id > 0);
      Assert.Equal(new[] { "Иванов Иван Иванович 1950.03.12" }, Rows("SELECT Fam || ' ' || Imj || ' ' || Otch || ' ' || Datar AS p FROM persona WHERE Kod = 5", "p"));

      Assert.Equal(id, fb.FilePersonaUPDATE(sPut, "5", "Placer", "Тверь", "", 0));
      Assert.Equal(new[] { "Тверь" }, Rows("SELECT Placer FROM persona WHERE Kod = 5", "Placer"));
    }

    [Fact]
    public void PersonaLookupsAndRefusals()
    {
      // With the last argument 1 the call only looks up. It returns 0 before the row exists, and
      // afterwards it returns the same id even without a name.
      Assert.Equal(0, Persona("5", "Иванов|Иван|Иванович", "0", 1));
      int id = Persona("5", "Иванов|Иван|Иванович", "0");
      Assert.Equal(id, Persona("5", "", "0", 1));

      // Another name under an existing code is refused with 0 and a message naming the code. The
      // same name under a new code gives -1. In both cases the table keeps a single row.
      Assert.Equal(0, Persona("5", "Петров|Пётр|Петрович", "0"));
      Assert.StartsWith(Text("460") + " : 5", smenaClass.gSoob);

      Assert.Equal(-1, Persona("6", "Иванов|Иван|Иванович", "0"));
      Assert.Contains(Text("227"), smenaClass.gSoob);
      Assert.Single(Rows("SELECT Kod FROM persona", "Kod"));
    }

    [Fact]
    public void FotoRowIsInsertedThenUpdatedAndFoundByTip()
    {
      int id = fb.FileFotoUPDATE(sPut, "5", "0", "Свадьба", 1, 3, 2);
      Assert.True(id > 0);
      Assert.Equal(id, fb.FileFotoUPDATE(sPut, "5", "0", "1975", 2, 3, 2));
      Assert.Equal(new[] { "5|3|2|Свадьба|1975" }, Rows("SELECT Persona || '|' || Tip || '|' || Nom || '|' || Titl || '|' || Data AS f FROM foto", "f"));

      // Mode 11 finds the row by person and Tip and returns its Nom, here 2. When no row has Tip 4
      // it returns 0.
      Assert.Equal(2, fb.FileFotoUPDATE(sPut, "5", "0", "", 11, 3, 0));
      Assert.Equal(0, fb.FileFotoUPDATE(sPut, "5", "0", "", 11, 4, 0));
      Assert.Single(Rows("SELECT id FROM foto", "id"));
    }

    [Fact]
    public void FotoRefusesCodesOutOfRange()
    {
      // Codes 50001 and 0 are both refused with 0, each with its own message in gSoob, and no foto
      // row is written.
      Assert.Equal(0, fb.FileFotoUPDATE(sPut, "50001", "0", "x", 1, 1, 1));
      Assert.Equal(Text("315") + " : 50001", smenaClass.gSoob);

      Assert.Equal(0, fb.FileFotoUPDATE(sPut, "0", "0", "x", 1, 1, 1));
      Assert.Equal(Text("323"), smenaClass.gSoob);
      Assert.Empty(Rows("SELECT id FROM foto", "id"));
    }

    [Fact]
    public void TitlIsInsertedThenRetitledAndRetyped()
    {
      // With Nom 0 the call returns 1 and writes nothing. With Nom 4 it inserts a row with Tip 1
      // and returns 0.
      Assert.Equal(1, fb.TitlFotoUPDATE(sPut, "5", "Альбом", 0, 0, 1));
      Assert.Empty(Rows("SELECT id FROM foto", "id"));

      Assert.Equal(0, fb.TitlFotoUPDATE(sPut, "5", "Альбом", 4, 0, 1));
      string id = Rows("SELECT id FROM foto WHERE Persona = 5 AND Tip = 1 AND Nom = 4 AND Titl = 'Альбом'", "id")[0];

      // Passing the row id retitles that row, returns the id and sets gnTip to the row's Tip. A
      // later mode 3 call with an empty title changes only the Tip and keeps the title Дом.
      Assert.Equal(int.Parse(id), fb.TitlFotoUPDATE(sPut, "5", "Дом", 4, int.Parse(id), 0));
      Assert.Equal(1, smenaClass.gnTip);
      fb.TitlFotoUPDATE(sPut, "5", "", 4, int.Parse(id), 3);
      Assert.Equal(new[] { "3|Дом" }, Rows("SELECT Tip || '|' || Titl AS t FROM foto", "t"));
    }
  }
}
