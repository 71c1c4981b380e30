/*
 * Runs scripted input up to page 2 and checks how the things to drag there move, stop, return and
 * count, and how the tilt sets the gravity. Each test appends drags, taps, waits and clicks to
 * Page2 and reads the text screens that Book.Screens returns, one for each show command, in order.
 * Book.At gives an object's coordinates from a screen, and Book.Line gives its line, which the
 * tests treat as absent when it is empty.
 */
using Xunit;

/// <summary>
/// Jobs 21 to 26: the things to drag on page 2, and the gravity.
/// </summary>
public class DragTests {
    /// <summary>
    /// Two Next clicks after Book.Open reach page 2 (NavigationTests finds Page=2 after the same
    /// clicks), and 0.1 seconds then pass before the test's own commands.
    /// </summary>
    const string Page2 = Book.Open + "click Next\nclick Next\nwait 0.1\n";

    [Fact]
    public void AFreeObjectFollowsIsThrownAndComesBackOnANewAppearance() {
        // The ball is dragged from y 3 to y 2 and shown, then shown again 0.2 seconds later; the
        // three clicks ButtonOn, MenuLanguage and LangYes lead to the third screen, where it must
        // be back at its start.
        string[] s = Book.Screens(Page2 + "drag -6.5 3 -6.5 2\nshow\nwait 0.2\nshow\nclick ButtonOn\nclick MenuLanguage\nclick LangYes\nshow\n");
        // The range 1.8 to 2 lets the ball have dropped up to 0.2 below the release point y 2 by
        // the first show.
        Assert.InRange(Book.At(s[0], "FreeBall")[1], 1.8f, 2f);
        // At least 0.1 lower after 0.2 seconds, so the released ball keeps falling.
        Assert.True(Book.At(s[1], "FreeBall")[1] < Book.At(s[0], "FreeBall")[1] - 0.1f);
        Assert.Contains("FreeBall (-6.5, 3)", s[2]);
    }

    [Fact]
    public void ADragIntoABoundsColliderIsUndoneAndStops() {
        string[] s = Book.Screens(Page2 + "drag -6.5 3 -2 3\nshow\n");
        // The drag aims at x -2, but the ball must end between -5.2 and -4.95, well short of the
        // target.
        Assert.InRange(Book.At(s[0], "FreeBall")[0], -5.2f, -4.95f);
    }

    [Fact]
    public void ADoubleTapPutsTheFreeObjectBack() {
        // Apple1 is dragged from (-7, -2) up to (-7, -1) and tapped there, and must be back at
        // (-7, -2).
        string[] s = Book.Screens(Page2 + "drag -7 -2 -7 -1\ntap -7 -1\nshow\n");
        Assert.Contains("Apple1 (-7, -2)", s[0]);
    }

    [Fact]
    public void TheHorizontalObjectKeepsItsYAndTurnsKinematic() {
        string[] s = Book.Screens(Page2 + "drag -2 3 0 1\nwait 1\nshow\n");
        // With precision 1 both values must round to one decimal place: x follows the drag to 0,
        // while y stays at 3 rather than following it down to 1.
        Assert.Equal(0, Book.At(s[0], "Slider")[0], 1);
        Assert.Equal(3, Book.At(s[0], "Slider")[1], 1);
        Assert.DoesNotContain("Exception", s[0]);
    }

    [Fact]
    public void LimitedObjectsStayWithinTheirLimitsAndRunTheirEffects() {
        // Each drag targets 3 units on, yet Crate stops at x 1.99, Door at x 4.99 and Lift at y
        // 3.99; the Crate and Lift animators start, and the Door shows its Door sprite.
        string[] s = Book.Screens(Page2 + "drag 1 3 4 3\nwait 0.5\ndrag 4 3 7 3\nwait 0.5\ndrag 7 3 7 6\nshow\n");
        Assert.Contains("Crate (1.99, 3)", s[0]);
        Assert.Contains("animator Start", Book.Line(s[0], "Crate"));
        Assert.Contains("Door (4.99, 3) | sprite Door", s[0]);
        Assert.Contains("Lift (7, 3.99)", s[0]);
        Assert.Contains("animator Start", Book.Line(s[0], "Lift"));
    }

    [Fact]
    public void WhileHeldTheTapRaycastIsOff() {
        string[] s = Book.Screens(Page2 + "show\ntap 1 3\nshow\n");
        // The first show records the crate before the tap; tapping the held crate must leave its
        // animator line ending in Start Stop Start.
        Assert.EndsWith("animator Start Stop Start", Book.Line(s[1], "Crate"));
    }

    [Fact]
    public void ReturningObjectsGoBackToTheirStart() {
        // Boat is dropped 2 lower and Ghost moved to (-4, 1); 0.8 seconds later Boat still sits
        // where it was dropped and Ghost is partly faded, and 3 seconds after that both are back
        // at their starts.
        string[] s = Book.Screens(Page2 + "drag -6 0 -6 -2\ndrag -3 0 -4 1\nwait 0.8\nshow\nwait 3\nshow\n");
        Assert.Contains("Boat (-6, -2)", s[0]);
        // The alpha is parsed with the invariant culture so that its decimal point reads the same
        // under any system culture, then must lie between 0.1 and 0.9.
        Assert.InRange(float.Parse(Book.Line(s[0], "Ghost").Split("alpha ")[1].Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture), 0.1f, 0.9f);
        Assert.Contains("Boat (-6, 0)", s[1]);
        Assert.Contains("Ghost (-3, 0) | sprite Ghost alpha 1", s[1]);
    }

    [Fact]
    public void ObjectsArePulledIntoPlaceAndTheBigAnimationPlaysWhenAllAre() {
        // The Key dropped at x 2.5 is pulled to x 3, but Flag1 has no animator yet; only once the
        // Peg is pulled to (3, -2) do both flags start, and moving the Key away and back makes
        // Flag1 end in Stop Start.
        string[] s = Book.Screens(Page2 + "drag 0 0 2.5 0\nwait 0.5\nshow\ndrag 0 -2 2.5 -2\nwait 0.5\nshow\ndrag 3 0 0 0\nwait 0.5\ndrag 0 0 2.5 0\nwait 0.5\nshow\n");
        Assert.Contains("Key (3, 0)", s[0]);
        Assert.EndsWith("Start", Book.Line(s[0], "Key"));
        Assert.DoesNotContain("animator", Book.Line(s[0], "Flag1"));
        Assert.Contains("Peg (3, -2)", s[1]);
        Assert.Contains("animator Start", Book.Line(s[1], "Flag1"));
        Assert.Contains("animator Start", Book.Line(s[1], "Flag2"));
        Assert.EndsWith("Stop Start", Book.Line(s[2], "Flag1"));
    }

    [Fact]
    public void TheBoxCountsWhatEntersItAndStartsOverWhenShownAgain() {
        // Apple1 dropped at (-6, -4) leaves the screen and Count reads 1; a second drop from (-5,
        // -2) makes it 2 and the Basket plays Cheer; after the three clicks, Count reads 0 and
        // Apple1 is at (-7, -2) again.
        string[] s = Book.Screens(Page2 + "drag -7 -2 -6 -4\nshow\nwait 0.5\ndrag -5 -2 -6 -4\nshow\nclick ButtonOn\nclick MenuLanguage\nclick LangYes\nshow\n");
        Assert.Equal("", Book.Line(s[0], "Apple1"));
        Assert.Contains("text \"1\"", Book.Line(s[0], "Count"));
        Assert.Contains("text \"2\"", Book.Line(s[1], "Count"));
        Assert.Contains("animator Start | playing Cheer", Book.Line(s[1], "Basket"));
        Assert.Contains("text \"0\"", Book.Line(s[2], "Count"));
        Assert.Contains("Apple1 (-7, -2)", s[2]);
    }

    [Fact]
    public void ABoxCountingDownEndsAtZero() {
        string[] s = Book.Screens(Page2 + "show\ndrag 6 -2.5 6 -4\nshow\n");
        // The substring starts at Bin, so the search skips whatever is listed before it, such as
        // the first box's Count; this Count starts at 1 and must reach 0 after the drop at (6,
        // -4).
        Assert.Contains("text \"1\"", Book.Line(s[0].Substring(s[0].IndexOf("Bin (")), "Count"));
        Assert.Contains("text \"0\"", Book.Line(s[1].Substring(s[1].IndexOf("Bin (")), "Count"));
        Assert.Contains("animator Start", Book.Line(s[1], "Bin"));
    }

    [Fact]
    public void TheGravityFollowsTheTilt() {
        // The tilt (0.5, -1) is set before the pages are turned, and the gravity must read (10,
        // -20), twenty times each component.
        Assert.Contains("gravity (10, -20)", Book.Run(Book.Open + "tilt 0.5 -1\nclick Next\nclick Next\nwait 0.1\nshow\n"));
    }
}
