/*
 * Checks the tappable objects on page 1 by tapping world coordinates in scripted runs and reading
 * names, positions, sprites and animator events from the screens. Count counts literal occurrences
 * of a name in a screen. WithoutParticles drops the lines that start with Particle, so that two
 * screens can be compared even though particle output changes between them. Pauses between taps
 * come only from wait commands, so a quick double tap is two taps with no wait between them.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Jobs 16 to 20: the things to tap on page 1.
/// </summary>
public class TapTests {
    /// <summary>
    /// The short wait after Next lets page 1 settle before the first tap.
    /// </summary>
    const string Page1 = Book.Open + "click Next\nwait 0.1\n";

    static int Count(string screen, string name) {
        // Regex.Escape keeps the parentheses in a name such as "Star(Clone) (0, 3)" literal;
        // without it they would be read as groups and the name would not match itself.
        return Regex.Matches(screen, Regex.Escape(name)).Count;
    }

    static string WithoutParticles(string screen) {
        // For example, "Particle x\nBell (0, 0)" becomes "Bell (0, 0)".
        return string.Join("\n", screen.Split('\n').Where(l => !l.StartsWith("Particle")));
    }

    [Fact]
    public void ATapReachesTheThingUnderItAndNothingElse() {
        // The taps at 0 -4 and -4 -4 hit no tappable object, so apart from particle lines the
        // screen after them must equal the one before. The bell tap at -6 3 then shows that taps
        // do reach objects.
        string[] s = Book.Screens(Page1 + "show\nshow\ntap 0 -4\ntap -4 -4\nshow\ntap -6 3\nshow\n");
        Assert.Equal(WithoutParticles(s[1]), WithoutParticles(s[2]));
        Assert.Contains("playing Ring volume 0.5", Book.Line(s[3], "Bell"));
    }

    [Fact]
    public void StaticShowsItsSpritesAndBackgroundItsImageForTheirDelay() {
        // Before any tap, Petal1 has no sprite and Sky is absent. The taps at -4 3 and -2 3 show
        // both, and 1.1 seconds later they are back as they were.
        string[] s = Book.Screens(Page1 + "show\ntap -4 3\ntap -2 3\nshow\nwait 1.1\nshow\n");
        Assert.Equal("    Petal1 (-4.3, 3.5)", Book.Line(s[0], "Petal1"));
        Assert.Equal("", Book.Line(s[0], "Sky"));
        Assert.Contains("sprite Petal1", Book.Line(s[1], "Petal1"));
        Assert.Contains("sprite Sky", Book.Line(s[1], "Sky"));
        Assert.Equal("    Petal1 (-4.3, 3.5)", Book.Line(s[2], "Petal1"));
        Assert.Equal("", Book.Line(s[2], "Sky"));
    }

    [Fact]
    public void SpawnedCopiesLiveTheirLifeTimeAndInstAnimObjectStops() {
        // Two taps on the star at the same spot leave a single clone. The Bubble clone's first
        // coordinate above 3 shows it has moved from its spawn point. After 2.1 seconds both
        // clones are gone and Ball's animator has stopped.
        string[] s = Book.Screens(Page1 + "tap 0 3\ntap 0 3\ntap 2 3\nshow\nwait 2.1\ntap 2 3\nshow\n");
        Assert.Equal(1, Count(s[0], "Star(Clone) (0, 3)"));
        Assert.Contains("animator Start", Book.Line(s[0], "Ball"));
        Assert.True(Book.At(s[0], "Bubble(Clone)")[0] > 3);
        Assert.Equal(0, Count(s[1], "Star(Clone)"));
        Assert.Equal(0, Count(s[1], "Bubble(Clone)"));
        Assert.Contains("animator Stop", Book.Line(s[1], "Ball"));
    }

    [Fact]
    public void InstAnimObjectWaitsBeforeItSpawnsAgain() {
        // Three quick taps give one Bubble. Only after a 1 second wait does the fourth tap add a
        // second one.
        string[] s = Book.Screens(Page1 + "tap 2 3\ntap 2 3\ntap 2 3\nshow\nwait 1\ntap 2 3\nshow\n");
        Assert.Equal(1, Count(s[0], "Bubble(Clone)"));
        Assert.Equal(2, Count(s[1], "Bubble(Clone)"));
    }

    [Fact]
    public void AnimationsStartStopAndStepByTapOrRadius() {
        // Cat starts on a tap and has stopped 1.1 seconds later, while Clock steps from Tick1 to
        // Tick3 in that time. The tap at -6 0 starts Near, but Far gets no animator event at all.
        string[] s = Book.Screens(Page1 + "tap 4 3\ntap 6 3\ntap -6 0\nshow\nwait 1.1\nshow\n");
        Assert.Contains("animator Start", Book.Line(s[0], "Cat"));
        Assert.Contains("sprite Tick1", Book.Line(s[0], "Clock"));
        Assert.Contains("animator Start", Book.Line(s[0], "Near"));
        Assert.DoesNotContain("animator", Book.Line(s[0], "Far"));
        Assert.Contains("animator Stop", Book.Line(s[1], "Cat"));
        Assert.Contains("sprite Tick3", Book.Line(s[1], "Clock"));
    }

    [Fact]
    public void StopByClickStopsAndOneShotNeverStartsAgain() {
        // Across three rounds, Cat's events read Start, Stop, Stop, Start. Near never starts again
        // after its first Stop.
        string[] s = Book.Screens(Page1 + "tap 4 3\ntap -6 0\nwait 0.5\ntap 4 3\ntap -6 0\nwait 0.5\ntap 4 3\ntap -6 0\nshow\n");
        Assert.EndsWith("animator Start Stop Stop Start", Book.Line(s[0], "Cat"));
        Assert.EndsWith("animator Start Stop Stop Stop", Book.Line(s[0], "Near"));
    }

    [Fact]
    public void PlayAnimationByClickPausesBetweenItsObjects() {
        // After 0.5 seconds Duck1 is running while Duck2 still shows its first sprite. 0.6 seconds
        // later Duck2 has moved on to Duck2a.
        string[] s = Book.Screens(Page1 + "tap -2 0\nwait 0.5\nshow\nwait 0.6\nshow\n");
        Assert.Contains("animator Start", Book.Line(s[0], "Duck1"));
        Assert.Contains("sprite Duck2 ", Book.Line(s[0], "Duck2"));
        Assert.Contains("sprite Duck2a", Book.Line(s[1], "Duck2"));
    }

    [Fact]
    public void DoubleTapsChangeTheObjectsAndTheLastOneStays() {
        // Two quick taps at 2 0 replace GiftBox with a GiftOpen clone, and two more replace that
        // with a GiftToy clone, which stays. The quick taps at 4 0 replace Balloon with BalloonPop
        // and leave H_shar without H_sharFly.
        string[] s = Book.Screens(Page1 + "tap 2 0\ntap 2 0\nshow\nwait 0.5\ntap 2 0\ntap 2 0\ntap 4 0\ntap 4 0\nshow\n");
        Assert.Equal("    GiftOpen(Clone) (2, 0) | sprite GiftOpen alpha 1 order 0", Book.Line(s[0], "GiftOpen(Clone)"));
        Assert.Equal("", Book.Line(s[0], "GiftBox"));
        Assert.Equal("  GiftToy(Clone) (2, 0) | sprite GiftToy alpha 1 order 0", Book.Line(s[1], "GiftToy(Clone)"));
        Assert.Equal("", Book.Line(s[1], "Gift"));
        Assert.Equal("", Book.Line(s[1], "GiftOpen(Clone)"));
        Assert.Equal("", Book.Line(s[1], "Balloon"));
        Assert.NotEqual("", Book.Line(s[1], "BalloonPop"));
        Assert.NotEqual("", Book.Line(s[1], "H_shar"));
        Assert.Equal("", Book.Line(s[1], "H_sharFly"));
    }

    [Fact]
    public void SlowTapsAndAThirdQuickTapChangeNothing() {
        // Half-second pauses between the taps leave GiftBox and Balloon unchanged. Three quick
        // taps then change the gift only once, leaving the GiftOpen clone.
        string[] s = Book.Screens(Page1 + "tap 2 0\nwait 0.5\ntap 2 0\nwait 0.5\ntap 4 0\nwait 0.5\ntap 4 0\nshow\nwait 0.5\ntap 2 0\ntap 2 0\ntap 2 0\nshow\n");
        Assert.NotEqual("", Book.Line(s[0], "GiftBox"));
        Assert.NotEqual("", Book.Line(s[0], "Balloon"));
        Assert.NotEqual("", Book.Line(s[1], "GiftOpen(Clone)"));
    }
}
