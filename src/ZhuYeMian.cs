/*
 * Drives the models, background audio and UI of an AR scene from which of its moxing models are
 * active. Each frame, Update finds the first active model among the first fifteen, starts that
 * model's audio or animation and records the first sighting in PlayerPrefs. It then shows or hides
 * the UI according to the static zhuangtai. Jihuo and Xiaoshi take a 1-based number and activate
 * or deactivate one model with all its descendants. Rest clears the MyGlos flags, the background
 * audio and the model transforms. These three take a single int, the form SendMessage can call.
 */
using UnityEngine;

public class ZhuYeMian : MonoBehaviour {
	public GameObject[] moxing;
	public static bool zhuangtai=false;//是否进入游戏后的UI状态
	public GameObject UIP;
	bool save=false;
	 
	public GameObject cam;
	public GameObject UI;
	public bool flag = false;
	
	public GameObject[] AudioBack;
	public GameObject Tree;
	public Material[] CaiZhi;

	public GameObject ZhangYubjAudio;
	public GameObject HuoChebjAudio;
	public GameObject ZhuoMuNiaojAudio;
	public GameObject[] SanJiaoModel;
	public GameObject[] CubeModel;
	public GameObject[] SphereModel;
	public GameObject DaNiao;
	public  Material[] mifengMateria;
	public GameObject mifeng;
	public GameObject feijiAudioxunhuan;
	public GameObject DiQiuAudio;
	public GameObject YouleChangAudio;
	public GameObject MiFengAudio;
	public GameObject YuzhouAudio;
	public GameObject XiaoNiaoXunHuan06;
	public GameObject ShaDingyuAudio;
	public GameObject Senlin;
	public GameObject pangxieAudio;
	public GameObject BuyingcaoAudio;
	public GameObject ban;
	/// <summary>
	/// Hides only UI; UIP keeps whatever state ShiBieDao left it in.
	/// </summary>
	void MeiShiBie(){
		UI.SetActive(false);

 
	}
  public void ShiBieDao()
	{
		UI.SetActive(true);
		UIP.SetActive(true);
	}

	
	/// <summary>
	/// moxing must hold at least 15 entries, because the loop indexes 0 to 14 directly.
	/// </summary>
	void Update () {
		bool xuanzhong=false;
		//检测是否有模型被激活
		for(int i=0;i<15;i++){
			// The break below ends the loop at the first active model, so every earlier entry is
			// inactive and the chain effectively starts at model i. A branch whose MyGlos
			// condition fails falls through to later active models.
			if(moxing[i].activeSelf==true){
				xuanzhong=true;
				if (moxing[0].activeSelf == true) {
					ZhangYubjAudio.SetActive(true);
					// Key "001" is set to 1 and saved once; later frames read 1 and skip the
					// write.
					if(PlayerPrefs.GetInt("001")==0){
						PlayerPrefs.SetInt("001",1);
						PlayerPrefs.Save ();
					}
				} else if (moxing[1].activeSelf == true) {
					xuanzhong=true;
				} else if (moxing[2].activeSelf == true && MyGlos.pangxieInt == 0) {
					pangxieAudio.SetActive(true);
				} else if (moxing[3].activeSelf == true && MyGlos.shadingyuInt == 0) {
					ShaDingyuAudio.SetActive(true);
				} else if (moxing[4].activeSelf == true && MyGlos.CangyingInt == 0) {
					BuyingcaoAudio.SetActive(true);
				} else if (moxing[5].activeSelf == true && MyGlos.XiaoNiao == 0) {
					XiaoNiaoXunHuan06.SetActive(true);
					SanJiaoModel[0].SetActive(true);
					SanJiaoModel[1].SetActive(false);
					CubeModel[0].SetActive(true);
					CubeModel[1].SetActive(false);
					SphereModel[0].SetActive(true);
					SphereModel[1].SetActive(false);
					// MyGlos.XiaoNiao becomes 1 only once DaNiaoMoRen is not playing; until then
					// this branch repeats every frame.
					GameObject.Find ("09_Shape Move").animation.CrossFade ("Moren01");
					if (!GameObject.Find ("DaNiao").animation.IsPlaying ("DaNiaoMoRen")) {
						GameObject.Find ("DaNiao").animation.CrossFade ("DaNiaoXuanHuan");
						GameObject.Find ("XiaoNiao").animation.CrossFade ("XiaoNiaoXunHuan01");
						MyGlos.XiaoNiao = 1;
					}
				} else if (moxing[6].activeSelf == true) {
					HuoChebjAudio.SetActive(true);
					if(PlayerPrefs.GetInt("007")==0){
						PlayerPrefs.SetInt("007",1);
						PlayerPrefs.Save ();
					}
				} else if (moxing[7].activeSelf == true && MyGlos.ZhuoMuNiao == 0) {
					ZhuoMuNiaojAudio.SetActive(true);
					// Nothing here changes MyGlos.ZhuoMuNiao, so the material is reassigned every
					// frame while model 7 is active.
					Tree.renderer.material=CaiZhi[0];
				} else if (moxing[8].activeSelf == true) {
					YouleChangAudio.SetActive(true);
					if(PlayerPrefs.GetInt("009")==0){
						PlayerPrefs.SetInt("009",1);
						PlayerPrefs.Save ();
					}
				} else if (moxing[9].activeSelf == true && MyGlos.xiaoxiongInt == 0 && MyGlos.TaiDengInt == 0 && MyGlos.NaoZhongInt == 0) {
					 
				} else if (moxing[10].activeSelf == true && MyGlos.feijiInt == 0) {
					GameObject.Find ("fei ji").animation.CrossFade ("MoRen03");
					feijiAudioxunhuan.SetActive(false);
				} else if (moxing[11].activeSelf == true) {
					Senlin.SetActive(true);
					if(PlayerPrefs.GetInt("012")==0)//记录已经识别过该模型
						{
						PlayerPrefs.SetInt("012",1);
						PlayerPrefs.Save();
					}
				} else if (moxing[12].activeSelf == true) {
					DiQiuAudio.SetActive(true);
					// Unlike the other keys, "013" is written and saved every frame while model 12
					// stays active.
					PlayerPrefs.SetInt("013",1);
					PlayerPrefs.Save ();
					
				} else if (moxing[13].activeSelf == true) {
					YuzhouAudio.SetActive(true);
					if(PlayerPrefs.GetInt("014")==0){
						PlayerPrefs.SetInt("014",1);
						PlayerPrefs.Save ();
					}
				} else if (moxing[14].activeSelf == true && MyGlos.mifengInt == 0) {
					MiFengAudio.SetActive(true);
					mifeng.renderer.material=mifengMateria[0];
				}
				
				// Runs for whichever model is active. Once "Moren" has stopped on cang ying and
				// CangyingInt is 0, it switches both objects to their loop clips and turns
				// BuyingcaoAudio off.
				if (!GameObject.Find ("cang ying").animation.IsPlaying ("Moren")&&MyGlos.CangyingInt==0
				) {
						GameObject.Find ("cang ying").animation.CrossFade ("MorenXunHuan");
						GameObject.Find ("bu ying cao").animation.CrossFade ("MoRen");
						BuyingcaoAudio.SetActive(false);
						
				}
				
				break;
				
			}
		}


		// With no active model, the UI is hidden whatever zhuangtai holds.
		if(xuanzhong)
		{

			//游戏的UI界面如果显示，UI上有隐藏按钮，不显示则显示的按钮
			//游戏的UI界面如果不显示，出现显示按钮，不在出现隐藏按钮
			if(zhuangtai==true)
			{
				ShiBieDao ();
			}else
			{
				MeiShiBie ();

			}
		}else
		{
			MeiShiBie ();

		}
			
	}
	void Jihuo(int i){
		// Jihuo(3) matches j = 3 and activates moxing[2] and every descendant, inactive ones
		// included because of the true argument; values outside 1 to 15 change nothing.
		for (int j = 1; j < 16; j++) {
					if (i == j) {
						Transform[] t = moxing [j - 1].GetComponentsInChildren<Transform> (true);
					
							foreach (Transform tr in t) {
									tr.gameObject.SetActive(true);
							}
			
						}

				}
	}
	//重置全局变量
	void Rest(int restMine){
		// Any value other than 1 does nothing.
		if (restMine == 1) {
						MyGlos.ZhuoMuNiao = 0;
						MyGlos.HuoCheInt = 0;
						MyGlos.XiaoNiao = 0;
						MyGlos.feijiInt = 0;
						MyGlos.yueqi01 = 0;
						MyGlos.yueqi02 = 0;
						MyGlos.yueqi03 = 0;
						MyGlos.yueqi04 = 0;
						MyGlos.yueqi05 = 0;
						MyGlos.yueqi06 = 0;
						MyGlos.xiaoxiongInt = 0;
						MyGlos.NaoZhongInt = 0;
						MyGlos.TaiDengInt = 0;
						MyGlos.CangyingInt = 0;
						MyGlos.mifengInt = 0;
						MyGlos.shadingyuInt = 0;
						MyGlos.pangxieInt = 0;
						//重置音频
						GameObject.Find("Main Camera").GetComponent<AudioSource> ().audio.clip = null;
						// Every AudioBack object is deactivated after the camera clip is cleared.
						for (int i = 0; i < AudioBack.Length; i++) {
								AudioBack [i].SetActive (false);
						}

						//重置模型位置
						for (int i = 0; i < moxing.Length; i++) {
								// Each model returns to unit scale at the world origin, rotated to
								// match ban's current Euler angles.
								moxing [i].transform.localScale = new Vector3 (1, 1, 1);
								moxing [i].transform.position = new Vector3 (0, 0, 0);
								moxing [i].transform.rotation = Quaternion.Euler (ban.transform.eulerAngles.x, ban.transform.eulerAngles.y, ban.transform.eulerAngles.z);
						}
			
			
				}
	}
	 
	void Xiaoshi(int i){
		// Works like Jihuo in reverse: Xiaoshi(5) deactivates moxing[4] and all its descendants;
		// values outside 1 to 15 change nothing.
		for (int j = 1; j < 16; j++) {
			if (i == j) {
				Transform[] t = moxing [j - 1].GetComponentsInChildren<Transform> (true);
				
				foreach (Transform tr in t) {
					tr.gameObject.SetActive(false);
				}
				
			}
			
		}
	}
}
