/*
 * Runs the main menu. On start it reads saved PlayerPrefs to lock or unlock the open-level button,
 * show the high score, and set the sound, control and vibration icons. Its public methods are UI
 * button handlers: they flip those PlayerPrefs values, then call the matching Check method to
 * redraw the icon. Update turns the Escape key into closing whichever panel is open, or into
 * opening the exit prompt. Several keys read here are seeded by the splash scene, and "Main Menu
 * Anim Speed" ties the two scenes together: splash clears it and this menu sets it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class MainMenu : MonoBehaviour {

    public Text HighScore ;

    public AudioSource ClickSoundClip;

    public Sprite OpenLevelLocked;
    public GameObject StartOpenLevelButton;
    public GameObject TrailText;
    Image StartOpenLevelImage;
    Animator STartButtonAnim;
    public Animator PowerAdPanel;
    public GameObject SettingVaibrationBool;
    public Sprite SettingVaibrationFalse;
    public Sprite SettingVaibrationTrue;
    public GameObject Control1;
    public GameObject Control2;
    public Sprite Con1False;
    public Sprite Con1True;
    public Sprite Con2False;
    public Sprite Con2True;
    public GameObject SoundButton;
    public Sprite SoundOn;
    public Sprite SoundOff;
    Image SoundButtonImage;
    public GameObject ExitMenu;
    Animator ExitAnim;
    public Animator SettingAnim;
    public Animator[] StartAnimations;

    // Use this for initialization
    void Start() {

        StartOpenLevelImage = StartOpenLevelButton.GetComponent<Image>();
        STartButtonAnim = StartOpenLevelButton.GetComponent<Animator>();

        // The start button's animator receives the raw LE5 value; only a value of exactly 2 counts
        // as unlocked below.
        STartButtonAnim.SetFloat("LE5", PlayerPrefs.GetFloat("LE5"));

        if (PlayerPrefs.GetFloat("LE5") != 2)
        {
            StartOpenLevelImage.sprite = OpenLevelLocked;
            TrailText.SetActive(true);
        }

        SoundButtonImage = SoundButton.GetComponent<Image>();
        CheckSoundButton();

        ExitAnim = ExitMenu.GetComponent<Animator>();

        // High Score is seeded as 23 on first launch, so subtracting 23 makes a fresh install show
        // 0; a stored 48 shows "High Score : 25".
        float Score = PlayerPrefs.GetFloat("High Score")-23;
        HighScore.text = "High Score : " + Score;

        CheckControl();
        CheckVaibration();

        // Splash resets this key to 0 on every launch, so the first menu visit plays the intro
        // animations at normal speed; later returns in the same session triple each Animator's
        // speed.
        if (PlayerPrefs.GetFloat("Main Menu Anim Speed") == 1) {
            for (int i = 0; i < StartAnimations.Length; i++)
            {
                StartAnimations[i].speed = StartAnimations[i].speed * 3;
            }
        }

        // Set after the check, so only the first Start of a session sees 0.
        PlayerPrefs.SetFloat("Main Menu Anim Speed", 1);
    }

    // Update is called once per frame
    void Update () {
        // Escape closes the exit prompt first, then settings; only when neither is open does it
        // open the exit prompt.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (ExitAnim.GetBool("Exit Menu Anim"))
            {
                ExitAnim.SetBool("Exit Menu Anim", false);
            }
            else if (SettingAnim.GetBool("Setting Menu Anim"))
            {
                SettingAnim.SetBool("Setting Menu Anim", false);

            }else{
            ExitAnim.SetBool("Exit Menu Anim", true);
            }
        }
	}
    /// <summary>
    /// Playing needs more than 22 keys and LE5 equal to 2, and costs one key. Seeded with 37 keys,
    /// a player gets 15 plays (37 down to 23) before the ad panel appears.
    /// </summary>
    public void StartLevelOpenScore() {
        if (PlayerPrefs.GetInt("Kays")>22 && PlayerPrefs.GetFloat("LE5") == 2) {
            SceneManager.LoadScene("Level");
            // LoadScene returns before this line runs, so the key is still deducted.
            PlayerPrefs.SetInt("Kays", PlayerPrefs.GetInt("Kays")-1);
        }
        else if (PlayerPrefs.GetFloat("LE5") != 2) {
            // The locked check comes before the key count, so when the level is locked and keys
            // are low, only this log line runs.
            Debug.Log("You Shoud End Level 5");
        }
        else if (PlayerPrefs.GetInt("Kays") <= 22) {
            PowerAdPanel.SetBool("Ad Power Panel",true);
        }

    }
    public void Solsano() {
        SceneManager.LoadScene("Creators");
    }
    public void LevelSelectionButton()
    {
        SceneManager.LoadScene("Level Selection");
    }
    /// <summary>
    /// A Sound value of 0 means sound on; this toggles between 0 and 1, then reapplies the icon and
    /// audio state.
    /// </summary>
    public void Sound() {
        if (PlayerPrefs.GetFloat("Sound") == 0)
        {

            PlayerPrefs.SetFloat("Sound", 1);
        }
        else
        {
            PlayerPrefs.SetFloat("Sound", 0);
        }
        CheckSoundButton();
    }
    public void YesButtExit()
    {
        Application.Quit();
    }
    public void NoButtExit()
    {
        ExitAnim.SetBool("Exit Menu Anim", false);
    }
    public void Setting()
    {
        SettingAnim.SetBool("Setting Menu Anim", true);
    }
    public void SettingExit()
    {
        SettingAnim.SetBool("Setting Menu Anim", false);
    }
    /// <summary>
    /// Toggles the vibration flag and redraws its icon; any value other than 0 becomes 0.
    /// </summary>
    public void vaibration() {
        if (PlayerPrefs.GetFloat("Vaipration") == 0)
        {
            PlayerPrefs.SetFloat("Vaipration", 1);
            CheckVaibration();
        }
        else {
            PlayerPrefs.SetFloat("Vaipration", 0);
            CheckVaibration();

        }

    }

    /// <summary>
    /// A value of 0 shows the off sprite; anything else shows the on sprite.
    /// </summary>
    public void CheckVaibration() {
        if (PlayerPrefs.GetFloat("Vaipration") == 0)
        {
           SettingVaibrationBool.GetComponent<Image>().sprite = SettingVaibrationFalse;
        }
        else {
            SettingVaibrationBool.GetComponent<Image>().sprite = SettingVaibrationTrue;

        }

    }

    /// <summary>
    /// Writes only when switching away from control 1, so tapping the already selected option does
    /// nothing.
    /// </summary>
    public void Con1() {
        if (PlayerPrefs.GetFloat("Control") == 1)
        {
            PlayerPrefs.SetFloat("Control", 0);
            CheckControl();
        }
    }
    public void Con2()
    {

        if (PlayerPrefs.GetFloat("Control") == 0)
        {
            PlayerPrefs.SetFloat("Control", 1);
            CheckControl();
        }
    }
    /// <summary>
    /// Control 1 highlights the second button; any other value, including the unset default 0,
    /// highlights the first.
    /// </summary>
    public void CheckControl() {
        if (PlayerPrefs.GetFloat("Control") == 1)
        {
            Control1.GetComponent<Image>().sprite = Con1False;
            Control2.GetComponent<Image>().sprite = Con2True;
        }
        else {

            Control1.GetComponent<Image>().sprite = Con1True;
            Control2.GetComponent<Image>().sprite = Con2False;
        }

    }

    /// <summary>
    /// Applies the Sound key twice: first to the icon (0 shows SoundOn), then to the audio sources.
    /// A value other than 0 or 1 shows SoundOff yet leaves the sources enabled.
    /// </summary>
    public void CheckSoundButton() {
        if (PlayerPrefs.GetFloat("Sound") == 0)
        {
            SoundButtonImage.sprite = SoundOn;
        }
        else
        {
            SoundButtonImage.sprite = SoundOff;
        }


        if (PlayerPrefs.GetFloat("Sound") == 1)
        {
            // FindObjectsOfType returns only active objects loaded right now, so audio sources
            // created later are not touched.
            AudioSource[] allAudioSourcesLE = FindObjectsOfType<AudioSource>();
            for (int i = 0; i < allAudioSourcesLE.Length; i++)
            {
                allAudioSourcesLE[i].enabled = false;
            }

        }
        else {
            AudioSource[] allAudioSourcesLE = FindObjectsOfType<AudioSource>();
            for (int i = 0; i < allAudioSourcesLE.Length; i++)
            {
                allAudioSourcesLE[i].enabled = true;
            }

        }

    }
    /// <summary>
    /// Plays the click only while sound is on, that is, while the value is 0.
    /// </summary>
    public void ClickSound() {
        if (PlayerPrefs.GetFloat("Sound") == 0)
        {
            ClickSoundClip.Play();
        }
    
    }
    /// <summary>
    /// Opens the store listing URL through the platform's URL handler.
    /// </summary>
    public void RateUs () {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solsano.blackpoint");
        }
}
