// The host's scene list: each scene's objects built in code, as Unity loads a scene file, with only
// the objects, components, field wiring and button wiring that the scripts use. The art is missing:
// clips, sounds and materials are blank placeholders named as the scripts name them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using Image = UnityEngine.UI.Image;

/// <summary>
/// Builds each scene's objects in code. Buttons and Toggles collect the click and value-change
/// wiring that Program's click and toggle commands call.
/// </summary>
static class Scenes
{
    /// <summary>What a click on a button calls, as the scene wires it.</summary>
    public static readonly Dictionary<GameObject, Action> Buttons = new Dictionary<GameObject, Action>();
    /// <summary>
    /// What a toggle's change calls, keyed by its Toggle; Program flips isOn and then passes the
    /// new value.
    /// </summary>
    public static readonly Dictionary<Toggle, Action<bool>> Toggles = new Dictionary<Toggle, Action<bool>>();

    /// <summary>
    /// Pairs each scene name with its builder; Program's default "sence01" builds the menu.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes.Add(new KeyValuePair<string, Action>("sence01", Menu));
        Engine.Scenes.Add(new KeyValuePair<string, Action>("MyYanZheng", Activation));
        Engine.Scenes.Add(new KeyValuePair<string, Action>("loading", Loading));
        Engine.Scenes.Add(new KeyValuePair<string, Action>("Sence03", Book));
        Engine.Scenes.Add(new KeyValuePair<string, Action>("ShiWan", Trial));
        Engine.Scenes.Add(new KeyValuePair<string, Action>("Test", Test));
    }

    /// <summary>
    /// Objects start active unless active is false. Parenting happens before SetActive, so
    /// activeInHierarchy also follows the parent.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>A UI button with its script; a click calls what click picks from that script.</summary>
    static T Button<T>(string name, GameObject parent, Func<T, Action> click, bool active = true) where T : Component, new()
    {
        // The Image gives the button its graphic; the script goes on the same object.
        var go = Go(name, parent, active);
        go.AddComponent<Image>();
        var script = go.AddComponent<T>();
        // click receives this very script, so the stored Action acts on this instance. For
        // example, g => () => g.OnStartGame(1) stores a call to OnStartGame(1) on this button's
        // GameManager. With a null click there is no entry, and Program's click cannot reach the
        // object.
        if (click != null) Buttons[go] = click(script);
        return script;
    }

    /// <summary>
    /// Inactive objects named prefix plus index; Panels("JihuoInt", 7) makes JihuoInt0 to
    /// JihuoInt6.
    /// </summary>
    static GameObject[] Panels(string prefix, int count, GameObject parent = null) =>
        Enumerable.Range(0, count).Select(i => Go(prefix + i, parent, false)).ToArray();

    /// <summary>
    /// Materials named prefix0 up to prefix followed by count - 1.
    /// </summary>
    static Material[] Materials(string prefix, int count) => Enumerable.Range(0, count).Select(i => new Material(prefix + i)).ToArray();

    static void Clips(GameObject go, float length, params string[] names)
    {
        // An existing Animation is reused, so repeated calls add clips to one component. For
        // example, Mifeng01 at 2 seconds and then Mifeng02 at 6 seconds end up side by side.
        var animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
        foreach (var name in names) animation.AddClip(new AnimationClip { name = name, length = length }, name);
    }

    /// <summary>A sound object: its source plays its clip when the object is switched on.</summary>
    static GameObject Sound(string name, GameObject parent)
    {
        // Built inactive, so nothing plays until a script switches it on.
        var go = Go(name, parent, false);
        go.AddComponent<AudioSource>().clip = new AudioClip { name = name };
        return go;
    }

    /// <summary>
    /// The material carries the object's name, so Look shows which model it is.
    /// </summary>
    static GameObject Seen(string name, GameObject parent, Vector3 position = default)
    {
        var go = Go(name, parent);
        go.transform.position = position;
        go.AddComponent<Renderer>().material = new Material(name);
        return go;
    }

    /// <summary>
    /// Next free place for Tappable; Book and Trial reset it to 0, so each scene fills its places
    /// from the top left.
    /// </summary>
    static int slot;

    /// <summary>A tappable object, each in its own place in the camera's view.</summary>
    static GameObject Tappable(string name, GameObject parent)
    {
        // Eight columns and four rows, with x = -7 + (slot % 8) * 2 and y = 4.5 - (slot / 8 % 4) *
        // 3. For example, slot 16 gives (-7, -1.5). Slot 32 would wrap back onto slot 0's place.
        var go = Seen(name, parent, new Vector3(-7 + slot % 8 * 2, 4.5f - slot / 8 % 4 * 3, 0));
        slot++;
        // The collider is what makes the object hittable.
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// The MainCamera tag is what Unity's Camera.main looks for. At z = -10 the camera looks along
    /// +z toward the places Tappable sets at z = 0. The AudioSource becomes ARInteraction.music in
    /// Book.
    /// </summary>
    static GameObject MainCamera(GameObject parent)
    {
        var main = Go("Main Camera", parent);
        main.tag = "MainCamera";
        main.transform.position = new Vector3(0, 0, -10);
        main.AddComponent<Camera>();
        main.AddComponent<AudioSource>();
        return main;
    }

    static void Menu()
    {
        var bj = Go("BjLight");
        var light = bj.AddComponent<BjLight>();
        light.BjLight01 = Go("BjLight01", bj);
        // BjLight01 starts on and BjLight02 off.
        light.BjLight02 = Go("BjLight02", bj, false);

        // The object is kept so it can join QiTa.
        var start = Button<GameManager>("Start", null, g => () => g.OnStartGame(1)).gameObject;
        var toggleObject = Go("Toggle");
        var toggle = toggleObject.AddComponent<Toggle>();
        toggle.isOn = true;
        var myToggle = toggleObject.AddComponent<MyToggle>();
        myToggle.isOnGameObject = Go("ToggleOn", toggleObject);
        myToggle.isOffGameObject = Go("ToggleOff", toggleObject);
        // Program's toggle command calls MyToggle.OnValueChange with the flipped value.
        Toggles[toggle] = myToggle.OnValueChange;

        var netWorkMenu = Go("NetWorkMenu");
        // JhBJ starts hidden, so its Yes and No buttons can be clicked only once it is shown.
        var jhbj = Go("JhBJ", null, false);
        var qiTa = new[] { start, toggleObject };
        // Sets the three shared fields on a MyNetWork and returns its OnClick; used for the
        // NetWork object and for each button.
        Func<MyNetWork, Action> wire = n =>
        {
            n.NetWorkMenu = netWorkMenu;
            n.JhBJ = jhbj;
            n.QiTa = qiTa;
            return n.OnClick;
        };
        // The returned Action is dropped, so NetWork itself has no Buttons entry.
        wire(Go("NetWork").AddComponent<MyNetWork>());
        // The buttons carry the same script for their clicks only; the NetWork object runs the checks.
        foreach (var (name, parent) in new[] { ("Yes", jhbj), ("No", jhbj), ("NetworkClose", netWorkMenu), ("NetworkBackground", netWorkMenu) })
            Button(name, parent, wire).enabled = false;

        Go("Player").AddComponent<Player>();
        Go("GlobalControl").AddComponent<GlobalControl>();
    }

    static void Activation()
    {
        var jiHuoMenu = Go("JiHuoMenu");
        var input = Go("InputField", jiHuoMenu).AddComponent<InputField>();
        var shiWanMenu = Go("ShiWanMenu", null, false);
        // Seven hidden panels at the root, shared by all four MyJH scripts.
        var jihuoInt = Panels("JihuoInt", 7);
        // Inside the hidden ShiWanMenu, so click finds StartShiWan only after that menu is shown.
        Button<GameManager>("StartShiWan", shiWanMenu, g => () => g.OnStartGame(4));
        // Only JiHuo sits inside JiHuoMenu; the others are at the root. Each of the four gets the
        // same input field, panels and menus, the menus wrapped as one-element arrays.
        foreach (var (name, parent) in new[] { ("JiHuo", jiHuoMenu), ("JiHuoClose", null), ("ShiWan", null), ("Back", null) })
        {
            var jh = Button<MyJH>(name, parent, j => j.OnClick);
            jh.MyInput = input;
            jh.JihuoInt = jihuoInt;
            jh.JiHuoMenu = new[] { jiHuoMenu };
            jh.ShiWanMenu = new[] { shiWanMenu };
        }
    }

    static void Loading()
    {
        var go = Go("MyLoading");
        var loading = go.AddComponent<MyLoading>();
        // The three load objects all start hidden.
        loading.load01 = Go("load01", go, false);
        loading.load02 = Go("load02", go, false);
        loading.load03 = Go("load03", go, false);
    }

    /// <summary>The photo buttons of both AR scenes; wire sets the script's fields and picks its click.</summary>
    static void PhotoButtons<T>(GameObject ui, Func<T, Action> wire, Action<T, GameObject[]> photoPanel) where T : Component, new()
    {
        // Four active buttons, each with its own script wired by wire; PhotoClose is built hidden.
        var scripts = new[] { "Change", "Photo", "Save", "ShareTexture" }.Select(name => Button(name, ui, wire)).ToList();
        var photoClose = Button("PhotoClose", ui, wire, false);
        // All five scripts, PhotoClose's included, receive a one-element array holding the
        // PhotoClose object.
        foreach (var script in scripts.Append(photoClose)) photoPanel(script, new[] { photoClose.gameObject });
    }

    static void Book()
    {
        // Restarts the tap places for this scene.
        slot = 0;
        var wei = Go("WEi");
        // UI01 and ARCamera start hidden; WeiLoading holds both along with WEi.
        var ui01 = Go("UI01", null, false);
        var arCamera = Go("ARCamera", null, false);
        arCamera.transform.position = new Vector3(0, 0, -10);
        var came = Go("came");
        // came sits at the ARCamera's position.
        came.transform.position = arCamera.transform.position;
        var weiLoading = Go("WeiLoading").AddComponent<WeiLoading>();
        weiLoading.ARCamera = arCamera;
        weiLoading.UI01 = ui01;
        weiLoading.WEi = wei;

        arCamera.AddComponent<VuforiaBehaviour>();
        // The same CameraImage feeds TextureObjectManager.GrabTexture.
        var cameraImage = arCamera.AddComponent<CameraImage>();
        arCamera.AddComponent<CameraManager>();
        arCamera.AddComponent<BackgroundPlaneBehaviour>();
        // The main camera is a child of the hidden ARCamera, so it is inactive in the hierarchy
        // until ARCamera is switched on.
        var main = MainCamera(arCamera);
        main.AddComponent<ScreenSy>();
        var interaction = main.AddComponent<ARInteraction>();

        var grab = Go("GrabTexture");
        var uiManager = grab.AddComponent<UIManager>();
        var textures = grab.AddComponent<TextureObjectManager>();
        textures.m_CameraImage = cameraImage;

        // UI
        var menu = Go("Menu", ui01);
        var myZT = Go("MyZT", ui01, false);
        myZT.AddComponent<RawImage>();
        myZT.AddComponent<RectTransform>();
        var photoLogo = Go("photoLogo", ui01, false);
        var backButton = Go("BackButton", ui01);
        // Sets the shared fields on a script named one and returns its Click; Back and the photo
        // buttons all use it.
        Func<one, Action> wireOne = o =>
        {
            o.MyZT = myZT;
            o.Sence02Menu = new[] { menu };
            o.photoLogo = photoLogo;
            return o.Click;
        };
        Button("Back", ui01, wireOne);
        PhotoButtons(ui01, wireOne, (o, photo) => o.Sence02Photo = photo);
        uiManager.m_UIObjects = new[] { menu };
        uiManager.cam = main;
        // ShowUI and HideUI have no script; their entries call UIManager directly.
        Buttons[Go("ShowUI", ui01)] = () => uiManager.ShowOrHideAllUI(true);
        Buttons[Go("HideUI", ui01)] = () => uiManager.ShowOrHideAllUI(false);

        // Video
        var slider = Go("VideoSlider", ui01).AddComponent<Slider>();
        var label = Go("TimerLabel", ui01).AddComponent<Text>();
        foreach (var name in new[] { "001", "002" })
        {
            var s = Button<MySLiser>(name, ui01, m => m.OnClick);
            s.A01 = slider;
            s.timerLabel = label;
            // Both buttons carry the counter for their clicks; it counts on the first one alone.
            s.enabled = name == "001";
        }
        // VideoTest gets three hidden panels, TimesTest0 to TimesTest2, under UI01.
        Button<VideoTest>("Button", ui01, v => v.OnClick).TimesTest = Panels("TimesTest", 3, ui01);

        // Sounds
        var audio = Go("Audio");
        // Each name is both a sound object's name and its key in sounds, so names must not repeat
        // (ToDictionary rejects duplicates).
        string[] soundNames = { "ZhangYubjAudio", "HuoChebjAudio", "ZhuoMuNiaojAudio", "feijiAudioxunhuan", "DiQiuAudio", "YouleChangAudio",
            "MiFengAudio", "YuzhouAudio", "XiaoNiaoXunHuan06", "ShaDingyuAudio", "Senlin", "pangxieAudio", "BuyingcaoAudio" };
        var sounds = soundNames.ToDictionary(n => n, n => Sound(n, audio));

        // The fifteen pages: the model that Jihuo shows, and beside it what the scripts find and tap.
        var targets = new GameObject[15];
        var moxing = new GameObject[15];
        for (int k = 0; k < 15; k++)
        {
            // Targets are named from k + 1 in three digits: k = 0 gives "001" and k = 14 gives
            // "015".
            targets[k] = Go((k + 1).ToString("000"));
            targets[k].AddComponent<CylinderTargetBehaviour>();
            // Every handler shares the same ARCamera, came and BackButton.
            var handler = targets[k].AddComponent<DefaultTrackableEventHandler>();
            handler.ARcame = arCamera;
            handler.came = came;
            handler.backButton = backButton;
            moxing[k] = Seen("Model" + (k + 1).ToString("000"), targets[k]);
        }
        // One-based: Page(1) is targets[0], the object "001".
        GameObject Page(int k) => targets[k - 1];

        // 001: the page that is painted from the camera picture.
        var page = Go("Page001", Page(1));
        page.transform.position = new Vector3(0, 0, 1);
        var pageCollider = page.AddComponent<BoxCollider>();
        // A 6 by 4 by 0.1 box at z = 1. GrabTexture projects its eight bounding corners onto the
        // camera picture.
        pageCollider.size = new Vector3(6, 4, 0.1f);
        // Content001 stays hidden until a grab switches it on; the new texture goes onto Model001.
        textures.m_TextureObjects.Add(new TextureObject
        {
            m_Collider = pageCollider,
            m_ImageTarget = Page(1),
            m_Content = Go("Content001", Page(1), false),
            m_MaterialObject = new[] { moxing[0] },
        });

        // 002: the band.
        var instruments = new[] { "SanJiaoJia", "Hao", "JiTa", "Gu", "GangQin" }.Select(n => Tappable(n, Page(2))).ToArray();
        var niao = Seen("Niao", Page(2));
        foreach (var i in instruments.Append(niao))
        {
            // The six objects each get YueQi00, YueQi01 and YueQi02, lasting 1, 2 and 3 seconds.
            Clips(i, 1, "YueQi00");
            Clips(i, 2, "YueQi01");
            Clips(i, 3, "YueQi02");
        }
        // Place 5.
        Tappable("YueFu", Page(2));

        // pangxie takes place 6, ShaDingYu 7 and "bu ying cao" 8.
        var pangxie = Tappable("pangxie", Page(3));
        Clips(pangxie, 2, "PangXie01", "PangXie02");
        var shadingyu = Tappable("ShaDingYu", Page(4));
        Clips(shadingyu, 2, "ShaDingYu01", "ShaDingYu02");
        Clips(Tappable("bu ying cao", Page(5)), 2, "MoRen", "zhuo01", "zhuo02");
        // No collider, so this object is never a tap target.
        Clips(Seen("cang ying", Page(5)), 2, "Moren", "Moren01", "MorenXunHuan");

        // 006: the birds and the shapes.
        foreach (var n in new[] { "09_xiangao03", "09_xiangao02", "09_xiangao01" }) Tappable(n, Page(6));
        var daNiao = Seen("DaNiao", Page(6));
        Clips(daNiao, 2, "DaNiaoMoRen", "DaNiaoXuanHuan", "DaNiaoLeave");
        var xiaoNiao = Seen("XiaoNiao", Page(6));
        Clips(xiaoNiao, 2, "XiaoNiaoXunHuan01", "XiaoNiaoXunHuan02", "XiaoNiaoLeave");
        // Three more clips on the same Animation, each lasting 3 seconds.
        Clips(xiaoNiao, 3, "XiaoNiaoMoRen01", "XiaoNiaoMoRen02", "XiaoNiaoMoRen03");
        var shapeMove = Seen("09_Shape Move", Page(6));
        Clips(shapeMove, 2, "Moren01");
        Clips(shapeMove, 1, "Leave");
        // Two children, named n0 and n1, under the shape mover.
        GameObject[] Shapes(string n) => new[] { Seen(n + "0", shapeMove), Seen(n + "1", shapeMove) };
        var sanJiao = Shapes("SanJiao");
        var cube = Shapes("Cube");
        var sphere = Shapes("Sphere");

        // 007: the train runs from the start.
        var huoche = Seen("huoche", Page(7));
        Clips(huoche, 20, "huoche");
        // Played while the scene is being built, so the 20-second clip is already running on the
        // first frame.
        huoche.animation.Play("huoche");
        // Place 12; the woodpecker below takes 13.
        Tappable("Box01", Page(7));

        var woodpecker = Tappable("08_Woodpecker01", Page(8));
        Clips(woodpecker, 1, "01");
        var tree = Seen("Tree", Page(8));
        // CaiZhi0 to CaiZhi3, shared by both ZhuYeMian scripts and ARInteraction.
        var caiZhi = Materials("CaiZhi", 4);
        // xiaoxiong takes place 14, "fei ji" 15 and mifeng 16. Pages 9, 12, 13 and 14 get only
        // their models.
        var xiaoxiong = Tappable("xiaoxiong", Page(10));
        Clips(xiaoxiong, 2, "XiaoXiong01", "XiaoXiong02");
        Clips(Tappable("fei ji", Page(11)), 2, "MoRen01", "MoRen02", "MoRen03");
        var mifeng = Tappable("mifeng", Page(15));
        Clips(mifeng, 2, "Mifeng01");
        Clips(mifeng, 6, "Mifeng02");
        var mfTong = Seen("MFTong", Page(15));
        var mifengMaterials = Materials("mifeng", 4);
        var ban = Go("ban");
        // ban is rotated 180 degrees about y.
        ban.transform.rotation = Quaternion.Euler(0, 180, 0);

        // One ZhuYeMian on GrabTexture and one on the main camera. Each gets its own hidden UIP
        // and UI objects; everything else is shared.
        foreach (var zhu in new[] { grab.AddComponent<ZhuYeMian>(), main.AddComponent<ZhuYeMian>() })
        {
            zhu.moxing = moxing;
            zhu.UIP = Go("UIP", ui01, false);
            zhu.UI = Go("UI", ui01, false);
            zhu.cam = main;
            zhu.AudioBack = sounds.Values.ToArray();
            zhu.Tree = tree;
            zhu.CaiZhi = caiZhi;
            zhu.ZhangYubjAudio = sounds["ZhangYubjAudio"];
            zhu.HuoChebjAudio = sounds["HuoChebjAudio"];
            zhu.ZhuoMuNiaojAudio = sounds["ZhuoMuNiaojAudio"];
            zhu.SanJiaoModel = sanJiao;
            zhu.CubeModel = cube;
            zhu.SphereModel = sphere;
            zhu.DaNiao = daNiao;
            zhu.mifengMateria = mifengMaterials;
            zhu.mifeng = mifeng;
            zhu.feijiAudioxunhuan = sounds["feijiAudioxunhuan"];
            zhu.DiQiuAudio = sounds["DiQiuAudio"];
            zhu.YouleChangAudio = sounds["YouleChangAudio"];
            zhu.MiFengAudio = sounds["MiFengAudio"];
            zhu.YuzhouAudio = sounds["YuzhouAudio"];
            zhu.XiaoNiaoXunHuan06 = sounds["XiaoNiaoXunHuan06"];
            zhu.ShaDingyuAudio = sounds["ShaDingyuAudio"];
            zhu.Senlin = sounds["Senlin"];
            zhu.pangxieAudio = sounds["pangxieAudio"];
            zhu.BuyingcaoAudio = sounds["BuyingcaoAudio"];
            zhu.ban = ban;
        }

        // This is the AudioSource added by MainCamera.
        interaction.music = main.audio;
        interaction.huoche = huoche;
        interaction.ZhuoMuNiao = woodpecker;
        interaction.Tree = tree;
        interaction.CaiZhi = caiZhi;
        interaction.xiaoxiong = xiaoxiong;
        // Indexes follow the order in which the instruments were built.
        interaction.sanjiaotie = instruments[0];
        interaction.hao = instruments[1];
        interaction.jita = instruments[2];
        interaction.gu = instruments[3];
        interaction.gangqin = instruments[4];
        interaction.niao = niao;
        interaction.SanJiaoModel = sanJiao;
        interaction.CubeModel = cube;
        interaction.SphereModel = sphere;
        interaction.shadingyu = shadingyu;
        interaction.mifeng = mifeng;
        interaction.mifengMaterials = mifengMaterials;
        interaction.MFTong = mfTong;
        interaction.pangxie = pangxie;
        interaction.feijiAudioXunhuan = sounds["feijiAudioxunhuan"];
        interaction.MiFengAudio = sounds["MiFengAudio"];
        interaction.pangxieAudio = sounds["pangxieAudio"];
        interaction.BuyingcaoAudio01 = sounds["BuyingcaoAudio"];
        interaction.moxing = moxing;
        interaction.HuoChebjAudio = sounds["HuoChebjAudio"];
        interaction.ZhuoMuNiaojAudio = sounds["ZhuoMuNiaojAudio"];
        interaction.AudioBack = sounds.Values.ToArray();
        interaction.shadingyuaudio01 = sounds["ShaDingyuAudio"];
    }

    static void Trial()
    {
        // Restarts the tap places, so mifeng lands on place 0 at (-7, 4.5).
        slot = 0;
        // Here the camera is at the root and active from the start.
        MainCamera(null);
        var target = Go("015");
        target.AddComponent<CylinderTargetBehaviour>();
        var model = Seen("Model015", target);
        // ImageSW shows Model015 only while the target is found, and mifeng and MFTong go with it.
        target.AddComponent<ImageSW>().moxing = model;
        var mifeng = Tappable("mifeng", model);
        Clips(mifeng, 2, "Mifeng01");
        Clips(mifeng, 6, "Mifeng02");
        var mfTong = Seen("MFTong", model);
        var materials = Materials("mifeng", 4);
        // One sound at the root, shared by MyShiWan and SWRest, also as SWRest's only background
        // sound.
        var sound = Sound("MiFengAudio", null);

        var shiWan = Go("MyShiWan").AddComponent<MyShiWan>();
        shiWan.MiFengAudio = sound;
        shiWan.mifeng = mifeng;
        shiWan.MFTong = mfTong;
        shiWan.mifengMaterials = materials;
        var rest = Go("SWRest").AddComponent<SWRest>();
        rest.moxing = new[] { model };
        rest.MiFengAudio = sound;
        rest.mifeng = mifeng;
        rest.AudioBack = new[] { sound };
        rest.mifengMateria = materials;

        var ui = Go("UI");
        var menu = Go("Menu", ui);
        var myZT = Go("MyZT", ui, false);
        myZT.AddComponent<RawImage>();
        myZT.AddComponent<RectTransform>();
        var photoLogo = Go("photoLogo", ui, false);
        var myUrlTex = Go("MyUrlTex", ui, false);
        // Back calls OnStartGame(0).
        Button<GameManager>("Back", ui, g => () => g.OnStartGame(0));
        // Same photo buttons as in Book, but with MyTestClick scripts, their SWOnClick and the
        // hidden MyUrlTex as well.
        PhotoButtons<MyTestClick>(ui, c =>
        {
            c.MyZT = myZT;
            c.Sence02Menu = new[] { menu };
            c.photoLogo = photoLogo;
            c.MyUrlTex = myUrlTex;
            return c.SWOnClick;
        }, (c, photo) => c.Sence02Photo = photo);
    }

    static void Test()
    {
        var arCamera = Go("ARCamera");
        // The tag and Camera let Camera.main find ARCamera, which stays at the origin.
        arCamera.tag = "MainCamera";
        arCamera.AddComponent<Camera>();
        arCamera.AddComponent<CloudRecoBehaviour>();
        arCamera.AddComponent<BackgroundPlaneBehaviour>();
        var crab = Go("PangXie");
        Clips(crab, 2, "PangXie01", "PangXie02");
        // AnmitionMy drives the crab that carries the PangXie clips.
        Go("AnmitionMy").AddComponent<AnmitionMy>().gui = crab;
        Go("Slider").AddComponent<Slider>();
        Go("TimeSlider").AddComponent<TimeSlider>();
        Go("Cube").AddComponent<BoxCollider>();
        Go("RayScprits").AddComponent<RayScprits>();
        var bj = Go("Bj");
        // Bj plays through its own AudioSource.
        bj.AddComponent<Bj>().audios01 = bj.AddComponent<AudioSource>();
        Go("MySenceAudio").AddComponent<MySenceAudio>();
    }
}
