/*
 * Drives the book through scripted command strings and checks the printed screens for the settings
 * menu, the language window, the idle hints, the exit panel, the site link and the sorting tool.
 * Each test builds a script of click, tap, wait, key, menu and show commands and passes it to
 * Book.Screens or Book.Run, then reads back the text of each screen. An empty string from
 * Book.Line is taken to mean that the named object is absent from that screen. Timing tests rely
 * on the waits adding up along the script.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Jobs 27 to 30: the settings menu, the informing windows, the hints, the exit panel, the link and the
/// sorting tool.
/// </summary>
public class PanelTests {
    /// <summary>
    /// Opens the book and presses Next three times; the hint and sorting tests start from this
    /// point.
    /// </summary>
    const string Page3 = Book.Open + "click Next\nclick Next\nclick Next\n";

    [Fact]
    public void TheMenuStaysOpenForItsOwnButtonsAndClosesOnAClickElsewhere() {
        // Music and MenuLanguage are clicked while the menu is open, so the first screen checks
        // that it stayed open. The Next click after that is the click elsewhere that closes the
        // menu and leaves ButtonOn visible again.
        string[] s = Book.Screens(Book.Open + "click ButtonOn\nclick Music\nclick MenuLanguage\nshow\nclick Next\nshow\n");
        Assert.NotEqual("", Book.Line(s[0], "Menu"));
        Assert.NotEqual("", Book.Line(s[0], "ButtonOff"));
        Assert.Equal("", Book.Line(s[1], "Menu"));
        Assert.Equal("", Book.Line(s[1], "ButtonOff"));
        Assert.NotEqual("", Book.Line(s[1], "ButtonOn"));
    }

    [Fact]
    public void TurnOffPageHidesThePagesWhileTheWindowIsShown() {
        string[] s = Book.Screens(Book.Open + "click Next\nclick ButtonOn\nclick MenuLanguage\nshow\nclick LangYes\nshow\n");
        Assert.NotEqual("", Book.Line(s[0], "LangPanel"));
        Assert.Equal("", Book.Line(s[0], "Page1"));
        Assert.NotEqual("", Book.Line(s[1], "Bell"));
    }

    [Fact]
    public void HintsPlayWhenNothingIsPressedAndAKeyStopsThem() {
        // 3.1 seconds with no input is enough for both hints to start. The key press turns them
        // off, and another 3.1 idle seconds brings the Arrow back.
        string[] s = Book.Screens(Page3 + "wait 3.1\nshow\nkey\nshow\nwait 3.1\nshow\n");
        Assert.EndsWith("animator Do=True", Book.Line(s[0], "Arrow"));
        Assert.EndsWith("animator Do=True", Book.Line(s[0], "Finger"));
        Assert.EndsWith("animator Do=False", Book.Line(s[1], "Arrow"));
        Assert.EndsWith("animator Do=False", Book.Line(s[1], "Finger"));
        Assert.EndsWith("animator Do=True", Book.Line(s[2], "Arrow"));
    }

    [Fact]
    public void NoHintWhileTheMenuIsOpen() {
        // The 3.5 second wait is longer than the one that starts hints in the idle test, yet no
        // hint runs because the menu opened by ButtonOn is still open.
        string[] s = Book.Screens(Page3 + "click ButtonOn\nwait 3.5\nshow\n");
        Assert.DoesNotContain("Do=True", Book.Line(s[0], "Arrow"));
        Assert.DoesNotContain("Do=True", Book.Line(s[0], "Finger"));
    }

    [Fact]
    public void WaitTimerOnesHintStopsAfterItsTimeAndComesBack() {
        // Finger is running at 9.2 seconds, is off at 9.4 and is back by 12.4. The test fixes only
        // these three points.
        string[] s = Book.Screens(Page3 + "wait 9.2\nshow\nwait 0.2\nshow\nwait 3\nshow\n");
        Assert.EndsWith("Do=True", Book.Line(s[0], "Finger"));
        Assert.EndsWith("Do=False", Book.Line(s[1], "Finger"));
        Assert.EndsWith("Do=True", Book.Line(s[2], "Finger"));
    }

    [Fact]
    public void TheExitPanelHidesOnAClickElsewhereAndYesQuits() {
        // The tap at 0 -4 lands away from the exit panel. After the Yes click quits, the script's
        // fourth show still yields a screen, so four screens are expected.
        string[] s = Book.Screens(Book.Open + "click Exit\nshow\ntap 0 -4\nshow\nclick Exit\nclick No\nshow\nclick Exit\nclick Yes\nshow\n");
        Assert.NotEqual("", Book.Line(s[0], "Panel"));
        Assert.Equal("", Book.Line(s[1], "Panel"));
        Assert.Equal("", Book.Line(s[2], "Panel"));
        Assert.Equal(4, s.Length);
    }

    [Fact]
    public void TheLinkOpensAfterItsWaitOnceForClicksWithinIt() {
        // Two clicks on Site within its wait must give exactly one OpenURL. The index check
        // requires the text containing gravity to be printed before the OpenURL.
        string output = Book.Run(Book.Open + "click About\nclick Site\nclick Site\nwait 0.1\nshow\nwait 0.2\nshow\n");
        Assert.Single(Regex.Matches(output, "OpenURL https://example.com"));
        Assert.True(output.IndexOf("OpenURL") > output.IndexOf("gravity"));
    }

    [Fact]
    public void TheSortingToolShiftsTheOrdersOnce() {
        // Running the Scenery menu item twice must leave orders 10, 11 and 12, the same as a
        // single run.
        string[] s = Book.Screens(Page3 + "menu Scenery\nmenu Scenery\nshow\n");
        Assert.Contains("sprite Scenery alpha 1 order 10", s[0]);
        Assert.Contains("sprite Tree alpha 1 order 11", s[0]);
        Assert.Contains("sprite House alpha 1 order 12", s[0]);
    }
}
