/*
 * Each frame, finds the first active moxing entry, in index order, whose extra MyGlos condition
 * holds. It sets flag and switches on that entry's sound or scenery; several entries also record a
 * PlayerPrefs key the first time they are seen. A separate check then runs every frame on the
 * "cang ying" animation. While that animation is not playing Moren and MyGlos.CangyingInt is 0, it
 * starts the looping clips; otherwise it clears flag and turns off every AudioBack object, so flag
 * can be reset right after the chain sets it.
 */
using UnityEngine;

public class SenceAudio : MonoBehaviour {
	
	/// <summary>
	/// Entries 0 to 14 are checked in turn. An index past the end throws, so 15 entries are needed
	/// whenever the earlier ones are all inactive.
	/// </summary>
	public GameObject[] moxing;
	public bool flag = false;
	public GameObject[] AudioBack;
	// No. 04
	public GameObject Tree;  
	public Material[] CaiZhi;
	// No. 01
	public GameObject ZhangYubjAudio;
	// No. 06
	public GameObject HuoChebjAudio;
	// No. 08
	public GameObject ZhuoMuNiaojAudio;
	// No. 06
	public GameObject[] SanJiaoModel;
	public GameObject[] CubeModel;
	public GameObject[] SphereModel;
	public GameObject  DaNiao;
	//---  Honeybee
	public Material[] mifengMateria;
	public GameObject mifeng;
	public GameObject feijiAudioxunhuan;
	public GameObject DiQiuAudio;
	public GameObject YouleChangAudio;
	public GameObject MiFengAudio;
	public GameObject YuzhouAudio;
	public GameObject XiaoNiaoXunHuan06;

	public GameObject ShaDingyuAudio;
	// No. 12 
	public GameObject Senlin;

	public GameObject pangxieAudio;
	public GameObject BuyingcaoAudio;

	void Start () {
	}
	
	void Update () {

		if (moxing[0].activeSelf) {
			
			flag = true;
			// No. 14
			ZhangYubjAudio.SetActive(true);
			
			// The key is written and saved only on the first sighting; later frames just read it.
			// Keys 007, 009, 012 and 014 follow the same pattern.
			if(PlayerPrefs.GetInt("001")==0){
				PlayerPrefs.SetInt("001",1);
				PlayerPrefs.Save();
			}

			Debug.LogError("111111");

		} else if (moxing[1].activeSelf) {
			
			flag = true;

			Debug.LogError("111111");

		}else if (moxing[2].activeSelf && MyGlos.pangxieInt == 0) {

			pangxieAudio.SetActive(true);
			
			flag = true;

		}else if (moxing[3].activeSelf && MyGlos.shadingyuInt == 0) {

			ShaDingyuAudio.SetActive(true);

			Debug.LogError("111111");

			flag = true;

		}else if(moxing[4].activeSelf && MyGlos.CangyingInt == 0){

			Debug.LogError("111111");

			flag =true;

			BuyingcaoAudio.SetActive(true);

		}else if (moxing[5].activeSelf && MyGlos.XiaoNiao == 0) {

			Debug.LogError("111111");

			flag = true;

			XiaoNiaoXunHuan06.SetActive(true);

			// For each shape pair, index 0 is shown and index 1 is hidden.
			SanJiaoModel[0].SetActive(true);
			SanJiaoModel[1].SetActive(false);
			CubeModel[0].SetActive(true);
			CubeModel[1].SetActive(false);
			SphereModel[0].SetActive(true);
			SphereModel[1].SetActive(false);

			GameObject.Find("09_Shape Move").animation.CrossFade("Moren01");

			Debug.LogError("111111888");

			// Once DaNiao is not playing DaNiaoMoRen, the loops start and XiaoNiao becomes 1. That
			// fails this branch's condition on later frames, so the setup does not run again.
			if(GameObject.Find("DaNiao").animation.IsPlaying("DaNiaoMoRen")==false){
				GameObject.Find("DaNiao").animation.CrossFade("DaNiaoXuanHuan");
				GameObject.Find("XiaoNiao").animation.CrossFade("XiaoNiaoXunHuan01");	
				MyGlos.XiaoNiao=1;

				Debug.LogError("1111112222");

			}
			
		} else if (moxing[6].activeSelf) {
			
			Debug.LogError("111111");

			flag = true;
			// No. 15
			HuoChebjAudio.SetActive(true);
			
			if(PlayerPrefs.GetInt("007")==0){
				PlayerPrefs.SetInt("007",1);
				PlayerPrefs.Save();
			} 
			
		} else if (moxing[7].activeSelf && MyGlos.ZhuoMuNiao == 0) {
			
			flag = true;
			// No. 12
			ZhuoMuNiaojAudio.SetActive(true);
			Tree.renderer.material = CaiZhi[0];

			Debug.LogError("111111");
			
		} else if (moxing[8].activeSelf) {
			
			flag = true;
			// No. 07
			YouleChangAudio.SetActive(true);
			
			if(PlayerPrefs.GetInt("009")==0){
				PlayerPrefs.SetInt("009",1);
				PlayerPrefs.Save();
			}
			
		} else if (moxing[9].activeSelf && MyGlos.xiaoxiongInt == 0 
		           && MyGlos.TaiDengInt == 0 && MyGlos.NaoZhongInt == 0) {
			
			flag = true;
			
		} else if (moxing[10].activeSelf && MyGlos.feijiInt == 0) {
			GameObject.Find("fei ji").animation.CrossFade("MoRen03");
			
			flag = true;
			feijiAudioxunhuan.SetActive(false);

		} else if (moxing[11].activeSelf) {
			
			flag = true;
			// No. 09
			Senlin.SetActive(true);
			
			if(PlayerPrefs.GetInt("012")==0){
				PlayerPrefs.SetInt("012",1);
				PlayerPrefs.Save();
			}
			
		} else if (moxing[12].activeSelf) {
			
			flag = true;
			// No. 13
			DiQiuAudio.SetActive(true);
			// Unlike the other keys, this one is written and saved on every frame while the entry
			// is active.
			PlayerPrefs.SetInt("013",1);
			PlayerPrefs.Save();
			
		} else if (moxing[13].activeSelf) {
			
			flag = true;
			// No. 16
			YuzhouAudio.SetActive(true);
			
			if(PlayerPrefs.GetInt("014")==0){
				PlayerPrefs.SetInt("014",1);
				PlayerPrefs.Save();
			}
			
		} else if (moxing[14].activeSelf && MyGlos.mifengInt == 0) {

			flag=true;
			MiFengAudio.SetActive(true); 
			mifeng.renderer.material = mifengMateria[0];

		}

		// Bu Ying Cao
		if (GameObject.Find("cang ying").animation.IsPlaying("Moren")==false && MyGlos.CangyingInt==0) {
			GameObject.Find("cang ying").animation.CrossFade("MorenXunHuan");
			GameObject.Find("bu ying cao").animation.CrossFade("MoRen");
			BuyingcaoAudio.SetActive(false);
		}else{
			flag=false;
			for (int i=0;i<AudioBack.Length;i++)
			{
				AudioBack[i].SetActive(false);
			}
		}

	}

}
