/*
 * Each frame, casts a ray from the mouse position. A left click that hits the object named
 * "mifeng" plays the bee sequence once: it hides MiFengAudio, plays a clip from Resources on the
 * main camera's AudioSource and crossfades to Mifeng02. MifengSence then steps MFTong's material
 * through indices 1 to 3, so mifengMaterials needs four entries. After a further wait of the
 * Mifeng02 length minus five seconds, it restores the idle animation, the audio object and
 * material 0.
 */
using UnityEngine;
using System.Collections;

public class MyShiWan : MonoBehaviour {
    public  GameObject MiFengAudio;
	// Use this for initialization
	void Start () {
	
	}
    
	// Update is called once per frame
	void Update () {
       
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
               {


               if (hit.transform.name == "mifeng")

               {
                   // MyGlos.mifengInt acts as a busy flag, so clicks during the sequence are
                   // ignored until MifengSence resets it.
                   if (MyGlos.mifengInt == 0)
                   {
                       MyGlos.mifengInt = 1;
                       MiFengAudio.SetActive(false);
                       AudioSource MyAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();

                       MyAudio.clip = (AudioClip)Resources.Load("20151219/蜜蜂/02");
                       MyAudio.Play();
                       mifeng.animation.CrossFade("Mifeng02");

                       StartCoroutine(MifengSence());


                   }
               }


               }

        }
	}

    IEnumerator MifengSence()
    {

        yield return new WaitForSeconds(1.47f);
        MFTong.renderer.material = mifengMaterials[1];

        yield return new WaitForSeconds(2f);
        MFTong.renderer.material = mifengMaterials[2];

       yield return new WaitForSeconds(1.5f);
        MFTong.renderer.material = mifengMaterials[3];




        yield return new WaitForSeconds(mifeng.animation["Mifeng02"].length - 5);
        MiFengAudio.SetActive(true);
        mifeng.animation.CrossFade("Mifeng01");
        MyGlos.mifengInt = 0;
        MFTong.renderer.material = mifengMaterials[0];

    }



    public GameObject mifeng;
    public GameObject MFTong;
    public Material[] mifengMaterials;

}
