using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BigGustave;
using Xunit;

/// <summary>
/// Plays the example as a user does: the scene, then typed commands; each command's printed log is
/// kept as a block of its own. The player's data folder is new for each run unless one is given.
/// </summary>
public class Run
{
    public string Data;
    public List<string> Blocks = new List<string>();
    public string Output => string.Join("\n", Blocks);

    /// <summary>What command i (1 is the first; 0 the start) printed.</summary>
    public string this[int i] => Blocks[i];

    public Dictionary<string, string> Prefs => File.ReadAllLines(Path.Combine(Data, "PlayerPrefs.txt"))
        .Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[2]);

    public static string NewData() => Directory.CreateTempSubdirectory("book").FullName;

    public static Run Of(string scene, string commands, Vendor vendor = null, string data = null, string screen = "960x640")
    {
        var run = new Run { Data = data ?? NewData() };
        var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "example.dll")}\" {scene} --data \"{run.Data}\" --screen {screen}")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
        };
        // With no vendor stand-in the proxy is a closed port on this machine: nothing leaves it.
        start.Environment["http_proxy"] = vendor?.Url ?? "http://127.0.0.1:9";
        start.Environment["no_proxy"] = "";
        using var p = Process.Start(start);
        p.StandardInput.Write(commands.Trim() + "\nquit\n");
        p.StandardInput.Close();
        string text = p.StandardOutput.ReadToEnd();
        Assert.True(p.WaitForExit(60000));
        run.Blocks.AddRange(("\n" + text).Split("\n> ").Select(b => b.TrimEnd()));
        Assert.DoesNotContain("[Exception]", text);
        return run;
    }

    public static void Picture(string path, int width, int height, Func<int, int, (byte r, byte g, byte b)> colour)
    {
        var png = PngBuilder.Create(width, height, false);
        for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++) { var c = colour(x, y); png.SetPixel(c.r, c.g, c.b, x, y); }
        using var file = File.Create(path);
        png.Save(file);
    }
}

/// <summary>The vendor server stand-in, started once per latest version on a free loopback port.</summary>
public class Vendor
{
    static readonly ConcurrentDictionary<string, Vendor> started = new ConcurrentDictionary<string, Vendor>();
    public string Url;

    public static Vendor Latest(string version = "nov0002") => started.GetOrAdd(version, v => new Vendor(v));

    Vendor(string latest)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var bin = new DirectoryInfo(AppContext.BaseDirectory);
        string dll = Path.Combine(bin.Parent.Parent.Parent.Parent.FullName, "stubs/VendorServer/bin", bin.Parent.Name, "net10.0/VendorServer.dll");
        var p = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {Url} --latest {latest}") { RedirectStandardOutput = true });
        AppDomain.CurrentDomain.ProcessExit += (s, e) => p.Kill();
        Assert.Contains("latest version", p.StandardOutput.ReadLine());
        p.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
    }
}
