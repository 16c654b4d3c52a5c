/*
 * Handles an activation screen where one OnClick serves several buttons, choosing its action by
 * the clicked object's name: submit a code, close, show the trial menu, or go back. Submitting
 * first checks reachability. New then sends the device identifier and the escaped input to a
 * server and matches the reply text. A success sets the "sensitize" pref and MyGlos.jihuo to 1.
 * Each outcome shows one JihuoInt panel and starts MyNetClose, which hides every panel two seconds
 * later and loads the loading scene once the device is activated.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MyJH : MonoBehaviour {

    public InputField MyInput;



    /// <summary>
    /// Message panels are indexed by outcome: 0 to 4 for success with 4 down to 0 activations left,
    /// 5 for a wrong code, and 6 for no network, so the array needs at least seven entries.
    /// </summary>
    public GameObject[] JihuoInt;

    WWW www;

	public void OnClick()  //激活按钮
    {

        if (name == "JiHuo")
        {


            Debug.LogError("Activation code submitted");

                 if(Application.internetReachability==NetworkReachability.NotReachable)
                 {
                     JihuoInt[6].SetActive(true);
                     StartCoroutine(MyNetClose());
                 }else
                 {
                     StartCoroutine(New());
                 }


        }
        else if (name == "JiHuoClose")
        {
             // A stored "sensitize" of 1 marks the device as activated, so closing goes to the
             // main scene instead of the verification scene.
             if (PlayerPrefs.GetInt("sensitize") == 1)
            {
              Application.LoadLevel("sence03");
            }
             else
             {

                 Application.LoadLevel("MyYanZheng");
             }
        }
        else if(name=="ShiWan")
        {


            // The trial button swaps every activation menu object out for the trial menu objects.
            for (int i = 0; i < JiHuoMenu.Length; i++)
            {

                JiHuoMenu[i].SetActive(false);

            }


            for (int i = 0; i < ShiWanMenu.Length; i++)
            {
                ShiWanMenu[i].SetActive(true);

            }

        }
        else if (name == "Back")
        {
            Application.LoadLevel("sence01");
        }
        }

	// Use this for initialization
	void Start () {
        Debug.LogError(SystemInfo.deviceUniqueIdentifier.ToString());
        Debug.LogError(SystemInfo.deviceName.ToString());
	}

    public GameObject[] ShiWanMenu;

    public GameObject[] JiHuoMenu;


    IEnumerator MyNetClose()
    {

        yield return new WaitForSeconds(2);
      for(int i=0;i<JihuoInt.Length;i++)
      {
          JihuoInt[i].SetActive(false);
      }

      PlayerPrefs.Save();


      if (PlayerPrefs.GetInt("sensitize") == 1)
      {
          Application.LoadLevel("loading");
      }
    }



    //激活接口
    IEnumerator New()
    {
        // EscapeURL keeps spaces or symbols in the typed code from breaking the query string.
        string url = "http://www.vendor-site.example/yanzheng/index.php?MachineMarke=" + SystemInfo.deviceUniqueIdentifier.ToString() + "&CaptchaCode=" + WWW.EscapeURL(MyInput.text.ToString());


        www = new WWW(url);

        yield return www;

        Debug.LogError(www.text.ToString());


        // Replies are matched by substring, so text that matches none of these branches shows no
        // panel and starts no coroutine.
        if (www.text.Contains("你输入的激活码不正确，请确认后输入"))
        {



            Debug.LogError("你输入的激活码不正确，请确认后输入");
            JihuoInt[5].SetActive(true);
            PlayerPrefs.SetInt("sensitize",0);

            StartCoroutine(MyNetClose());

        }


       else  if (www.text.Contains("验证成功！此设备的验证码激活成功，还剩余的激活次数为：4次"))
        {

            JihuoInt[0].SetActive(true);
            PlayerPrefs.SetInt("sensitize",1);
            MyGlos.jihuo = 1;
            StartCoroutine(MyNetClose());
        }
       else if (www.text.Contains("验证成功！此设备的验证码激活成功，还剩余的激活次数为：3次"))
       {

           JihuoInt[1].SetActive(true);
           PlayerPrefs.SetInt("sensitize",1); MyGlos.jihuo = 1;
           StartCoroutine(MyNetClose());
       }
       else if (www.text.Contains("验证成功！此设备的验证码激活成功，还剩余的激活次数为：2次"))
       {

           JihuoInt[2].SetActive(true);
           PlayerPrefs.SetInt("sensitize",1);
           MyGlos.jihuo = 1;
           StartCoroutine(MyNetClose());
       }
       else if (www.text.Contains("验证成功！此设备的验证码激活成功，还剩余的激活次数为：1次"))
       {

           JihuoInt[3].SetActive(true);
           PlayerPrefs.SetInt("sensitize",1);
           MyGlos.jihuo = 1;
           StartCoroutine(MyNetClose());
       }
       else if (www.text.Contains("验证成功！此设备的验证码激活成功，还剩余的激活次数为：0次"))
       {

           JihuoInt[4].SetActive(true);
           PlayerPrefs.SetInt("sensitize",1);   MyGlos.jihuo = 1;
           StartCoroutine(MyNetClose());
       }

     

    }
}
