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
		this.m_QcarBehaviour = VuforiaBehaviour.FindObjectOfType<VuforiaBehaviour>();
		this.m_QcarBehaviour.RegisterTrackerEventHandler((ITrackerEventHandler)this);
	}

	public void OnInitialized() {
		this.TriggerAutoFocus();
	}
	
	public void TriggerAutoFocus() {
		this.StartCoroutine(SetCameraFocusModeAuto());
	}
	
	public void RefreshFormat() {
		m_FormatRegistered = false;
	}

	public void OnTrackablesUpdated() {
		this.RegisterFormat();
	}

	public ImageData GrabPixelData() {
		ImageData data = new ImageData();

		Image cameraImage = CameraDevice.Instance.GetCameraImage(this.PixelFormat);
		if (cameraImage == null) {
			Debug.Log ("Image is null!");
			return data;
		}
		Rect imageRect = new Rect(0.0f, 0.0f, (float)cameraImage.Width, (float)cameraImage.Height);
		Texture2D texture = new Texture2D(cameraImage.Width, cameraImage.Height);
		cameraImage.CopyToTexture(texture);
		Destroy(texture);
		data.ExtractPixels(cameraImage);

		if (data.Valid) {
			this.ImageWidth = (float)data.Width;
			this.ImageHeight = (float)data.Height;
			float num = (float)Screen.height * data.AspectRatio;
			float num2 = (float)Screen.width / data.AspectRatio;
			if (num > (float)Screen.width) {
				this.ImageYScale = 1f;
				this.ImageXScale = (float)Screen.width / num;
				return data;
			}
			this.ImageXScale = 1f;
			this.ImageYScale = (float)Screen.height / num2;
		}
		return data;
	}

	public Vector3 AdjustPoint(Vector3 pnt) {
		float num = 0.5f - pnt.x;
		float num2 = 0.5f - pnt.y;
		return new Vector3(0.5f - num * this.ImageXScale, 0.5f - num2 * this.ImageYScale, pnt.z);
	}

	public void RegisterFormat() {
		if (!m_FormatRegistered) {
			CameraDevice.Instance.SetFrameFormat(this.PixelFormat, false);
			if (CameraDevice.Instance.SetFrameFormat(this.PixelFormat, true)) {
				m_FormatRegistered = true;
			}
		}
	}

	private IEnumerator SetCameraFocusModeAuto() {
		CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
		yield return null;
	}
}
