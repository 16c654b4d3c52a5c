/*
 * OnClick acts only on the object named Button: it shows TimesTest[0], then a coroutine steps
 * through entries 1 and 2 a second apart and hides the last one.
 */
using UnityEngine;
using System.Collections;

public class VideoTest : MonoBehaviour {

	/// <summary>
	/// Needs at least three entries, since indices 0 to 2 are used.
	/// </summary>
	public GameObject[] TimesTest;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick()
	{
		if (name == "Button") {
			Debug.LogError ("111");
			StartCoroutine (VideoTimes ());
			TimesTest [0].SetActive (true);
		}
	}

	IEnumerator VideoTimes()
	{
		yield return new WaitForSeconds (1f);
		TimesTest [0].SetActive (false);
		TimesTest [1].SetActive (true);
		yield return new WaitForSeconds (1f);
		TimesTest [1].SetActive (false);
		TimesTest [2].SetActive (true);
		yield return new WaitForSeconds (1f);
		TimesTest [2].SetActive (false);
	}
}
