/*
 * On start, when the network is reachable, checks the stored "Development" version against the
 * update endpoint and asks the server whether this device was already activated. An outdated reply
 * shows the JhBJ upgrade panel and hides the QiTa objects. The No button restores them and sets
 * MyGlos.ShengjiInt so the check is skipped for the rest of the session, while Yes opens a web
 * page. The activation reply is kept in AA and sets "sensitize" to 1 when it reports a prior
 * activation.
 */
using UnityEngine;
using System.Collections;

public class MyNetWork : MonoBehaviour {

    public GameObject NetWorkMenu;

    public GameObject JhBJ;//升级白色背景

    public GameObject[] QiTa;
   WWW www;

   WWW www01;
    public static string AA = null;
    public static int Enter;

	void Start () {
        PlayerPrefs.SetString("Development","nov0002");
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.LogError("网络没进行");


        }else
        {
        if (PlayerPrefs.HasKey("Development"))
        {
           

            // MyGlos.ShengjiInt stays 0 until the user dismisses the upgrade prompt, so until then
            // the upgrade check runs on each Start of this component.
            if (MyGlos.ShengjiInt == 0)
            {
                Debug.LogError("此软件需要更新。。。。需要更新的UI显示");
                StartCoroutine(Upgrade());

          
                Debug.LogError("1111111111");
            }
            else
            {
                JhBJ.SetActive(false);

            }

        }
        else
        {


            PlayerPrefs.SetString("Development","nov0001");
        }


            StartCoroutine(FristSensitize());
        }

    }



    IEnumerator Upgrade()
    {
        string url = "http://www.vendor-site.example/yanzheng/update.php?version=" + PlayerPrefs.GetString("Development");

        www01 = new WWW(url);

        yield return www01;


        Debug.LogError(www01.text);
       if (www01.text.Contains("你不是最新版本，请升级"))
       {



           JhBJ.SetActive(true);
           
           for(int i=0;i<QiTa.Length;i++)
           {
               QiTa[i].SetActive(false);

           }
        }
    }


    void OnGUI()
    {

    }


    IEnumerator FristSensitize()
    {
        // This is the same endpoint MyJH uses to submit a code, called here with an empty code,
        // and only the already-activated reply is acted on.
        string url = "http://www.vendor-site.example/yanzheng/index.php?MachineMarke=" + SystemInfo.deviceUniqueIdentifier.ToString() + "&CaptchaCode=";

        www = new WWW(url);

        yield return www;

        Debug.LogError(www.text);

        AA = www.text;
        if (www.text.Contains("此设备激活过，请不要重复激活"))
        {
            PlayerPrefs.SetInt("sensitize", 1);
            PlayerPrefs.Save();
        }
    }
	public void OnClick ()
    {

        if (name == "NetworkClose" || name == "NetworkBackground")
        {
            NetWorkMenu.SetActive(false);

        }

        if (name == "No")
        {

            JhBJ.SetActive(false);

           

             for(int i=0;i<QiTa.Length;i++)
           {
               QiTa[i].SetActive(true);
               
                 
           }
            MyGlos.ShengjiInt = 1;
        }else
        if (name == "Yes")
        {
            Application.OpenURL("http://www.vendor-site.example");
        }
        


	}


}
