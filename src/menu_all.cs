/*
 * Runs a main menu drawn in OnGUI: a timed splash, music and sound toggles, external link buttons,
 * a quit dialog and a level-select screen whose entries unlock from PlayerPrefs integers. Awake
 * restores audio settings from PlayerPrefs. Update copies unlock flags from PlayerPrefs and
 * toggles the quit dialog on Escape. OnGUI chooses what to draw from the flags splash, background,
 * menu, isQuit and level1, and screens change only when Invoke timers or button clicks flip those
 * flags. Each audio toggle saves PlayerPrefs at once, and each level button starts Load before
 * loading a scene by build index.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class menu_all : MonoBehaviour
{
    public bool background;
    public Texture levelmenu;
    public Texture playleveltwo;
    public bool level1;
    public bool level2;
    public bool level3;
    public bool level4;
    public bool level5;
    public Texture next;
    public Texture levelbg;
    public Texture levelbg1;
    public Texture leveltex;
    public Texture leveltex2;
    public Texture leveltex3;
    public Texture leveltex4;
    public Texture leveltex5;
    public Texture previous;
    public int levels = 1;
    public AudioSource music;
    public Texture GameTitle;
    public Texture musicOnText;
    public Texture musicOffText;
    public Texture texSoundOn;
    public Texture texSoundOff;
    public Texture texQuit;
    public Texture play;
    public Texture help;
    public Texture BG;
    public Texture BG1;
    public Texture Name;
    public Texture soundPop;
    public Texture closebuttondialog;
    public GUISkin mySkin;
    public GameObject texture;
    public Texture nextLevelf;
    public Texture backLevel;
    /// <summary>
    /// Captured once when the component is constructed, so rects built from SW and SH keep that
    /// size after a resolution or orientation change; expressions using Screen.width read the
    /// current size.
    /// </summary>
    private float SW = Screen.width;
    private float SH = Screen.height;
    private bool soundSetting;
    public Texture texNo;
    public Texture texYes;
    /// <summary>
    /// Static, so one quit state is shared by every menu_all instance and persists across scene
    /// loads.
    /// </summary>
    [NonSerialized] public static bool isQuit;
    private bool istexTryMe = true;
    public Texture helpImg;
    public bool helpButton;
    public AudioClip buttonClick;
    public bool closeDialog = true;
    public bool settingNew;
    public bool help1;
    public Texture soundDialogue;
    public Texture closeBtn;
    public Texture Setting_Btn;
    public Texture LockTex;
    public AudioClip FireSound;
    public AudioClip BGSound;
    public bool menu = true;
    /// <summary>
    /// Refreshed from PlayerPrefs every frame in Update; each field reads the key numbered one
    /// below it, so Level2Chk reads "Level1" and Level3Chk reads "Level2".
    /// </summary>
    public int leveltwo;
    public int Level2Chk;
    public int Level3Chk;
    public int Level4Chk;
    public int Level5Chk;
    /// <summary>
    /// A square whose side is 25.6% of the screen height, in the bottom-left corner: on a
    /// 1000-pixel-high screen it is 256 by 256 at y 744.
    /// </summary>
    private Rect rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
    /// <summary>
    /// Starts true, so the first OnGUI pass draws the splash; background stays false until Delay2
    /// runs.
    /// </summary>
    public bool splash = true;

    public virtual void Awake()
    {
        // Any stored value other than "False", including a missing key, is written back as "True",
        // so OnGUI's checks against "True" always see one of two known values.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            music.enabled = false;
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            music.enabled = true;
            PlayerPrefs.Save();
        }
        // Muting goes through AudioListener.volume, which is global, so it also silences the music
        // source.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            AudioListener.volume = 0;
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
            PlayerPrefs.Save();
        }
    }

    public virtual void Start()
    {
        // Delay only sets splash, which is already true; the switch to the menu comes from Delay2,
        // which OnGUI schedules.
        Invoke("Delay", 0.8f);
    }

    public virtual void Update()
    {
        // Read every frame, so an unlock saved in another scene appears when the menu runs again.
        leveltwo = PlayerPrefs.GetInt("leveltwo");
        Level2Chk = PlayerPrefs.GetInt("Level1");
        Level3Chk = PlayerPrefs.GetInt("Level2");
        Level4Chk = PlayerPrefs.GetInt("Level3");
        Level5Chk = PlayerPrefs.GetInt("Level4");
        // Escape toggles the dialog, so a second press closes it; on Android the back button
        // reports as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isQuit = !isQuit;
        }
    }

    public virtual void Delay()
    {
        splash = true;
    }

    public virtual void Delay2()
    {
        // Clearing splash stops both the splash draw and further Delay2 scheduling; setting
        // background enables the menu block.
        splash = false;
        menu = true;
        background = true;
    }

    public virtual void OnGUI()
    {
        if (splash == true)
        {
            GUI.DrawTexture(new Rect(0, 0, SW, SH), BG1);
            // OnGUI can run several times per frame, so Delay2 is queued on every pass while
            // splash is true; each queued call sets the same flags and leaves the same state.
            Invoke("Delay2", 0.8f);
        }
        if (background == true)
        {
            GUI.skin = mySkin;
            // This check covers only the menu block; the level1 block below sits outside it and
            // still draws while the dialog is open.
            if (!isQuit)
            {
                GUI.DrawTexture(new Rect(Screen.width / 7.0f, Screen.height / 8.33f, Screen.width / 1.5f, Screen.height / 1.762f), soundDialogue);
                if (menu == true)
                {
                    GUI.DrawTexture(new Rect(0, 0, SW, SH), BG);
                    // The button reflects the saved setting; a click writes the opposite value and
                    // saves, and the next pass shows the other texture.
                    if (PlayerPrefs.GetString("MusicOn") == "True")
                    {
                        // Width and height use integer division: a 1280x1000 screen gives
                        // 160 by 333. The x position is 80% of the width, 1024 on the same screen.
                        if (GUI.Button(new Rect(Screen.width / 1.25f, Screen.height / 14.0f, Screen.width / 8, Screen.height / 3), musicOnText, mySkin.customStyles[0]))
                        {
                            PlayerPrefs.SetString("MusicOn", "False");
                            music.enabled = false;
                            PlayerPrefs.Save();
                        }
                    }
                    else
                    {
                        if (GUI.Button(new Rect(Screen.width / 1.25f, Screen.height / 14.0f, Screen.width / 8, Screen.height / 3), musicOffText, mySkin.customStyles[0]))
                        {
                            PlayerPrefs.SetString("MusicOn", "True");
                            music.enabled = true;
                            PlayerPrefs.Save();
                        }
                    }
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        // Screen.width / 1.12f puts this button at about 89% of the width, x 1142
                        // on a 1280-wide screen, right of the music button.
                        if (GUI.Button(new Rect(Screen.width / 1.12f, Screen.height / 14.0f, Screen.width / 8, Screen.height / 3), texSoundOn, mySkin.customStyles[0]))
                        {
                            PlayerPrefs.SetString("SoundOn", "False");
                            AudioListener.volume = 0;
                            PlayerPrefs.Save();
                        }
                    }
                    else
                    {
                        if (GUI.Button(new Rect(Screen.width / 1.12f, Screen.height / 14.0f, Screen.width / 8, Screen.height / 3), texSoundOff, mySkin.customStyles[0]))
                        {
                            PlayerPrefs.SetString("SoundOn", "True");
                            AudioListener.volume = 1;
                            PlayerPrefs.Save();
                        }
                    }
                    // Turning menu off and level1 on shows the level screen from the next pass;
                    // the DrawTexture inside this branch draws only during the click event.
                    if (GUI.Button(new Rect(SW * 0.14f, SH * 0.24f, SW * 0.2f, SH * 0.09f), string.Empty, mySkin.customStyles[1]))
                    {
                        level1 = true;
                        menu = false;
                        GUI.DrawTexture(new Rect(0, 0, SW, SH), BG1);
                    }
                    // GUI.Button is evaluated before the platform check, so the button still draws
                    // and reacts in the Windows editor; only the URL opening is skipped there.
                    if (GUI.Button(new Rect(SW * 0.14f, SH * 0.56f, SW * 0.2f, SH * 0.09f), string.Empty, mySkin.customStyles[14]) && Application.platform != RuntimePlatform.WindowsEditor)
                    {
                        Application.OpenURL("https://play.google.com/store/apps/developer?id=QuadeTix+Studios");
                    }
                    if (GUI.Button(new Rect(SW * 0.14f, SH * 0.4f, SW * 0.2f, SH * 0.09f), string.Empty, mySkin.customStyles[3]))
                    {
                        Application.OpenURL("http://www.facebook.com/sharer.php?u='https://play.google.com/store/apps/details?id=com.quadetix.sniper.strike.heroes.target&hl=en");
                    }
                }
            }
            else
            {
                // Full-screen dialog backdrop; Application.Quit has no effect when run in the
                // editor.
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texQuit);
                if (GUI.Button(new Rect(SW * 0.394f, SH * 0.35f, SW * 0.2f, SH * 0.09f), texNo, mySkin.customStyles[5]))
                {
                    Application.Quit();
                }
                if (GUI.Button(new Rect(SW * 0.394f, SH * 0.58f, SW * 0.2f, SH * 0.09f), texYes, mySkin.customStyles[7]))
                {
                    // Clearing the static flag returns to the menu branch on the next pass.
                    isQuit = false;
                }
                print("Yes button clicked");
            }
        }
        if (level1 == true)
        {
            // Drawn after the menu block, so the level screen covers whatever that block drew in
            // the same pass.
            GUI.DrawTexture(new Rect(0, 0, SW, SH), levelbg);
            if (GUI.Button(new Rect(SW * 0.39f, SH * 0.62f, SW * 0.22f, SH * 0.25f), string.Empty, mySkin.customStyles[24]))
            {
                // StartCoroutine runs Load up to its first yield at once, so the activity
                // indicator is started before LoadLevel loads build index 4.
                StartCoroutine(Load());
                Application.LoadLevel(4);
            }
            if (GUI.Button(new Rect(SW * 0.14f, SH * 0.35f, SW * 0.22f, SH * 0.25f), string.Empty, mySkin.customStyles[10]))
            {
                StartCoroutine(Load());
                Application.LoadLevel(1);
            }
            // Back: background is still true, so setting menu brings the main menu back.
            if (GUI.Button(new Rect(SW * 0.78f, SH * 0.07f, SW * 0.2f, SH * 0.09f), string.Empty, mySkin.customStyles[6]))
            {
                level1 = false;
                menu = true;
            }
            // While "leveltwo" is 0 the level-two button shows; it loads level two once Level2Chk
            // is 1, and its lock overlay shows until then.
            if (leveltwo == 0)
            {
                if (GUI.Button(new Rect(SW * 0.39f, SH * 0.35f, SW * 0.22f, SH * 0.25f), string.Empty, mySkin.customStyles[11]))
                {
                    // A click while Level2Chk is not 1 is consumed and loads nothing.
                    if (Level2Chk == 1)
                    {
                        StartCoroutine(Load());
                        Application.LoadLevel(2);
                    }
                }
                if (Level2Chk == 0)
                {
                    // The lock is 0.19 of the screen height tall against the button's 0.25, so it
                    // covers only the top of the button.
                    GUI.DrawTexture(new Rect(SW * 0.39f, SH * 0.35f, SW * 0.22f, SH * 0.19f), LockTex);
                }
                // These arrow buttons only change level flags and log; they load no scene.
                if (GUI.Button(new Rect(SW * 0.85f, SH * 0.428f, SW * 0.13f, SH * 0.11f), string.Empty, mySkin.customStyles[2]))
                {
                    level2 = false;
                    level3 = true;
                    print("levelthree load");
                }
                if (GUI.Button(new Rect(SW * 0.07f, SH * 0.428f, SW * 0.13f, SH * 0.11f), string.Empty, mySkin.customStyles[12]))
                {
                    level1 = true;
                    Debug.Log("This is level 1: ");
                }
            }
            else
            {
                // A nonzero leveltwo replaces the level-two button, its lock and both arrows with
                // the leveltex2 banner.
                GUI.DrawTexture(new Rect(SW * 0.385f, SH * 0.079f, SW * 0.28f, SH * 0.17f), leveltex2);
            }
            // Read straight from PlayerPrefs on each OnGUI pass rather than copied in Update like
            // the other unlock keys.
            int levelthree = PlayerPrefs.GetInt("levelthree");
            if (levelthree == 0)
            {
                if (GUI.Button(new Rect(SW * 0.65f, SH * 0.35f, SW * 0.22f, SH * 0.25f), string.Empty, mySkin.customStyles[13]))
                {
                    if (Level3Chk == 1)
                    {
                        StartCoroutine(Load());
                        Application.LoadLevel(3);
                    }
                }
                if (Level3Chk == 0)
                {
                    GUI.DrawTexture(new Rect(SW * 0.65f, SH * 0.35f, SW * 0.22f, SH * 0.19f), LockTex);
                }
            }
            else
            {
                // The lock lands inside the area of the build-index-4 button, and leveltex3 takes
                // the banner spot that leveltex2 uses.
                GUI.DrawTexture(new Rect(SW * 0.45f, SH * 0.71f, SW * 0.1f, SH * 0.17f), LockTex);
                GUI.DrawTexture(new Rect(SW * 0.385f, SH * 0.079f, SW * 0.28f, SH * 0.17f), leveltex3);
            }
        }
    }

    public virtual void LoadMyResources()
    {
    }

    public virtual IEnumerator Load()
    {
        // The style is set before the indicator starts, because the chosen style applies when
        // StartActivityIndicator is called.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
        Handheld.StartActivityIndicator();
        // A zero-second wait still suspends until a later frame; the coroutine then ends without
        // stopping the indicator, which keeps showing while the scene loads.
        yield return new WaitForSeconds(0);
    }
}
