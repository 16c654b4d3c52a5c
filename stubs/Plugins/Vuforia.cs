// Stand-in for the Vuforia SDK's engine part (not Vuforia's code): trackables whose state the host
// sets, the tracker callbacks, and the device camera whose picture is a PNG file the host names.
using System;
using System.Collections.Generic;
using System.IO;
using BigGustave;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public interface ITrackerEventHandler
    {
        void OnInitialized();
        void OnTrackablesUpdated();
    }

    public abstract class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { UNKNOWN, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

        readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
        public Status CurrentStatus { get; private set; } = Status.NOT_FOUND;
        public string TrackableName => name;

        /// <summary>A new handler is told the current state at once: NOT_FOUND until the camera finds the target.</summary>
        public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
        {
            handlers.Add(handler);
            handler.OnTrackableStateChanged(Status.UNKNOWN, CurrentStatus);
        }

        /// <summary>Host: the camera finds (TRACKED) or loses (NOT_FOUND) this target.</summary>
        public void SetStatus(Status status)
        {
            if (status == CurrentStatus) return;
            var previous = CurrentStatus;
            CurrentStatus = status;
            foreach (var h in handlers.ToArray())
            {
                try { h.OnTrackableStateChanged(previous, status); }
                catch (Exception e) { Engine.Report(e); }
            }
        }
    }

    public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour { }
    public abstract class BackgroundPlaneAbstractBehaviour : MonoBehaviour { }
    public abstract class CloudRecoAbstractBehaviour : MonoBehaviour { }

    /// <summary>Calls OnInitialized once and OnTrackablesUpdated every frame on its tracker handlers.</summary>
    public class VuforiaBehaviour : MonoBehaviour
    {
        readonly List<ITrackerEventHandler> handlers = new List<ITrackerEventHandler>();
        bool initialized;

        public void RegisterTrackerEventHandler(ITrackerEventHandler handler) => handlers.Add(handler);

        void Update()
        {
            if (!initialized)
            {
                initialized = true;
                foreach (var h in handlers.ToArray()) h.OnInitialized();
            }
            foreach (var h in handlers.ToArray()) h.OnTrackablesUpdated();
        }
    }

    /// <summary>The camera's picture: pixel bytes in the registered format, rows from the top.</summary>
    public class Image
    {
        public enum PIXEL_FORMAT { RGB888, GRAYSCALE }

        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public PIXEL_FORMAT PixelFormat { get; internal set; }
        public byte[] Pixels { get; internal set; }
        int Step => PixelFormat == PIXEL_FORMAT.GRAYSCALE ? 1 : 3;

        public void CopyToTexture(Texture2D texture)
        {
            texture.Resize(Width, Height);
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                {
                    int i = (y * Width + x) * Step;
                    int j = Step == 1 ? i : i + 2;
                    texture.SetPixel(x, Height - 1 - y, new Color(Pixels[i] / 255f, Pixels[Step == 1 ? i : i + 1] / 255f, Pixels[j] / 255f));
                }
        }
    }

    public class CameraDevice
    {
        public enum CameraDirection
        {
            CAMERA_DEFAULT = 0, CAMERA_BACK = 1, CAMERA_FRONT = 2,
            CAMERA_DIRECTION_DEFAULT = 0, CAMERA_DIRECTION_BACK = 1, CAMERA_DIRECTION_FRONT = 2
        }

        public enum FocusMode { FOCUS_MODE_CONTINUOUSAUTO }

        public static CameraDevice Instance { get; } = new CameraDevice();
        /// <summary>Host: the PNG file the camera sees; none gives a black 640x480 picture.</summary>
        public static string PictureFile;

        CameraDirection direction = CameraDirection.CAMERA_DEFAULT;
        bool initialised = true;
        readonly HashSet<Image.PIXEL_FORMAT> formats = new HashSet<Image.PIXEL_FORMAT>();

        static string Name(CameraDirection d) => d == CameraDirection.CAMERA_BACK ? "back" : d == CameraDirection.CAMERA_FRONT ? "front" : "default";

        /// <summary>The camera starts initialised; a camera still initialised refuses a second Init.</summary>
        public bool Init(CameraDirection cameraDirection)
        {
            if (initialised)
            {
                Engine.Write("[Camera] init " + Name(cameraDirection) + " failed: already initialised");
                return false;
            }
            initialised = true;
            direction = cameraDirection;
            Engine.Write("[Camera] init " + Name(cameraDirection));
            return true;
        }

        public bool Deinit() { initialised = false; Engine.Write("[Camera] deinit"); return true; }
        /// <summary>
        /// Start and Stop only write a log line and always return true, whereas the SDK's calls
        /// start and stop the device camera feed.
        /// </summary>
        public bool Start() { Engine.Write("[Camera] start " + Name(direction)); return true; }
        public bool Stop() { Engine.Write("[Camera] stop"); return true; }
        public CameraDirection GetCameraDirection() => direction;

        public bool SetFocusMode(FocusMode mode)
        {
            Engine.Write("[Camera] focus mode " + mode);
            return true;
        }

        public bool SetFrameFormat(Image.PIXEL_FORMAT format, bool enabled)
        {
            if (!enabled)
            {
                formats.Remove(format);
                return true;
            }
            formats.Add(format);
            Engine.Write("[Camera] frame format " + format + " registered");
            return true;
        }

        /// <summary>The current picture in a registered format, else null.</summary>
        public Image GetCameraImage(Image.PIXEL_FORMAT format)
        {
            if (!formats.Contains(format)) return null;
            var image = new Image { PixelFormat = format, Width = 640, Height = 480 };
            int step = format == Image.PIXEL_FORMAT.GRAYSCALE ? 1 : 3;
            Png png = null;
            if (!string.IsNullOrEmpty(PictureFile))
                using (var stream = File.OpenRead(PictureFile)) png = Png.Open(stream);
            if (png != null) { image.Width = png.Width; image.Height = png.Height; }
            image.Pixels = new byte[image.Width * image.Height * step];
            for (int y = 0; png != null && y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                {
                    var p = png.GetPixel(x, y);
                    int i = (y * image.Width + x) * step;
                    if (step == 1) image.Pixels[i] = (byte)((p.R + p.G + p.B) / 3);
                    else { image.Pixels[i] = p.R; image.Pixels[i + 1] = p.G; image.Pixels[i + 2] = p.B; }
                }
            return image;
        }
    }
}
