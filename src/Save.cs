using UnityEngine;

/// <summary>
/// Activation is static and starts at 1, which enables the per-target logic in the trackable
/// handler.
/// </summary>
public class Save : MonoBehaviour {
 
	public static int Activation=1;
	// Use this for initialization
	void Start () {
		 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
