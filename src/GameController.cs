/*
 * Keeps one object alive across scene loads that holds player progress: completed level, unlock
 * strings, a purchase balance, the chosen language and a rate-us flag. Awake finds scene objects
 * by name, loads the save file, and shows the intro when no save file existed before Load ran.
 * Other scripts change this state through its setters, several of which write it straight back
 * through saveData; pausing the app and opening the ads panel also save. Load reads the same
 * fields back through a binder that admits only the Config type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to run Awake; later instances destroy themselves there.
	/// </summary>
	public static GameController controller;
	
	public bool initGame;
	public bool levelInit;
	public bool updatesSet;
	private bool particleSet;
	private SceneController sceneController;
	private LoadingSceneScript loadingSceneScript;
	private Setting settingScript;
	private Help helpBtnScript;
	private HelpScript helpScript;

	private int currentLevel;

	private GameObject setting;
	private GameObject gameLoadingBg;
	

	private SpriteResolver spriteResolver;
	private AdsPanelScript adsPanelScript;
	private GameObject caveWay;
	private GameObject adsPanel;
	private GameObject gmMusic;
	private GameObject updates;
	private GameObject thnksPrchsPpup;
	private GameObject rateUsBoard;
	private GameObject touchGlow;
	private GameObject help;
	
	

	/// <summary>
	/// Must keep the form "Level" plus an integer, because setCurrentLevel parses everything from
	/// index 5 onward.
	/// </summary>
	private string completedLevel = "Level0";
	/// <summary>
	/// Grows by appending "Scene" plus the level number on each unlock call, so with currentLevel 3
	/// and then 5 it reads "Scene3Scene5".
	/// </summary>
	private string hintUnlock = string.Empty;
	private string wtUnlock = string.Empty;
	private int hintVr = 0;
	private int wtVr = 0;
	/// <summary>
	/// Stays -1 until a language is chosen; saved and reloaded with the other progress fields.
	/// </summary>
	private int langSelVr = -1;
	private bool rateUsSet=false;
	private bool thnksPrchsShow = false;
	private GameObject introScene;
	private Sprite[] spriteArr;
	private Config data;
	public string currentlanguage = "English";
	public List<string> LanguageColumn = new List<string>();

	private string[] spriteNameArr = {"InventaryBg","InventorySelect","SArrowForText","StripForText","ReplayBtn","TextPanel1280","InventaryFoundBg","RedBg","BackBtn"};
	private bool DisplayIntro;
	private Soomla.Store.Example.InAppPurchase inAppPurchase;

	/// <summary>
	/// Resolves only the full name of Config; any other type named in the stream throws
	/// SerializationException, which Load catches and answers by keeping the defaults.
	/// </summary>
	private sealed class ConfigBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(Config).FullName)
			{
				return typeof(Config);
			}
			throw new SerializationException("Unexpected type in save data: " + typeName);
		}
	}

	public void showIntro()
	{
		introScene.SetActive(true);
	}
	public bool getDisplayIntro()
	{
		return DisplayIntro;
	}

	public void setDisplayIntro(bool changeIntro)
	{
		DisplayIntro = changeIntro;
	}

	// Use this for initialization
	void Start () {
		// A duplicate that Awake marked for destruction leaves the static reference alone.
		if (controller == null) {
			controller = this;
		}
	}

	void Awake()
	{
		// Checked before Load runs, so the intro is shown only when no save file exists yet.
		if (!File.Exists (Application.persistentDataPath + "/inventory.dat")) {
			DisplayIntro=true;
				}
		// Destroy takes effect at the end of the frame, so a duplicate still runs the rest of this
		// Awake, including Load.
		if(controller==null)
		{
			DontDestroyOnLoad(gameObject);
			controller = this;
		}
		else{
			Destroy(gameObject);
		}

		
		sceneController=Camera.main.GetComponent<SceneController>();
		spriteResolver = GameObject.Find("SpriteResolver").GetComponent<SpriteResolver>();

		inAppPurchase = gameObject.GetComponent<Soomla.Store.Example.InAppPurchase>();

		// GameObject.Find sees only active objects, so these must be active when Awake runs; the
		// intro is hidden right after it is found, and showIntro relies on the stored reference.
		GameObject.Find("Title").SetActive(true);
		introScene = GameObject.Find("IntroScene");
		introScene.SetActive(false);
		adsPanel = GameObject.Find("GamesPanel");
		adsPanelScript = adsPanel.GetComponent<AdsPanelScript>();
		caveWay = GameObject.Find("CaveWay");
		updates = GameObject.Find("Updates");
		thnksPrchsPpup = GameObject.Find("ThanksPurchasePopup");	
		setting = GameObject.Find("SettingBtn");
		help = GameObject.Find("HelpBtn");
		rateUsBoard = GameObject.Find("RateUsBoard");
		gameLoadingBg = GameObject.Find ("GameLoadingBg");
		touchGlow = GameObject.Find ("TouchGlow");
		
		
		loadingSceneScript=caveWay.GetComponent<LoadingSceneScript>();
		settingScript=setting.GetComponent<Setting>();
		helpBtnScript=help.GetComponent<Help>();
		helpScript=GameObject.Find("HintButton").GetComponent<HelpScript>();
		Debug.Log ("------------------------------here");
		// The scene controller is initialised before Load and before the intro is shown.
		sceneController.InitSceneController();
		Load();
		if (getDisplayIntro()) {
			showIntro();
		}
	}

	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so the ads panel is opened and the file
		// saved once per frame until release.
		if (Input.GetKey (KeyCode.Escape) || Input.GetKey (KeyCode.Menu)) {
			showOurAds();
		}
	}
	
	/// <summary>
	/// Progress is written whenever Unity pauses the app, so the file on disk stays current.
	/// </summary>
	void OnApplicationPause()
	{
		saveData();
	}

	public void hideUpdates()
	{
		// The sprite array is filled only on HomeScene; on any other scene it keeps its previous
		// contents, or stays null if never filled.
		if (Application.loadedLevelName == "HomeScene")
						spriteArr = sceneController.getSceneSprites (spriteNameArr);
	}

	public Sprite[] getGameSprites()
	{
		return spriteArr;
	}

	public Sprite getGameSprite(string spriteName)
	{
		// A linear search by name that returns the first match, or null when none matches; it
		// needs spriteArr to have been filled by hideUpdates.
		for (var i=0;i<spriteArr.Length;i++) {
			if(spriteName==spriteArr[i].name)
			{
				return spriteArr[i];
			}
		}
		return null;
	}

	public void hideThnksPrchs()
	{
	}


	
	public void runPurchaseFlow(int product)
	{
		thnksPrchsShow=false;
			// Every product except 3 sets the thanks-popup flag.
			if(product!=3)
			{				
				thnksPrchsShow=true;
			}
		inAppPurchase.runPurchaseFlow(product);
	}
	

	public void runPurchaseFlowComplete(int wtbalance)
	{
		// Only stores the balance; it reaches the file on the next saveData call.
		wtVr=wtbalance;
	}
	
	public void updateInAppInventory(int wtbalance)
	{
		wtVr=wtbalance;
	}

	public int getHintVr()
	{
		return hintVr;	
	}

	public void setHintVr(int val)
	{
		hintVr=val;
		helpScript.updateHint(hintVr);
	}

	public int getLangSelVr()
	{
		return langSelVr;	
	}

	public void hideVideoLoader()
	{
		gameLoadingBg.SetActive (false);
	}

	public void showVideoLoader()
	{
		gameLoadingBg.SetActive (true);
	}

	/// <summary>
	/// Applies a language chosen outside the settings menu (the intro) as the menu does: saved, and
	/// the texts and dialogue column follow it.
	/// </summary>
	public void changeLanguage(int val)
	{
		settingScript.ChangeLanguage(val);
	}

	public void setLangSelVr(int val)
	{
		langSelVr=val;
		helpScript.ChangeLanguageHint(val);
		saveData();
	}

	public void setrateUsSet()
	{
		rateUsSet=true;
		saveData();
	}

	public int getWtVr()
	{
		return wtVr;
	}

	private void setWtVr(int val)
	{
		wtVr=val;
	}

	public string getHintUnlock()
	{
		return hintUnlock;
	}
	
	public void setHintUnlock()
	{
		// Each call appends, so unlocking the same level twice leaves its entry in the string
		// twice.
		hintUnlock=hintUnlock+"Scene"+currentLevel;
		print ("hintUnlock: " + currentLevel);
	}

	public void setWtUnlock()
	{
		wtUnlock=wtUnlock+"Scene"+currentLevel;
		print ("wtUnlock: " + currentLevel);
	}
	
	public string getWtUnlock()
	{
		return wtUnlock;
	}

	public void showOurAds()
	{
		adsPanel.SetActive(true);
		adsPanelScript.showAdsMove();
		saveData();
	}

	public void setCurrentLevel(int curLvl)
	{
		currentLevel=curLvl;	
		// ProgressLevel loads the level after the stored one: the level being entered.
		PlayerPrefs.SetInt("CurrentLevel", curLvl - 1);
		// With completedLevel "Level4" and curLvl 7, 4 < 6 holds, so it becomes "Level6" and is
		// saved; with curLvl 5, 4 < 4 fails and nothing changes, so progress only moves forward.
		int previousLvl =int.Parse(completedLevel.Substring(5));

		print ("curLvl: " + curLvl + " : "+previousLvl);
		if (curLvl > 0 && previousLvl < curLvl-1) {
			
			completedLevel = "Level" + (curLvl - 1);
			print ("completedLevel: " + completedLevel);
			
			saveData();
		}
		
		// The hint counter starts again at zero on every level and is not part of the save file.
		hintVr=0;
		helpScript.updateHint(hintVr);
	}
	
	public void loadLevel(string level)
	{
		updatesSet=false;
		print ("level: " + level);
		
			// Scene_15, after the last level, does not load; it shows the updates panel instead.
			if (level == "Scene_15") {
				updates.SetActive(true);
				updatesSet = true;
			} else {
				caveWay.SetActive(true);
				loadingSceneScript.loadLevel(level);
					}
		
	}

	public void enableSettings1()
	{
	}

	public string getcompletedLevel()
	{
		return completedLevel;	
	}
	
	public void setIC(InventaryClass ic)
	{
		helpBtnScript.setIC(ic);
		settingScript.setIC(ic);
	}

	public GameObject getTouchGlow()
	{
				return touchGlow;
			}

	public bool getSoundOn()
	{
		return settingScript.getSoundOn();
	}

	public void showHideAtCaughtAnim(bool hide)
	{
		if(hide)
		{
			setting.SetActive(false);
			help.SetActive(false);
		}else{
			setting.SetActive(true);
			help.SetActive(true);
		}	
	}
	
	// Settings and Help show in a level but not on HomeScene or LevelScene.
	void OnLevelWasLoaded(int level)
	{
		showHideSettings();
	}

	public void showHideSettings()
	{
		print ("showSettings: ");
		if (Application.loadedLevelName == "HomeScene" || Application.loadedLevelName == "LevelScene") {
			setting.SetActive(false);
			help.SetActive(false);
		}
		else 
		{
			setting.SetActive(true);
			help.SetActive(true);
		}
	}

	public SpriteResolver getSpriteResolver()
	{
		return spriteResolver;	
	}

	public int getCurrentLevel()
	{
		return currentLevel;	
	}

	public void saveData()
	{
		BinaryFormatter bf = new BinaryFormatter ();
		// File.Create truncates any existing file, so each save replaces the previous one
		// completely.
		FileStream file = File.Create (Application.persistentDataPath + "/inventory.dat");

		// Only these six fields are persisted; currentLevel and hintVr live in memory only.
		data = new Config ();
		data.completedLevel = completedLevel;
		data.hintUnlock = hintUnlock;
		data.wtUnlock=wtUnlock;
		data.wtVr = wtVr;
		data.langSelVr = langSelVr;
		data.rateUsSet = rateUsSet;
		

		bf.Serialize (file, data);
		file.Close ();
	}

	public void Load()
	{
		print ("persistentDataPath: "+Application.persistentDataPath);
		if (File.Exists (Application.persistentDataPath + "/inventory.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new ConfigBinder ();
			FileStream file = File.Open (Application.persistentDataPath + "/inventory.dat", FileMode.Open);
			try {
				data = (Config)bf.Deserialize (file);
			} catch (SerializationException) {
				// A refused, corrupt or partial file keeps the defaults.
				return;
			} finally {
				// Closed even when the file is refused, so the next save can replace it.
				file.Close ();
			}
			// Null strings in the loaded data leave the defaults in place, while the value fields
			// are copied as they are.
			if (data.completedLevel != null) {
				completedLevel = data.completedLevel;
			}
			if (data.hintUnlock != null) {
				hintUnlock = data.hintUnlock;
			}
			if (data.wtUnlock != null) {
				wtUnlock = data.wtUnlock;
			}
			wtVr = data.wtVr;
			langSelVr = data.langSelVr;
			rateUsSet = data.rateUsSet;
			print ("Load: "+completedLevel);
			print ("Lnaguage Level: "+langSelVr);

		} else {
			print ("============================================================================not exist");

		}
	}
}
