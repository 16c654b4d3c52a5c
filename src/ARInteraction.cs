/*
 * Turns left mouse clicks on scene objects into animation, sound and progress steps. Each frame
 * Update casts a ray from the mouse. On a click that hits a collider, it branches on the hit
 * object's name. A branch plays animations and a clip on the Main Camera's AudioSource, sets a
 * static MyGlos field as a busy or step marker, and starts a coroutine. The coroutines wait out
 * animation clip lengths, restore idle animations, clear the marker and set a PlayerPrefs key to
 * 1, then save. The markers keep a sequence from restarting while it runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ARInteraction : MonoBehaviour
{


    public static float ADaxiaoTime = 3;

    public AudioSource music;

    public GameObject huoche;

    public GameObject ZhuoMuNiao;
    public GameObject Tree;

	/// <summary>
	/// Needs at least four materials: woodpecker clicks move Tree through indices 1, 2, 3 and back
	/// to 0.
	/// </summary>
	public Material[] CaiZhi;

    public AudioSource ZhangYumusic;

    public GameObject xiaoxiong;

    /// <summary>
    /// Each instrument object needs YueQi00, YueQi01 and YueQi02 states; niao is driven only by the
    /// YueFu ensemble branch.
    /// </summary>
    public GameObject sanjiaotie, hao, niao, jita, gu, gangqin;



    /// <summary>
    /// In SanJiaoModel, CubeModel and SphereModel, index 0 is visible before the matching XiaoNiao
    /// step and index 1 after it, so each array needs two entries.
    /// </summary>
    public GameObject[] SanJiaoModel;

    public GameObject[] CubeModel;

    public GameObject[] SphereModel;

    public GameObject shadingyu;

    public GameObject mifeng;
    /// <summary>
    /// Needs four entries: MifengSence shows indices 1, 2 and 3 on MFTong in turn, then restores 0.
    /// </summary>
    public Material[] mifengMaterials;
    public GameObject MFTong;

    public GameObject pangxie;

    public GameObject feijiAudioXunhuan;

    public GameObject MiFengAudio;
    public GameObject pangxieAudio;
	public GameObject BuyingcaoAudio01;

    /// <summary>
    /// Holds the huoche state's playback time, captured when a Box01 click stops the animation and
    /// written back before the next Play.
    /// </summary>
    public float pausetime;

    public GameObject[] moxing;
    public bool flag;

    public GameObject HuoChebjAudio;

    public GameObject ZhuoMuNiaojAudio;

    public GameObject[] AudioBack;

    public GameObject shadingyuaudio01;
	public void OnClick(){
	}


    // Use this for initialization
    void Start()
    {
        // Resets the XiaoNiao step counter that gates the three 09_xiangao branches in Update.
        MyGlos.XiaoNiao = 0;
        StartCoroutine (xiaoniao ());
	}
    IEnumerator xiaoniao() {
        // Lets DaNiaoMoRen finish once before both birds switch to their looping clips.
        yield return new WaitForSeconds(GameObject.Find("DaNiao").animation["DaNiaoMoRen"].length);
        GameObject.Find("DaNiao").animation.Play("DaNiaoXuanHuan");
        GameObject.Find("XiaoNiao").animation.Play("XiaoNiaoXunHuan01");
    }
    IEnumerator huochejiangli() {
        yield return new WaitForSeconds(GameObject.Find("huoche").animation["huoche"].length);
        MyGlos.HuoCheInt = 0;
    }

    /// <summary>
    /// Runs the first XiaoNiao step. It swaps the triangle models, plays the step clip and advances
    /// the counter to 2, which enables the 09_xiangao02 branch.
    /// </summary>
    IEnumerator xiaoniao01() {
        MyGlos.XiaoNiao = 1;
        yield return new WaitForSeconds(2);
        AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        BKAudio.clip = (AudioClip)Resources.Load("20151219/小鸟/sanjiaoxing");
        BKAudio.Play();
        SanJiaoModel[0].SetActive(false);
        SanJiaoModel[1].SetActive(true);
        // Subtracts the 2 seconds already waited, so the loop starts when XiaoNiaoMoRen01 ends; a
        // 6 s clip gives 2 + 4 s.
        yield return new WaitForSeconds(GameObject.Find("XiaoNiao").animation["XiaoNiaoMoRen01"].length - 2);
        GameObject.Find("XiaoNiao").animation.Play("XiaoNiaoXunHuan01");
        MyGlos.XiaoNiao = 2;
    }
    IEnumerator xiaoniao02() {
        MyGlos.XiaoNiao = 2;
        yield return new WaitForSeconds(2);
        AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        BKAudio.clip = (AudioClip)Resources.Load("20151219/小鸟/zhengfangying");
        BKAudio.Play();
        CubeModel[0].SetActive(false);
        CubeModel[1].SetActive(true);
        yield return new WaitForSeconds(GameObject.Find("XiaoNiao").animation["XiaoNiaoMoRen02"].length - 2);
        GameObject.Find("XiaoNiao").animation.Play("XiaoNiaoXunHuan02");
        MyGlos.XiaoNiao = 3;
    }
    /// <summary>
    /// Final XiaoNiao step. It shows the sphere, plays the Leave move, hides all three shown
    /// models, then sends both birds off.
    /// </summary>
    IEnumerator xiaoniao03() {
        // Jumps straight to 4 rather than 3, so later clicks on 09_xiangao01 no longer match any
        // branch; within this class only Start sets the counter back to 0.
        MyGlos.XiaoNiao = 4;
        yield return new WaitForSeconds(2);
        SphereModel[0].SetActive(false);
        SphereModel[1].SetActive(true);
        AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        BKAudio.clip = (AudioClip)Resources.Load("20151219/小鸟/yuanxing");
        BKAudio.Play();
        yield return new WaitForSeconds(2);
        GameObject.Find("09_Shape Move").animation.Play("Leave");
        yield return new WaitForSeconds(GameObject.Find("09_Shape Move").animation["Leave"].length);
        SanJiaoModel[1].SetActive(false);
        CubeModel[1].SetActive(false);
        SphereModel[1].SetActive(false);
        yield return new WaitForSeconds(GameObject.Find("XiaoNiao").animation["XiaoNiaoMoRen03"].length);
        GameObject.Find("XiaoNiao").animation.Play("XiaoNiaoLeave");
        GameObject.Find("DaNiao").animation.Play("DaNiaoLeave");
        // One-time progress flag: it is written and saved only while still 0.
        if (PlayerPrefs.GetInt("006") == 0) {
            PlayerPrefs.SetInt("006", 1);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Waits out MoRen01, then sets feijiInt to 2 and loops MoRen02 with its audio object. The
    /// click branch acts only at 0, so the plane sequence runs once.
    /// </summary>
    IEnumerator FeijiAnimation() {
        yield return new WaitForSeconds(GameObject.Find("fei ji").animation["MoRen01"].length);
        MyGlos.feijiInt = 2;
        GameObject.Find("fei ji").animation.Play("MoRen02");
        PlayerPrefs.SetInt("011", 1);
        PlayerPrefs.Save();
        feijiAudioXunhuan.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        // The raycast must hit a collider and the button must go down on the same frame; the
        // nearest hit's transform name picks the branch.
        if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
        {


            if (hit.transform.name == "Box01")
            {
                Debug.LogError(base.name);
                // Pauses by saving the state time and stopping; a second click writes that time
                // back onto the state before playing again.
                if (huoche.animation.isPlaying)
                {
                    HuoChebjAudio.SetActive(true);
                    pausetime = GameObject.Find("huoche").animation["huoche"].time;
                    GameObject.Find("huoche").animation.Stop();
                }
				else if (!huoche.animation.isPlaying)
                {
                    GameObject.Find("huoche").animation["huoche"].time = pausetime;
                    GameObject.Find("huoche").animation.Play("huoche");
                    Debug.LogError("4444444444");
                }
            }

            else if (hit.transform.name == "08_Woodpecker01")
            {
                ZhuoMuNiao.animation.Play("01");
                // Each click plays the same clip and advances ZhuoMuNiao 0→1→2→3→0. Four clicks
                // from 0 end on CaiZhi[0] and set flag "008".
                if (MyGlos.ZhuoMuNiao == 0)
                {
                    AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
                    BKAudio.clip = (AudioClip)Resources.Load("配音/乐器/啄木");
                    BKAudio.Play();
                    Debug.LogError(MyGlos.ZhuoMuNiao);
                    Tree.renderer.material = CaiZhi[1];
                    MyGlos.ZhuoMuNiao = 1;
                }
				else if (MyGlos.ZhuoMuNiao == 1){

					AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
					BKAudio.clip = (AudioClip)Resources.Load("配音/乐器/啄木");
					BKAudio.Play();
					Tree.renderer.material = CaiZhi[2];
                    MyGlos.ZhuoMuNiao = 2;
                }
				else if (MyGlos.ZhuoMuNiao == 2){
						
					AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
					BKAudio.clip = (AudioClip)Resources.Load("配音/乐器/啄木");
					BKAudio.Play();
					Tree.renderer.material = CaiZhi[3];
                    MyGlos.ZhuoMuNiao = 3;
                }
				else if (MyGlos.ZhuoMuNiao == 3){
						
					AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
					BKAudio.clip = (AudioClip)Resources.Load("配音/乐器/啄木");
					BKAudio.Play();
					Tree.renderer.material = CaiZhi[0];
                    MyGlos.ZhuoMuNiao = 0;
                    PlayerPrefs.SetInt("008", 1);
                    PlayerPrefs.Save();
                }
            }
            else if (hit.transform.name == "09_xiangao03" && MyGlos.XiaoNiao == 1)
            {
				
                Debug.LogError("00000000000000000");
                GameObject.Find("XiaoNiao").animation.Play("XiaoNiaoMoRen01");
                GameObject.Find("DaNiao").animation.Play("DaNiaoXuanHuan");
                StartCoroutine(xiaoniao01());
            }
            else if (hit.transform.name == "09_xiangao02" && MyGlos.XiaoNiao == 2)
            {
					
                GameObject.Find("XiaoNiao").animation.Play("XiaoNiaoMoRen02");
                StartCoroutine(xiaoniao02());
            }
            else if (hit.transform.name == "09_xiangao01" && MyGlos.XiaoNiao == 3)
            {
					
                Debug.LogError("33333333333");
                GameObject.Find("XiaoNiao").animation.Play("XiaoNiaoMoRen03");
                StartCoroutine(xiaoniao03());
            }
            else if (hit.transform.name == "fei ji")
            {
                // The check on 0 plus the immediate set to 1 ignores clicks while the plane
                // animates and after it finishes.
                if (MyGlos.feijiInt == 0)
                {
                    MyGlos.feijiInt = 1;
                    AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
                    BKAudio.clip = (AudioClip)Resources.Load("20151219/飞机/01");
                    BKAudio.Play();
                    GameObject.Find("fei ji").animation.Play("MoRen01");
                    StartCoroutine(FeijiAnimation());
                }

            }
            else if (hit.transform.name == "SanJiaoJia" && MyGlos.yueqi01 == 0 && MyGlos.yueqi02 == 0 && MyGlos.yueqi03 == 0 && MyGlos.yueqi04 == 0 && MyGlos.yueqi05 == 0 && MyGlos.yueqi06 == 0)
            {
                AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
                BKAudio.clip = (AudioClip)Resources.Load("配音/乐器/角铁");
                BKAudio.Play();
                MyGlos.yueqi01 = 1;
                Debug.LogError("yuEqi++++++++");
                sanjiaotie.animation.Play("YueQi01");
                StartCoroutine(yueqi01());
            }
			else if (hit.transform.name == "Hao" && MyGlos.yueqi01 == 0 && MyGlos.yueqi02 == 0 && MyGlos.yueqi03 == 0 && MyGlos.yueqi04 == 0 && MyGlos.yueqi05 == 0 && MyGlos.yueqi06 == 0){
					AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
					BKAudio.clip = (AudioClip)Resources.Load("配音/乐器/喇叭");
					BKAudio.Play();
					Debug.LogError("yuEqi++++++++");
                    MyGlos.yueqi02 = 1;
                    hao.animation.Play("YueQi01");
                    StartCoroutine(yueqi02());
            }
			else if (hit.transform.name == "JiTa" && MyGlos.yueqi01 == 0 && MyGlos.yueqi02 == 0 && MyGlos.yueqi03 == 0 && MyGlos.yueqi04 == 0 && MyGlos.yueqi05 == 0 && MyGlos.yueqi06 == 0){
                    MyGlos.yueqi03 = 1;
					AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
					BKAudio.clip = (AudioClip)Resources.Load("配音/乐器/吉他");
					BKAudio.Play();
					Debug.LogError("yuEqi++++++++");
                    jita.animation.Play("YueQi01");
                    StartCoroutine(yueqi03());
            }
			else if (hit.transform.name == "Gu" && MyGlos.yueqi01 == 0 && MyGlos.yueqi02 == 0 && MyGlos.yueqi03 == 0 && MyGlos.yueqi04 == 0 && MyGlos.yueqi05 == 0 && MyGlos.yueqi06 == 0){
                    MyGlos.yueqi04 = 1;
					AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
					BKAudio.clip = (AudioClip)Resources.Load("配音/乐器/鼓");
					BKAudio.Play();
					Debug.LogError("yuEqi++++++++");
                    gu.animation.Play("YueQi01");
                    StartCoroutine(yueqi04());
            }
			else if (hit.transform.name == "GangQin" && MyGlos.yueqi01 == 0 && MyGlos.yueqi02 == 0 && MyGlos.yueqi03 == 0 && MyGlos.yueqi04 == 0 && MyGlos.yueqi05 == 0 && MyGlos.yueqi06 == 0){
                    MyGlos.yueqi05 = 1;
					AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
					BKAudio.clip = (AudioClip)Resources.Load("配音/乐器/钢琴");
					BKAudio.Play();
					Debug.LogError("yuEqi++++++++");
                    gangqin.animation.Play("YueQi01");
                    StartCoroutine(yueqi05());
            }
            else if (hit.transform.name == "YueFu" && MyGlos.yueqi01 == 0 && MyGlos.yueqi02 == 0 && MyGlos.yueqi03 == 0 && MyGlos.yueqi04 == 0 && MyGlos.yueqi05 == 0 && MyGlos.yueqi06 == 0)
            {
                MyGlos.yueqi06 = 1;
				MyGlos.yueqi05 = 1;
				MyGlos.yueqi04 = 1;
				MyGlos.yueqi03 = 1;
				MyGlos.yueqi02 = 1;
                MyGlos.yueqi01 = 1;
                AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
                BKAudio.clip = (AudioClip)Resources.Load("配音/乐器/合奏");
                BKAudio.Play();
                niao.animation.Play("YueQi02");
                gangqin.animation.Play("YueQi02");
                gu.animation.Play("YueQi02");
                hao.animation.Play("YueQi02");
                sanjiaotie.animation.Play("YueQi02");
                jita.animation.Play("YueQi02");
                StartCoroutine(yueqi06());
            }
			else if (hit.transform.name == "bu ying cao" && MyGlos.CangyingInt == 0 && !GameObject.Find("cang ying").animation.IsPlaying("Moren"))
			{
				MyGlos.CangyingInt = 1;
				AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
				BKAudio.clip = (AudioClip)Resources.Load("20151219/捕蝇草/02");
				BKAudio.Play();
				GameObject.Find("bu ying cao").animation.CrossFade("zhuo02");

				GameObject.Find("cang ying").animation.CrossFade("Moren01");
				BuyingcaoAudio01.SetActive(false);
				StartCoroutine(BuyingcaoAnmation());
			}
			else if (hit.transform.name == "xiaoxiong" && MyGlos.xiaoxiongInt == 0){
				
					AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
					BKAudio.clip = (AudioClip)Resources.Load("C");
					BKAudio.Play();
					MyGlos.xiaoxiongInt = 1;
					xiaoxiong.animation.CrossFade("XiaoXiong02");
					StartCoroutine(xiaoxiongSence01());

			}
			else if (hit.transform.name == "mifeng" && MyGlos.mifengInt == 0){
					MyGlos.mifengInt = 1;
					MiFengAudio.SetActive (false);
					AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
					BKAudio.clip = (AudioClip)Resources.Load("20151219/蜜蜂/02");
					BKAudio.Play();
					mifeng.animation.CrossFade("Mifeng02");
					StartCoroutine(MifengSence());
			}
			else if (hit.transform.name == "ShaDingYu" && MyGlos.shadingyuInt == 0){
					MyGlos.shadingyuInt = 1;
					AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
					BKAudio.clip = (AudioClip)Resources.Load("20151219/沙丁鱼/02");
					BKAudio.Play();
					shadingyu.animation.CrossFade("ShaDingYu02");
					shadingyuaudio01.SetActive(false);
					StartCoroutine(ShaDingYuSence());

			}
            else if (hit.transform.name == "pangxie" && MyGlos.pangxieInt == 0)
            {
				pangxieAudio.SetActive(false);
				AudioSource BKAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
                BKAudio.clip = (AudioClip)Resources.Load("20151219/乌龟/02");
                BKAudio.Play();
                pangxie.animation.CrossFade("PangXie02");
				MyGlos.pangxieInt = 1;
                StartCoroutine(PangXieSence());
            }
        }
    }

    IEnumerator PangXieSence()
    {
        // Waits out PangXie02, then reopens the branch, restores the loop audio and idle clip, and
        // sets flag "003" once.
        yield return new WaitForSeconds(pangxie.animation["PangXie02"].length);
		MyGlos.pangxieInt = 0;
		pangxieAudio.SetActive (true);
        pangxie.animation.CrossFade("PangXie01");

        if (PlayerPrefs.GetInt("003") == 0)
        {
            PlayerPrefs.SetInt("003", 1);
            PlayerPrefs.Save();
        }
    }

    IEnumerator MifengSence()
    {
        // The first three waits total 4.97 s, and the last waits the clip length minus 5. The
        // reset therefore lands about 0.03 s before Mifeng02 ends; a 10 s clip gives 4.97 + 5 s.
        yield return new WaitForSeconds(1.47f);
        MFTong.renderer.material = mifengMaterials[1];
        yield return new WaitForSeconds(2);
        MFTong.renderer.material = mifengMaterials[2];
        yield return new WaitForSeconds(1.5f);
        MFTong.renderer.material = mifengMaterials[3];
        yield return new WaitForSeconds(mifeng.animation["Mifeng02"].length - 5);
        MiFengAudio.SetActive(true);
        mifeng.animation.CrossFade("Mifeng01");
        MyGlos.mifengInt = 0;
        MFTong.renderer.material = mifengMaterials [0];
        if (PlayerPrefs.GetInt("015") == 0)
        {
            PlayerPrefs.SetInt("015", 1);
            PlayerPrefs.Save();
        }
    }
    IEnumerator ShaDingYuSence()
    {
        // Waits out ShaDingYu02, then restores the idle clip and its audio object, reopens the
        // branch and sets flag "004" once.
        yield return new WaitForSeconds(shadingyu.animation["ShaDingYu02"].length);
        shadingyu.animation.CrossFade("ShaDingYu01");
		shadingyuaudio01.SetActive (true);
        MyGlos.shadingyuInt = 0;

        if (PlayerPrefs.GetInt("004") == 0)
        {
            PlayerPrefs.SetInt("004", 1);
            PlayerPrefs.Save();
        }
    }
    IEnumerator xiaoxiongSence01(){
        // Leaves xiaoxiongInt at 2 rather than 0, so the bear branch stays closed; flag "010" is
        // set once.
        yield return new WaitForSeconds(GameObject.Find("xiaoxiong").animation["XiaoXiong02"].length);
		MyGlos.xiaoxiongInt = 2;
        if (PlayerPrefs.GetInt("010") == 0)
        {
            PlayerPrefs.SetInt("010", 1);
            PlayerPrefs.Save();

        }
    }
    IEnumerator yueqi01()
    {
        // Each single-instrument coroutine waits out its object's YueQi01 clip, returns it to
        // YueQi00 and clears its own marker.
        yield return new WaitForSeconds(sanjiaotie.animation["YueQi01"].length);
        MyGlos.yueqi01 = 0;
        sanjiaotie.animation.Play("YueQi00");
    }

    IEnumerator yueqi02()
    {
        yield return new WaitForSeconds(hao.animation["YueQi01"].length);
        hao.animation.CrossFade("YueQi00");
        hao.animation.clip = null;
        MyGlos.yueqi02 = 0;
    }
    IEnumerator yueqi03()
    {
        yield return new WaitForSeconds(jita.animation["YueQi01"].length);
        jita.animation.CrossFade("YueQi00");
        MyGlos.yueqi03 = 0;
    }
    IEnumerator yueqi04()
    {
        yield return new WaitForSeconds(gu.animation["YueQi01"].length);
        gu.animation.CrossFade("YueQi00");
        MyGlos.yueqi04 = 0;
    }
    IEnumerator yueqi05()
    {
        yield return new WaitForSeconds(gangqin.animation["YueQi01"].length);
        gangqin.animation.CrossFade("YueQi00");
        MyGlos.yueqi05 = 0;
    }
    IEnumerator yueqi06()
    {
        // Times the ensemble by niao's YueQi02 clip alone, then clears all six markers, returns
        // every instrument to YueQi00 and sets flag "002" once.
        yield return new WaitForSeconds(niao.animation["YueQi02"].length);

        MyGlos.yueqi06 = 0;
		MyGlos.yueqi05 = 0;
		MyGlos.yueqi04 = 0;
		MyGlos.yueqi03 = 0;
		MyGlos.yueqi02 = 0;
		MyGlos.yueqi01 = 0;
        niao.animation.Play("YueQi00");
        gangqin.animation.Play("YueQi00");
        gu.animation.Play("YueQi00");
        hao.animation.Play("YueQi00");
        sanjiaotie.animation.Play("YueQi00");
        jita.animation.Play("YueQi00");

        if (PlayerPrefs.GetInt("002") == 0)
        {
            PlayerPrefs.SetInt("002", 1);
            PlayerPrefs.Save();
        }

    }
    IEnumerator BuyingcaoAnmation()
    {
        // This part runs inside StartCoroutine, in the same frame as the zhuo02 CrossFade in
        // Update.
        if (!GameObject.Find("bu ying cao").animation.isPlaying)
        {
            GameObject.Find("bu ying cao").animation.CrossFade("MoRen");
        }
		
        // Waits out zhuo02 plus one second, then restores both idle clips and the audio object and
        // reopens the branch.
        yield return new WaitForSeconds(GameObject.Find("bu ying cao").animation["zhuo02"].length);
		yield return new WaitForSeconds(1);
        GameObject.Find("bu ying cao").animation.CrossFade("zhuo01");
		GameObject.Find("cang ying").animation.CrossFade("Moren");
		BuyingcaoAudio01.SetActive(true);
		MyGlos.CangyingInt = 0;
        Debug.LogError("sysysyssyysysysyysys-----");
		if (PlayerPrefs.GetInt ("005") == 0) {
			PlayerPrefs.SetInt ("005", 1);
			PlayerPrefs.Save ();
		}
    }
}
