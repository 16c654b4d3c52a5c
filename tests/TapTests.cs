/*
 * Taps objects on found pages of Sence03 and checks the animations and audio each tap starts, the
 * order rules of pages with several steps, and the page key set to 1 in PlayerPrefs. Tapping puts
 * a 3.5 second wait before every script, so block 1 is that wait and block 2 is the first given
 * command. ClipTime pulls an animation's play time out of a look block so that timings can be
 * compared.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>JOBS 11: taps on the objects of a tracked page.</summary>
public class TapTests
{
    static Run Tapping(string commands) => Run.Of("Sence03", "wait 3.5\n" + commands);

    /// <summary>
    /// Captures the number after the clip name and @ and parses it with the invariant culture, so
    /// the decimal point reads the same under any locale. If nothing matches, the group is empty
    /// and float.Parse throws.
    /// </summary>
    static float ClipTime(string block, string clip) =>
        float.Parse(Regex.Match(block, clip + "@([0-9.]+)").Groups[1].Value, CultureInfo.InvariantCulture);

    [Fact]
    public void TrainPausesAndGoesOnAtTheSameTime()
    {
        var r = Tapping("track 007\nwait 1\nlook huoche\ntap Box01\nlook huoche\nwait 1\ntap Box01\nlook huoche");
        float paused = ClipTime(r[4], "huoche");
        Assert.EndsWith("Animation playing", r[6]);
        // Only 1/30 second, one frame, separates the clip time before the first tap from the time
        // after the second, to three decimals, though a full second of waiting lies between them.
        Assert.Equal(paused + 1 / 30f, ClipTime(r[9], "huoche"), 3);
    }

    [Fact]
    public void WoodpeckerStepsTheTreeAndWraps()
    {
        // Four taps step the tree through CaiZhi1, 2 and 3 and then wrap back to CaiZhi0; the
        // woodpecker sound plays on the first.
        var r = Tapping("track 008\ntap 08_Woodpecker01\nlook Tree\ntap 08_Woodpecker01\nlook Tree\ntap 08_Woodpecker01\nlook Tree\ntap 08_Woodpecker01\nlook Tree");
        Assert.Contains("[Audio] Main Camera plays 配音/乐器/啄木", r[3]);
        Assert.Contains("material CaiZhi1", r[4]);
        Assert.Contains("material CaiZhi2", r[6]);
        Assert.Contains("material CaiZhi3", r[8]);
        Assert.Contains("material CaiZhi0", r[10]);
        Assert.Equal("1", r.Prefs["008"]);
    }

    [Fact]
    public void BirdsTakeTheirStepsInOrder()
    {
        var r = Tapping("track 006\ntap 09_xiangao02\ntap 09_xiangao03\nwait 3.1\ntap 09_xiangao03\ntap 09_xiangao02\nwait 3.1\n"
            + "tap 09_xiangao01\nwait 8.2\nlook SanJiao1\nlook Sphere0");
        // DaNiao's clip is looked for in the start and first-wait blocks together, before page 006
        // is tracked.
        Assert.Contains("[Animation] DaNiao plays DaNiaoXuanHuan", r[0] + r[1]);
        // The birds must be tapped in the order 03, 02, 01. Tapping 02 first, or 03 a second time,
        // starts nothing. Each correct tap starts the next XiaoNiao clip, and its audio arrives
        // during the wait that follows. The last one ends with DaNiaoLeave, and after 8.2 seconds
        // SanJiao1 and Sphere0 are hidden.
        Assert.DoesNotContain("XiaoNiao plays", r[3]);
        Assert.Contains("[Animation] XiaoNiao plays XiaoNiaoMoRen01", r[4]);
        Assert.Contains("[Audio] Main Camera plays 20151219/小鸟/sanjiaoxing", r[5]);
        Assert.DoesNotContain("XiaoNiao plays", r[6]);
        Assert.Contains("[Animation] XiaoNiao plays XiaoNiaoMoRen02", r[7]);
        Assert.Contains("[Audio] Main Camera plays 20151219/小鸟/zhengfangying", r[8]);
        Assert.Contains("[Animation] XiaoNiao plays XiaoNiaoMoRen03", r[9]);
        Assert.Contains("[Audio] Main Camera plays 20151219/小鸟/yuanxing", r[10]);
        Assert.Contains("[Animation] DaNiao plays DaNiaoLeave", r[10]);
        Assert.Contains("SanJiao1 inactive", r[11]);
        Assert.Contains("Sphere0 inactive", r[12]);
        Assert.Equal("1", r.Prefs["006"]);
    }

    [Fact]
    public void InstrumentsPlayAloneAndTheBandTogether()
    {
        var r = Tapping("track 002\ntap Gu\ntap Hao\nwait 2.1\ntap Hao\nwait 2.1\ntap YueFu\ntap Gu\nwait 3.1");
        Assert.Contains("[Audio] Main Camera plays 配音/乐器/鼓", r[3]);
        Assert.Contains("[Animation] Gu plays YueQi01", r[3]);
        // Hao tapped while Gu's clip runs is ignored, and so is Gu during the band's piece. YueFu
        // plays YueQi02 on all six instruments, and YueQi00 follows within the next 3.1 seconds.
        Assert.DoesNotContain("Main Camera plays", r[4]);
        Assert.Contains("[Audio] Main Camera plays 配音/乐器/喇叭", r[6]);
        Assert.Contains("[Audio] Main Camera plays 配音/乐器/合奏", r[8]);
        foreach (var name in new[] { "Niao", "GangQin", "Gu", "Hao", "SanJiaoJia", "JiTa" })
        {
            Assert.Contains("[Animation] " + name + " plays YueQi02", r[8]);
            Assert.Contains("[Animation] " + name + " plays YueQi00", r[10]);
        }
        Assert.DoesNotContain("Main Camera plays", r[9]);
        Assert.Equal("1", r.Prefs["002"]);
    }

    /// <summary>
    /// Each row gives the page, the tapped object, the expected audio path and how many seconds to
    /// wait after the tap.
    /// </summary>
    [Theory]
    [InlineData("003", "pangxie", "20151219/乌龟/02", 2.1)]
    [InlineData("004", "ShaDingYu", "20151219/沙丁鱼/02", 2.1)]
    [InlineData("005", "bu ying cao", "20151219/捕蝇草/02", 3.2)]
    [InlineData("010", "xiaoxiong", "C", 2.1)]
    [InlineData("011", "fei ji", "20151219/飞机/01", 2.1)]
    [InlineData("015", "mifeng", "20151219/蜜蜂/02", 6.1)]
    public void TapPlaysItsClipAndSetsThePageKey(string page, string name, string clip, double seconds)
    {
        // seconds is formatted with the invariant culture, so 2.1 stays 2.1 in the command text
        // under a locale that uses a comma.
        var r = Tapping($"track {page}\ntap {name}\nwait {seconds.ToString(CultureInfo.InvariantCulture)}");
        Assert.Contains("[Audio] Main Camera plays " + clip, r[3]);
        Assert.Equal("1", r.Prefs[page]);
    }

    [Fact]
    public void TapDuringASequenceOrOnAnUntrackedPageIsIgnored()
    {
        var r = Tapping("tap pangxie\ntrack 003\ntap pangxie\ntap pangxie\nwait 2.1\ntap pangxie\ntrack 011\ntap fei ji\nwait 2.1\ntap fei ji\n"
            + "lose 011\ntrack 005\ntap bu ying cao\nwait 0.5\ntap bu ying cao");
        // A tap before page 003 is tracked plays nothing. So does a second tap while its clip
        // runs, but after 2.1 seconds a tap plays again. Block 11's tap on fei ji, with 003 still
        // tracked, plays nothing. On page 005 the clip is still busy 0.5 seconds after the tap, so
        // the next tap is ignored.
        Assert.DoesNotContain("Main Camera plays", r[2]);
        Assert.Contains("Main Camera plays", r[4]);
        Assert.DoesNotContain("Main Camera plays", r[5]);
        Assert.Contains("Main Camera plays", r[7]);
        Assert.DoesNotContain("Main Camera plays", r[11]);
        Assert.Contains("Main Camera plays", r[14]);
        Assert.DoesNotContain("Main Camera plays", r[16]);
    }
}
