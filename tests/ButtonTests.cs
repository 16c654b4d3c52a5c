/*
 * Presses the screen buttons of the Sence03 book and the ShiWan trial scene through Run.Of. The
 * tests assert on each command's block and on files the run leaves in its data folder. The saved
 * photo is read back with BigGustave to check its size, and saved pictures are counted in a folder
 * that differs per scene. Timed steps are driven by wait commands, so each assertion's block index
 * depends on every command before it.
 */
using System.IO;
using BigGustave;
using Xunit;

/// <summary>JOBS 12 and 15: the AR screen buttons, and the trial scene.</summary>
public class ButtonTests
{
    [Fact]
    public void PhotoSaveShareAndClose()
    {
        var r = Run.Of("Sence03", "wait 3.5\nclick ShareTexture\nclick Change\nclick Change\nclick Photo\nwait 0.2\nlook Back\nlook MyZT\n"
            + "click ShareTexture\nclick Save\nclick Save\nwait 0.3\nlook Save\nclick PhotoClose\nlook Back\nlook Menu\nclick Back");
        // Sharing before any photo exists fails with error code -1. The two Change clicks then
        // switch to the front camera and back again.
        Assert.Contains("fail! error code = -1", r[2]);
        Assert.Contains("[Camera] start front", r[3]);
        Assert.Contains("[Camera] start back", r[4]);
        // The photo is written as 1.png in the data folder root, at the default 960x640 screen
        // size.
        using (var file = File.OpenRead(Path.Combine(r.Data, "1.png")))
        {
            var photo = Png.Open(file);
            Assert.Equal((960, 640), (photo.Width, photo.Height));
        }
        // The image is disabled while the photo view is up. Block 13 (look Save after the saves)
        // and block 15 (look Back after PhotoClose) both find it enabled again.
        Assert.Contains("Image disabled", r[7]);
        Assert.Contains("MyZT active", r[8]);
        Assert.Contains("RawImage texture Texture2D 960x640", r[8]);
        Assert.Contains("share result :", r[9]);
        Assert.Contains("\"image\":\"" + r.Data + "/1.png\"", r[9]);
        // Two Save clicks leave two PNGs in SyteNoAR, so each save adds a file rather than
        // overwriting one.
        Assert.Equal(2, Directory.GetFiles(Path.Combine(r.Data, "SyteNoAR"), "*.png").Length);
        Assert.Contains("Image enabled", r[13]);
        Assert.Contains("Image enabled", r[15]);
        Assert.Contains("Menu active", r[16]);
        Assert.Contains("[Scene] sence01 loaded", r[17]);
    }

    [Fact]
    public void EscapeQuits()
    {
        var r = Run.Of("Sence03", "wait 3.5\nkey Escape\nlook");
        Assert.Contains("[Player] quit", r[2]);
        // Escape quits the player, so the look and the appended quit print nothing. The output
        // splits into exactly three blocks: start, wait and key.
        Assert.Equal(3, r.Blocks.Count);
    }

    [Fact]
    public void TrialBeeRunsItsSequenceOnce()
    {
        var r = Run.Of("ShiWan", "track 015\nlook mifeng\ntap mifeng\ntap mifeng\nwait 1.5\nlook MFTong\nlook MiFengAudio\n"
            + "wait 2\nlook MFTong\nwait 1.5\nlook MFTong\nwait 1.2\nlook MFTong\nlook MiFengAudio\nlose 015\nlook MiFengAudio");
        // The first tap starts the sequence in block 3 and the second is ignored. MFTong then
        // shows mifeng1, 2 and 3 at 1.5, 3.5 and 5 seconds and returns to mifeng0 at 6.2. At that
        // point MiFengAudio is shown again, until the page is lost.
        Assert.Contains("[Audio] MiFengAudio plays", r[1]);
        Assert.Contains("material mifeng0", r[2]);
        Assert.Contains("[Audio] Main Camera plays 20151219/蜜蜂/02", r[3]);
        Assert.Contains("[Animation] mifeng plays Mifeng02", r[3]);
        Assert.DoesNotContain("Main Camera plays", r[4]);
        Assert.Contains("material mifeng1", r[6]);
        Assert.Contains("MiFengAudio inactive", r[7]);
        Assert.Contains("material mifeng2", r[9]);
        Assert.Contains("material mifeng3", r[11]);
        Assert.Contains("material mifeng0", r[13]);
        Assert.Contains("MiFengAudio active", r[14]);
        Assert.Contains("MiFengAudio inactive", r[16]);
    }

    [Fact]
    public void TrialPhotoShowsTheUrlOnTheBeePageOnly()
    {
        var r = Run.Of("ShiWan", "track 015\nclick Photo\nlook MyUrlTex\nwait 0.2\nlook MyUrlTex\nclick Save\nlose 015\nclick Photo\nlook MyUrlTex\n"
            + "wait 0.3\nclick ShareTexture\nclick Change\nclick PhotoClose\nlook Back");
        // On the bee page MyUrlTex appears right after Photo and is hidden 0.2 seconds later.
        // After the page is lost, a second Photo leaves it hidden.
        Assert.Contains("MyUrlTex active", r[3]);
        Assert.Contains("MyUrlTex inactive", r[5]);
        // Trial pictures go to StudioAR, and the single Save makes the only file there.
        Assert.Single(Directory.GetFiles(Path.Combine(r.Data, "StudioAR"), "*.png"));
        Assert.Contains("MyUrlTex inactive", r[9]);
        Assert.Contains("share result :", r[11]);
        Assert.Contains("[Camera] start front", r[12]);
        Assert.Contains("Image enabled", r[14]);
    }
}
