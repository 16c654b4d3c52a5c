using UnityEngine;
using UnityEngine.UI;

public class MyToggle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		toggle = GetComponent<Toggle>();
		// Applies the toggle's starting state once, so both objects match before any click.
		OnValueChange(toggle.isOn);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public GameObject isOnGameObject;
	public GameObject isOffGameObject;

	private Toggle toggle;

	public void OnValueChange(bool isOn){
		isOnGameObject.SetActive(isOn);
		isOffGameObject.SetActive(!isOn);
	}

}
