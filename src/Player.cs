/*
 * Checks network reachability at start and, when online, uses the Development PlayerPrefs key: a
 * missing key is set to 1, and a stored value below 2 logs an update notice.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public string set_NAME;
	public string get_NAME;
	// Use this for initialization
	void Start () {
		if (Application.internetReachability!=NetworkReachability.NotReachable) {
			Debug.LogError ("网络已经连接");
			if (PlayerPrefs.HasKey ("Development")) {
				if (PlayerPrefs.GetInt ("Development") < 2) {
					Debug.LogError ("此软件需要更新。。。。需要更新的UI显示");
				}
			}else if(!PlayerPrefs.HasKey ("Development")){
				PlayerPrefs.SetInt ("Development",1);
			}

		}else{
			Debug.LogError ("网络未进行连接,需要更新的UI不显示");
		}
	}

	void OnGUI() {
	}
		
}
