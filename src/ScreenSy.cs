/*
 * Runs once at start and widens the attached camera's field of view on screens taller than the
 * 960x640 reference ratio.
 */
using UnityEngine;
using System;

public class ScreenSy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		 
		int w = 960;//标准宽
		int h = 640;//标准高
		 
		int targetHeight;    
		// For 1024x768, 0.75 > 0.667, so targetHeight = 960/1024*768 = 720 and scale = 1.125; at
		// 1920x1080 the ratio is 0.5625, so scale stays 1.
		if((Convert.ToSingle(Screen.height) / Screen.width) > (Convert.ToSingle(h) / w))
		{
			targetHeight=Mathf.RoundToInt((Convert.ToSingle(w) / Screen.width) * Screen.height);
		}else 
		{
			targetHeight = h;   
		}
		
		// Requires a Camera on this GameObject.
		var cam = GetComponent<Camera>();  
		float scale = (float)targetHeight / h;
		cam.fieldOfView = cam.fieldOfView * scale;
	}
}
