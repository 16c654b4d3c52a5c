using UnityEngine;

public class MyGlos : MonoBehaviour {

    /// <summary>
    /// Resolved when the class is first touched, not per scene; holds the device's persistent data
    /// folder.
    /// </summary>
    public  static string  picPath=Application.persistentDataPath;//保存到设备路径
    public static int CameraInt;//镜头置空

    public static int Count=0;

    public static int ZX;//前置摄像头

    public static int  chongzhiImagetaget=0;
    public static int HuoCheInt=0;   //小人
    public static int XiaoNiao=0;//小鸟
    public static int feijiInt=0;//飞机
    public static int yueqi01=0;//小提琴
    public static int yueqi02=0;//大提琴
    public static int yueqi03=0;//手风琴
    public static int yueqi04=0;//小鼓
    public static int yueqi05=0;//小军鼓
    public static int yueqi06=0;//长笛

    public static int xiaoxiongInt=0;//我爱你小熊
    public static int NaoZhongInt=0;//闹钟
    public static int TaiDengInt=0;//台灯
    public static int CangyingInt=0;//仓鹰
    public static int VideoInt=0;
    /// <summary>
    /// Seconds elapsed while VideoInt is 1; MySLiser adds Time.deltaTime each frame and resets it
    /// to 0 on the "002" button.
    /// </summary>
    public static float timeupdate=0;
    public static int mifengInt=0;//蜜蜂
    public static int shadingyuInt=0;//沙丁鱼
    public static int jiazaiInt=0;//摩托车加载页面
    public static int pangxieInt=0;//螃蟹
    /// <summary>
    /// Set to 1 by MyJH on any success reply, for this run only; the saved flag is PlayerPrefs
    /// "sensitize".
    /// </summary>
    public static int jihuo=0;//判断是否激活

    public static float screenWid;//手机物理画面宽,画面/2才是该数据
    public static float screenHei;//手机物理画面高
    public static float ScreenSca;
    /// <summary>
    /// While 0, MyNetWork queries for an update on start; its "No" button sets 1 so later starts
    /// skip it until restart.
    /// </summary>
    public static int ShengjiInt=0;//判断是否更新
    public static int backkongzhi=0;//菜单里返回的判断标志
    public static int ZhuoMuNiao=0;//桌木鸟
    public static string MyImaget;//vuforia库识别的模版
    // Use this for initialization
    void Start () {
	
	}
}
