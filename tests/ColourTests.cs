/*
 * Covers three things: Sence03 painting a tracked page's model from the camera picture, the video
 * slider and timed test panels, and the scripts of the debug Test scene. Picture writes a PNG
 * split into a red half and a blue half, and the camera command feeds it to the scene. A look at
 * Model001 then logs the sampled colours as RGBA strings along with the texture's size. Tests that
 * use pictures create the data folder first so the PNGs sit beside the run's prefs.
 */
using System.IO;
using Xunit;

/// <summary>JOBS 13, 14 and 16: colouring from the camera picture, the video slider and the debug scripts.</summary>
public class ColourTests
{
    /// <summary>
    /// Colours in the logged RGBA form with three decimals: pure red and pure blue at full alpha.
    /// </summary>
    const string Red = "RGBA(1.000, 0.000, 0.000, 1.000)", Blue = "RGBA(0.000, 0.000, 1.000, 1.000)";

    static string Picture(string data, string name, int width, int height, bool leftRight)
    {
        string path = Path.Combine(data, name);
        // A left-right picture splits at x = width/2, otherwise at y = height/2. For 640x480 that
        // makes the first 320 columns, or the first 240 rows, red and the rest blue.
        Run.Picture(path, width, height, (x, y) => (leftRight ? x < width / 2 : y < height / 2) ? ((byte)255, (byte)0, (byte)0) : ((byte)0, (byte)0, (byte)255));
        return path;
    }

    [Fact]
    public void PageIsPaintedFromTheCameraPicture()
    {
        var data = Run.NewData();
        var r = Run.Of("Sence03", $"wait 3.5\ncamera {Picture(data, "lr.png", 640, 480, true)}\ntrack 001\nlook Model001\nlook Content001\nclick HideUI\nlook Menu\nclick ShowUI\nlook Menu", data: data);
        Assert.Contains("left " + Red + " right " + Blue, r[4]);
        Assert.Contains("Content001 active", r[5]);
        Assert.Contains("Menu inactive", r[7]);
        Assert.Contains("Menu active", r[9]);
    }

    [Fact]
    public void PictureStaysRightSideUp()
    {
        var data = Run.NewData();
        var r = Run.Of("Sence03", $"wait 3.5\ncamera {Picture(data, "tb.png", 640, 480, false)}\ntrack 001\nlook Model001", data: data);
        // Red fills the PNG's first rows, which are its top, so a log of top red and bottom blue
        // means the picture kept its orientation.
        Assert.Contains("top " + Red + " bottom " + Blue, r[4]);
    }

    /// <summary>
    /// The texture's size depends on the picture's shape: a wide 1280x480 picture gives 227x151 and
    /// a tall 480x640 one gives 151x101.
    /// </summary>
    [Theory]
    [InlineData(1280, 480, "Texture2D 227x151")]
    [InlineData(480, 640, "Texture2D 151x101")]
    public void PictureIsScaledToTheScreen(int width, int height, string texture)
    {
        var data = Run.NewData();
        var r = Run.Of("Sence03", $"wait 3.5\ncamera {Picture(data, "p.png", width, height, true)}\ntrack 001\nlook Model001", data: data);
        Assert.Contains(texture, r[4]);
    }

    [Fact]
    public void PaintedOnlyWhenTrackedAndAgainAfterAReset()
    {
        var data = Run.NewData();
        string leftRight = Picture(data, "lr.png", 64, 48, true), topBottom = Picture(data, "tb.png", 64, 48, false);
        var r = Run.Of("Sence03", $"wait 3.5\ncamera {leftRight}\nwait 0.1\nlook Model001\ntrack 001\nlose 001\ncamera {topBottom}\ntrack 001\nlook Model001\n"
            + "lose 001\ntrack 002\nlook Content001\nlose 002\ntrack 001\nlook Model001", data: data);
        // Before page 001 is tracked, Model001 logs no texture at all.
        Assert.DoesNotContain("texture", r[4]);
        // Finding 001 right after losing it keeps the left-right paint, even though the camera now
        // shows the top-bottom picture.
        Assert.Contains("left " + Red + " right " + Blue, r[9]);
        Assert.Contains("Content001 inactive", r[12]);
        // Only after another page (002) has been found in between is 001 painted anew, this time
        // from the top-bottom picture.
        Assert.Contains("top " + Red + " bottom " + Blue, r[15]);
    }

    [Fact]
    public void VideoSliderCountsSecondsAndTheTestShowsThreeSteps()
    {
        var r = Run.Of("Sence03", "wait 3.5\nclick 001\nwait 2\nlook VideoSlider\nclick 002\nlook VideoSlider\n"
            + "click Button\nlook TimesTest0\nwait 1\nlook TimesTest1\nwait 1\nlook TimesTest2\nwait 1\nlook TimesTest2");
        // Two seconds after clicking 001 the slider reads 2, and clicking 002 resets it to 0. The
        // added newline keeps 2 from matching 2.5 or 20.
        Assert.Contains("Slider value 2\n", r[4] + "\n");
        Assert.Contains("Slider value 0\n", r[6] + "\n");
        // After Button, TimesTest0, 1 and 2 appear one second apart, and TimesTest2 is hidden
        // after the third second.
        Assert.Contains("TimesTest0 active", r[8]);
        Assert.Contains("TimesTest1 active", r[10]);
        Assert.Contains("TimesTest2 active", r[12]);
        Assert.Contains("TimesTest2 inactive", r[14]);
    }

    [Fact]
    public void DebugScriptsRun()
    {
        var r = Run.Of("Test", "gui 01\nwait 2.1\nlook Slider\nlook ARCamera");
        // Block 0 is the Test scene's own start output. gui 01 plays PangXie02, and the 2.1 second
        // wait brings PangXie01 and logs 0.99, the value look Slider then reports.
        Assert.Contains("[Error] 1111111111", r[0]);
        Assert.Contains("[Animation] PangXie plays PangXie02", r[1]);
        Assert.Contains("[Animation] PangXie plays PangXie01", r[2]);
        Assert.Contains("Slider value 0.99", r[3]);
        Assert.Contains("[Error] 0.99", r[2]);
        Assert.Contains("CloudRecoBehaviour enabled", r[4]);
        Assert.Contains("BackgroundPlaneBehaviour enabled", r[4]);
    }
}
