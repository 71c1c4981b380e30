/*
 * Checks the sound settings through the same scripted book runs: the Music, Sound and Voice
 * buttons in the menu, which music clip belongs to which screen, the sounds of tapped objects and
 * the page voices. Flags are read back from the saved values printed on the screen, and playback
 * from the playing and played markers on the BookController, VoiceENG, Bell and Echo lines. The
 * last test calls SoundController directly, without running a book.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 9 to 12: the sound buttons, the music by screen, sound objects and voices.
/// </summary>
public class SoundTests {
    /// <summary>
    /// Unlike the Page3 in PanelTests, this one leaves out Book.Open, so each script puts it in
    /// front.
    /// </summary>
    const string Page3 = "click Next\nclick Next\nclick Next\n";

    [Fact]
    public void SoundButtonsFlipTheirFlagsAndShowTheDisabledIcon() {
        // The 1.1 second wait lets the page 3 voice start before the buttons turn everything off.
        // The second pair of clicks turns Music and Voice back on while Sound stays at 0. So the
        // first screen shows all three off icons, and the second shows GameMusic and LineENG
        // playing again.
        string[] s = Book.Screens(Book.Open + Page3 + "wait 1.1\nclick ButtonOn\nclick Music\nclick Sound\nclick Voice\nshow\nclick Music\nclick Voice\nshow\n");
        Assert.Contains("Music=0, NumberLang=0, Page=3, Sound=0, Type=, Voice=0", s[0]);
        Assert.Contains("image MusicOff", s[0]);
        Assert.Contains("image SoundOff", s[0]);
        Assert.Contains("image VoiceOff", s[0]);
        Assert.DoesNotContain("playing", Book.Line(s[0], "BookController"));
        Assert.Contains("VoiceENG (0, 0) | volume 0 |", Book.Line(s[0], "VoiceENG"));
        Assert.Contains("playing GameMusic", Book.Line(s[1], "BookController"));
        Assert.Contains("playing LineENG volume 1", Book.Line(s[1], "VoiceENG"));
        Assert.DoesNotContain("image MusicOff", s[1]);
    }

    [Fact]
    public void TheCoverAndAdsPlayTheCoverMusicAndTheClipChangesOnlyWhenItDiffers() {
        // The screens are the cover, page 1, page 2, the ads and home. "played" marks a clip
        // change, so it appears only going from the cover to the game music and from a page to the
        // ads. Page 1 to page 2 and ads to home keep the same clip.
        string[] s = Book.Screens(Book.Open + "show\nclick Next\nshow\nclick Next\nshow\nclick Ads\nshow\nclick Home\nshow\n");
        Assert.Contains("playing CoverMusic", Book.Line(s[0], "BookController"));
        Assert.Contains("playing GameMusic volume 1 | played GameMusic", Book.Line(s[1], "BookController"));
        Assert.DoesNotContain("played", Book.Line(s[2], "BookController"));
        Assert.Contains("played CoverMusic", Book.Line(s[3], "BookController"));
        Assert.DoesNotContain("played", Book.Line(s[4], "BookController"));
    }

    [Fact]
    public void MusicOffStaysSilentWhenTheClipChanges() {
        // Music is off before Next, so the clip still switches to GameMusic, shown at the end of
        // the line, but nothing starts playing.
        string[] s = Book.Screens(Book.Open + "click ButtonOn\nclick Music\nclick Next\nshow\n");
        Assert.DoesNotContain("playing", Book.Line(s[0], "BookController"));
        Assert.EndsWith("GameMusic", Book.Line(s[0], "BookController"));
    }

    [Fact]
    public void ASoundObjectFollowsTheSoundFlagAndAddSoundClicks() {
        // The tap at -6 3 on page 1 is the bell. The first toggle turns sound off, so the second
        // tap rings nothing, and the second toggle turns it back on for the third tap. The Next
        // click leaves a Click sound on the Next line.
        string[] s = Book.Screens(Book.Open + "click Next\ntap -6 3\nshow\nclick ButtonOn\nclick Sound\ntap -6 3\nshow\nclick ButtonOn\nclick Sound\ntap -6 3\nshow\n");
        Assert.Contains("played Click", Book.Line(s[0], "Next"));
        Assert.Contains("playing Ring volume 0.5", Book.Line(s[0], "Bell"));
        Assert.DoesNotContain("Ring", Book.Line(s[1], "Bell"));
        Assert.Contains("playing Ring volume 0.5", Book.Line(s[2], "Bell"));
    }

    [Fact]
    public void SoundOnAgainStartsNoSoundObject() {
        // Turning sound off and back on after the bell was tapped must not start the bell again.
        string[] s = Book.Screens(Book.Open + "click Next\ntap -6 3\nclick ButtonOn\nclick Sound\nclick Sound\nwait 0.1\nshow\n");
        Assert.DoesNotContain("playing", Book.Line(s[0], "Bell"));
    }

    [Fact]
    public void AVoicePlaysAfterItsWaitAndPlayVoiceReplaysIt() {
        // Echo plays at once, while the VoiceENG line waits about one second. Replay plays it
        // again, and no Russian clip appears.
        string[] s = Book.Screens(Book.Open + Page3 + "show\nwait 1.1\nshow\nclick Replay\nwait 1.1\nshow\n");
        Assert.Contains("playing Hello", Book.Line(s[0], "Echo"));
        Assert.DoesNotContain("LineENG", Book.Line(s[0], "VoiceENG"));
        Assert.Contains("playing LineENG volume 1 | played LineENG", Book.Line(s[1], "VoiceENG"));
        Assert.Contains("played LineENG", Book.Line(s[2], "VoiceENG"));
        Assert.DoesNotContain("LineRUS", s[2]);
    }

    [Fact]
    public void AVoicePlaysOnlyWhenTheFlagIsExactlyOne() {
        // The third argument stores the int Voice as 2. Since it is not exactly 1, the voice stays
        // silent.
        string[] s = Book.Screens(Book.Open + Page3 + "wait 1.1\nshow\n", null, "Voice\tint\t2\n");
        Assert.DoesNotContain("LineENG", Book.Line(s[0], "VoiceENG"));
    }

    [Fact]
    public void AFlagNeverSavedReadsAsOffAndTheMusicToggleWaitsForSoundController() {
        // Reading a key that was never saved returns 1. ToggleMusic called directly must then
        // leave the Music key unsaved.
        Assert.Equal(1, SoundController.getPref("Never saved"));
        SoundController.ToggleMusic();
        Assert.False(PlayerPrefs.HasKey("Music"));
    }
}
