/*
 * Exercises the korrektPersona window on a freshly made base. The tests fill its text boxes
 * through reflection and call its private click handlers. Code "0" opens the window for a new
 * person, and any other code opens that person for editing. A successful save writes the row and
 * disposes the window, while a refused save keeps the window open and shows a numbered message in
 * label19. Date normalisation, the sex toggle, help and exit are covered too.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelleLio.Tests
{
  public class korrektPersonaTests : Baza
  {
    public korrektPersonaTests()
    {
      MakeBaza().Close();
    }

    /// <summary>
    /// Opens the window with header Шапка, the given person code, partner code 7, marriage code 0
    /// and kinship type 2.
    /// </summary>
    private korrektPersona Open(string sKod)
    {
      korrektPersona f = new korrektPersona(sNzv, "Шапка", sKod, "7", "0", 2);
      f.Show();
      Application.DoEvents();
      return f;
    }

    private static void Put(korrektPersona f, string sPole, string sText)
    {
      Get<TextBox>(f, sPole).Text = sText;
    }

    /// <summary>
    /// Joins the bar-joined columns of every matching row, so a code with no row gives an empty
    /// string.
    /// </summary>
    private string Persona(string sKod)
    {
      return string.Join("|", Rows("SELECT Kod || '|' || Fam || '|' || Imj || '|' || Sex || '|' || Datar || '|' || Placer || '|' || Text || '|' || Vibor AS p FROM persona WHERE Kod = '" + sKod + "'", "p"));
    }

    /// <summary>
    /// Fills the surname, first name, a month-name birth date and a note, then presses save. The
    /// window is returned so the caller can see whether it closed.
    /// </summary>
    private korrektPersona Add(string sFam, string sImj)
    {
      korrektPersona f = Open("0");
      Put(f, "Fam", sFam);
      Put(f, "Imj", sImj);
      Put(f, "Datar", "12 марта 1950");
      Put(f, "LbText", "заметка");
      Click(f, "button12_Click");
      return f;
    }

    [Fact]
    public void AddWritesOnePersonWithTheFirstFreeCodeAndCloses()
    {
      korrektPersona f = Open("0");
      Assert.Equal(Text("11"), Get<Label>(f, "label2").Text);
      Assert.Equal(Text("12"), Get<Label>(f, "label3").Text);
      Assert.Equal(Text("21") + " : ", Get<Label>(f, "label6").Text);
      Assert.Equal(Text("110") + " : ", Get<Label>(f, "label20").Text);
      Assert.Equal(Text("23"), Get<GroupBox>(f, "groupBox1").Text);
      Assert.Equal(Text("53"), Get<Label>(f, "label9").Text);
      Assert.Equal("Шапка", Get<Label>(f, "label8").Text);
      ToolTip hint = Get<ToolTip>(f, "Hint");
      Assert.Equal(Text("2"), hint.GetToolTip(Get<Button>(f, "button1")));
      Assert.Equal(Text("4"), hint.GetToolTip(Get<Button>(f, "button2")));
      Assert.Equal(Text("27"), hint.GetToolTip(Get<Button>(f, "button12")));
      f.Close();

      f = Add("Иванов", "Иван");

      Assert.True(f.IsDisposed);
      // Placer stays empty and the date is normalised. The part after the note, |new|2|7, ends
      // with the kinship type and partner code passed in Open.
      Assert.Equal("1|Иванов|Иван|P|1950.03.12||заметка||new|2|7", Persona("1"));
    }

    [Fact]
    public void AddWithoutSurnameWritesNothingAndStaysOpen()
    {
      korrektPersona f = Add("", "Иван");

      Assert.False(f.IsDisposed);
      // A missing surname is refused with message number 86, written before the text.
      Assert.Equal("86." + Text("206"), Get<Label>(f, "label19").Text);
      Assert.Empty(Rows("SELECT Kod FROM persona", "Kod"));
    }

    [Fact]
    public void AddTakesTheFirstGapInTheCodes()
    {
      Add("Иванов", "Иван");
      Add("Петров", "Пётр");
      Add("Сидоров", "Сидор");
      // Deleting code 2 leaves codes 1 and 3, so the next new person is expected to take 2 rather
      // than 4.
      new sqliteclass().iExecuteNonQuery(sPut, "DELETE FROM persona WHERE Kod = 2", 1);

      Add("Смирнов", "Семён");

      Assert.StartsWith("2|Смирнов|", Persona("2"));
    }

    [Fact]
    public void EditLoadsThePersonAndSavesItBack()
    {
      Add("Иванова", "Анна");
      // Sex and place are written straight to the base to check that editing loads them; L brings
      // the second sex label.
      new sqliteclass().iExecuteNonQuery(sPut, "UPDATE persona SET Sex = 'L', Placer = 'Тверь' WHERE Kod = 1", 1);

      korrektPersona f = Open("1");
      Assert.Equal("Иванова", Get<TextBox>(f, "Fam").Text);
      Assert.Equal("Анна", Get<TextBox>(f, "Imj").Text);
      Assert.Equal("Тверь", Get<TextBox>(f, "Placer").Text);
      Assert.Equal("L", Get<TextBox>(f, "Sex").Text);
      Assert.Equal(Text("54"), Get<Label>(f, "label9").Text);
      Assert.Equal("1950.03.12", Get<TextBox>(f, "Datar").Text);
      Assert.Equal("заметка", Get<TextBox>(f, "LbText").Text);

      Put(f, "Imj", "Мария");
      Put(f, "Datar", "5 мая 1951 г.");
      Click(f, "button12_Click");

      // After saving, label11 shows text 112 followed by the saved code 1.
      Assert.Equal(Text("112") + " :: 1", Get<Label>(f, "label11").Text);
      Assert.True(f.IsDisposed);
      Assert.Equal("1|Иванова|Мария|L|1951.05.05|Тверь|заметка||new|2|7", Persona("1"));
    }

    [Fact]
    public void EditOfACodeWithNoRowWritesNothingAndStaysOpen()
    {
      korrektPersona f = Open("9");
      Put(f, "Fam", "Никто");
      Click(f, "button12_Click");

      Assert.False(f.IsDisposed);
      // Editing code 9, which has no row, is refused with message 82 naming the code, and nothing
      // is added.
      Assert.Equal("82." + Text("111") + " 9", Get<Label>(f, "label19").Text);
      Assert.Empty(Rows("SELECT Kod FROM persona", "Kod"));
    }

    [Fact]
    public void SexButtonTogglesCodeAndText()
    {
      korrektPersona f = Open("0");

      Click(f, "button15_Click");
      Assert.Equal("L", Get<TextBox>(f, "Sex").Text);
      Assert.Equal(Text("54"), Get<Label>(f, "label9").Text);

      Click(f, "button15_Click");
      Assert.Equal("P", Get<TextBox>(f, "Sex").Text);
      Assert.Equal(Text("53"), Get<Label>(f, "label9").Text);
    }

    /// <summary>
    /// A day, a month name and a year are rearranged into yyyy.MM.dd with a two-digit day and
    /// month, and a trailing г. is dropped. Strings missing the day or the month name come back
    /// unchanged.
    /// </summary>
    [Theory]
    [InlineData("12 марта 1950", "1950.03.12")]
    [InlineData("5 мая 1950 г.", "1950.05.05")]
    [InlineData("3 ноября 1950", "1950.11.03")]
    [InlineData("марта 1950", "марта 1950")]
    [InlineData("12 1950", "12 1950")]
    public void DateWithAMonthNameIsNormalised(string sDate, string sNorm)
    {
      Assert.Equal(sNorm, Call(Open("0"), "stringDate", sDate, 0));
    }

    [Fact]
    public void ClosingThePickerWritesTheNormalisedDate()
    {
      // The thread culture is switched to ru-RU for the picker and restored in finally, so later
      // tests keep the original culture.
      CultureInfo ci = Thread.CurrentThread.CurrentCulture;
      Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
      try
      {
        korrektPersona f = Open("0");
        Get<DateTimePicker>(f, "Bdatar").Value = new DateTime(1950, 3, 12);
        Click(f, "Bdatar_CloseUp");
        Assert.Equal("1950.03.12", Get<TextBox>(f, "Datar").Text);
      }
      finally
      {
        Thread.CurrentThread.CurrentCulture = ci;
      }
    }

    [Fact]
    public void HelpOpensTheHelpFileBesideTheProgram()
    {
      Click(Open("0"), "button2_Click");

      // Only checks that TelleLio.chm sits beside the assembly holding korrektPersona; whether a
      // viewer opened is not observed.
      Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(new Uri(typeof(korrektPersona).Assembly.CodeBase).LocalPath), "TelleLio.chm")));
    }

    [Fact]
    public void ExitClosesWithoutSaving()
    {
      korrektPersona f = Open("0");
      Put(f, "Fam", "Иванов");

      // button1 exits, so the typed surname must not reach the base.
      Click(f, "button1_Click");

      Assert.True(f.IsDisposed);
      Assert.Empty(Rows("SELECT Kod FROM persona", "Kod"));
    }
  }
}
