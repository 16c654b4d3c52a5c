/*
 * Drives the AR camera screen's buttons. One MonoBehaviour sits on several UI buttons, and
 * SWOnClick picks its action from the object's own name: switch camera, take photo, save, close
 * photo or share. Start sets up ShareSDK for each platform and caches the screen size in MyGlos.
 * Taking a photo hides the buttons and runs GetCapture, which reads the next finished frame into a
 * texture, shows it full-screen on MyZT and writes it as PNG; Save and PhotoClose then act on that
 * preview. MyGlos.backkongzhi is shared state that Update reads each frame to show or hide the
 * Back button.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Vuforia;
using UnityEngine.UI;
using cn.sharesdk.unity3d;
using Image = UnityEngine.UI.Image;

public class MyTestClick: MonoBehaviour {
	
	public GUISkin demoSkin;	// Reference to the GUISkin

	private ShareSDK ssdk;
	
	
	/// <summary>
	/// True only between the pixel read and the texture being placed on MyZT in GetCapture.
	/// </summary>
	public bool Access = false;
	/// <summary>
	/// PNG bytes of the latest capture; replaced on each capture and written to disk at the end of
	/// GetCapture.
	/// </summary>
	public byte[] imagebytes;

	public bool save = false;
	public int counts = 0;

	public GameObject MyZT;

	private int reqID;

	/// <summary>
	/// Sence02Menu holds the menu objects PhotoClose turns back on. Sence02Photo holds the
	/// photo-view controls, hidden during Save and shown again after a capture or by myPhotoSeve.
	/// </summary>
	public GameObject[] Sence02Menu;
	public GameObject[] Sence02Photo;
	public GameObject photoLogo;
	public GameObject MyUrlTex;

	void Start () {
		// ShareSDK sends its result callbacks to the GameObject with this name.
		ShareSDK.setCallbackObjectName ("Main Camera");
		ShareSDK.open( "YOUR_SHARESDK_APP_KEY" );

		MyGlos.screenWid = Screen.width;
		MyGlos.screenHei = Screen.height;

		// Aspect ratio, width over height.
		MyGlos.ScreenSca = MyGlos.screenWid/MyGlos.screenHei;

		Hashtable QZoneConfig=new Hashtable();
		QZoneConfig.Add("app_id", "YOUR_QZONE_APP_ID");
		QZoneConfig.Add("app_key","YOUR_QZONE_APP_KEY");
		ShareSDK.setPlatformConfig (PlatformType.QZone, QZoneConfig);
		
		
		// The three WeChat targets share this one table, so they get the same app_id.
		Hashtable WxHash=new Hashtable();
		WxHash.Add("app_id","YOUR_WECHAT_APP_ID");
		ShareSDK.setPlatformConfig (PlatformType.WeChatSession, WxHash);
		ShareSDK.setPlatformConfig (PlatformType.WeChatTimeline, WxHash);
		ShareSDK.setPlatformConfig (PlatformType.WeChatFav, WxHash);
		
		
		Hashtable QQConfig=new Hashtable();
		QQConfig.Add("app_id","YOUR_QQ_APP_ID");
	    ShareSDK.setPlatformConfig (PlatformType.QQ, QQConfig);
		
		// Facebook应用的初始化信息配置方法
		Hashtable FBConfig = new Hashtable();
		FBConfig.Add("api_key", "YOUR_FACEBOOK_API_KEY");
		FBConfig.Add("app_secret", "YOUR_FACEBOOK_APP_SECRET");

		ShareSDK.setPlatformConfig(PlatformType.Facebook, FBConfig);
	}

	void Update () {
		// On Android the back key arrives as Escape, so pressing it quits the app.
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		// Forces a full garbage collection every 30th rendered frame, about twice a second at 60
		// fps.
		if(Time.frameCount%30==0)
		{
			GC.Collect ();
		}
		// A value of 1 shows Back, 2 hides it, and any other value leaves it as is. It is
		// reapplied every frame, so it overrides any direct toggle of the Back image elsewhere.
		if(MyGlos.backkongzhi==1){
			GameObject.Find( "Back" ).GetComponent<Image>().enabled =true;
		}else if(MyGlos.backkongzhi==2){
			GameObject.Find( "Back" ).GetComponent<Image>().enabled =false;
		}

	}

	public void SWOnClick()
	{
		// The action depends on the name of the GameObject this component sits on. Each button
		// needs a copy named exactly as one of these branches; any other name does nothing.
		if (this.name=="Change") {
			AudioSource audioss = GameObject.Find("Main Camera").GetComponent<AudioSource>();
			audioss.clip = (AudioClip)Resources.Load("Button20");
			audioss.Play (); 
			// Ends on the front camera when the current one is back or default, otherwise on the
			// back camera. The camera is stopped and deinitialised before each Init, and Start
			// below resumes the feed for the direction initialised last.
			if( CameraDevice.Instance.GetCameraDirection() == CameraDevice.CameraDirection.CAMERA_DIRECTION_BACK 
			   || CameraDevice.Instance.GetCameraDirection() == CameraDevice.CameraDirection.CAMERA_DIRECTION_DEFAULT)
			{
				CameraDevice.Instance.Stop();
				CameraDevice.Instance.Deinit();
				CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_DIRECTION_BACK);
				CameraDevice.Instance.Deinit();
				CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_DIRECTION_FRONT);
            }
			else
			{
				CameraDevice.Instance.Stop();
				CameraDevice.Instance.Deinit();
				CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_DIRECTION_FRONT);          
				CameraDevice.Instance.Deinit();
				CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_DIRECTION_BACK);          
				
			}
			CameraDevice.Instance.Start();			
		} else if(this.name=="Photo") {

			// Keeps Back hidden through Update for the whole photo view; PhotoClose restores it
			// with 1.
			MyGlos.backkongzhi=2;
			AudioSource audiosss = GameObject.Find("Main Camera").GetComponent<AudioSource>();
			audiosss.clip = (AudioClip)Resources.Load ("photo");
			audiosss.Play ();

			// MyUrlTex is shown only when ImageSW.SWImaget is "015". GetCapture turns it off after
			// the read, so it appears only in that captured frame.
			if(ImageSW.SWImaget=="015"){
				MyUrlTex.SetActive(true);
			}

			// The buttons are hidden and the logo shown before the capture, so the captured frame
			// holds the logo but not the controls; GetCapture turns the logo off afterwards.
			GameObject.Find( "Change" ).GetComponent<Image>().enabled =false;
			GameObject.Find( "Photo" ).GetComponent<Image>().enabled =false;
			GameObject.Find( "Back" ).GetComponent<Image>().enabled =false;
			photoLogo.SetActive (true);


		   StartCoroutine(GetCapture());

		}else if(this.name=="Save"){

			MyGlos.backkongzhi = 2;
			AudioSource audioss = GameObject.Find("Main Camera").GetComponent<AudioSource>();
			audioss.clip = (AudioClip)Resources.Load("Button20");
			audioss.Play (); 
			// The photo controls are switched off before ScreenshotManager.Save starts;
			// myPhotoSeve brings them back after 0.25 seconds.
			for (int i =0;i<Sence02Photo.Length;i++)
			{
				Sence02Photo[i].SetActive(false);
			}

			// Save into the Gallery (Android) or Photos (iOS)
			StartCoroutine(ScreenshotManager.Save("StudioAR", "huisheng", true));                

			GameObject.Find( "Save" ).GetComponent<Image>().enabled =false;


			StartCoroutine(myPhotoSeve());

		}else if(this.name=="PhotoClose"){

			// Returns to the live view: Back is shown again through Update, the photo controls go
			// off, and the capture buttons and menu come back on.
			MyGlos.backkongzhi = 1;
			for (int i =0;i<Sence02Photo.Length;i++)
			{
				Sence02Photo[i].SetActive(false);
			}
			
			AudioSource audioss = GameObject.Find("Main Camera").GetComponent<AudioSource>();
			audioss.clip = (AudioClip)Resources.Load ("Button20");
			audioss.Play (); 

			GameObject.Find( "Change" ).GetComponent<Image>().enabled =true;
			GameObject.Find( "Photo" ).GetComponent<Image>().enabled =true;
			GameObject.Find( "Back" ).GetComponent<Image>().enabled =true;


			for(int i=0;i<Sence02Menu.Length;i++){
				Sence02Menu[i].SetActive(true);
			}

		}else if(this.name=="ShareTexture"){

			AudioSource audioss = GameObject.Find("Main Camera").GetComponent<AudioSource>();
			audioss.clip = (AudioClip)Resources.Load ("Button20");
			audioss.Play (); 
			
			// The share image path points at a file named 1.png under MyGlos.picPath, the same
			// file name GetCapture writes. The type is sent as the integer value of
			// ContentType.Image in text form.
			Hashtable content = new Hashtable();
			content ["content"] = "示例工作室";
			content ["image"] = MyGlos.picPath + "/1.png"; //本地图片  
			
			content ["title"] = "绘声绘色";
			content ["description"] = "test description";
			content ["url"] = "http://www.studio.example/";  //地址
			content ["type"] = Convert.ToString ((int) ContentType.Image);  //分享的内容类型
			content ["siteUrl"] = "http://www.studio.example/";
			content ["site"] = "ShareSDK";
			content ["musicUrl"] = "http://mp3.mwap8.com/destdir/Music/2009/20090601/ZuiXuanMinZuFeng20090601119.mp3";
			content ["disableSSOWhenAuthorize"] = false;
			content ["shareTheme"] = "classic";
			
			ShareResultEvent ResultEventHandler = new ShareResultEvent (ShareResultHandler);
		    // Opens the platform picker at 100,100 with the arrow up; the outcome arrives in
		    // ShareResultHandler.
		    ShareSDK.showShareMenu (null, content, 100, 100, MenuArrowDirection.Up, ResultEventHandler);
		}
	}
	/// <summary>
	/// Waits a quarter second after Save starts, then restores the photo controls, the Save button
	/// and the MyZT preview.
	/// </summary>
	IEnumerator myPhotoSeve()
	{
		yield return new WaitForSeconds(0.25f);
		for(int i=0;i<Sence02Photo.Length;i++){
			Sence02Photo[i].SetActive(true);
		}
		// Turn on the Save button
		GameObject.Find( "Save" ).GetComponent<Image>().enabled =true;
		MyZT.SetActive(true);
	
	}
	
	#region 自定义截屏
	IEnumerator GetCapture(){
		// ReadPixels has to run after the frame has finished rendering. This wait also lets the
		// button hiding done in SWOnClick show up in the captured frame.
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		// RGB24 drops alpha and the texture has no mipmaps. For example, a 1080 by 1920 screen
		// gives 1080*1920*3 = 6,220,800 bytes of pixel data.
		Texture2D tex = new Texture2D(width,height,TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect(0,0,width,height), 0, 0,true);
		tex.Apply ();
		Access = true; 
		// EncodeToPNG needs an uncompressed texture, so the PNG bytes are taken before Compress.
		imagebytes = tex.EncodeToPNG();
        tex.Compress(false);
        yield return new WaitForEndOfFrame();
		MyZT.SetActive (true);
		// Sizes the preview's RectTransform to the screen in pixels, so it fills the screen.
		MyZT.GetComponent<RectTransform> ().sizeDelta = new Vector2 (Screen.width,Screen.height);
		yield return new WaitForEndOfFrame();
		MyZT.gameObject.GetComponent<RawImage>().texture = tex;

		Access = false;
		yield return new WaitForEndOfFrame();
		Debug.LogError ("2222222");
		// The photo controls appear once the preview is set, and the logo and URL overlay go off.
		for (int i =0;i<Sence02Photo.Length;i++)
		{
			Sence02Photo[i].SetActive(true);
		}
		MyUrlTex.SetActive(false);
		photoLogo.SetActive (false);

		// Overwrites the single file 1.png in persistentDataPath on every capture. If the write
		// throws, the coroutine ends here.
		System.IO.File.WriteAllBytes(Application.persistentDataPath+ "/1.png", imagebytes);
		Debug.LogError ("33333");
	}

	
	#endregion

	#region 事件回调处理方法
	
	/// <summary>
	/// Each ShareSDK callback logs its state. On Fail it reads error_code and error_msg from the
	/// error table.
	/// </summary>
	void AuthResultHandler (ResponseState state, PlatformType type, Hashtable error)
	{
		print (" =============== AuthResultHandler");
		if (state == ResponseState.Success) {
			print ("success !");
		} else if (state == ResponseState.Fail) {
			print ("fail! error code = " + error["error_code"] + 
			       "; error msg = " + error["error_msg"]);
		} else if (state == ResponseState.Cancel) {
			print ("cancel !");
		}
	}
	
	//获取用户信息回调接口
	void GetUserInfoResultHandler (ResponseState state, PlatformType type, Hashtable user, Hashtable error)
	{
		print (" =============== GetUserInfoResultHandler");
		if (state == ResponseState.Success) {
			print ("get user result :");
			print (MiniJSON.jsonEncode(user));
		} else if (state == ResponseState.Fail) {
			print ("fail! error code = " + error["error_code"] + 
			       "; error msg = " + error["error_msg"]);
		} else if (state == ResponseState.Cancel) {
			print ("cancel !");
		}
	}
	
	/// <summary>
	/// Receives the outcome of showShareMenu; on success it logs shareInfo encoded as JSON.
	/// </summary>
	void ShareResultHandler (ResponseState state, PlatformType type, 
	                         Hashtable shareInfo, Hashtable error,bool end)
	{
		print (" =============== ShareResultHandler");
		if (state == ResponseState.Success)
		{
			print ("share result :");
			print (MiniJSON.jsonEncode(shareInfo));
		}
		else if (state == ResponseState.Fail)
		{
			print ("fail! error code = " + error["error_code"] + 
			       "; error msg = " + error["error_msg"]);
		}
		else if (state == ResponseState.Cancel) 
		{
			print ("cancel !");
		}
	}
	
	//获取关注列表回调接口
	void GetFriendsResultHandler (ResponseState state, PlatformType type, ArrayList friends, 
	                              Hashtable error)
	{
		print (" =============== GetFriendsResultHandler");
		if (state == ResponseState.Success)
		{
			print ("share result :");
			print (MiniJSON.jsonEncode(friends));
		}
		else if (state == ResponseState.Fail)
		{
			print ("fail! error code = " + error["error_code"] + 
			       "; error msg = " + error["error_msg"]);
		}
		else if (state == ResponseState.Cancel) 
		{
			print ("cancel !");
		}
	}
	
	//获取授权Token回调接口
	void GetTokenResultHandler (ResponseState state, PlatformType type, Hashtable credential, 
	                            Hashtable error)
	{
		print (" =============== GetTokenResultHandler");
		if (state == ResponseState.Success)
		{
			print ("share result :");
			print (MiniJSON.jsonEncode(credential));
		}
		else if (state == ResponseState.Fail)
		{
			print ("fail! error code = " + error["error_code"] + 
			       "; error msg = " + error["error_msg"]);
		}
		else if (state == ResponseState.Cancel) 
		{
			print ("cancel !");
		}
	}
	
	#endregion
}
