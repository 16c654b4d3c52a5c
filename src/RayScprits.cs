using UnityEngine;

public class RayScprits : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Looks up Cube by name every frame, and throws if it or its Collider is missing.
		if (GameObject.Find ("Cube").GetComponent<Collider>().enabled == true) {
			Debug.LogError ("1111111111");
		}
	}
}
