/*
 * Drives the AR photo scene. Start opens ShareSDK, stores the screen size in MyGlos and configures
 * each sharing platform; Update handles quitting, periodic garbage collection and the Back
 * button's visibility. Click serves several buttons and picks its branch by the name of the
 * GameObject it sits on. The Photo branch starts GetCapture, which grabs the screen, shows it in
 * MyZT and writes it to 1.png, and ShareTexture later shares an image by that name.
 * MyGlos.backkongzhi is the shared switch: 2 hides Back while a photo is shown, and 1 restores it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using cn.sharesdk.unity3d;
using UnityEngine.UI;
using Vuforia;
using Image = UnityEngine.UI.Image;

public class one : MonoBehaviour {

    private int reqID;
    public GUISkin demoSkin;
    private ShareSDK ssdk;

    /// <summary>
    /// True only while GetCapture is between reading the screen and handing the texture to MyZT.
    /// </summary>
    public bool Access;
    /// <summary>
    /// PNG bytes of the last capture, written to 1.png at the end of GetCapture.
    /// </summary>
    public byte[] imagebytes;
    public bool save;
    public int counts;
    public GameObject MyZT;
    public static string ceshi;

    public GameObject[] wuti;

    public GameObject[] Sence02Menu;
    public GameObject[] Sence02Photo;
    public GameObject photoLogo;

    // Use this for initialization
    void Start()
    {
        ShareSDK.setCallbackObjectName("Main Camera");
        ShareSDK.open("YOUR_SHARESDK_APP_KEY");

        MyGlos.screenWid = Screen.width;
        MyGlos.screenHei = Screen.height;
        MyGlos.ScreenSca = MyGlos.screenWid / MyGlos.screenHei;

        //QQ空间、平台
        Hashtable qzoneConf = new Hashtable();
        qzoneConf.Add("app_id", "YOUR_QQ_APP_ID");
        qzoneConf.Add("app_key", "YOUR_QQ_APP_KEY");
        ShareSDK.setPlatformConfig(PlatformType.QZone, qzoneConf);

        //微信好友、平台
        Hashtable wechatConf = new Hashtable();
        wechatConf.Add("app_id", "YOUR_WECHAT_APP_ID");
        ShareSDK.setPlatformConfig(PlatformType.WeChat, wechatConf);
        ShareSDK.setPlatformConfig(PlatformType.WeChatMoments, wechatConf);
        ShareSDK.setPlatformConfig(PlatformType.WeChatFavorites, wechatConf);

        //QQ、平台
        Hashtable qzoneConfig = new Hashtable();
        qzoneConfig.Add("app_id", "YOUR_QQ_APP_ID");
        ShareSDK.setPlatformConfig(PlatformType.QQ, qzoneConfig);

        //Facebook、平台
        Hashtable facebookConf = new Hashtable();
        facebookConf.Add("api_key", "YOUR_FACEBOOK_API_KEY");
        facebookConf.Add("app_secret", "YOUR_FACEBOOK_APP_SECRET");
        ShareSDK.setPlatformConfig(PlatformType.Facebook, facebookConf);
    }

    // Update is called once per frame
    public void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
        if (Time.frameCount % 30 == 0)
        {
            System.GC.Collect();
        }
        // 1 shows the Back image and 2 hides it; any other value leaves it as it is. Back is
        // looked up by name every frame, so the scene must contain an object called Back.
        if (MyGlos.backkongzhi == 1)
        {
            GameObject.Find("Back").GetComponent<Image>().enabled = true;
        }
        else if (MyGlos.backkongzhi == 2)
        {
            GameObject.Find("Back").GetComponent<Image>().enabled = false;
        }
    }

    public void Click()
    {
        // Every branch keys on this GameObject's own name, so the same component on different
        // buttons gives different behaviour; an unlisted name does nothing.
        if (name == "Back")
        {
            AudioSource Ad = GameObject.Find("Main Camera").GetComponent<AudioSource>();
            Ad.clip = Resources.Load("Button20") as AudioClip;
            Ad.Play();
            Application.LoadLevelAsync("Sence01");
        }
        else if (name == "Change")
        {
            AudioSource Ad = GameObject.Find("Main Camera").GetComponent<AudioSource>();
            Ad.clip = Resources.Load("Button20") as AudioClip;
            Ad.Play();
            // Both branches stop and deinit the camera, then init the current direction and the
            // opposite one in turn. The last Init decides the result, so a back or default camera
            // switches to front and a front camera to back, and Start below restarts it.
            if (CameraDevice.Instance.GetCameraDirection() == CameraDevice.CameraDirection.CAMERA_BACK || CameraDevice.Instance.GetCameraDirection() == CameraDevice.CameraDirection.CAMERA_DEFAULT)
            {
                CameraDevice.Instance.Stop();
                CameraDevice.Instance.Deinit();
                CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_BACK);
                CameraDevice.Instance.Deinit();
                CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_FRONT);
            }
            else
            {
                CameraDevice.Instance.Stop();
                CameraDevice.Instance.Deinit();
                CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_FRONT);
                CameraDevice.Instance.Deinit();
                CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_BACK);
            }
            CameraDevice.Instance.Start();
        }
        else if (name == "Photo")
        {
            // 2 makes the next Update hide Back. The Change and Photo images are turned off here,
            // before GetCapture waits for the end of the frame and reads the screen.
            MyGlos.backkongzhi = 2;
            AudioSource Ad = GameObject.Find("Main Camera").GetComponent<AudioSource>();
            Ad.clip = Resources.Load("photo") as AudioClip;
            Ad.Play();
            GameObject.Find("Change").GetComponent<Image>().enabled = false;
            GameObject.Find("Photo").GetComponent<Image>().enabled = false;
            photoLogo.SetActive(true);
            StartCoroutine(GetCapture());
        }
        else if (name == "Save")
        {
            AudioSource Ad = GameObject.Find("Main Camera").GetComponent<AudioSource>();
            Ad.clip = Resources.Load("Button20") as AudioClip;
            Ad.Play();
            // The photo panel is hidden before ScreenshotManager.Save starts; myPhotoSeve shows it
            // and the Save image again 0.25 seconds later.
            for (int s = 0; s < Sence02Photo.Length; s++)
            {
                Sence02Photo[s].SetActive(false);
            }
            MyGlos.backkongzhi = 2;
            StartCoroutine(ScreenshotManager.Save("SyteNoAR", "huisheng", true));
            GameObject.Find("Save").GetComponent<Image>().enabled = false;
            StartCoroutine(myPhotoSeve());
        }
        else if (name == "PhotoClose")
        {
            // 1 lets the next Update show Back again; this branch undoes the Photo branch by
            // hiding the photo panel and restoring Change, Photo and the scene menu.
            MyGlos.backkongzhi = 1;
            for (int s = 0; s < Sence02Photo.Length; s++)
            {
                Sence02Photo[s].SetActive(false);
            }
            AudioSource Ad = GameObject.Find("Main Camera").GetComponent<AudioSource>();
            Ad.clip = Resources.Load("Button20") as AudioClip;
            Ad.Play();
            GameObject.Find("Change").GetComponent<Image>().enabled = true;
            GameObject.Find("Photo").GetComponent<Image>().enabled = true;
            for (int s = 0; s < Sence02Menu.Length; s++)
            {
                Sence02Menu[s].SetActive(true);
            }
        }
        else if (name == "ShareTexture")
        {
            AudioSource Ad = GameObject.Find("Main Camera").GetComponent<AudioSource>();
            Ad.clip = Resources.Load("Button20") as AudioClip;
            Ad.Play();
            Hashtable content = new Hashtable();
            content["content"] = "示例工作室";
            // Same file name that GetCapture writes under Application.persistentDataPath; which
            // file is shared depends on MyGlos.picPath.
            content["image"] = MyGlos.picPath + "/1.png";
            content["title"] = "绘声绘色";         //分享标题
            content["description"] = "test description";
            content["url"] = "http://www.arstudio.example/index2.html"; //WeChatFavorite使用的URL
            // The enum value is sent as its integer in string form.
            content["type"] = Convert.ToString((int)ContentType.News);        //类型
            content["siteUrl"] = "http://www.arstudio.example/";     //收藏微信好友时使用
            content["site"] = "ShareSDK";
            content["musicUrl"] = "http://mp3.mwap8.com/destdir/Music/2009/20090601/ZuiXuanMinZuFeng20090601119.mp3";
            content["disableSSOWhenAuthorize"] = false; //是否调用SSO，例如分享微博时不传此参数或传入true则会奔溃
            content["shareTheme"] = "classic";    //GridAndList, List, Classic,
            ShareResultEvent shareResultEvent = new ShareResultEvent(ShareResultHandler);
            // Results from the menu come back through ShareResultHandler.
            ShareSDK.showShareMenu(null, content, 100, 100, MenuArrowDirection.Up, shareResultEvent);
        }
    }

    /// <summary>
    /// Runs after the Save branch and restores the photo panel, the Save image and MyZT once the
    /// delay has passed.
    /// </summary>
    IEnumerator myPhotoSeve()
    {
        yield return new WaitForSeconds(0.25f);
        for (int i = 0; i < Sence02Photo.Length; i++)
        {
            Sence02Photo[i].SetActive(true);
        }
        GameObject.Find("Save").GetComponent<Image>().enabled = true;
        MyZT.SetActive(true);
    }

    IEnumerator GetCapture()
    {
        // Waiting for the end of the frame lets ReadPixels read the fully rendered screen rather
        // than a partly drawn one.
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // 读取屏幕像素信息并存储为纹理数据，
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0, true);
        tex.Apply();
        Access = true;
        // 然后将这些纹理数据，成一个png图片文件
        imagebytes = tex.EncodeToPNG();
        tex.Compress(false); // 压缩图片
        yield return new WaitForEndOfFrame();
        MyZT.SetActive(true);
        // MyZT is stretched to the screen size, then gets the captured texture one frame later.
        MyZT.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        yield return new WaitForEndOfFrame();
        MyZT.gameObject.GetComponent<RawImage>().texture = tex;
        Access = false;
        yield return new WaitForEndOfFrame();
        Debug.LogError("2222222");
        for (int i = 0; i < Sence02Photo.Length; i++)
        {
            Sence02Photo[i].SetActive(true);
        }
        photoLogo.SetActive(false);
        // The file is overwritten on every capture, so only the latest photo is kept.
        File.WriteAllBytes(Application.persistentDataPath + "/1.png", imagebytes);
        Debug.LogError("33333");
    }




    /// <summary>
    /// Logs the outcome of an authorization; on Fail the error table is read for error_code and
    /// error_msg.
    /// </summary>
    void AuthResultHandler(ResponseState state, PlatformType type, Hashtable error)
    {
        print(" =============== AuthResultHandler");
        if (state == ResponseState.Success)
        {
            print("success !");
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
    /// <summary>
    /// Like AuthResultHandler, but a success prints the user table as JSON through MiniJSON.
    /// </summary>
    void GetUserInfoResultHandler(ResponseState state, PlatformType type, Hashtable user, Hashtable error)
    {
        print(" =============== GetUserInfoResultHandler");
        if (state == ResponseState.Success)
        {
            print("get user result :");
            print(MiniJSON.jsonEncode(user));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
    /// <summary>
    /// Receives the results of the share menu opened in the ShareTexture branch and prints the
    /// share info as JSON on success.
    /// </summary>
    void ShareResultHandler(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end)
    {
        print(" =============== ShareResultHandler");
        if (state == ResponseState.Success)
        {
            print("share result :");
            print(MiniJSON.jsonEncode(shareInfo));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
    /// <summary>
    /// Prints the friend list as JSON on success.
    /// </summary>
    void GetFriendsResultHandler(ResponseState state, PlatformType type, ArrayList friends, Hashtable error)
    {
        print(" =============== GetFriendsResultHandler");
        if (state == ResponseState.Success)
        {
            print("share result :");
            print(MiniJSON.jsonEncode(friends));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
    /// <summary>
    /// Prints the credential table as JSON on success, and the error fields on Fail.
    /// </summary>
    void GetTokenResultHandler(ResponseState state, PlatformType type, Hashtable credential, Hashtable error)
    {
        print(" =============== GetTokenResultHandler");
        if (state == ResponseState.Success)
        {
            print("share result :");
            print(MiniJSON.jsonEncode(credential));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
}
