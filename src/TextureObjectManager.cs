using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Paints the model of the page in view with the part of the camera picture where that page
/// stands. The current object is the last TextureObject whose collider was enabled; m_Reset drops
/// it, and a set m_Change has it grabbed again.
/// </summary>
public class TextureObjectManager : MonoBehaviour {

	public List<TextureObject> m_TextureObjects = new List<TextureObject>();
	public CameraImage m_CameraImage;

	[System.NonSerialized]
	public TextureObject m_CurrentTextureObject;
	[System.NonSerialized]
	public bool m_Reset = false;

	private static TextureObjectManager instance;

	public static TextureObjectManager Instance{
		get{
			if(instance == null){
				instance = FindObjectOfType(typeof(TextureObjectManager)) as TextureObjectManager;
			}
			return instance;
		}
	}

	void Update () {
		if(m_Reset){
			m_CurrentTextureObject = null;
			m_Reset = false;
		}
		foreach(TextureObject textureObject in m_TextureObjects){
			if(textureObject.m_Collider.enabled){
				m_CurrentTextureObject = textureObject;
				break;
			}
		}
		if(m_CurrentTextureObject != null && m_CurrentTextureObject.m_Change){
			GrabTexture(m_CurrentTextureObject);
		}
	}

	/// <summary>
	/// The collider's bounds, seen through the AR camera and scaled onto the camera picture, give
	/// the part of the picture that becomes the new texture.
	/// </summary>
	void GrabTexture(TextureObject textureObject){
		ImageData data = m_CameraImage.GrabPixelData();
		if(!data.Valid){
			return;
		}
		Camera cam = CameraManager.Instance.ARCamera;
		Bounds bounds = textureObject.m_Collider.bounds;
		float xMin = 1, yMin = 1, xMax = 0, yMax = 0;
		for(int i = 0; i < 8; i ++){
			Vector3 corner = new Vector3((i & 1) == 0 ? bounds.min.x : bounds.max.x,
			                             (i & 2) == 0 ? bounds.min.y : bounds.max.y,
			                             (i & 4) == 0 ? bounds.min.z : bounds.max.z);
			Vector3 point = m_CameraImage.AdjustPoint(cam.WorldToViewportPoint(corner));
			xMin = Mathf.Min(xMin, Mathf.Clamp01(point.x));
			xMax = Mathf.Max(xMax, Mathf.Clamp01(point.x));
			yMin = Mathf.Min(yMin, Mathf.Clamp01(point.y));
			yMax = Mathf.Max(yMax, Mathf.Clamp01(point.y));
		}
		// Viewport y grows upwards, the picture's rows grow downwards.
		int left = (int)(xMin * data.Width);
		int top = (int)((1 - yMax) * data.Height);
		int width = (int)(xMax * data.Width) - left;
		int height = (int)((1 - yMin) * data.Height) - top;
		if(width <= 0 || height <= 0){
			return;
		}
		Texture2D texture = new Texture2D(width, height);
		for(int y = 0; y < height; y ++){
			for(int x = 0; x < width; x ++){
				texture.SetPixel(x, y, data.GetPixel(left + x, top + height - 1 - y));
			}
		}
		texture.Apply();
		textureObject.ChangeTexture(texture);
		textureObject.m_Change = false;
		textureObject.m_Content.SetActive(true);
		Debug.Log("Texture grabbed: " + width + "x" + height);
	}
}
