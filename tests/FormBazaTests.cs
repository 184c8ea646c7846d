/*
 * Checks how FormBaza treats a family base. A fresh base gets its three tables and one place row,
 * and the window waits for its exit button. Opening the same base again leaves it unchanged, and
 * the window disposes itself at once.
 */
using System.Windows.Forms;
using Xunit;

namespace TelleLio.Tests
{
  public class FormBazaTests : Baza
  {
    [Fact]
    public void NewBaseGetsItsTablesAndFirstPlaceAndStaysOpen()
    {
      FormBaza f = MakeBaza();

      Assert.Equal(new[] { "foto", "mecto", "persona" },
        Rows("SELECT name FROM sqlite_master WHERE type = 'table' AND name <> 'sqlite_sequence' ORDER BY name", "name"));
      // The single mecto row is expected to hold the name, code 1 and group 2.
      Assert.Equal(new[] { "Москва |1|2" }, Rows("SELECT Nazv || '|' || Kod || '|' || Grup AS m FROM mecto", "m"));
      Assert.Equal(Text("447") + " : " + sNzv, f.Text);
      Assert.Equal(Text("463") + " - " + sNzv, Get<Label>(f, "label1").Text);
      Assert.Equal(Text("2"), Get<ToolTip>(f, "Hint").GetToolTip(Get<Button>(f, "button14")));
      Assert.False(f.IsDisposed);

      Click(f, "button14_Click");
      Assert.True(f.IsDisposed);
    }

    [Fact]
    public void BaseWithPlacesIsLeftAsItIsAndTheWindowClosesItself()
    {
      // The first run creates the base, so the second run meets a base that already has a place.
      MakeBaza().Close();

      FormBaza f = MakeBaza();

      Assert.Equal(Text("464") + " - " + sNzv, Get<Label>(f, "label1").Text);
      Assert.True(f.IsDisposed);
      Assert.Single(Rows("SELECT id FROM mecto", "id"));
    }
  }
}
