/*
 * Runs the intro language picker. Start finds the child objects by name and caches the intro text.
 * LanguageClick reads a flag's index from the clicked object's name and moves the glow marker onto
 * that flag. ObjectClick, on the yes button, hides the picker, shows the title, passes the index
 * to GameController and writes the intro text in that language. The two handlers share languageNo,
 * which stays 0, English, until a flag is clicked.
 */
using EscapeGame;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IntroSettingLang : MonoBehaviour
{
    /// <summary>
    /// The position of each name is the language index, so this order must match the Language0 to
    /// Language7 objects.
    /// </summary>
    private string[] LanguageString = new string[]{"English" , "Japanise" , "Russian" , "Portugese" , "French" , "German" , "Italian" , "Spanish"};
    private int languageNo;
    private Text IntroText;
    private GameObject IntroLanguageYesBtn;
    /// <summary>
    /// Eight slots, matching the loop in Start and the eight names above.
    /// </summary>
    private GameObject[] IntroLanguageGameObject = new GameObject[8];
    private GameObject IntroFlagGlow;
    private GameObject HPETitle;
    private GameObject IntroSettingLanguage;
    private GameObject Title;

    // Use this for initialization
	void Start ()
	{
        IntroFlagGlow = transform.Search("FlagGlow").gameObject;
        IntroSettingLanguage = transform.Search("IntroSettingLang").gameObject;

        IntroLanguageYesBtn = transform.Search("IntroLanguageYesBtn").gameObject;
        for (int index = 0; index < 8; index++)
        {
            IntroLanguageGameObject[index] = transform.Search("Language" + index).gameObject;
        }

        HPETitle = transform.Search("HPETitle").gameObject;
        HPETitle.SetActive(false);

        IntroText = transform.Search("IntroText").gameObject.GetComponent<Text>();
        // GameObject.Find returns only active objects, so Title stays null if that object is
        // inactive here.
        Title = GameObject.Find("Title");
    }

    /// <summary>
    /// Unity calls OnEnable before Start on the first enable, so Title is still null then and only
    /// later enables hide it.
    /// </summary>
    private void OnEnable()
    {
        if (Title)
            Title.SetActive(false);
    }

    // Update is called once per frame
	void Update () {
	
	}

    public void ObjectClick(string name)
    {
        switch (name)
        {
            case "IntroLanguageYesBtn":
                HPETitle.SetActive(true);
                IntroSettingLanguage.SetActive(false);
                // The game controller is given the same index before the intro text is rewritten
                // below.
                GameController.controller.changeLanguage(languageNo);
                ChangeLanguage();
                break;
            default:
                break;
        }
    }
    private void ChangeLanguage()
    {
        // The index is turned back into a name and compared, so a name with no branch leaves the
        // text as it was.
        if (LanguageString[languageNo] == "English")
        {
            IntroText.text = "You are a prisoner. Now, you pretended to be very sick and admitted in the hospital. This is the right time to escape. Beware of the hospital staff and security guards. Good luck.";
        }
        else if (LanguageString[languageNo] == "Russian")
        {
            IntroText.text = "Вы заключенного . Теперь вы делали вид, что очень болен, и признался в больнице . Это хорошее время, чтобы уйти . Остерегайтесь персонала больницы и охранников . Удачи";
        }
        else if (LanguageString[languageNo] == "Spanish")
        {
            IntroText.text = "Usted es un prisionero. Ahora , pretendido ser muy enfermo y admitido en el hospital . Este es el momento adecuado para escapar . Tenga cuidado con el personal del hospital y los guardias de seguridad . Buena suerte.";
        }
        else if (LanguageString[languageNo] == "French")
        {
            IntroText.text = "Vous êtes un prisonnier . Maintenant , vous prétendiez être très malade et admis à l'hôpital . Ceci est un bon moment pour échapper . Méfiez-vous du personnel hospitalier et des agents de sécurité . Bonne chance.";
        }
        else if (LanguageString[languageNo] == "Portugese")
        {
            IntroText.text = "Você é um prisioneiro . Agora você fingiu estar muito doente e no hospital. Este é o momento certo para escapar. Cuidado com o pessoal do hospital e guardas de segurança . Boa sorte.";
        }
        else if (LanguageString[languageNo] == "Japanise")
        {
            IntroText.text = "あなたは囚人です。さて、あなたは病気のふりをしています。彼らは病院であなたを置きます。これは脱出する適切な時期です。病院のスタッフや警備員に注意してください。頑張りましょう。";
        }
        else if (LanguageString[languageNo] == "German")
        {
            IntroText.text = "Du bist ein Gefangener . Nun gab vor, im Krankenhaus sehr krank und zugelassen sein. Dies ist die richtige Zeit zu entkommen. Hüten Sie sich vor dem Krankenhauspersonal und Sicherheitspersonal . Viel Glück.";
        }
        else if (LanguageString[languageNo] == "Italian")
        {
            IntroText.text = "Sei un prigioniero . Ora , hai finto di essere molto malato e ricoverato in ospedale . Questo è il momento giusto per fuggire . Attenzione al personale ospedaliero e guardie di sicurezza . In bocca al lupo.";
        }
    }

    public void LanguageClick(string name)
    {
        // Drops the first eight characters of the object name, so "Language3" gives "3".
        string flagNumber = name.Substring(8);
        print(flagNumber);
        // int.Parse throws if the remainder is not a whole number.
        languageNo = int.Parse(flagNumber);
        // An index above 7 is out of range for the array and throws here.
        IntroFlagGlow.transform.position = IntroLanguageGameObject[languageNo].transform.position;
        print(flagNumber);
    }
}
