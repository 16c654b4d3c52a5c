/*
 * Keeps the Vuforia camera in continuous autofocus. Start caches Camera.main as ARCamera and sets
 * the mode, and Update re-applies it on a new touch; Instance finds the component lazily on first
 * access.
 */
using UnityEngine;
using Vuforia;

/// <summary>
/// 该脚本管理AR摄像机特性相关参数，具体包括：
///		1. 获取AR摄像机(ARCamera)
///		2. 使用Vuforia提供的API设置摄像机聚焦模式为自动聚焦模式(VUFORIA_FOCUS_MODE_CONTINUOUSAUTO)
///		3. 当用户触碰屏幕时，根据Unity提供的API来判断是否是更改摄像机聚焦模式的时机
/// 该脚本需绑定到项目中扫描图片对应的游戏对象(GameObject)上
/// </summary>
public class CameraManager : MonoBehaviour {
	/// <summary>
	/// 当前脚本实例
	/// </summary>
	private static CameraManager instance;
	/// <summary>
	/// 当前脚本实例的全局访问接口
	/// </summary>
	/// <value>当前脚本实例.</value>
	public static CameraManager Instance {
		get {
			if(instance == null) {
				instance = GameObject.FindObjectOfType<CameraManager>();
			}
			return instance;
		}
	}
	
	
	/// <summary>
	/// AR摄像机
	/// </summary>
	/// <value>全局可访问的AR摄像机.</value>
	public Camera ARCamera {  get; private set; }
	
	
	void Start () {
		
		ARCamera = Camera.main;

		CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
	}
	
	
	void Update () {
		// Touches are sampled only every 15th frame, so only a tap whose Began phase lands on such
		// a frame re-sets focus.
		if (Time.frameCount % 15 == 0) {
			SetCameraFocusModeToAuto();
		}

	}
	
	
	/// <summary>
	/// 根据条件判断，是否到了更改摄像机聚焦模式的时候
	/// </summary>
	void SetCameraFocusModeToAuto() {
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
			}
		} 
	}
}
