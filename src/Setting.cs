/*
 * Runs a settings menu that survives scene loads and fans five buttons (home, replay, language,
 * sound, music) out of, and back into, its own position with LeanTween. Button taps arrive through
 * ObjectClick by object name. Replay and language each open a confirm panel, and only one panel is
 * shown at a time. The language number is saved on GameController together with the matching
 * LanguageScript column, and the replay prompt is rewritten to match. Opening a panel calls the
 * inventory's GetCurrentGameObj and closing one calls EnableGameCollider, while AnimationSetting
 * toggles between open and closed and also closes any open panel.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;  

public class Setting : MonoBehaviour {

    private GameObject LanguageAll, ReplayAll, SettingAll, SettingLine, SettingHome, SettingReplay, SettingLanguage, SettingSound, SettingMusic;
    private GameObject SettingSoundDisableMark;
    private GameObject SettingMusicDisableMark; 
    private InventaryClass IC;
    private Help HintScript;
    /// <summary>
    /// soundOn and bgsoundOn are true while their disable marks are shown, so true means that
    /// option is switched off; Opened tracks whether the buttons are fanned out.
    /// </summary>
    private bool soundOn, replayVisibility, bgsoundOn, LanguageAllVisibility, Opened;
    private AudioSource BgSoundSource;
 
    /// <summary>
    /// Layout positions of the five buttons, read in Start before they are collapsed; opening
    /// tweens back to these, while closing tweens to zero.
    /// </summary>
    private Vector2 SettingHomeTransform, SettingReplayTransform, SettingLanguageTransform, SettingSoundTransform, SettingMusicTransform;
    private GameObject LevelText;
    private Text LevelTextScript;
    private int languageNo;
    /// <summary>
    /// An index into this array is the language number saved on GameController and the digit in the
    /// flag names Language0 to Language7, so these orders must stay aligned.
    /// </summary>
    private string[] LanguageString = new string[] { "English", "Japanise", "Russian", "Portugese", "French", "German", "Italian", "Spanish" };
    private GameObject[] LanguageGameObject = new GameObject[8];
    private GameObject FlagGlow;
  
    private GameObject ReplayCamvasText;

    void Awake()
    {
        // Keeps the menu's object, with its background music source, alive across scene loads.
        DontDestroyOnLoad(this);
    }
    void OnEnable()
    {
        // Runs on every enable, before Start on the first one, so the background clip restarts
        // each time the object is switched on.
        BgSoundSource = gameObject.GetComponent<AudioSource>();
        Debug.Log(gameObject + "Play Audio Bg" + BgSoundSource);
        BgSoundSource.Play();
    }
    public void hideReplayAndLanguage()
    {
        if (LanguageAllVisibility == true)
        {
            LanguageAllVisibility = false;
            LanguageAll.SetActive(LanguageAllVisibility);
        }
        if (replayVisibility == true)
        {
            replayVisibility = false;
            ReplayAll.SetActive(replayVisibility);
        }

    }
    void Start()
    {

        FlagGlow = transform.Search("FlagGlow").gameObject;
        print("-----------------flag glow" + FlagGlow);
        ReplayCamvasText = transform.Search("ReplayCamvasText").gameObject;
        // Caches the eight flags so a language number maps straight to the flag the glow sits on.
        for (int i = 0; i < 8; i++)
        {
             LanguageGameObject[i] = transform.Search("Language"+i).gameObject;

        }
        IC = Camera.main.GetComponent<InventaryClass>();
        // Found once, in the scene active at Start; its text is cleared when going home.
        LevelText = GameObject.Find("LevelText").gameObject;
        LevelTextScript=LevelText.GetComponent<Text>();
        SettingAll = transform.Search("SettingAll").gameObject;
        SettingLine = transform.Search("SettingLine").gameObject;

        SettingHome = transform.Search("SettingHome").gameObject;
        // Captured before the loop below moves the children to the centre, as the open positions
        // for AnimationSetting.
        SettingHomeTransform = SettingHome.transform.localPosition;
        Debug.Log(SettingHomeTransform);
        SettingReplay = transform.Search("SettingReplay").gameObject;
        SettingReplayTransform = SettingReplay.transform.localPosition;
        ReplayAll = SettingReplay.transform.Search("ReplayAll").gameObject;
        SettingLanguage = transform.Search("SettingLanguage").gameObject;
        LanguageAll = SettingLanguage.transform.Search("HomeAll").gameObject;
        SettingLanguageTransform = SettingLanguage.transform.localPosition;
        SettingSound = transform.Search("SettingSound").gameObject;
        SettingSoundTransform = SettingSound.transform.localPosition;
        SettingMusic = transform.Search("SettingMusic").gameObject;
        SettingMusicTransform = SettingMusic.transform.localPosition;
        SettingSoundDisableMark = SettingSound.transform.Search("SettingDisableMark").gameObject;
        SettingMusicDisableMark = SettingMusic.transform.Search("SettingDisableMark").gameObject;
        SettingMusicDisableMark.SetActive(false);
        SettingSoundDisableMark.SetActive(false);
        // Starts at child index 1, so the first child of SettingAll keeps its position and state;
        // the rest are stacked at the centre, deactivated and faded out by an almost instant 0.01
        // s tween, ready for the first opening.
        for (int i = 1; i < SettingAll.transform.childCount; i++)
        {
            GameObject child = SettingAll.transform.GetChild(i).gameObject;
            child.transform.localPosition = new Vector2(0, 0);
            child.SetActive(false);
            LeanTween.alpha(child, 0, 0.01f);
        }
        // The divider line starts transparent too, and both panels and the whole menu start
        // hidden.
        LeanTween.alpha(SettingLine, 0, 0.01f);
        LanguageAll.SetActive(false);
        ReplayAll.SetActive(false);
        // Deactivating the object does not stop this method, so the saved language is still
        // applied below.
        gameObject.SetActive(false);
        // A saved -1 is turned into 0 by ChangeLanguage.
        ChangeLanguage(GameController.controller.getLangSelVr());
        // Reads back the number ChangeLanguage has just saved, so a missing choice is already 0
        // here.
        languageNo = GameController.controller.getLangSelVr();
    }
    void Update()
    {

    }

    /// <summary>
    /// Chooses the prompt by the language name at languageNo, so the number must be 0 to 7; the
    /// eight branches cover every entry of LanguageString.
    /// </summary>
    void ReplayTextChange()
    {
        Debug.Log("Lgnggggggg-------" + LanguageString[languageNo]);
        if (LanguageString[languageNo] == "English")
        {
            ReplayCamvasText.GetComponent<UnityEngine.UI.Text>().text = "Do you want to replay the level?";
        }
        else if (LanguageString[languageNo] == "Russian")
        {
            ReplayCamvasText.GetComponent<UnityEngine.UI.Text>().text = "Вы хотите, чтобы воспроизвести уровень ?";
        }
        else if (LanguageString[languageNo] == "Spanish")
        {
            ReplayCamvasText.GetComponent<UnityEngine.UI.Text>().text = "¿Quieres jugar de nuevo el nivel ?"; 
        }
        else if (LanguageString[languageNo] == "French")
        {
            ReplayCamvasText.GetComponent<UnityEngine.UI.Text>().text = "Voulez-vous rejouer le niveau ?";
        }
        else if (LanguageString[languageNo] == "Portugese")
        {
            ReplayCamvasText.GetComponent<UnityEngine.UI.Text>().text = "Você quer repetir o nível ?";
        }
        else if (LanguageString[languageNo] == "Japanise")
        {
            ReplayCamvasText.GetComponent<UnityEngine.UI.Text>().text = "あなたは、レベルを再生しますか？";
        }
        else if (LanguageString[languageNo] == "German")
        {
            ReplayCamvasText.GetComponent<UnityEngine.UI.Text>().text = "Wollen Sie die Ebene zu wiederholen ?";  
        }
        else if (LanguageString[languageNo] == "Italian")
        {
            ReplayCamvasText.GetComponent<UnityEngine.UI.Text>().text = "Vuoi ripetere il livello ?";
        }


    }
    /// <summary>
    /// Swaps in a new inventory reference; if the buttons are fanned out, AnimationSetting folds
    /// them back and closes any open panel through the new reference.
    /// </summary>
    public void setIC(InventaryClass ic)
    {
        IC = ic;
        if (Opened == true)
        {
            AnimationSetting();
        }

    }
    /// <summary>
    /// Only previews a flag: everything after the first eight characters of the name becomes the
    /// number, e.g. "Language3" gives "3" and then 3, and the glow moves there. Nothing is saved
    /// until LanguageYesBtn, and a tail that is not an integer makes int.Parse throw.
    /// </summary>
    public void LanguageClick(string name)
    {
        string flagNumber = name.Substring(8);
        languageNo = int.Parse(flagNumber);
        FlagGlow.transform.position = LanguageGameObject[languageNo].transform.position;
        print(flagNumber);
    }
    /// <summary>
    /// Accepts -1 to 7, with -1 (no saved choice) treated as 0, English. Stores the number and the
    /// name on GameController, sets LanguageColumn from the matching LanguageScript list and
    /// rewrites the replay prompt; values outside that range throw on the array lookups.
    /// </summary>
    public void ChangeLanguage(int languageNum)
    {
        Debug.Log("--------------------------" + languageNum);
        languageNo = languageNum;
        if (languageNo == -1)
        {
            languageNo = 0;
        }
        FlagGlow.transform.position = LanguageGameObject[languageNo].transform.position;
        GameController.controller.currentlanguage = LanguageString[languageNo];
        GameController.controller.setLangSelVr(languageNo);
        if (LanguageString[languageNo] == "English")
        {
            GameController.controller.LanguageColumn = LanguageScript.LangScript.EnglishLanguage;
        }
        else if (LanguageString[languageNo] == "Russian")
        {
            GameController.controller.LanguageColumn = LanguageScript.LangScript.RussionLanguage;
        }
        else if (LanguageString[languageNo] == "Spanish")
        {
            GameController.controller.LanguageColumn = LanguageScript.LangScript.SpanishLanguage;
        }
        else if (LanguageString[languageNo] == "French")
        {
            GameController.controller.LanguageColumn = LanguageScript.LangScript.FrenchLanguage;
        }
        else if (LanguageString[languageNo] == "Portugese")
        {
            GameController.controller.LanguageColumn = LanguageScript.LangScript.PortugeeseLanguage;
        }
        else if (LanguageString[languageNo] == "Japanise")
        {
            GameController.controller.LanguageColumn = LanguageScript.LangScript.JapaniseLanguage;
        }
        else if (LanguageString[languageNo] == "German")
        {
            GameController.controller.LanguageColumn = LanguageScript.LangScript.GermanLanguage;
        }
        else if (LanguageString[languageNo] == "Italian")
        {
            GameController.controller.LanguageColumn = LanguageScript.LangScript.ItalianLanguage;
        }
        ReplayTextChange();
    }
    public void ObjectClick(string name)
    {
        // Found by name on each click rather than cached, so a HelpBtn object must exist in the
        // current scene.
        HintScript = GameObject.Find("HelpBtn").GetComponent<Help>();

    
        switch (name)
        {
            // Only one confirm panel is shown at a time, so the language panel is closed first.
            case "SettingReplay":
                if (LanguageAllVisibility == true)
                {
                    LanguageAllVisibility = false;
                    LanguageAll.SetActive(LanguageAllVisibility);

                }

                HintScript.hideHint();
                replayVisibility = true;
                ReplayAll.SetActive(replayVisibility);
 
                 // Paired with EnableGameCollider when the panel is dismissed through NoBtn or
                 // AnimationSetting.
                 IC.GetCurrentGameObj();
                // A flag tapped but not confirmed does not change the prompt's language.
                languageNo = GameController.controller.getLangSelVr();
                ReplayTextChange();
                break;
            case "NoBtn":
                replayVisibility = false;
                 ReplayAll.SetActive(replayVisibility);
                IC.EnableGameCollider();
                break;
            case "YesBtn":

                replayVisibility = false;
                ReplayAll.SetActive(replayVisibility);
                // Folds the menu away before the current scene is reloaded by index, since this
                // object is not reloaded with it.
                AnimationSetting();
                 Application.LoadLevel(Application.loadedLevel);
                break;
            case "LanguageNoBtn":
               
                LanguageAllVisibility = false;
                LanguageAll.SetActive(LanguageAllVisibility);
                IC.EnableGameCollider();
                // Dismissing also folds the menu; the tapped flag stays unsaved and the glow is
                // reset on the next open.
                AnimationSetting();
                break;

            case "LanguageYesBtn":
                LanguageAllVisibility = false;
                LanguageAll.SetActive(LanguageAllVisibility);
                // ChangeLanguage below saves the same number again and then applies it.
                GameController.controller.setLangSelVr(languageNo);
                IC.EnableGameCollider(); 
                ChangeLanguage(languageNo);  
                AnimationSetting();
                break;

            case "SettingLanguage":
                if (replayVisibility == true)
                {
                    replayVisibility = false;

                    ReplayAll.SetActive(replayVisibility);

                }
               

                HintScript.hideHint();
                // Reopening starts from the saved language, discarding any flag tapped but not
                // confirmed.
                languageNo = GameController.controller.getLangSelVr();
                if (languageNo == -1)
                {
                    languageNo = 0;
                }
                FlagGlow.transform.position = LanguageGameObject[languageNo].transform.position;
                // Toggles, so a second tap on the language button closes the panel.
                LanguageAll.SetActive(!LanguageAllVisibility);
                LanguageAllVisibility = !LanguageAllVisibility;
                IC.GetCurrentGameObj();

                break;
            case "SettingSound":
                // The first tap makes this true and shows the disable mark; other scripts read it
                // through getSoundOn.
                soundOn = !soundOn;

                SettingSoundDisableMark.SetActive(soundOn);
                break;
            case "SettingMusic":
                bgsoundOn = !bgsoundOn;

                // Muting rather than stopping lets the music keep its position while silent.
                BgSoundSource.mute = bgsoundOn;

                SettingMusicDisableMark.SetActive(bgsoundOn);

                break;
            case "SettingHome":
                // Folds the menu, loads the level scene through GameController and clears the
                // persistent level text.
                AnimationSetting();
                GameController.controller.loadLevel("LevelScene");
                LevelTextScript.text = string.Empty; 
                break;
            default:
                break;

        }

    }
    /// <summary>
    /// Returns true while the sound disable mark is shown.
    /// </summary>
    public bool getSoundOn()
    {
        return soundOn;

    }
    /// <summary>
    /// Completion callback of the closing line fade; deactivates the buttons once they have slid in
    /// and faded.
    /// </summary>
    void hideAll()
    {
        SettingHome.SetActive(false);
        SettingReplay.SetActive(false);
        SettingMusic.SetActive(false);
        SettingLanguage.SetActive(false);
        SettingSound.SetActive(false);


    }

    /// <summary>
    /// Tapping the menu's own collider toggles the fan.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("Clicked" + Opened);
        AnimationSetting();

    }
    public void AnimationSetting()
    {

        // Cancelling first stops a half-finished open or close from fighting the new tweens, and
        // drops a pending hideAll so reopening within a second is not hidden afterwards.
        LeanTween.cancel(SettingLine);
        LeanTween.cancel(SettingReplay);
        LeanTween.cancel(SettingHome);
        LeanTween.cancel(SettingLanguage);
        LeanTween.cancel(SettingSound);
        LeanTween.cancel(SettingMusic);


        // Closing: each button slides to the centre 0.1 s after the previous one and starts fading
        // 0.2 s after it starts moving; music moves from 0.4 s to 0.9 s and fades from 0.7 s to
        // 1.0 s, when the line fade ends and hideAll runs.
        if (Opened == true)
        {
            LeanTween.alpha(SettingLine, 0, 1f).setOnComplete(hideAll);
            LeanTween.moveLocal(SettingReplay, Vector2.zero, 0.5f).setEase(LeanTweenType.easeInBack);
            LeanTween.moveLocal(SettingHome, Vector2.zero, 0.5f).setDelay(0.1f).setEase(LeanTweenType.easeInBack);
            LeanTween.moveLocal(SettingLanguage, Vector2.zero, 0.5f).setDelay(0.2f).setEase(LeanTweenType.easeInBack);
            LeanTween.moveLocal(SettingSound, Vector2.zero, 0.5f).setDelay(0.3f).setEase(LeanTweenType.easeInBack);
            LeanTween.moveLocal(SettingMusic, Vector2.zero, 0.5f).setDelay(0.4f).setEase(LeanTweenType.easeInBack);

            LeanTween.alpha(SettingReplay, 0, 0.3f).setDelay(0.3f);
            LeanTween.alpha(SettingHome, 0, 0.3f).setDelay(0.4f);
            LeanTween.alpha(SettingLanguage, 0, 0.3f).setDelay(0.5f);
            LeanTween.alpha(SettingSound, 0, 0.3f).setDelay(0.6f);
            LeanTween.alpha(SettingMusic, 0, 0.3f).setDelay(0.7f);




            Opened = false;

        }
        else
        {
            // Opening: the buttons are activated at once, then slide out to their saved positions
            // with the same 0.1 s stagger while fading in.
            LeanTween.alpha(SettingLine, 1, 1f);
            LeanTween.moveLocal(SettingReplay, SettingReplayTransform, 0.5f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocal(SettingHome, SettingHomeTransform, 0.5f).setDelay(0.1f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocal(SettingLanguage, SettingLanguageTransform, 0.5f).setDelay(0.2f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocal(SettingSound, SettingSoundTransform, 0.5f).setDelay(0.3f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocal(SettingMusic, SettingMusicTransform, 0.5f).setDelay(0.4f).setEase(LeanTweenType.easeOutBack);
            LeanTween.alpha(SettingHome, 1, 0.5f);
            LeanTween.alpha(SettingReplay, 1, 0.5f).setDelay(0.1f);
            LeanTween.alpha(SettingLanguage, 1, 0.5f).setDelay(0.2f);
            LeanTween.alpha(SettingSound, 1, 0.5f).setDelay(0.3f);
            LeanTween.alpha(SettingMusic, 1, 0.5f).setDelay(0.4f);
            SettingHome.SetActive(true);
            SettingReplay.SetActive(true);
            SettingMusic.SetActive(true);
            SettingSound.SetActive(true);
            SettingLanguage.SetActive(true);
            Opened = true;
        }


        // In either direction, an open confirm panel is closed and game colliders are re-enabled.
        if (replayVisibility == true)
        {
            replayVisibility = false;
            IC.EnableGameCollider();
            ReplayAll.SetActive(false);
        }
        if (LanguageAllVisibility == true)
        {
            LanguageAllVisibility = false;
            IC.EnableGameCollider();
            LanguageAll.SetActive(false);
            
        }


    }
}
