/*
 * Plays a short loading animation on Start by stepping through three objects at half-second
 * intervals, then starts loading "Sence03" asynchronously about 2.5 seconds in.
 */
using UnityEngine;
using System.Collections;

public class MyLoading : MonoBehaviour {


    public GameObject[] LoadTs;

    public GameObject load01;
    public GameObject load02;
    public GameObject load03;
	// Use this for initialization
	void Start () {
        Debug.LogError("1111111111");
         StartCoroutine(Loads());
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    IEnumerator Loads()
    {
        yield return new WaitForSeconds(0.5f);
        load01.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        load01.SetActive(false);
        load02.SetActive(true);


        yield return new WaitForSeconds(0.5f);
        load01.SetActive(false);
        load02.SetActive(false);
        load03.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        load01.SetActive(false);
        load02.SetActive(false);
        load03.SetActive(false);

          // After a pause with all three hidden, load01 is shown again just before the scene load
          // begins.
          yield return new WaitForSeconds(0.5f);
          load01.SetActive(true);


        Application.LoadLevelAsync("Sence03");
    }
}
