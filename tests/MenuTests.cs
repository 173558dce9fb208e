/*
 * Drives the main menu scene through the GameTest helpers and checks its parts: the AudioManager's
 * sounds and its single instance, the language and settings menus and what they save to
 * PlayerPrefs, key rebinding, the character selector, and quit. Each test loads scene 0 through
 * Menu() and then looks up components with Find, so any PlayerPrefs written before Menu() is what
 * the menu reads as it starts. Dropdowns, sliders and toggles are driven by setting their value,
 * which fires their change handlers. Assertions then read back Screen, QualitySettings, the audio
 * mixers and InputManager's static bindings.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class SoundTests : GameTest
{
    [Fact]
    public void OneAudioManagerPlaysTheThemeAndSoundsByName()
    {
        Menu();
        AudioManager audio = Find<AudioManager>();
        // Every sound's source is on the AudioManager's own GameObject, and the Distinct count on
        // the next line shows that no two sounds share one source.
        Assert.All(audio.sounds, s => Assert.Same(audio.gameObject, s.source.gameObject));
        Assert.Equal(audio.sounds.Length, audio.sounds.Select(s => s.source).Distinct().Count());
        Assert.True(Sound("Theme").isPlaying && Sound("Theme").loop);
        audio.Play("Goal");
        Assert.True(Sound("Goal").isPlaying);
        // Goal's volume must lie within 5% either side of 0.75, from 0.7125 to 0.7875, and its
        // pitch from 0.95 to 1.05, so small variation in either still passes.
        Assert.InRange(Sound("Goal").volume, 0.75f * 0.95f, 0.75f * 1.05f);
        Assert.InRange(Sound("Goal").pitch, 0.95f, 1.05f);
        audio.Stop("Theme");
        Assert.False(Sound("Theme").isPlaying);

        // The menu comes again with a second AudioManager, which destroys itself.
        SceneManager.LoadScene(0);
        // Single throws if a second AudioManager survived the reload, and both checks require the
        // first instance to outlive the scene change.
        Assert.Same(audio, Object.FindObjectsOfType<AudioManager>().Single());
        Assert.Same(audio, AudioManager.instance);
    }

    [Fact]
    public void AnUnknownSoundOnlyWarns()
    {
        Menu();
        // Console output goes into a StringWriter so the warnings can be counted, and the finally
        // block puts the previous writer back even if Play or Stop throws.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            Find<AudioManager>().Play("Nothing");
            Find<AudioManager>().Stop("Nothing");
        }
        finally
        {
            Console.SetOut(console);
        }
        // Splitting on the message gives one more piece than there are matches: two warnings give
        // three pieces, minus one is 2, one from Play and one from Stop.
        Assert.Equal(2, log.ToString().Split("Sound: Nothing not found!").Length - 1);
    }
}

public class LanguageMenuTests : GameTest
{
    [Fact]
    public void TheSavedLanguageAndEachChangeTranslateTheMenu()
    {
        // Language 1 is saved before the menu loads, so the French texts asserted below come from
        // the preference read at start.
        PlayerPrefs.SetInt("Language", 1);
        Menu();
        LanguageMenu menu = Find<LanguageMenu>();
        Assert.Equal(new[] { "SOLO", "RETOUR", "RETOUR", "Developpeurs", "Choisis ton Mode de Jeu" }, new[] { menu.S.text, menu.B1.text, menu.B4.text, menu.C1.text, menu.T1.text });
        Assert.Equal(new[] { "Bas", "Moyen", "Élevés" }, Options(menu.graphicsDropdown));
        Assert.Equal(new[] { "Clavier", "Manette PS4", "Manette PS3", "Manette XboxOne" }, Options(menu.deviceDropdown));
        Assert.Equal(new[] { "Facile", "Moyen", "Difficile" }, Options(menu.difficultyDropdown));

        // Choosing English (0) retranslates the labels and the dropdown options at once and saves
        // the choice; the -1 default means the assertion fails if the key was never written.
        menu.languageDropdown.value = 0;
        Assert.Equal(new[] { "SINGLEPLAYER", "BACK", "Sound Designers" }, new[] { menu.S.text, menu.B2.text, menu.C2.text });
        Assert.Equal(new[] { "Easy", "Medium", "Hard" }, Options(menu.difficultyDropdown));
        Assert.Equal(0, PlayerPrefs.GetInt("Language", -1));
    }
}

public class SettingsTests : GameTest
{
    [Fact]
    public void SettingsAreListedAppliedAndSaved()
    {
        Menu();
        SettingsManager settings = Find<SettingsManager>();
        SettingsMenu menu = Find<SettingsMenu>();
        // Three resolutions are listed, and the dropdown starts on the last one, index 2.
        Assert.Equal(new[] { "1280 x 720", "1600 x 900", "1920 x 1080" }, Options(settings.resolutionDropdown));
        Assert.Equal(2, settings.resolutionDropdown.value);

        settings.resolutionDropdown.value = 0;
        // Index 0 applies 1280 x 720 to Screen, and the index rather than the size is stored under
        // Resolution.
        Assert.Equal((1280, 720, 0), (Screen.width, Screen.height, PlayerPrefs.GetInt("Resolution", -1)));
        settings.musicSlider.value = -10;
        settings.soundSlider.value = -20;
        menu.musicMixer.GetFloat("volume", out float music);
        menu.soundMixer.GetFloat("volume", out float sound);
        // Each slider value goes unchanged into its mixer's "volume" parameter and into
        // PlayerPrefs: music at -10 reads -10 in both places.
        Assert.Equal((-10f, -20f, -10f, -20f), (music, sound, PlayerPrefs.GetFloat("Music"), PlayerPrefs.GetFloat("Sound")));
        settings.qualityDropdown.value = 2;
        Assert.Equal((2, 2), (QualitySettings.GetQualityLevel(), PlayerPrefs.GetInt("Quality")));
        settings.fullscreenToggle.isOn = true;
        Assert.Equal((true, 1), (Screen.fullScreen, PlayerPrefs.GetInt("Fullscreen")));
        settings.deviceDropdown.value = 1;
        // Device 1 hides the keyboard binding panel and moves pause to JoystickButton8; the next
        // step shows that device 0 brings the panel back.
        Assert.Equal((false, 1, KeyCode.JoystickButton8), (menu.inputManagerKey.activeSelf, PlayerPrefs.GetInt("Device"), InputManager.pause));
        settings.deviceDropdown.value = 0;
        Assert.True(menu.inputManagerKey.activeSelf);
    }

    [Fact]
    public void SavedSettingsAreRestoredIntoTheControls()
    {
        // These preferences are written before Menu() so that the restore done at start can be
        // checked; Sound is deliberately left unset.
        PlayerPrefs.SetInt("Resolution", 1);
        PlayerPrefs.SetInt("Quality", 0);
        PlayerPrefs.SetInt("Fullscreen", 1);
        PlayerPrefs.SetInt("Device", 3);
        PlayerPrefs.SetFloat("Music", -5);
        Menu();
        SettingsManager settings = Find<SettingsManager>();
        Assert.Equal((1, 0, true, 3), (settings.resolutionDropdown.value, settings.qualityDropdown.value, settings.fullscreenToggle.isOn, settings.deviceDropdown.value));
        // Sound was never saved, so its slider comes up at -40.
        Assert.Equal((-5f, -40f), (settings.musicSlider.value, settings.soundSlider.value));
        // Resolution 1 is 1600 x 900, matching the list order checked in the previous test.
        Assert.Equal((1600, 900, true), (Screen.width, Screen.height, Screen.fullScreen));
        // Device 3 sets pause to JoystickButton6 and hides the key panel, as device 1 does.
        Assert.Equal((false, KeyCode.JoystickButton6), (Find<SettingsMenu>().inputManagerKey.activeSelf, InputManager.pause));
    }

    /// <summary>
    /// Devices 1 and 2 share the PS4 bindings, while device 3 swaps jump and shoot and moves pause
    /// to button 6; pass and special stay on buttons 1 and 3 in all three cases.
    /// </summary>
    [Theory]
    [InlineData(1, KeyCode.JoystickButton0, KeyCode.JoystickButton2, KeyCode.JoystickButton8, "VerticalArrowPS4", "HorizontalJoyRightPS4")]
    [InlineData(2, KeyCode.JoystickButton0, KeyCode.JoystickButton2, KeyCode.JoystickButton8, "VerticalArrowPS4", "HorizontalJoyRightPS4")]
    [InlineData(3, KeyCode.JoystickButton2, KeyCode.JoystickButton0, KeyCode.JoystickButton6, "VerticalArrowXbox", "HorizontalJoyRightXbox")]
    public void EachGamepadLayoutSetsAndSavesItsBindings(int device, KeyCode jump, KeyCode shoot, KeyCode pause, string arrows, string turn)
    {
        Menu();
        Find<SettingsManager>().deviceDropdown.value = device;
        Assert.Equal((jump, shoot, pause, KeyCode.JoystickButton1, KeyCode.JoystickButton3), (InputManager.jumpjoy, InputManager.shoot, InputManager.pause, InputManager.pass, InputManager.specialjoy));
        Assert.Equal((arrows, turn), (InputManager.verticalarrow, InputManager.horizontalright));
        // Key codes are saved as ints, so the enum values are cast for the comparison.
        Assert.Equal(((int)jump, (int)shoot, (int)pause), (PlayerPrefs.GetInt("jumpJoy"), PlayerPrefs.GetInt("shootJoy"), PlayerPrefs.GetInt("pause")));
        Assert.Equal((arrows, turn), (PlayerPrefs.GetString("verticalArrow"), PlayerPrefs.GetString("horizontalJoyRight")));
    }
}

public class KeyBindingTests : GameTest
{
    [Fact]
    public void ABindingButtonTakesTheNextTypedKey()
    {
        // The saved jumpKey is J, so the jump label shows J while the other labels show their
        // defaults.
        PlayerPrefs.SetInt("jumpKey", (int)KeyCode.J);
        Menu();
        InputManagerKey keys = Find<InputManagerKey>();
        Assert.Equal(new[] { "W", "S", "A", "D", "J", "E", "Alpha1", "Alpha3" },
            new[] { keys.forwardText, keys.backwardText, keys.leftText, keys.rightText, keys.jumpText, keys.specialText, keys.dance1Text, keys.dance3Text }.Select(t => t.text));

        // SendText picks the label to update, then StartAssignment waits; the run before any key
        // is typed shows that forward is still W.
        keys.SendText(keys.forwardText);
        keys.StartAssignment("forward");
        EngineHost.Run(0.1f);
        Assert.Equal(KeyCode.W, InputManager.forward);
        EngineHost.Type(KeyCode.Z);
        EngineHost.Run(0.1f);
        // The typed key becomes the binding, is saved as an int under forwardKey, and its name
        // appears on the label.
        Assert.Equal((KeyCode.Z, (int)KeyCode.Z, "Z"), (InputManager.forward, PlayerPrefs.GetInt("forwardKey"), keys.forwardText.text));

        // A rebound dance key plays its emote in the match.
        keys.SendText(keys.dance1Text);
        keys.StartAssignment("dance1");
        EngineHost.Type(KeyCode.V);
        EngineHost.Run(0.1f);
        Assert.Equal("V", keys.dance1Text.text);
        // Match() leaves the menu for the solo game, so the tap only plays Dab if the rebound key
        // carries over into the match.
        Match();
        Tap(KeyCode.V);
        Assert.True(Playing("Dab", Player));
    }

    [Fact]
    public void OnlyOneAssignmentWaitsAndAnUnknownNameBindsNothing()
    {
        Menu();
        InputManagerKey keys = Find<InputManagerKey>();
        keys.SendText(keys.leftText);
        keys.StartAssignment("left");
        // A second StartAssignment while left is still waiting has no effect: the typed Q goes to
        // left, and right keeps D.
        keys.StartAssignment("right");
        EngineHost.Type(KeyCode.Q);
        EngineHost.Run(0.1f);
        Assert.Equal((KeyCode.Q, KeyCode.D, "Q"), (InputManager.left, InputManager.right, keys.leftText.text));

        keys.SendText(keys.dance3Text);
        // An unknown name still writes the typed key on the label that was sent, but it changes no
        // binding: dance3 stays Alpha3 and left stays Q.
        keys.StartAssignment("nothing");
        EngineHost.Type(KeyCode.X);
        EngineHost.Run(0.1f);
        Assert.Equal(("X", KeyCode.Alpha3, KeyCode.Q), (keys.dance3Text.text, InputManager.dance3key, InputManager.left));
    }
}

public class SelectorTests : GameTest
{
    [Fact]
    public void TheSelectorShowsSpinsSwitchesAndLaunches()
    {
        Menu();
        SelectorMenu selector = Find<SelectorMenu>();
        Assert.True(selector.charac[0].activeSelf);
        // Selecting 2 hides character 0, shows character 2 and stores the index in the static
        // selected.
        selector.Selector(2);
        Assert.Equal((false, true, 2), (selector.charac[0].activeSelf, selector.charac[2].activeSelf, SelectorMenu.selected));

        // Holding the left mouse button with Mouse X at 2 for one frame turns the shown character
        // about 10 degrees away from forward; the check rounds to three decimal places.
        EngineHost.Press(KeyCode.Mouse0);
        EngineHost.SetAxis("Mouse X", 2);
        EngineHost.RunFrame(Frame);
        EngineHost.Release(KeyCode.Mouse0);
        Assert.Equal(10f, Vector3.Angle(Vector3.forward, selector.charac[2].transform.forward), 3);

        // Back() returns the selection to character 0 and leaves character 2 facing 180 degrees
        // from forward.
        selector.Back();
        Assert.Equal((true, false, 0), (selector.charac[0].activeSelf, selector.charac[2].activeSelf, SelectorMenu.selected));
        Assert.Equal(180f, Vector3.Angle(Vector3.forward, selector.charac[2].transform.forward), 3);

        // Mode 0 sets the static _1v1 flag, and mode 1 clears it.
        selector.modeDropdown.value = 1;
        Assert.False(SelectorMenu._1v1);
        selector.modeDropdown.value = 0;
        Assert.True(SelectorMenu._1v1);
        // Difficulty is set on the LanguageMenu's dropdown, but it is stored in SelectorMenu.diff.
        Find<LanguageMenu>().difficultyDropdown.value = 2;
        Assert.Equal(2, SelectorMenu.diff);

        selector.teamnameInput.text = "Reds";
        // Solo followed by Play loads build index 1 and carries the typed team name in the static
        // TeamName.
        Scenes.soloButton.onClick.Invoke();
        Scenes.playButton.onClick.Invoke();
        Assert.Equal(("Reds", 1), (SelectorMenu.TeamName, SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void TheSameOrAnOutOfRangeIndexKeepsTheSelection()
    {
        Menu();
        SelectorMenu selector = Find<SelectorMenu>();
        selector.Selector(1);
        // Reselecting the current index and the out-of-range values 4 and -1 all leave selected at
        // 1 with character 1 shown.
        foreach (int index in new[] { 1, 4, -1 })
        {
            selector.Selector(index);
            Assert.Equal((1, true), (SelectorMenu.selected, selector.charac[1].activeSelf));
        }
    }
}

public class QuitTests : GameTest
{
    [Fact]
    public void QuitEndsTheApplication()
    {
        Menu();
        // The quit button's handler is invoked directly, and the EngineHost flag shows that the
        // quit request was made.
        Scenes.quitButton.onClick.Invoke();
        Assert.True(EngineHost.hasQuit);
    }
}
