using System.IO;
using Xunit;

/// <summary>JOBS 1-8: the menu, the activation and the loading scenes.</summary>
public class MenuTests
{
    /// <summary>
    /// The device query parameter the activation request is expected to carry verbatim before
    /// CaptchaCode.
    /// </summary>
    const string Device = "MachineMarke=a1b2c3d4e5f60718293a4b5c6d7e8f90";

    [Fact]
    public void StartSeedsTheKeysAndBlinksTheLights()
    {
        // The light is off at start, on after 0.5 seconds and off again after 1.0, so it changes
        // every half second.
        var r = Run.Of("sence01", "look BjLight02\nwait 0.5\nlook BjLight02\nwait 0.5\nlook BjLight02");
        foreach (var key in new[] { "001", "005", "012", "015" }) Assert.Equal("0", r.Prefs[key]);
        Assert.Contains("BjLight02 inactive", r[1]);
        Assert.Contains("BjLight02 active", r[3]);
        Assert.Contains("BjLight02 inactive", r[5]);
    }

    [Fact]
    public void SeedingNeverOverwritesAKey()
    {
        var data = Run.NewData();
        // 005 seeded as 1 keeps its value, while the missing keys 006 and 012 are still added as
        // 0.
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "005\tint\t1\n011\tint\t0\n");
        var prefs = Run.Of("sence01", "", data: data).Prefs;
        Assert.Equal("1", prefs["005"]);
        Assert.Equal("0", prefs["006"]);
        Assert.Equal("0", prefs["012"]);
    }

    [Fact]
    public void UpdateCheckShowsTheUpgradeOnlyWhenNotTheNewest()
    {
        var older = Run.Of("sence01", "look JhBJ\nlook Start", Vendor.Latest("nov0003"));
        Assert.Contains("update.php?version=nov0002", older[0]);
        Assert.Contains("网络已经连接", older[0]);
        Assert.Contains("JhBJ active", older[1]);
        Assert.Contains("Start inactive", older[2]);
        var newest = Run.Of("sence01", "look JhBJ\nlook Start", Vendor.Latest());
        Assert.Contains("JhBJ inactive", newest[1]);
        Assert.Contains("Start active", newest[2]);
        var unanswered = Run.Of("sence01", "look JhBJ");
        Assert.Contains("[WWW] error", unanswered[0]);
        Assert.Contains("JhBJ inactive", unanswered[1]);
    }

    [Fact]
    public void OfflineMenuAsksNothing()
    {
        // offline makes the scene take its no-network path, so no WWW request is logged at all.
        var r = Run.Of("MyYanZheng", "offline\nclick Back", Vendor.Latest());
        Assert.Contains("网络没进行", r[2]);
        Assert.Contains("网络未进行连接", r[2]);
        Assert.DoesNotContain("[WWW]", r.Output);
    }

    [Fact]
    public void FirstActivationCheckIsRefused()
    {
        // sence01 sends the activation query at start with an empty CaptchaCode. The trailing
        // newline proves the code is empty, and after the refusal sensitize is never written.
        var r = Run.Of("sence01", "", Vendor.Latest());
        Assert.Contains("index.php?" + Device + "&CaptchaCode=\n", r[0] + "\n");
        Assert.Contains("你输入的激活码不正确", r[0]);
        Assert.DoesNotContain("sensitize", r.Prefs.Keys);
    }

    [Fact]
    public void UpgradeDialogButtons()
    {
        var r = Run.Of("sence01", "click Yes\nclick No\nlook JhBJ\nlook Start\nclick NetworkClose\nlook NetWorkMenu\nclick Start\nclick Back\nlook JhBJ",
            Vendor.Latest("nov0003"));
        // Yes opens the vendor site; No hides the panel in block 2 and shows Start. Start then
        // leads to MyYanZheng and Back to a fresh sence01 in block 8, which sends no second update
        // request, so the panel stays hidden.
        Assert.Contains("[Browser] opens http://www.vendor-site.example", r[1]);
        Assert.Contains("JhBJ inactive", r[3]);
        Assert.Contains("Start active", r[4]);
        Assert.Contains("NetWorkMenu inactive", r[6]);
        Assert.Contains("[Scene] sence01 loaded", r[8]);
        Assert.DoesNotContain("update.php", r[8]);
        Assert.Contains("JhBJ inactive", r[9]);
    }

    [Fact]
    public void ToggleShowsItsStateAndStartOpensTheActivation()
    {
        var r = Run.Of("sence01", "look ToggleOff\ntoggle Toggle\nlook ToggleOn\nlook ToggleOff\nclick Start\nlook GlobalControl");
        // ToggleOff starts hidden; after the toggle it shows and ToggleOn hides. Start then loads
        // MyYanZheng, where GlobalControl is active.
        Assert.Contains("ToggleOff inactive", r[1]);
        Assert.Contains("ToggleOn inactive", r[3]);
        Assert.Contains("ToggleOff active", r[4]);
        Assert.Contains("[Scene] MyYanZheng loaded", r[5]);
        Assert.Contains("GlobalControl active", r[6]);
    }

    [Fact]
    public void ActivationCodeIsRefused()
    {
        var r = Run.Of("MyYanZheng", "type InputField AB 12&3\nclick JiHuo\nlook JihuoInt5\nwait 2\nlook JihuoInt5", Vendor.Latest());
        // The code is URL-encoded in the query: the space becomes + and & becomes %26, so AB 12&3
        // is sent as AB+12%263.
        Assert.Contains("index.php?" + Device + "&CaptchaCode=AB+12%263", r[2]);
        // The refusal shows JihuoInt5 and hides it again within 2 seconds. No scene loads and
        // sensitize stays 0.
        Assert.Contains("JihuoInt5 active", r[3]);
        Assert.Equal("0", r.Prefs["sensitize"]);
        Assert.DoesNotContain("[Scene]", r[4]);
        Assert.Contains("JihuoInt5 inactive", r[5]);
    }

    [Fact]
    public void OfflineActivationShowsItsPanelOnly()
    {
        // Offline, JiHuo sends nothing and shows JihuoInt6 instead, hidden again within 2 seconds.
        var r = Run.Of("MyYanZheng", "offline\nclick JiHuo\nlook JihuoInt6\nwait 2\nlook JihuoInt6", Vendor.Latest());
        Assert.DoesNotContain("[WWW]", r.Output);
        Assert.Contains("JihuoInt6 active", r[3]);
        Assert.Contains("JihuoInt6 inactive", r[5]);
    }

    [Fact]
    public void ActivationScreenNavigation()
    {
        var r = Run.Of("MyYanZheng", "click JiHuoClose\nclick ShiWan\nlook JiHuoMenu\nlook ShiWanMenu\nclick StartShiWan");
        // Without sensitize, JiHuoClose reloads MyYanZheng itself; ShiWan swaps the activation
        // menu for the trial menu, and StartShiWan loads the trial scene.
        Assert.Contains("[Scene] MyYanZheng loaded", r[1]);
        Assert.Contains("JiHuoMenu inactive", r[3]);
        Assert.Contains("ShiWanMenu active", r[4]);
        Assert.Contains("[Scene] ShiWan loaded", r[5]);
        Assert.Contains("[Scene] sence01 loaded", Run.Of("MyYanZheng", "click Back")[1]);
        // Behind the licence check, as only a test may put itself: an activated device.
        var data = Run.NewData();
        // With sensitize set to 1 before the run, the same JiHuoClose loads the book scene Sence03
        // instead.
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "sensitize\tint\t1\n");
        Assert.Contains("[Scene] Sence03 loaded", Run.Of("MyYanZheng", "click JiHuoClose", data: data)[1]);
    }

    [Fact]
    public void LoadingStepsThenOpensTheBook()
    {
        // A bare look prints the current picture's name, which steps through load01, load02,
        // load03 and MyLoading every half second. The fifth half second loads Sence03. The \s*$
        // pattern anchors each name at the end of its block.
        var r = Run.Of("loading", "wait 0.5\nlook\nwait 0.5\nlook\nwait 0.5\nlook\nwait 0.5\nlook\nwait 0.5");
        Assert.Matches("load01\\s*$", r[2]);
        Assert.Matches("load02\\s*$", r[4]);
        Assert.Matches("load03\\s*$", r[6]);
        Assert.Matches("MyLoading\\s*$", r[8]);
        Assert.Contains("[Scene] Sence03 loaded", r[9]);
    }
}
