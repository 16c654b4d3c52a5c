/*
 * Drives the Sence03 book scene with scripted wait, look, tap, track and lose commands. It checks
 * the log block each command printed: block 0 is the scene's start and block i is command i. The
 * tests cover the AR camera's start-up, a page being found and lost, which tapped state survives
 * finding the same page again, and which PlayerPrefs keys get written. A run uses a fresh data
 * folder unless the test first seeds one with a PlayerPrefs.txt.
 */
using System.IO;
using System.Linq;
using Xunit;

/// <summary>JOBS 9 and 10: the full AR book's start and its pages found and lost.</summary>
public class BookTests
{
    [Fact]
    public void BookStarts()
    {
        // Fifteen taps give blocks 6 to 20, so the focus-mode check over Skip(6).Take(15) passes
        // whichever tap's block logs it.
        var taps = string.Join("\n", Enumerable.Repeat("tap Box01", 15));
        var r = Run.Of("Sence03", "wait 0.1\nlook ARCamera\nwait 3.1\nlook WEi\nlook UI01\n" + taps + "\nlook Main Camera");
        Assert.Contains("ARCamera active", r[2]);
        Assert.Contains("[Camera] focus mode FOCUS_MODE_CONTINUOUSAUTO (x2)", r[3]);
        Assert.Contains("[Camera] frame format RGB888 registered", r[3]);
        Assert.Contains("WEi inactive", r[4]);
        Assert.Contains("UI01 active", r[5]);
        Assert.Contains("focus mode", string.Join("\n", r.Blocks.Skip(6).Take(15)));
        // Appending a newline forces 60 to end its line, so a field of view such as 60.5 or 600
        // would not match.
        Assert.Contains("fieldOfView 60\n", r[21] + "\n");
        // The same start on a 960x720 screen instead of the default 960x640 logs a field of view
        // of 67.5.
        Assert.Contains("fieldOfView 67.5", Run.Of("Sence03", "wait 0.2\nlook Main Camera", screen: "960x720")[2]);
    }

    [Fact]
    public void PageFoundAndLost()
    {
        // Block 2 is track 001, blocks 7 to 9 show the loss, and page 009 found after 010 was lost
        // plays its own audio in block 12.
        var r = Run.Of("Sence03", "wait 3.5\ntrack 001\nlook Model001\nlook BackButton\nlook Page001\nlook 005\n"
            + "lose 001\nlook Model001\nlook BackButton\ntrack 010\nlose 010\ntrack 009");
        Assert.Contains("[Audio] ZhangYubjAudio plays", r[2]);
        Assert.Contains("Model001 active", r[3]);
        Assert.Contains("Renderer enabled", r[3]);
        Assert.Contains("BackButton inactive", r[4]);
        Assert.Contains("BoxCollider enabled", r[5]);
        Assert.Contains("CylinderTargetBehaviour NOT_FOUND", r[6]);
        Assert.Contains("Model001 inactive", r[8]);
        Assert.Contains("Renderer disabled", r[8]);
        Assert.Contains("BackButton active", r[9]);
        Assert.Contains("[Audio] YouleChangAudio plays", r[12]);
        // Prefs maps the first tab field of each PlayerPrefs.txt line to its third, so stored
        // values are compared as text.
        Assert.Equal("1", r.Prefs["001"]);
        Assert.Equal("1", r.Prefs["K4g9U3v10"]);
    }

    [Fact]
    public void SamePageFoundAgainSkipsTheReset()
    {
        // A tap's state survives losing and finding the same page; another page in between resets it.
        var r = Run.Of("Sence03", "wait 3.5\ntrack 008\ntap 08_Woodpecker01\nlose 008\ntrack 008\nlook Tree\n"
            + "lose 008\ntrack 001\nlose 001\ntrack 008\nlook Tree");
        // Block 6 comes right after page 008 is found again, so the tapped material CaiZhi1
        // remains. Block 11 follows a visit to 001, so the tree is back at CaiZhi0.
        Assert.Contains("material CaiZhi1", r[6]);
        Assert.Contains("material CaiZhi0", r[11]);
    }

    [Fact]
    public void OnlyTheFirstActiveModelIsHandled()
    {
        // Both pages are tracked at once, but only 001, found first, plays its audio and writes
        // its key; 007 leaves neither.
        var r = Run.Of("Sence03", "wait 3.5\ntrack 001\ntrack 007\nwait 0.1");
        Assert.Contains("[Audio] ZhangYubjAudio plays", r[3]);
        Assert.DoesNotContain("HuoChebjAudio", r.Output);
        Assert.DoesNotContain("007", r.Prefs.Keys);
    }

    [Fact]
    public void BackButtonAfterALossFollowsBackkongzhi()
    {
        // A loss shows the back button before Photo and after PhotoClose. While the photo view is
        // open, in block 9, the back button stays hidden.
        var r = Run.Of("Sence03", "wait 3.5\ntrack 002\nlose 002\nlook BackButton\nclick Photo\nwait 0.2\ntrack 002\nlose 002\nlook BackButton\n"
            + "click PhotoClose\ntrack 002\nlose 002\nlook BackButton");
        Assert.Contains("BackButton active", r[4]);
        Assert.Contains("BackButton inactive", r[9]);
        Assert.Contains("BackButton active", r[13]);
    }

    [Fact]
    public void PageKeysAreWrittenOnceButThirteenOnEveryFrame()
    {
        var data = Run.NewData();
        // Lines are name, type and value separated by tabs. Finding 001 leaves its seeded 5 in
        // place, while 013 is rewritten to 1.
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "001\tint\t5\n013\tint\t5\n");
        var r = Run.Of("Sence03", "wait 3.5\ntrack 001\nlose 001\ntrack 013", data: data);
        Assert.Equal("5", r.Prefs["001"]);
        Assert.Equal("1", r.Prefs["013"]);
    }
}
