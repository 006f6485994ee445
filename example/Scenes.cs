// The scenes, built in code as their scene files would wire them (blank placeholders, no art), and the small helpers that build them.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Unity's built-in UI layer. UIRoot puts its camera on it with a culling mask of 1 &lt;&lt; 5
	/// = 32, and Cam gives every other camera the complement, so UI and 3D never draw in the same
	/// camera.
	/// </summary>
	const int UI = 5;

	/// <summary>
	/// Maps each scene name to the method that builds it. Program calls this before its first
	/// LoadScene.
	/// </summary>
	public static void RegisterAll()
	{
		Engine.RegisterScene("Preloader", Preloader);
		Engine.RegisterScene("Preloader1", Preloader1);
		Engine.RegisterScene("GameScene", GameScene);
		Engine.RegisterScene("AdTest", AdTest);
		Engine.RegisterScene("CarPicker", CarPicker);
	}

	// The build's platform, a setting of the build in Unity: Android (Google Play), Amazon, iOS, or Web with a WebManager cobrand.
	static GameManager.GameType gameType;
	static WebManager.Cobrands cobrand;

	/// <summary>
	/// Both names must match exactly. The platform is found by Array.IndexOf, which uses
	/// case-sensitive ordinal string equality, and the cobrand by Enum.TryParse without ignoreCase.
	/// For an unknown platform the cobrand is not parsed and nothing is set.
	/// </summary>
	public static bool SetPlatform(string platform, string cobrandName = "simple")
	{
		if (Array.IndexOf(new[] { "Android", "Amazon", "iOS", "Web" }, platform) < 0 || !Enum.TryParse(cobrandName, out cobrand))
			return false;
		// All three settings come from one name. For example, "Amazon" gives
		// RuntimePlatform.Android, Amazon billing and GameType.Mobile. "Web" gives
		// WindowsWebPlayer, the last billing branch (GooglePlay) and GameType.Web.
		Application.platform = platform == "iOS" ? RuntimePlatform.IPhonePlayer : platform == "Web" ? RuntimePlatform.WindowsWebPlayer : RuntimePlatform.Android;
		Unibiller.BillingPlatform = platform == "Amazon" ? Unibill.Impl.BillingPlatform.AmazonAppStore : platform == "iOS" ? Unibill.Impl.BillingPlatform.iOS : Unibill.Impl.BillingPlatform.GooglePlay;
		gameType = platform == "Web" ? GameManager.GameType.Web : GameManager.GameType.Mobile;
		return true;
	}

	/// <summary>
	/// Builds a UI root with a ten-frame, non-looping frame animation. The animation gets a fade
	/// from alpha 1 to 0 over 0.5 s, and the Preloader component is handed that animation object.
	/// </summary>
	static void Preloader()
	{
		Managers();
		GameObject anim = TextureObj("Animation", UIRoot(), "frame0");
		FramesAnimation frames = Add<FramesAnimation>(anim);
		frames.loop = false;
		frames.delay = 0.1f;
		// Ten blank textures named frame0 to frame9. The first matches the name the UITexture
		// starts with.
		frames.textures = new Texture[10];
		for (int i = 0; i < frames.textures.Length; i++)
			frames.textures[i] = new Texture { name = "frame" + i };
		Fade(anim, 0.5f, 1, 0);
		Add<Preloader>(Obj("Preloader")).animationObject = anim;
	}

	static void Preloader1()
	{
		Managers();
		// The logo gets a one-second fade from 0 to 1, left disabled, and is handed to Preloader1.
		Add<Preloader1>(Obj("Preloader1")).logo = Fade(TextureObj("Logo", UIRoot(), "logo"), 1f);
	}

	/// <summary>
	/// Managers is not called here, so this scene's only GlobalAdManager is the one below, with
	/// three provider objects, each a root object of its own.
	/// </summary>
	static void AdTest()
	{
		GameObject root = UIRoot();
		Add<GlobalAdManager>(Obj("GlobalAdManager")).adProviderObjects = new[] {
			Add<AppLovinCustomManager>(Obj("AppLovinCustomManager")).gameObject,
			Add<AdColonyCustomManager>(Obj("AdColonyCustomManager")).gameObject,
			Add<AddAppterManager>(Obj("AddAppterManager")).gameObject };
		GameObject adTest = Obj("AdTest", root);
		GameObject table = Obj("Table", adTest, -400, 300);
		Add<UITable>(table).columns = 1;
		DynamicTable dynamic = Add<DynamicTable>(table);
		dynamic.refreshOnAwake = true;
		dynamic.number = 3;
		GameObject row = Obj("element00", table);
		// The row is 800 wide and keeps UIWidget's default height of 100. In the UITable stub with
		// one column, its cell is therefore 800 by 100, and a following row would start 100 lower.
		Add<UIWidget>(row).width = 800;
		AdTestElement element = Add<AdTestElement>(row);
		// The four texts sit at x 0, 200, 400 and 600 of the row, each showing its own name. Each
		// button below shares its text's x and sits 40 lower.
		element.title = Text("Title", row, 0);
		element.bannerText = Text("BannerText", row, 200);
		element.interstitialText = Text("InterstitialText", row, 400);
		element.videoText = Text("VideoText", row, 600);
		element.bannerButton = RowButton("BannerButton", row, 200);
		element.interstitialButton = RowButton("InterstitialButton", row, 400);
		element.videoButton = RowButton("VideoButton", row, 600);
		dynamic.element = row;
		// AdTestScript goes on the AdTest object and gets the DynamicTable, whose element is the
		// row set just above.
		Add<AdTestScript>(adTest).table = dynamic;
	}

	static void CarPicker()
	{
		Managers();
		// Tagged MainCamera, unparented, placed 3 up and 8 back from the origin. Its culling mask
		// leaves out the UI layer.
		MainCamera("Main Camera", null, 0, 3, -8);
		GameObject picker = Obj("CarPicker");
		NextCar next = Add<NextCar>(picker);
		// Four cars, Car0 to Car3, are children of the picker. Each is a placeholder model whose
		// mesh and material are named car0 to car3.
		next.cars = new GameObject[4];
		for (int i = 0; i < next.cars.Length; i++)
			next.cars[i] = Model(Obj("Car" + i, picker), "car" + i);
	}

	// The persistent managers, configured; in GameScene their duplicates destroy themselves when the Preloader came first.
	static void Managers()
	{
		// Each call builds a complete new set of manager objects.
		GameManager manager = Add<GameManager>(Obj("GameManager"));
		manager.bundleId = "com.example.parking";
		// Copies the value SetPlatform stored. Program calls SetPlatform before LoadScene, so when
		// no platform is given this stays the enum's default.
		manager.gameType = gameType;
		// A new Transition prefab is built on every Managers call.
		Add<TransitionManager>(Obj("TransitionManager")).transitionPrefab = TransitionPrefab();
		UnityAdsManager ads = Add<UnityAdsManager>(Obj("UnityAdsManager"));
		ads.AndoidAppId = "100001";
		ads.iOSAppId = "100002";
		ads.isTest = true;
		Add<CustomNotificationManager>(Obj("CustomNotificationManager")).notifications = new[] {
			Notification(86400, "Your cars are waiting", "Come back and park!"),
			Notification(259200, "New missions", "Can you get three stars?"),
			Notification(604800, "We miss you", "Come and Play!") };
		WebManager web = Add<WebManager>(Obj("WebManager"));
		web.moreGamesUrl = "http://www.studio.example/games";
		web.gameName = "parking";
		web.cobrand = cobrand;
		Add<AudioController>(Obj("AudioController"));
		Add<DataManager>(Obj("DataManager"));
		Add<SoundManager>(Obj("SoundManager"));
		Add<StoreManager>(Obj("StoreManager"));
		// This GlobalAdManager gets an empty provider array, unlike the one in AdTest.
		Add<GlobalAdManager>(Obj("GlobalAdManager")).adProviderObjects = new GameObject[0];
		Add<AdMobCustomManager>(Obj("AdMobCustomManager"));
		Add<AnalyticsManager>(Obj("AnalyticsManager"));
		Add<MobileManager>(Obj("MobileManager"));
	}

	static CustomNotificationManager.CustomNotification Notification(int time, string title, string message)
	{
		// Every notification gets one badge, and the time argument passes through unchanged.
		return new CustomNotificationManager.CustomNotification { time = time, badges = 1, title = title, message = message };
	}

	static GameObject TransitionPrefab()
	{
		GameObject root = Obj("Transition");
		// The layer is set before any child exists, because Obj copies a parent's layer only when
		// the child is created. Children made earlier would stay on layer 0.
		root.layer = UI;
		Transition transition = Add<Transition>(root);
		transition.backGameObject = Fade(Sprite("Back", root, "black").gameObject, 0.3f);
		transition.titleGameObject = Fade(Sprite("Title", root, "title", 0, 100).gameObject, 0.3f);
		// The back, title and loading parts each get a 0.3 s fade from 0 to 1, played later.
		transition.loadGameObject = Fade(Label("Loading", root, "LOADING", 0, -200).gameObject, 0.3f);
		transition.dots = new GameObject[3];
		// Three dots on the loading line, at x 100, 130 and 160 and y -200, to the right of the
		// label at x 0.
		for (int i = 0; i < 3; i++)
			transition.dots[i] = Sprite("Dot" + i, root, "dot", 100 + 30 * i, -200).gameObject;
		return Engine.MakePrefab(root);
	}

	// ---- helpers ----

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		// The child takes its parent's layer and a local position. An object meant to start
		// inactive is switched off only after it is parented and placed.
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.layer = parent.layer;
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		if (!active)
			go.SetActive(false);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	static GameObject UIRoot()
	{
		// As in TransitionPrefab, the root goes on layer 5 first so the camera child inherits it.
		GameObject root = Obj("UI Root");
		root.layer = UI;
		Add<UIRoot>(root);
		GameObject camera = Obj("Camera", root);
		Add<Camera>(camera).cullingMask = 1 << UI;
		Add<UICamera>(camera);
		return root;
	}

	// A camera tagged MainCamera: Camera.main is the first enabled one on an active object.
	static Camera MainCamera(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		Camera camera = Cam(name, parent, x, y, z);
		camera.gameObject.tag = "MainCamera";
		return camera;
	}

	static Camera Cam(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		Camera camera = Add<Camera>(Obj(name, parent, x, y, z));
		// Every layer except 5, so 3D cameras leave NGUI's widgets to the UI camera.
		camera.cullingMask = ~(1 << UI);
		return camera;
	}

	static UILabel Label(string name, GameObject parent, string text, float x = 0, float y = 0)
	{
		UILabel label = Add<UILabel>(Obj(name, parent, x, y));
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, GameObject parent, string sprite, float x = 0, float y = 0)
	{
		UISprite widget = Add<UISprite>(Obj(name, parent, x, y));
		widget.spriteName = sprite;
		return widget;
	}

	static GameObject TextureObj(string name, GameObject parent, string texture)
	{
		GameObject go = Obj(name, parent);
		// A new Texture that carries only the given name.
		Add<UITexture>(go).mainTexture = new Texture { name = texture };
		return go;
	}

	static UnityEngine.UI.Text Text(string name, GameObject parent, float x)
	{
		UnityEngine.UI.Text text = Add<UnityEngine.UI.Text>(Obj(name, parent, x));
		// The text shows the object's own name. Only x is given, so y is 0.
		text.text = name;
		return text;
	}

	static GameObject RowButton(string name, GameObject parent, float x)
	{
		// Row buttons sit 40 below their row's line at their text's x. BaseUIButtonScript's action
		// is left null, so a click does nothing until other code sets it.
		GameObject go = Sprite(name, parent, "button", x, -40).gameObject;
		Add<BaseUIButtonScript>(go);
		return go;
	}

	// A sprite button that runs onClick through its UIButton, as NGUI's inspector wires it.
	static UIButton Button(string name, GameObject parent, float x, float y, EventDelegate.Callback onClick = null)
	{
		// normalSprite repeats the sprite name. EventDelegate.Add skips a callback already in the
		// list, so the same onClick is never added twice.
		UIButton button = Add<UIButton>(Sprite(name, parent, "button", x, y).gameObject);
		button.normalSprite = "button";
		Add<ButtonSound>(button.gameObject);
		if (onClick != null)
			EventDelegate.Add(button.onClick, onClick);
		return button;
	}

	static GameObject Navigate(string name, GameObject parent, float x, float y, string screen)
	{
		GameObject go = Button(name, parent, x, y).gameObject;
		// Built with no onClick, so the UIButton's list stays empty and NavigateToScreen carries
		// the scene name.
		Add<NavigateToScreen>(go).sceneName = screen;
		return go;
	}

	static UIToggle Toggle(string name, GameObject parent, float x, float y, EventDelegate.Callback onChange)
	{
		UIToggle toggle = Add<UIToggle>(Sprite(name, parent, "toggle", x, y).gameObject);
		// value is set to true before onChange is added, so the change it makes runs an empty
		// list. The callback fires only on later changes.
		toggle.value = true;
		Add<ButtonSound>(toggle.gameObject);
		if (onChange != null)
			EventDelegate.Add(toggle.onChange, onChange);
		return toggle;
	}

	// A fade tween (off until played), so the panel helpers and setVisibleTween can show and hide the object.
	static GameObject Fade(GameObject go, float duration = 0.25f, float from = 0, float to = 1)
	{
		TweenAlpha tween = Add<TweenAlpha>(go);
		tween.duration = duration;
		tween.from = from;
		tween.to = to;
		// Left disabled so Update does not start it at once; Play or PlayForward enables it. The
		// defaults fade in from 0 to 1 over 0.25 s.
		tween.enabled = false;
		return go;
	}

	static GameObject Panel(string name, GameObject parent, bool active = false)
	{
		// Panels start inactive unless asked otherwise, with a fade from 0 to 1.
		GameObject go = Obj(name, parent, 0, 0, 0, active);
		Add<UIPanel>(go);
		return Fade(go);
	}

	static Material Mat(string name, Color color)
	{
		return new Material { name = name, color = color };
	}

	// A blank placeholder mesh with its own material.
	static GameObject Model(GameObject go, string mesh)
	{
		// Mesh and material both take the mesh name, and the material is white.
		Add<MeshFilter>(go).mesh = new Mesh { name = mesh };
		Add<Renderer>(go).material = Mat(mesh, Color.white);
		return go;
	}

	static GameObject Box(GameObject go, float x, float y, float z)
	{
		Add<BoxCollider>(go).size = new Vector3(x, y, z);
		return go;
	}
}
