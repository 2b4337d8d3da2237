/*
 * Drives the menu scripts by calling their button handlers or pressing keys, then advancing Host
 * by frames or seconds and reading what was printed ("[scene]", "[ad]", "[analytics]", "[url]",
 * "[quit]"), which objects are active, Time.timeScale and PlayerPrefs. Menu, InGameMenu, Logo and
 * Controls each register the scenes they may load and wire a component's public fields to fresh
 * objects. SaveProgress writes every mission flag, a sedan position and SavePoint 3, and
 * AssertProgress checks whether the flags and position survived, so each test shows which actions
 * keep progress and which wipe it.
 */
using CoverShooter;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    static readonly string[] Flags = { "GetGoldKey", "GetCanister", "GetFuelType1", "GetFuelType2", "OpenGate_1", "FillGasTank" };

    static void SaveProgress()
    {
        foreach (string flag in Flags)
            PlayerPrefsX.SetBool(flag, true);
        // AssertProgress looks this key up with plain PlayerPrefs.HasKey, so the tests rely on
        // PlayerPrefsX storing the vector under exactly this key.
        PlayerPrefsX.SetVector3("PlayerSedan_pos", new Vector3(1, 2, 3));
        // SavePoint is left out of AssertProgress because the actions differ on it: the main menu
        // start keeps 3, new game and main menu set 0, continue with ads keeps 3.
        PlayerPrefs.SetInt("SavePoint", 3);
    }

    static void AssertProgress(bool kept)
    {
        foreach (string flag in Flags)
            Assert.Equal(kept, PlayerPrefsX.GetBool(flag, false));
        Assert.Equal(kept, PlayerPrefs.HasKey("PlayerSedan_pos"));
    }

    static MainMenu Menu()
    {
        // Empty scene bodies: these tests only check the "[scene]" line a load prints, not what
        // the scene builds.
        Host.AddScene("Easy", () => { });
        Host.AddScene("Hard", () => { });
        new GameObject("Ads").AddComponent<AdsManager>();
        MainMenu menu = new GameObject("Menu").AddComponent<MainMenu>();
        menu.gameSceneNameEasy = "Easy";
        menu.gameSceneNameHard = "Hard";
        menu.accName = "studio";
        menu.gameBundle = "com.studio.game";
        menu.menuGui = new GameObject("MenuGui");
        menu.menuAmazonGui = new GameObject("MenuAmazonGui");
        menu.selectSkills = new GameObject("SelectSkills");
        // Starts hidden so a test can see the skill handler switch the loading screen on.
        menu.loadingGui = Hidden("Loading");
        return menu;
    }

    static GameMenu InGameMenu()
    {
        Host.AddScene("Level", () => { });
        Host.AddScene("MainMenu", () => { });
        new GameObject("Ads").AddComponent<AdsManager>();
        GameMenu menu = new GameObject("GameMenu").AddComponent<GameMenu>();
        menu.mainMenuSceneName = "MainMenu";
        menu.accName = "studio";
        // Starts hidden; pausing must show it and continuing must hide it again.
        menu.pauseGui = Hidden("Pause");
        return menu;
    }

    static (Image image, ScreenFader fader) Logo(string nextLevelName)
    {
        Host.AddScene("Menu", () => { });
        GameObject logo = new GameObject("Logo");
        Image image = logo.AddComponent<Image>();
        ScreenFader fader = logo.AddComponent<ScreenFader>();
        fader.nextLevelName = nextLevelName;
        return (image, fader);
    }

    /// <summary>
    /// Logo timeline: alpha 0 at start, 1 after one second, no load at 4.9 s, and at 5.1 s alpha is
    /// back to 0 with "Menu" loaded, so the load falls between 4.9 and 5.1 s.
    /// </summary>
    [Fact]
    public void J1_Logo()
    {
        var (image, _) = Logo("Menu");
        Assert.Equal(0, image.color.a);

        Host.Run(1);
        Assert.Equal(1, image.color.a);
        Host.Run(3.9f);
        Assert.DoesNotContain("[scene]", Printed);

        Host.Run(0.2f);
        Assert.Equal(0, image.color.a);
        Assert.Contains("[scene] Menu", Printed);
    }

    [Fact]
    public void J1_EmptyNextLevelStays()
    {
        // An empty next level name still lets the logo fade out to alpha 0, but no scene is loaded
        // even after 7 s.
        var (image, _) = Logo("");
        Host.Run(7);

        Assert.Equal(0, image.color.a);
        Assert.DoesNotContain("[scene]", Printed);
    }

    /// <summary>
    /// The main menu's first frame wipes the six flags and the sedan position, while SavePoint and
    /// Skill stay as stored.
    /// </summary>
    [Fact]
    public void J2_MenuStartClearsFlagsAndSedan()
    {
        SaveProgress();
        PlayerPrefs.SetInt("Skill", 1);
        Menu();
        Host.Frame();

        AssertProgress(false);
        Assert.Equal(3, PlayerPrefs.GetInt("SavePoint"));
        Assert.Equal(1, PlayerPrefs.GetInt("Skill"));
    }

    [Fact]
    public void J3_Play()
    {
        MainMenu menu = Menu();
        // No Skill is stored, and the play button still ends in the Easy scene, after hiding both
        // menu GUIs and printing an ad and the play event.
        menu.OnBtnPlay();
        Host.Frame();

        Assert.False(menu.menuGui.activeSelf);
        Assert.False(menu.menuAmazonGui.activeSelf);
        Assert.Contains("[ad]", Printed);
        Assert.Contains("[analytics] PLAY_BUTTON_PRESSED", Printed);
        Assert.Contains("[scene] Easy", Printed);
    }

    /// <summary>
    /// Skill 0 selects Easy and 1 selects Hard; the chosen value is stored under Skill before the
    /// scene loads.
    /// </summary>
    [Theory]
    [InlineData(0, "[analytics] SELECTED_EASY_SKILL", "[scene] Easy")]
    [InlineData(1, "[analytics] SELECTED_HARD_SKILL", "[scene] Hard")]
    public void J4_Skill(int skill, string analyticsEvent, string scene)
    {
        MainMenu menu = Menu();
        menu.OnBtnSkill(skill);
        Host.Frame();

        Assert.Equal(skill, PlayerPrefs.GetInt("Skill"));
        Assert.Contains(analyticsEvent, Printed);
        Assert.Contains(scene, Printed);
    }

    [Fact]
    public void J4_OtherSkillOnlyHidesPicker()
    {
        MainMenu menu = Menu();
        // Skill 2 matches neither level: the picker is hidden and the loading screen shown, but no
        // skill event is sent and no scene loads.
        menu.OnBtnSkill(2);
        Host.Frame();

        Assert.False(menu.selectSkills.activeSelf);
        Assert.True(menu.loadingGui.activeSelf);
        Assert.DoesNotContain("SKILL", Printed);
        Assert.DoesNotContain("[scene]", Printed);
    }

    [Fact]
    public void J5_LinksAndQuit()
    {
        MainMenu menu = Menu();
        menu.OnBtnMore();
        menu.OnBtnRate();
        menu.OnBtnMoreAmazon();
        menu.OnBtnQuit();
        InGameMenu().OnBtnMore();

        // Order and count both matter: more gives the developer page built from accName, rate the
        // details page built from gameBundle, the Amazon button an empty address, then quit, then
        // the in-game more button the same developer page; five lines in all means none of these
        // buttons prints an ad or analytics line.
        Assert.Equal(new[] {
            "[url] https://play.google.com/store/apps/developer?id=studio",
            "[url] https://play.google.com/store/apps/details?id=com.studio.game",
            "[url] ",
            "[quit]",
            "[url] https://play.google.com/store/apps/developer?id=studio" }, Printed.TrimEnd().Split(System.Environment.NewLine));
    }

    [Fact]
    public void J6_Pause()
    {
        GameMenu menu = InGameMenu();
        menu.OnBtnPause();
        // Pause is checked as below 0.1 rather than exactly 0, so any near-zero time scale passes.
        Assert.True(Time.timeScale < 0.1f);
        Assert.True(menu.pauseGui.activeSelf);

        menu.OnBtnContinue();
        Assert.Equal(1, Time.timeScale);
        Assert.False(menu.pauseGui.activeSelf);
    }

    [Fact]
    public void J6_EscapeTogglesPause()
    {
        GameMenu menu = InGameMenu();
        // Escape is read during a frame, so each press needs a Frame after it; the first press
        // pauses and the second resumes.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(menu.pauseGui.activeSelf);
        Assert.True(Time.timeScale < 0.1f);

        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.False(menu.pauseGui.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// New game from the paused menu wipes progress, sets SavePoint to 0, restores time scale 1,
    /// shows an ad and reloads Level.
    /// </summary>
    [Fact]
    public void J7_NewGameClearsProgress()
    {
        SaveProgress();
        GameMenu menu = InGameMenu();
        menu.OnBtnPause();
        menu.OnBtnNewGame();
        Host.Frame();

        AssertProgress(false);
        Assert.Equal(0, PlayerPrefs.GetInt("SavePoint"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("[ad]", Printed);
        Assert.Contains("[scene] Level", Printed);
    }

    /// <summary>
    /// Continue with ads differs from new game only in keeping the flags, the sedan position and
    /// SavePoint 3.
    /// </summary>
    [Fact]
    public void J8_ContinueWithAdsKeepsProgress()
    {
        SaveProgress();
        GameMenu menu = InGameMenu();
        menu.OnBtnPause();
        menu.OnBtnContinueWithAds();
        Host.Frame();

        AssertProgress(true);
        Assert.Equal(3, PlayerPrefs.GetInt("SavePoint"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("[ad]", Printed);
        Assert.Contains("[scene] Level", Printed);
    }

    /// <summary>
    /// Leaving to the main menu wipes progress and SavePoint like new game, restores time scale 1,
    /// and loads MainMenu.
    /// </summary>
    [Fact]
    public void J9_ToMainMenu()
    {
        SaveProgress();
        GameMenu menu = InGameMenu();
        menu.OnBtnPause();
        menu.OnBtnMainMenu();
        Host.Frame();

        AssertProgress(false);
        Assert.Equal(0, PlayerPrefs.GetInt("SavePoint"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("[scene] MainMenu", Printed);
    }

    [Fact]
    public void J10_ButtonHelpers()
    {
        Host.AddScene("Garage", () => { });
        Utils utils = new GameObject("Utils").AddComponent<Utils>();
        utils.LoadScene("Garage");
        utils.OpenUrl("https://example.org");
        utils.Analytics("shop_opened");
        utils.Quit();
        utils.TimeScale(0);
        // LoadScene is called first but "[scene] Garage" prints last, after quit, so the load is
        // only carried out during the Frame; TimeScale(0) leaves the scale at exactly 0.
        Host.Frame();

        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "[url] https://example.org", "[analytics] shop_opened", "[quit]", "[scene] Garage" },
                     Printed.TrimEnd().Split(System.Environment.NewLine));
    }

    static (ToggleControls toggle, ThirdPersonController controller) Controls()
    {
        // The toggle gets no link to this controller here, yet the tests expect its choice to
        // reach controller.controls.
        ThirdPersonController controller = new GameObject("Player").AddComponent<ThirdPersonController>();
        ToggleControls toggle = new GameObject("Controls").AddComponent<ToggleControls>();
        toggle.joystick = new GameObject("Joystick");
        toggle.keypad = new GameObject("Keypad");
        toggle.buttonZoom = new GameObject("Zoom");
        return (toggle, controller);
    }

    [Fact]
    public void J11_Controls()
    {
        var (toggle, controller) = Controls();
        // With no Controls key stored, the first frame shows joystick mode: joystick and zoom on,
        // keypad off.
        Host.Frame();
        Assert.True(toggle.joystick.activeSelf && toggle.buttonZoom.activeSelf);
        Assert.False(toggle.keypad.activeSelf);

        // Keypad mode stores 1 under Controls, passes 1 to the controller and swaps which buttons
        // are shown; joystick mode stores and passes 0.
        toggle.OnKeypadSelected();
        Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
        Assert.Equal(1, controller.controls);
        Assert.False(toggle.joystick.activeSelf || toggle.buttonZoom.activeSelf);
        Assert.True(toggle.keypad.activeSelf);

        toggle.OnJoystickSelected();
        Assert.Equal(0, PlayerPrefs.GetInt("Controls"));
        Assert.Equal(0, controller.controls);
        Assert.True(toggle.joystick.activeSelf);
    }

    [Fact]
    public void J11_StoredKeypadShownAtStart()
    {
        // A stored 1 is applied on the first frame, so the keypad shows and the controller gets 1
        // without a button press.
        PlayerPrefs.SetInt("Controls", 1);
        var (toggle, controller) = Controls();
        Host.Frame();

        Assert.True(toggle.keypad.activeSelf);
        Assert.False(toggle.joystick.activeSelf);
        Assert.Equal(1, controller.controls);
    }
}
