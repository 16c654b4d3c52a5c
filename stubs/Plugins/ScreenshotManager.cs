// Stand-in for the ScreenshotManager plug-in (not its code): the device gallery is a folder of
// albums in persistentDataPath.
using System.Collections;
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
    /// <summary>At the end of the frame, writes the screen as a new PNG into persistentDataPath/album/.</summary>
    public static IEnumerator Save(string album, string fileName, bool callback = false)
    {
        yield return new WaitForEndOfFrame();
        var screen = new Texture2D(Screen.width, Screen.height);
        screen.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        string folder = Path.Combine(Application.persistentDataPath, album);
        Directory.CreateDirectory(folder);
        int n = 1;
        while (File.Exists(Path.Combine(folder, fileName + "_" + n + ".png"))) n++;
        string path = Path.Combine(folder, fileName + "_" + n + ".png");
        File.WriteAllBytes(path, screen.EncodeToPNG());
        Engine.Write("[Gallery] saved " + path);
    }
}
