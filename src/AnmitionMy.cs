/*
 * Plays the crab animation clip "PangXie02" on the gui object when the "01" button is pressed,
 * then cross-fades back to "PangXie01".
 */
using UnityEngine;
using System.Collections;

public class AnmitionMy : MonoBehaviour {
	public GameObject gui;
	public int	dianji;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		if (GUI.Button (new Rect(0,50,200,40),"01")) {

				gui.animation.CrossFade ("PangXie02");
				// Stopping earlier coroutines means repeated clicks restart the wait, so only the
				// latest click's wait reaches the cross-fade back.
				StopAllCoroutines ();
				StartCoroutine(PangXie01());


		}
	}
	IEnumerator PangXie01(){
		yield return   new WaitForSeconds(gui.animation["PangXie02"].length);
		gui.animation.CrossFade ("PangXie01");

	}
}
