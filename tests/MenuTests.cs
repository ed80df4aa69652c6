using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// These are exact draw entries for the two lock overlays. Drew matches them as whole leading
    /// words, so the full rectangle text must equal what the menu draws.
    /// </summary>
    const string LevelTwoLock = "texture LockTex (499.19998, 280, 281.6, 152)", LevelThreeLock = "texture LockTex (832, 280, 281.6, 152)";

    public MenuTests()
    {
        // isQuit is static, so it is reset before each scene load rather than left over from an
        // earlier test.
        menu_all.isQuit = false;
        // The platform is set before loading; the link test later switches it to the editor to
        // show that links open only off the editor.
        Application.platform = RuntimePlatform.Android;
        Scenes.Menu();
    }

    /// <summary>
    /// The component is looked up on every access, so after Scenes.Menu reloads the scene the test
    /// reads the new component, not a stale one.
    /// </summary>
    static menu_all menu { get { return GameObject.Find("menu_all").GetComponent<menu_all>(); } }

    string Clicked(float x, float y)
    {
        // Clearing first makes the returned text hold only what this click's frame printed, so
        // callers can concatenate results.
        output.GetStringBuilder().Clear();
        Engine.Click(x, y);
        Engine.Frame();
        return output.ToString();
    }

    [Fact]
    public void TheSplashShowsFirstThenTheMenu()
    {
        // After 0.7 s only the splash is drawn; 0.2 s later it is replaced by the menu background
        // and buttons.
        Engine.Run(0.7f);
        Assert.True(Drew("texture BG1"));
        // Drew matches whole words, so the entry "texture BG1" does not count as "texture BG" and
        // this passes while the splash shows.
        Assert.False(Drew("texture BG"));
        Engine.Run(0.2f);
        Assert.False(Drew("texture BG1"));
        Assert.True(Drew("texture BG") && Drew("button musicOnText customStyles[0]") && Drew("button texSoundOn customStyles[0]"));
        Assert.True(Drew("button \"\" customStyles[1]") && Drew("button \"\" customStyles[14]") && Drew("button \"\" customStyles[3]"));
    }

    [Fact]
    public void TheTogglesSwitchMusicAndSoundAndARestartReadsThemBack()
    {
        Engine.Run(1);
        Clicked(1100, 150);
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.False(menu.music.enabled);
        Clicked(1250, 150);
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal(0, AudioListener.volume);

        // Reloading the menu shows that both choices are read back from PlayerPrefs rather than
        // kept by the old scene.
        Scenes.Menu();
        Engine.Run(1);
        Assert.False(menu.music.enabled);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Drew("button musicOffText customStyles[0]") && Drew("button texSoundOff customStyles[0]"));
        Clicked(1100, 150);
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Assert.True(menu.music.enabled);

        // A stored value of "off" is not "False", so the reload treats sound as on and rewrites it
        // as "True" with full volume.
        PlayerPrefs.SetString("SoundOn", "off");
        Scenes.Menu();
        Engine.Frame();
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void PlayOpensTheLevelPickerWhoseLocksFollowTheKeysAndBackReturns()
    {
        Engine.Run(2);
        Clicked(300, 220);
        Assert.True(Drew("texture levelbg") && Drew(LevelTwoLock) && Drew(LevelThreeLock));
        string one = Clicked(300, 380);
        Assert.Contains("Application.LoadLevel(1)", one);
        Assert.Contains("Handheld.StartActivityIndicator()", one);
        // Both locked slots are clicked into one string; neither may load a level or start the
        // activity indicator.
        string locked = Clicked(640, 380) + Clicked(970, 380);
        Assert.DoesNotContain("Application.LoadLevel", locked);
        Assert.DoesNotContain("Handheld", locked);

        // Key Level1 removes only the level two lock; level three still waits for Level2.
        PlayerPrefs.SetInt("Level1", 1);
        Engine.Frame();
        Assert.False(Drew(LevelTwoLock));
        Assert.True(Drew(LevelThreeLock));
        string two = Clicked(640, 380);
        Assert.True(two.Contains("Application.LoadLevel(2)") && two.Contains("Handheld.StartActivityIndicator()"));
        PlayerPrefs.SetInt("Level2", 1);
        Engine.Frame();
        Assert.False(Drew(LevelThreeLock));
        string three = Clicked(970, 380), four = Clicked(640, 600);
        Assert.True(three.Contains("Application.LoadLevel(3)") && three.Contains("Handheld.StartActivityIndicator()"));
        Assert.True(four.Contains("Application.LoadLevel(4)") && four.Contains("Handheld.StartActivityIndicator()"));

        // These keys swap in the slot textures and remove the buttons drawn with styles 11 and 13.
        PlayerPrefs.SetInt("leveltwo", 1);
        PlayerPrefs.SetInt("levelthree", 1);
        Engine.Frame();
        Assert.True(Drew("texture leveltex2") && Drew("texture leveltex3"));
        Assert.False(Drew("button \"\" customStyles[11]") || Drew("button \"\" customStyles[13]"));
        // The back button returns to the main menu background.
        Clicked(1100, 90);
        Engine.Frame();
        Assert.True(Drew("texture BG"));
        Assert.False(Drew("texture levelbg"));
    }

    [Fact]
    public void EscapeTogglesTheQuitDialogWhoseButtonsCloseItOrQuit()
    {
        Engine.Run(1);
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Drew("texture texQuit"));
        Assert.False(Drew("texture BG"));
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.False(Drew("texture texQuit"));

        Engine.Press(KeyCode.Escape);
        // A click on the dialog's other button closes it without quitting.
        Clicked(600, 500);
        Engine.Frame();
        Assert.False(Drew("texture texQuit"));
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        // Once reopened, the quit button both prints Application.Quit() and sets Engine.quit.
        Assert.Contains("Application.Quit()", Clicked(600, 310));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MoreGamesAndShareOpenTheirLinksOutsideTheEditor()
    {
        Engine.Run(1);
        Assert.Contains("Application.OpenURL(https://play.google.com/store/apps/developer?id=", Clicked(300, 480));
        Assert.Contains("Application.OpenURL(http://www.facebook.com/sharer.php?u=", Clicked(300, 350));
        // In the editor the same click opens no link.
        Application.platform = RuntimePlatform.WindowsEditor;
        Assert.DoesNotContain("OpenURL", Clicked(300, 480));
    }

    [Fact]
    public void MoveToCursorKeepsItsObjectUnderTheMouseAtTheSameDepth()
    {
        Engine.Mouse(100, 200);
        Engine.Frame();
        Vector3 seen = Camera.main.WorldToScreenPoint(GameObject.Find("Cursor").transform.position);
        Assert.Equal(100, seen.x, 2);
        Assert.Equal(200, seen.y, 2);
        // Depth 10 is the screen-space distance the cursor object keeps from the camera while
        // following the mouse.
        Assert.Equal(10, seen.z, 2);
    }
}
