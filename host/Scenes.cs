/*
 * Registers the home and level-select scene builders with Engine and creates, for each, the
 * GameObjects, components and field values that the game's scripts find by name. Make underlies
 * every object, Button adds a collider and a CallingParentClass pointed at a target object and
 * script, and Camera makes the tagged main camera. Home builds in a fixed order because later
 * parts look up earlier objects by name. Depth sets what lies nearer the camera at z -10: intro
 * -3, games panel -2, settings and help buttons -1, the rest 0.
 */
using System;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

/// <summary>
/// Builds, as the Unity scenes would, the objects that the home screen's and the level select's
/// scripts look up, with their components and inspector values. No game logic lives here.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Index i matches the Language i buttons made in Intro and Settings: the tests get Russian
	/// from Language2, German from Language5 and Italian from Language6.
	/// </summary>
	public static readonly string[] Languages = { "English", "Japanise", "Russian", "Portugese", "French", "German", "Italian", "Spanish" };

	/// <summary>The scenes this host builds, and Unity's execution order that the home screen needs.</summary>
	public static void Register()
	{
		Engine.RegisterScene("HomeScene", Home);
		Engine.RegisterScene("LevelScene", LevelSelection);
		// The hint text must be found before Help hides the hint panel it sits in.
		Engine.SetExecutionOrder(typeof(HelpScript), -10);
	}

	/// <summary>
	/// Hangs the object under parent first and sets the position afterwards, so x and y end up
	/// relative to the parent; SetParent keeps the world position, so setting the position before
	/// it would leave x and y as world coordinates. z is always 0, so callers that need depth set
	/// localPosition again.
	/// </summary>
	public static GameObject Make(string name, GameObject parent, float x, float y, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>A clickable object whose clicks CallingParentClass forwards by name to a script of target.</summary>
	public static GameObject Button(string name, GameObject parent, float x, float y, GameObject target, string className, string method = "ObjectClick")
	{
		// The three fields tell CallingParentClass which object, script name and method receive
		// the click: ObjectClick by default, LanguageClick for the flags.
		GameObject go = Make(name, parent, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(CallingParentClass));
		CallingParentClass call = go.GetComponent<CallingParentClass>();
		call.ParentClass = target;
		call.ClassName = className;
		call.MethodName = method;
		return go;
	}

	public static GameObject Camera(params Type[] scripts)
	{
		// z -10 keeps the camera behind every object built here, all of which lie between z 0 and
		// -3.
		GameObject cam = Make("Main Camera", null, 0, 0, typeof(Camera));
		cam.tag = "MainCamera";
		cam.transform.localPosition = new Vector3(0, 0, -10);
		cam.GetComponent<Camera>().orthographicSize = 3.2f;
		foreach (Type t in scripts) cam.AddComponent(t);
		return cam;
	}

	static void Home()
	{
		// The camera must exist first, because PlayBtn below finds it by name as its click target.
		Camera(typeof(SceneController), typeof(LevelSelect));
		Make("SpriteResolver", null, 0, 0, typeof(SpriteResolver));
		GameObject controller = Make("GameController", null, 0, 0, typeof(GameController), typeof(InAppPurchase));
		foreach (string n in new[] { "Updates", "ThanksPurchasePopup", "RateUsBoard", "GameLoadingBg", "TouchGlow" })
			Make(n, controller, 0, 0, typeof(SpriteRenderer));
		Make("LanguageScript", null, 0, 0, typeof(LanguageScript));
		Make("CaveWay", null, 0, 0, typeof(SpriteRenderer), typeof(LoadingSceneScript));

		GameObject all = Make("AllGameObject", null, 0, 0);
		GameObject title = Make("Title", all, 0, 0, typeof(SpriteRenderer));
		Button("PlayBtn", title, 0, -2, Find("Main Camera"), "LevelSelect");
		Intro(all);
		Settings();
		Hints();
		GamesPanel();
	}

	static void Intro(GameObject all)
	{
		GameObject intro = Make("IntroScene", all, 0, 0, typeof(IntroSettingLang));
		// z -3 puts the intro nearest the camera, ahead of the games panel at -2 and the buttons
		// at -1.
		intro.transform.localPosition = new Vector3(0, 0, -3);
		GameObject choose = Make("IntroSettingLang", intro, 0, 0, typeof(SpriteRenderer));
		Make("FlagGlow", choose, -3.5f, 1, typeof(SpriteRenderer));
		// Flags lie at x = -3.5 + i on y 1, so Language0 is at -3.5 and Language7 at 3.5; FlagGlow
		// starts on Language0's spot.
		for (int i = 0; i < 8; i++) Button("Language" + i, choose, -3.5f + i, 1, intro, "IntroSettingLang", "LanguageClick");
		Button("IntroLanguageYesBtn", choose, 0, -1.5f, intro, "IntroSettingLang");
		GameObject story = Make("HPETitle", intro, 0, 0, typeof(SpriteRenderer));
		Make("IntroText", story, 0, 0, typeof(Text));
	}

	/// <summary>The settings button and menu, kept across scenes: Setting hides it at start, and
	/// GameController shows it in the levels.</summary>
	static void Settings()
	{
		GameObject setting = Make("SettingBtn", null, 4.3f, 2.8f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Setting));
		// Set again because Make gives z 0; the SettingBtn object's AudioSource is the one the
		// music switch mutes in the tests.
		setting.transform.localPosition = new Vector3(4.3f, 2.8f, -1);
		// Local x -8.5 under a button at x 4.3 puts LevelText at world x -4.2.
		Make("LevelText", setting, -8.5f, 0, typeof(Text));
		Make("SettingLine", setting, 0, 0, typeof(SpriteRenderer));
		GameObject menu = Make("SettingAll", setting, 0, 0);
		Make("SettingIcon", menu, 0, 0, typeof(SpriteRenderer));
		string[] items = { "SettingHome", "SettingReplay", "SettingLanguage", "SettingSound", "SettingMusic" };
		// Items step down 0.8 from the button: SettingHome at -0.8, SettingMusic at -4.0.
		for (int i = 0; i < items.Length; i++) Button(items[i], menu, 0, -0.8f * (i + 1), setting, "Setting");
		// Both marks share one name, so each is placed by finding its switch, which the loop above
		// must already have made.
		Make("SettingDisableMark", Find("SettingSound"), 0, 0, typeof(SpriteRenderer));
		Make("SettingDisableMark", Find("SettingMusic"), 0, 0, typeof(SpriteRenderer));
		// Local x -4.3 cancels the button's 4.3, centring the panel on x 0; HomeAll below is
		// centred the same way.
		GameObject replay = Make("ReplayAll", Find("SettingReplay"), -4.3f, 0, typeof(SpriteRenderer));
		Make("ReplayCamvasText", replay, 0, 0, typeof(Text));
		Button("YesBtn", replay, -1, -1, setting, "Setting");
		Button("NoBtn", replay, 1, -1, setting, "Setting");
		GameObject languages = Make("HomeAll", Find("SettingLanguage"), -4.3f, 0, typeof(SpriteRenderer));
		Make("FlagGlow", languages, -3.5f, 0, typeof(SpriteRenderer));
		// These flags reuse the intro flags' names but send LanguageClick to Setting instead of
		// IntroSettingLang.
		for (int i = 0; i < 8; i++) Button("Language" + i, languages, -3.5f + i, 0, setting, "Setting", "LanguageClick");
		Button("LanguageYesBtn", languages, -1, -1, setting, "Setting");
		Button("LanguageNoBtn", languages, 1, -1, setting, "Setting");
	}

	static void Hints()
	{
		// Beside the settings button, clear of the menu that opens below it.
		GameObject help = Make("HelpBtn", null, 3.1f, 2.8f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Help));
		help.transform.localPosition = new Vector3(3.1f, 2.8f, -1);
		// The offset (-3.1, -2.8) cancels the button's position, so the hint panel sits at world
		// (0, 0).
		GameObject hints = Make("HintAll", help, -3.1f, -2.8f, typeof(SpriteRenderer));
		Make("HintButton", hints, 0, 0.5f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(HelpScript));
		Make("HelpText", hints, 0, 0, typeof(Text));
		Button("CloseBtn", hints, 2.5f, 1.5f, help, "Help");
	}

	static void GamesPanel()
	{
		GameObject panel = Make("GamesPanel", null, 0, 0, typeof(SpriteRenderer), typeof(AdsPanelScript));
		panel.transform.localPosition = new Vector3(0, 0, -2);
		Make("LeftPart", panel, -4, 0, typeof(SpriteRenderer));
		Make("RightPart", panel, 4, 0, typeof(SpriteRenderer));
		Make("QuitBtn", panel, -1.5f, -2.5f, typeof(SpriteRenderer), typeof(BoxCollider2D));
		Make("ContinueBtn", panel, 1.5f, -2.5f, typeof(SpriteRenderer), typeof(BoxCollider2D));
		GameObject icons = Make("AdsIcons", panel, 0, 0.5f, typeof(BoxCollider2D));
		// A collider 40 wide around the strip's origin still covers every icon, x -3.6 to 10.8,
		// after the strip is dragged sideways.
		icons.GetComponent<BoxCollider2D>().size = new Vector2(40, 1.5f);
		string[] names = { "MysteryRooms", "GrandOakEscape", "GymEscape1", "HauntedHouse", "HospitalEscape2Big", "garage", "Bank", "Library", "FireHouse", "Christmas", "DarkCave", "ToyStore", "Hospital" };
		for (int i = 0; i < names.Length; i++) Make(names[i], icons, -3.6f + 1.2f * i, 0, typeof(SpriteRenderer));
		Make("HouseOnTree", panel, 0, 2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(HouseOnTreeScript));
	}

	static void LevelSelection()
	{
		GameObject cam = Camera(typeof(LevelSelect));
		// (i - 1) % 7 picks the column: Level1 and Level8 sit at x -3.5, Level7 and Level14 at
		// -3.5 + 6 × 1.2 = 3.7; levels 1 to 7 take y 1, the rest y -1.
		for (int i = 1; i <= 14; i++) Button("Level" + i, null, -3.5f + (i - 1) % 7 * 1.2f, i <= 7 ? 1 : -1, cam, "LevelSelect");
	}

	static GameObject Find(string name) { return Engine.FindAny(name); }
}
