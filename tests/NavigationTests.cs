/*
 * Checks the splash, the cover, turning pages, the menu screens, the contents and the pointer's
 * particles by running input scripts and reading the screens captured at each show. Saved values
 * such as Page, LastMaxPage and Type appear in a screen as Name=value, so tests can check where
 * the book is without looking at its objects. Tests that need what an earlier run saved pass the
 * same temporary folder to both runs.
 */
using System.IO;
using Xunit;

/// <summary>
/// Jobs 1 to 8: the splash, the cover, turning and unloading pages, the screens, the contents, the page
/// labels and the pointer's particles.
/// </summary>
public class NavigationTests {
    [Fact]
    public void SplashFadesItsSlidesAKeySkipsAndTheBookLoads() {
        // At 1 second Slide1's alpha starts with "0.", so the slide is still fading; a key and 0.2
        // seconds later Slide2 has replaced it, and 12 seconds after that the Preload is gone and
        // the cover title reads Picture Book.
        string[] s = Book.Screens("wait 1\nshow\nkey\nwait 0.2\nshow\nwait 12\nshow\n");
        Assert.Contains("image Slide1 colour 1,1,1,0.", Book.Line(s[0], "Slide1"));
        Assert.Equal("", Book.Line(s[1], "Slide1"));
        Assert.Contains("image Slide2", Book.Line(s[1], "Slide2"));
        Assert.Equal("", Book.Line(s[2], "Preload"));
        Assert.Contains("text \"Picture Book\"", Book.Line(s[2], "Title"));
    }

    [Fact]
    public void AKeyWhileASlideFadesOutShowsTheNextSlide() {
        // A key pressed at 4.5 seconds must still lead to Slide2 being shown 0.3 seconds later.
        string[] s = Book.Screens("wait 4.5\nkey\nwait 0.3\nshow\n");
        Assert.Contains("image Slide2", Book.Line(s[0], "Slide2"));
    }

    [Fact]
    public void TheBookOpensOnTheCoverWithTheFurthestPageKept() {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // The first run turns two pages; the second, on the same folder, opens on the cover with
        // Page=0 and the cover music, while LastMaxPage stays 2.
        Book.Run(Book.Open + "click Next\nclick Next\n", folder);
        string[] s = Book.Screens("wait 11\nshow\n", folder);
        Assert.Contains("LastMaxPage=2", s[0]);
        Assert.Contains("Page=0", s[0]);
        Assert.Contains("Type=Cover", s[0]);
        Assert.Contains("playing CoverMusic", Book.Line(s[0], "BookController"));
        Assert.NotEqual("", Book.Line(s[0], "Title"));
    }

    [Fact]
    public void NextAndPrevShowTheirPageAndHideTheOtherScreens() {
        // Two Next clicks show page 2's Crate and hide the cover's Title, and Prev brings back
        // page 1's Bell, while LastMaxPage keeps the furthest page reached.
        string[] s = Book.Screens(Book.Open + "click Next\nclick Next\nshow\nclick Prev\nshow\n");
        Assert.NotEqual("", Book.Line(s[0], "Crate"));
        Assert.Equal("", Book.Line(s[0], "Title"));
        Assert.Contains("LastMaxPage=2", s[0]);
        Assert.Contains("Page=2", s[0]);
        Assert.NotEqual("", Book.Line(s[1], "Bell"));
        Assert.Equal("", Book.Line(s[1], "Crate"));
        Assert.Contains("Page=1", s[1]);
    }

    [Fact]
    public void APageLeftIsUnloadedAndRebuiltFromItsPrefab() {
        string[] s = Book.Screens(Book.Open + "click Next\nclick Next\nshow\nclick Prev\nshow\n");
        Assert.Equal("", Book.Line(s[0], "Bell"));
        // The Russian log line about unloading a prefab must appear once Prev has rebuilt page 1,
        // and the rebuilt Number label's canvas must use the Main Camera.
        Assert.Contains("Сработало, выгрузка префаба", s[1]);
        Assert.NotEqual("", Book.Line(s[1], "Bell"));
        Assert.Contains("canvas camera Main Camera", Book.Line(s[1], "Number"));
    }

    [Fact]
    public void EachScreenOpensAndBackReturnsToWhatWasOpen() {
        // Ads, About and Help each show their text; Help opened from the contents hides the page
        // buttons, Back shows them again, and Home returns to the cover.
        string[] s = Book.Screens(Book.Open + "click Ads\nshow\nclick About\nshow\nclick Contents\nclick Help\nshow\nclick Back\nshow\nclick Home\nshow\n");
        Assert.NotEqual("", Book.Line(s[0], "AdsText"));
        Assert.NotEqual("", Book.Line(s[1], "AboutText"));
        Assert.NotEqual("", Book.Line(s[2], "HelpText"));
        Assert.Equal("", Book.Line(s[2], "Button_Page_ 1"));
        Assert.NotEqual("", Book.Line(s[3], "Button_Page_ 1"));
        Assert.NotEqual("", Book.Line(s[4], "Title"));
        Assert.Contains("Type=Cover", s[4]);
    }

    [Fact]
    public void BackFromHelpReopensThePageWithoutUnloadingIt() {
        string[] s = Book.Screens(Book.Open + "click Next\nclick Help\nshow\nclick Back\nshow\n");
        Assert.Equal("", Book.Line(s[0], "Bell"));
        Assert.NotEqual("", Book.Line(s[1], "Bell"));
        // Leaving page 1 for Help and coming back shows Bell again without the unloading message
        // that Prev produces.
        Assert.DoesNotContain("Сработало", s[1]);
    }

    [Fact]
    public void PastTheLastPageTheAboutScreenOpens() {
        // Four Next clicks pass pages 1, 2 and 3 and then open About, with Type=AboutUs and
        // Page=0.
        string[] s = Book.Screens(Book.Open + "click Next\nclick Next\nclick Next\nclick Next\nshow\n");
        Assert.NotEqual("", Book.Line(s[0], "AboutText"));
        Assert.Contains("Type=AboutUs", s[0]);
        Assert.Contains("Page=0", s[0]);
    }

    [Fact]
    public void BeforePageOneTheContentsOpen() {
        // Prev from page 1 opens the contents with Type=Content instead of the cover.
        string[] s = Book.Screens(Book.Open + "click Next\nclick Prev\nshow\n");
        Assert.NotEqual("", Book.Line(s[0], "Button_Page_ 1"));
        Assert.Equal("", Book.Line(s[0], "Bell"));
        Assert.Contains("Type=Content", s[0]);
    }

    [Fact]
    public void ContentsButtonsJumpAndScroll() {
        // Up and two ScrollUp clicks must put List at (0, 100) and the scrollbar at 1, where
        // ScrollUp is no longer interactable but ScrollDown still is; the page 2 button then opens
        // page 2.
        string[] s = Book.Screens(Book.Open + "click Next\nclick Next\nclick Contents\nclick Up\nclick ScrollUp\nclick ScrollUp\nshow\nclick Button_Page_ 2\nshow\n");
        Assert.Contains("(0, 100)", Book.Line(s[0], "List"));
        Assert.Contains("scrollbar 1", Book.Line(s[0], "Scrollbar"));
        Assert.Contains("not interactable", Book.Line(s[0], "ScrollUp"));
        Assert.DoesNotContain("not interactable", Book.Line(s[0], "ScrollDown"));
        Assert.NotEqual("", Book.Line(s[1], "Crate"));
    }

    [Fact]
    public void UnreadPagesLookInactiveAndCannotBeJumpedTo() {
        // With only page 1 reached, button 1 shows PageRead with black text and button 2 shows
        // PageLocked, and page 3's number is grey at 0.5; clicking button 3 leaves the contents
        // open and LastMaxPage at 1.
        string[] s = Book.Screens(Book.Open + "click Next\nclick Contents\nshow\nclick Button_Page_ 3\nshow\n");
        Assert.Contains("image PageRead", Book.Line(s[0], "Button_Page_ 1"));
        Assert.Contains("image PageLocked", Book.Line(s[0], "Button_Page_ 2"));
        Assert.Contains("text \"1\" colour 0,0,0,1", s[0]);
        Assert.Contains("text \"3\" colour 0.5,0.5,0.5,1", s[0]);
        Assert.NotEqual("", Book.Line(s[1], "Button_Page_ 3"));
        Assert.Contains("LastMaxPage=1", s[1]);
    }

    [Fact]
    public void APageLabelShowsItsNumber() {
        string[] s = Book.Screens(Book.Open + "click Next\nclick Next\nclick Next\nshow\n");
        Assert.Contains("text \"3\"", Book.Line(s[0], "Number"));
    }

    [Fact]
    public void TheParticlesFollowTheHeldPointer() {
        string[] s = Book.Screens(Book.Open + "drag 0 -4 3 -4\nshow\n");
        // A drag from (0, -4) to (3, -4) must leave the particle clone at the end point, reporting
        // 110 particles.
        Assert.Contains("Particle(Clone) (3, -4) | particles 110", s[0]);
    }
}
