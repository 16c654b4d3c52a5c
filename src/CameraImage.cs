/*
 * Pulls camera frames from Vuforia and fits them to the screen. Awake picks the pixel format
 * (grayscale in the editor, RGB888 on device) and registers this component for tracker events.
 * Each OnTrackablesUpdated calls RegisterFormat, which keeps trying to enable that format until it
 * succeeds, guarded by a static flag shared by all instances. GrabPixelData derives the per-axis
 * scale factors that AdjustPoint later applies.
 */
using UnityEngine;
using System.Collections;
using Vuforia;

public class CameraImage : MonoBehaviour, ITrackerEventHandler {
	public static bool m_FormatRegistered = false;
	
	public Image.PIXEL_FORMAT PixelFormat { get; private set; }
	public float ImageHeight { get; private set; }
	public float ImageWidth { get; private set; }
	public float ImageXScale { get; private set; }
	public float ImageYScale { get; private set; }
	
	private VuforiaBehaviour m_QcarBehaviour;

	private void Awake() {
		if (Application.isEditor) {
			PixelFormat = Image.PIXEL_FORMAT.GRAYSCALE;
		}else {
			PixelFormat = Image.PIXEL_FORMAT.RGB888;
		}
		m_QcarBehaviour = VuforiaBehaviour.FindObjectOfType<VuforiaBehaviour>();
		m_QcarBehaviour.RegisterTrackerEventHandler(this);
	}

	public void OnInitialized() {
		TriggerAutoFocus();
	}
	
	public void TriggerAutoFocus() {
		StartCoroutine(SetCameraFocusModeAuto());
	}
	
	public void RefreshFormat() {
		m_FormatRegistered = false;
	}

	public void OnTrackablesUpdated() {
		RegisterFormat();
	}

	public ImageData GrabPixelData() {
		ImageData data = new ImageData();

		Image cameraImage = CameraDevice.Instance.GetCameraImage(PixelFormat);
		if (cameraImage == null) {
			Debug.Log ("Image is null!");
			return data;
		}
		Texture2D texture = new Texture2D(cameraImage.Width, cameraImage.Height);
		cameraImage.CopyToTexture(texture);
		Destroy(texture);
		data.ExtractPixels(cameraImage);

		// Size and scales change only on a valid frame; otherwise the previous values stay.
		// Example: AspectRatio 1.5 on a 1000x1000 screen gives widthAtScreenHeight 1500, which is
		// more than 1000, so XScale is 1000/1500 ≈ 0.67 and YScale is 1.
		if (data.Valid) {
			ImageWidth = data.Width;
			ImageHeight = data.Height;
			float widthAtScreenHeight = Screen.height * data.AspectRatio;
			float heightAtScreenWidth = Screen.width / data.AspectRatio;
			if (widthAtScreenHeight > Screen.width) {
				ImageYScale = 1f;
				ImageXScale = Screen.width / widthAtScreenHeight;
				return data;
			}
			ImageXScale = 1f;
			ImageYScale = Screen.height / heightAtScreenWidth;
		}
		return data;
	}

	public Vector3 AdjustPoint(Vector3 pnt) {
		// Shrinks each coordinate's distance from the centre 0.5 by its scale: with XScale 0.67, x
		// = 0 becomes 0.5 - 0.5*0.67 ≈ 0.17.
		float offsetX = 0.5f - pnt.x;
		float offsetY = 0.5f - pnt.y;
		return new Vector3(0.5f - offsetX * ImageXScale, 0.5f - offsetY * ImageYScale, pnt.z);
	}

	public void RegisterFormat() {
		if (!m_FormatRegistered) {
			CameraDevice.Instance.SetFrameFormat(PixelFormat, false);
			// The flag is set only when enabling returns true, so a failure is retried on the next
			// update.
			if (CameraDevice.Instance.SetFrameFormat(PixelFormat, true)) {
				m_FormatRegistered = true;
			}
		}
	}

	private IEnumerator SetCameraFocusModeAuto() {
		CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
		yield return null;
	}
}
