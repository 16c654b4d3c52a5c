/*
 * Each frame, while the first moxing object is active and MyGlos.mifengInt is 0, sets flag,
 * enables MiFengAudio and gives mifeng its first material. Otherwise it clears flag and turns off
 * every AudioBack object.
 */
using UnityEngine;

public class SWRest : MonoBehaviour {
	public bool flag = false;
	public GameObject[] moxing;
	public GameObject MiFengAudio;

	public GameObject mifeng;
	public GameObject[] AudioBack;
	public Material[] mifengMateria;

	void Start () {
		
	}
	
	void Update () {
		if (moxing[0].activeSelf && MyGlos.mifengInt==0) {

			flag=true;
			MiFengAudio.SetActive(true); 
			mifeng.renderer.material = mifengMateria[0];
		}else{
			flag=false;
			for (int i=0;i<AudioBack.Length;i++)
			{
				AudioBack[i].SetActive(false);
			}
		}
	}
}
