using UnityEngine;
using System.Collections;

public class WeiLoading : MonoBehaviour {

	public GameObject ARCamera;
	public GameObject UI01;
	public GameObject WEi;
	// Use this for initialization
	void Start () {
		StartCoroutine (Weijiazai ());
	}

	IEnumerator Weijiazai()
	{
		// ARCamera turns on after 0.1 s. About 3.1 s later WEi is hidden and UI01 is shown.
		yield return new WaitForSeconds (0.1f);
		ARCamera.SetActive (true);
		yield return new WaitForSeconds (3.1f);
		WEi.SetActive (false);
		UI01.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
