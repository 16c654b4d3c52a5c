// The host's part (what Unity's player does on the device): loads the scenes, runs the frames, and
// takes the user's and the device's acts as typed commands, one a line, printing the new log.
// dotnet run --project example [-- SCENE] [--screen WxH] [--data DIR]
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Runs the scene from the command line: it reads the options, loads one scene, runs one frame, and
/// then for each input line acts once and prints the log lines that act added.
/// </summary>
static class Program
{
    /// <summary>
    /// How many Engine.Log entries are already on screen. For example, with 5 entries and printed
    /// at 3, Print writes entries 3 and 4 and then sets printed to 5.
    /// </summary>
    static int printed;

    static int Main(string[] args)
    {
        // Defaults for when no scene name or --data is given; the data folder is resolved against
        // the current directory further down.
        string scene = "sence01", data = "data";
        // Options take the next argument. Any other argument is the scene name, so the last bare
        // argument wins.
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--screen")
            {
                // "--screen 800x600" splits on 'x' into width 800 and height 600.
                var wh = args[++i].Split('x');
                Screen.width = int.Parse(wh[0]);
                Screen.height = int.Parse(wh[1]);
            }
            else if (args[i] == "--data") data = args[++i];
            else scene = args[i];
        }
        // Made absolute so that paths combined with persistentDataPath, such as the gallery albums
        // written by ScreenshotManager.Save, stay under the same folder whatever happens later.
        Application.persistentDataPath = Path.GetFullPath(data);
        // Fills Engine.Scenes with name and builder pairs, so it has to come before any scene is
        // loaded by name.
        Scenes.Register();
        Engine.LoadScene(scene);
        // One frame runs before any command, so the first Print shows what the scene logged on its
        // first frame.
        Engine.Frame();
        Print();
        string line;
        // Ends on the quit command (Engine.Quit) or at the end of input (ReadLine returns null);
        // both give exit code 0.
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            // Blank lines are skipped entirely: no echo, no frame, no print.
            if (line.Trim().Length == 0) continue;
            // The echo puts each command above the log lines it caused.
            Console.WriteLine("> " + line);
            Do(line.Trim());
            Print();
        }
        return 0;
    }

    /// <summary>The new log; identical lines once, with their count.</summary>
    static void Print()
    {
        // GroupBy gathers equal lines across all new entries, not only neighbouring ones, and
        // keeps the order in which each line first appears. For example, new entries A, B, A print
        // as "A (x2)" and then "B".
        foreach (var g in Engine.Log.Skip(printed).GroupBy(l => l))
            Console.WriteLine(g.Count() > 1 ? g.Key + " (x" + g.Count() + ")" : g.Key);
        printed = Engine.Log.Count;
    }

    /// <summary>
    /// Like Unity's GameObject.Find, this finds active objects only; Look and the track command go
    /// through Engine.All to reach inactive ones.
    /// </summary>
    static GameObject Active(string name) => GameObject.Find(name);

    /// <summary>
    /// Acting verbs break out of the switch and then get one frame, or two if a scene load
    /// happened. wait, look, quit, failed lookups and unknown verbs return early and run no frame
    /// here.
    /// </summary>
    static void Do(string line)
    {
        // The split keeps the rest of the line together. For example, "type InputField 12 34"
        // gives verb "type" and argument "InputField 12 34".
        var parts = line.Split(' ', 2);
        string verb = parts[0], arg = parts.Length > 1 ? parts[1] : "";
        switch (verb)
        {
            case "click":
                // Scenes.Buttons is never cleared here. The b.Key test (false once a Unity object
                // is destroyed) together with activeInHierarchy passes over buttons of earlier
                // scenes and hidden ones; the first match by name wins.
                var button = Scenes.Buttons.Where(b => b.Key && b.Key.activeInHierarchy && b.Key.name == arg).Select(b => b.Value).FirstOrDefault();
                if (button == null) { Say("no active button " + arg); return; }
                // An exception from the click goes to Engine.Report instead of ending the loop,
                // and the frame after the switch still runs.
                try { button(); } catch (Exception e) { Engine.Report(e); }
                break;
            case "type":
                // The first word names the field and the rest is its new text; "type InputField"
                // alone sets the text to empty.
                var typed = arg.Split(' ', 2);
                var field = Active(typed[0])?.GetComponent<InputField>();
                if (field == null) { Say("no active input field " + typed[0]); return; }
                field.text = typed.Length > 1 ? typed[1] : "";
                break;
            case "toggle":
                var toggle = Active(arg)?.GetComponent<Toggle>();
                if (toggle == null) { Say("no active toggle " + arg); return; }
                // isOn is flipped first, so the handler registered in Scenes.Toggles receives the
                // new value.
                toggle.isOn = !toggle.isOn;
                Scenes.Toggles[toggle](toggle.isOn);
                break;
            case "tap":
                var target = Active(arg);
                if (target == null || Camera.main == null) { Say("nothing to tap: " + arg); return; }
                // Taps the screen point where the object's position appears through the main
                // camera.
                Input.Tap(Camera.main.WorldToScreenPoint(target.transform.position));
                break;
            case "gui": Engine.PressGui(arg); break;
            // The argument must be a KeyCode member name, e.g. "Escape".
            case "key": Input.Hold((KeyCode)Enum.Parse(typeof(KeyCode), arg)); break;
            case "track":
            case "lose":
                // Searches Engine.All, so a target inside an inactive branch is still found; the
                // first object with that name and a TrackableBehaviour is used.
                var trackable = Engine.All.FirstOrDefault(o => o.name == arg && o.GetComponent<TrackableBehaviour>() != null)?.GetComponent<TrackableBehaviour>();
                if (trackable == null) { Say("no image target " + arg); return; }
                // TRACKED and NOT_FOUND fall on either side of the found test in handlers such as
                // ImageSW.
                trackable.SetStatus(verb == "track" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
                break;
            // The picture path is stored absolute, resolved against the current directory.
            case "camera": CameraDevice.PictureFile = Path.GetFullPath(arg); break;
            case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
            case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
            // The seconds use the invariant culture, so "0.5" reads the same on any locale.
            // Engine.Run advances time itself, hence no extra frame afterwards.
            case "wait": Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); return;
            case "look": Look(arg); return;
            case "quit": Engine.Quit = true; return;
            default: Say("unknown command " + verb); return;
        }
        // The load count from before the frame shows whether that frame loaded a scene.
        int loads = Engine.Loads;
        Engine.Frame();
        // A scene loaded at the end of this frame starts on the next one.
        if (Engine.Loads != loads) Engine.Frame();
    }

    /// <summary>
    /// Parentheses set the host's own messages apart from the scene's log lines.
    /// </summary>
    static void Say(string text) => Console.WriteLine("(" + text + ")");

    /// <summary>
    /// With no name, prints the scene name and the tree of active objects; with a name, prints one
    /// object and each of its components.
    /// </summary>
    static void Look(string name)
    {
        if (name.Length == 0)
        {
            Console.WriteLine("scene " + Engine.SceneName);
            // Only roots that are active themselves are printed, and Tree skips inactive children
            // too, so a switched-off branch is hidden entirely.
            foreach (var root in Engine.All.Where(o => o.transform.parent == null && o.activeSelf)) Tree(root.transform, 0);
            return;
        }
        // Active objects come first; otherwise the first object of that name in Engine.All, active
        // or not.
        var go = Active(name) ?? Engine.All.FirstOrDefault(o => o.name == name);
        if (go == null) { Say("no object " + name); return; }
        Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position
            + " scale " + go.transform.localScale + " rotation " + go.transform.rotation);
        foreach (var c in go.GetComponents<Component>()) Console.WriteLine("  " + c.GetType().Name + Describe(c));
    }

    static void Tree(Transform t, int depth)
    {
        // Two spaces of indent per level of depth.
        Console.WriteLine(new string(' ', depth * 2) + t.name);
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Tree(t.GetChild(i), depth + 1);
    }

    /// <summary>
    /// The first matching case wins, so Behaviour comes after Camera and the UI types that derive
    /// from it; otherwise those would show only enabled or disabled. Transform and other plain
    /// components print nothing extra.
    /// </summary>
    static string Describe(Component c) => c switch
    {
        Renderer r => (r.enabled ? " enabled" : " disabled") + " material " + r.material + Texture(r.material?.mainTexture),
        Collider col => col.enabled ? " enabled" : " disabled",
        AudioSource a => " clip " + (a.clip ? a.clip.name : "none"),
        Animation a => " playing " + string.Join(",", a.Cast<AnimationState>().Where(s => a.IsPlaying(s.name))
            .Select(s => s.name + "@" + s.time.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture))),
        Camera cam => " fieldOfView " + cam.fieldOfView.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture),
        RawImage raw => " texture " + (raw.texture ? raw.texture.ToString() : "none"),
        Text text => " text " + text.text,
        InputField input => " text " + input.text,
        Slider slider => " value " + slider.value,
        Toggle toggle => " isOn " + toggle.isOn,
        TrackableBehaviour tb => " " + tb.CurrentStatus,
        Behaviour b => b.enabled ? " enabled" : " disabled",
        _ => "",
    };

    /// <summary>A texture's size and the colours at the ends of its middle row and middle column.</summary>
    static string Texture(Texture t) => t is Texture2D tex
        ? " texture " + tex + " left " + tex.GetPixel(0, tex.height / 2) + " right " + tex.GetPixel(tex.width - 1, tex.height / 2)
            + " top " + tex.GetPixel(tex.width / 2, tex.height - 1) + " bottom " + tex.GetPixel(tex.width / 2, 0)
        : "";
}
