/*
 * Holds static volume settings and a camera-control flag that any script can read, and keeps its
 * own GameObject alive across scene loads.
 */
using UnityEngine;

public class GlobalControl : MonoBehaviour {
	public static float voiceVolume = 0.5f;//声音
	public static float EffectVolume = 0.5f;//效果
	public static bool isCanControl = true;//判断是否可控制摄像机
	bool isOnUI = false; 
	void Start () {
		Init();
	}
	void Update () {

	}
	/// <summary>
	/// 初始化
	/// </summary>
	void Init()
	{
		DontDestroyOnLoad(gameObject);  //切换场景物体不被销毁
	}
 
}
