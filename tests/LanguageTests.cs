/*
 * Checks reading the language list file, the language panel on the first start, and how a chosen
 * language is applied and kept. Some tests pass a temporary folder so that a second run sees what
 * the first saved. Others pass saved values directly as tab-separated name, type and value lines.
 * Saved values show in each screen as Name=value.
 */
using System.IO;
using Xunit;

/// <summary>
/// Jobs 13 to 15: the language panel, applying a language, and the cover's language list.
/// </summary>
public class LanguageTests {
    [Fact]
    public void TheLineReaderSplitsTheShippedLanguageList() {
        // Each line of the list is split into its fields, and the order of the lines is kept, with
        // ENG first and RUS second.
        string[][] list = LineReader.ReadFile();
        Assert.Equal(new[] { "ENG", "English" }, list[0]);
        Assert.Equal(new[] { "RUS", "Русский" }, list[1]);
    }

    [Fact]
    public void ThePanelOpensUntilAChoiceIsConfirmedAndSaved() {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // After 11 seconds the panel is up instead of Page1; LangNo leaves it open, and choosing
        // Russian and confirming closes it, shows Page1 and saves LangPanel=1 and NumberLang=1.
        string[] s = Book.Screens("wait 11\nshow\nclick LangNo\nshow\nclick Russian\nclick LangYes\nshow\n", folder);
        Assert.NotEqual("", Book.Line(s[0], "Russian"));
        Assert.Equal("", Book.Line(s[0], "Page1"));
        Assert.NotEqual("", Book.Line(s[1], "LangPanel"));
        Assert.Equal("", Book.Line(s[2], "LangPanel"));
        Assert.NotEqual("", Book.Line(s[2], "Page1"));
        Assert.Contains("LangPanel=1", s[2]);
        Assert.Contains("NumberLang=1", s[2]);
        // A second run on the same folder shows no panel and the Russian title, so the saved
        // choice is read back.
        string[] again = Book.Screens("wait 11\nshow\n", folder);
        Assert.Equal("", Book.Line(again[0], "LangPanel"));
        Assert.Contains("text \"Книжка с картинками\"", Book.Line(again[0], "TitleRUS"));
    }

    [Fact]
    public void ALaterStartsPanelShowsAndKeepsTheSavedLanguage() {
        // The preset values give ENG, index 0 and LangPanel 1; the panel is then opened with the
        // Language button, marks ENG only, and confirming keeps ENG and 0.
        string[] s = Book.Screens("wait 11\nclick Language\nshow\nclick LangYes\nshow\n", null, "NumberLang\tint\t0\nLocalization\tstring\tENG\nLangPanel\tint\t1\n");
        Assert.NotEqual("", Book.Line(s[0], "MarkENG"));
        Assert.Equal("", Book.Line(s[0], "MarkRUS"));
        Assert.Contains("Localization=ENG", s[1]);
        Assert.Contains("NumberLang=0", s[1]);
    }

    [Fact]
    public void TheChosenLanguageShowsOnlyItsObjects() {
        string[] s = Book.Screens("wait 11\nshow\nclick Russian\nclick LangYes\nshow\n");
        Assert.Contains("Localization=ENG", s[0]);
        Assert.Contains("text \"Picture Book\"", Book.Line(s[0], "TitleENG"));
        Assert.Contains("Localization=RUS", s[1]);
        // A line holding only the name and (0, 0) means the English object shows no text or image
        // once Russian is applied, while the Russian ones show theirs.
        Assert.Equal("  TitleENG (0, 0)", Book.Line(s[1], "TitleENG"));
        Assert.Contains("text \"Книжка с картинками\"", Book.Line(s[1], "TitleRUS"));
        Assert.Contains("image FlagRUS", Book.Line(s[1], "FlagRUS"));
        Assert.Equal("  FlagENG (0, 0)", Book.Line(s[1], "FlagENG"));
        Assert.Contains("text \"English\"", Book.Line(s[1], "LangLabel"));
    }

    [Fact]
    public void OnlyTheTaggedObjectItselfChanges() {
        string[] s = Book.Screens(Book.Open + "click Next\nclick Next\nclick Next\nwait 1.1\nshow\n");
        // On page 3, reached with the default language, SignRUS and VoiceRUS must be bare lines,
        // yet FrameRUS keeps its sprite and VoiceENG plays LineENG.
        Assert.Equal("  SignRUS (2, 2)", Book.Line(s[0], "SignRUS"));
        Assert.Contains("sprite FrameRUS", Book.Line(s[0], "FrameRUS"));
        Assert.Contains("playing LineENG", Book.Line(s[0], "VoiceENG"));
        Assert.Equal("  VoiceRUS (0, 0)", Book.Line(s[0], "VoiceRUS"));
    }

    [Fact]
    public void TheCoversListShowsTheLanguagesWithTheSavedOneSelected() {
        string[] s = Book.Screens("wait 11\nclick Russian\nclick LangYes\nclick LangList\nshow\n");
        // Index 1 is Русский, the saved choice, in a list whose order follows the file.
        Assert.Contains("list English/Русский selected 1", Book.Line(s[0], "LangList"));
    }

    [Fact]
    public void AnUnknownSavedLanguageSelectsTheFirstEntry() {
        // FRA matches no entry, so index 0, English, is selected, while TitleENG's line stays
        // bare.
        string[] s = Book.Screens("wait 11\nclick LangList\nshow\n", null, "Localization\tstring\tFRA\nLangPanel\tint\t1\n");
        Assert.Contains("list English/Русский selected 0", Book.Line(s[0], "LangList"));
        Assert.Equal("  TitleENG (0, 0)", Book.Line(s[0], "TitleENG"));
    }
}
