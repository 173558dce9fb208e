using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Prototype.NetworkLobby;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's three scenes, built in code when SceneManager.sceneLoaded announces them, with the
/// objects and fields that the scripts use, as the scene files would hold them. Art and sound are
/// blank placeholders. Build indexes: 0 menu, 1 solo match, 2 multiplayer.
/// </summary>
public static class Scenes
{
    public static readonly string[] Characters = { "eddy", "lil", "snake", "koh" };
    public static readonly string[] SoundNames = { "Theme", "Game", "ButtonSound", "ConfirmButton", "Pause", "Goal", "Shoot", "Ouila", "3", "2", "1", "0" };

    // The buttons a player clicks that no script holds.
    public static Button soloButton, multiButton, playButton, quitButton, backButton;
    // The lobby's message panel, hidden until a lobby manager shows it.
    public static LobbyInfoPanel infoPanel;

    public static void Install() => SceneManager.sceneLoaded += (scene, mode) => Build(scene.buildIndex);

    static void Build(int index)
    {
        if (index == 0) Menu();
        else if (index == 1) Solo();
        else Multi();
    }

    static void Menu()
    {
        // AudioManager's Awake reads its sounds, so they are set while it is inactive.
        GameObject audio = Inactive("AudioManager");
        audio.AddComponent<AudioManager>().sounds = SoundNames.Select(n => new Sound { name = n, clip = new AudioClip { name = n }, loop = n == "Theme" || n == "Game" }).ToArray();
        audio.SetActive(true);
        new GameObject("InputManager").AddComponent<InputManager>();

        // The menu is authored in English, as a scene file would hold it.
        Dictionary<string, string> en = LanguageData.MenuLanguage()[0];
        Dictionary<string, string> keys = new Dictionary<string, string> { { "B1", "B" }, { "B2", "B" }, { "B3", "B" }, { "B4", "B" }, { "C1", "DE" }, { "C2", "SO" } };
        LanguageMenu language = Add<LanguageMenu>("LanguageMenu");
        Fill(language, field => en.TryGetValue(keys.GetValueOrDefault(field, field), out string text) ? text : "");
        language.languageDropdown = Choice("English", "Français");
        language.graphicsDropdown = Choice(en["G1"], en["G2"], en["G3"]);
        language.deviceDropdown = Choice(en["D1"], en["D2"], en["D3"], en["D4"]);
        language.difficultyDropdown = Choice(en["AI1"], en["G2"], en["AI2"]);
        language.difficultyDropdown.value = 1;
        language.languageDropdown.onValueChanged.AddListener(language.Setlanguage);

        // SettingsManager's Awake fills the resolution list, so its controls are set while it is inactive.
        GameObject settingsObject = Inactive("Settings");
        SettingsManager settings = settingsObject.AddComponent<SettingsManager>();
        SettingsMenu settingsMenu = settingsObject.AddComponent<SettingsMenu>();
        settings.resolutionDropdown = Choice();
        settings.qualityDropdown = language.graphicsDropdown;
        settings.deviceDropdown = language.deviceDropdown;
        settings.fullscreenToggle = Add<Toggle>("Fullscreen");
        settings.musicSlider = Add<Slider>("Music");
        settings.soundSlider = Add<Slider>("Sound");
        settingsMenu.musicMixer = new AudioMixer();
        settingsMenu.soundMixer = new AudioMixer();
        InputManagerKey keyPanel = Add<InputManagerKey>("KeyPanel");
        Fill(keyPanel, field => "");
        settingsMenu.inputManagerKey = keyPanel.gameObject;
        settings.resolutionDropdown.onValueChanged.AddListener(settingsMenu.SetResolution);
        settings.qualityDropdown.onValueChanged.AddListener(settingsMenu.SetQuality);
        settings.fullscreenToggle.onValueChanged.AddListener(settingsMenu.SetFullscreen);
        settings.musicSlider.onValueChanged.AddListener(settingsMenu.SetMusic);
        settings.soundSlider.onValueChanged.AddListener(settingsMenu.SetSound);
        settings.deviceDropdown.onValueChanged.AddListener(settingsMenu.SetDevice);
        settingsObject.SetActive(true);

        SelectorMenu selector = Add<SelectorMenu>("Selector");
        selector.charac = Characters.Select(Inactive).ToArray();
        selector.teamnameInput = Label("TeamName", "");
        selector.background = Inactive("Background");
        selector.modeDropdown = Choice("1v1", "2v2");
        selector.modeDropdown.onValueChanged.AddListener(selector.ChangeMode);
        language.difficultyDropdown.onValueChanged.AddListener(selector.ChangeDiff);

        PlayMenu play = Add<PlayMenu>("PlayMenu");
        soloButton = Click("Solo", play.PlaysoloGame);
        multiButton = Click("Multiplayer", play.PlayMultiGame);
        quitButton = Click("Quit", Add<MainMenu>("MainMenu").QuitGame);
        playButton = Click("Play", selector.LaunchGame);
    }

    static void Solo()
    {
        GameObject ball = Touching("Ball", "Ball", new Vector3(0, -0.135f, 0));
        ball.AddComponent<Rigidbody>().mass = 0.1f;
        foreach (string effect in Characters) Inactive(effect).transform.parent = ball.transform;
        GameObject but1 = Touching("But1", "But1", new Vector3(0, 0, -10));
        GameObject but2 = Touching("But2", "But2", new Vector3(0, 0, 10));
        Touching("Wall", "wall", new Vector3(0, 0, 11));
        Touching("WallSide", "wallside", new Vector3(6, 0, 0));

        GameObject[] players = Characters.Select(name =>
        {
            GameObject player = Touching(name, name, new Vector3(0, -0.24f, 1));
            player.SetActive(false);
            player.AddComponent<Rigidbody>();
            player.AddComponent<Animator>();
            player.AddComponent<PlayerControllerSolo>();
            Child(player, "Kick").AddComponent<Kick>().ball = ball.transform;
            Child(player, "Head").AddComponent<Head>().ball = ball.transform;
            // Facing the opponent's goal, toward -z, with its Kick and Head.
            player.transform.rotation = Quaternion.Euler(0, 180, 0);
            return player;
        }).ToArray();
        GameObject[] opponents = Characters.Select(name =>
        {
            GameObject opponent = Touching("AI " + name, "AI", new Vector3(0, -0.24f, -1));
            opponent.SetActive(false);
            opponent.AddComponent<Rigidbody>().isKinematic = true;
            opponent.AddComponent<UnityEngine.AI.NavMeshAgent>();
            opponent.AddComponent<Animator>();
            AIController ai = opponent.AddComponent<AIController>();
            ai.ball = ball.transform;
            ai.goal1 = but1.transform;
            ai.goal2 = but2.transform;
            ai.goal3 = but2.transform;
            Child(opponent, "KickAI").AddComponent<KickAI>();
            return opponent;
        }).ToArray();
        Add<SpawnPlayer>("SpawnPlayer").charac = players;
        Add<SpawnAI>("SpawnAI").charac = opponents;

        BallController controller = ball.AddComponent<BallController>();
        controller.flames = Enumerable.Range(0, 4).Select(i => Inactive("Flame")).ToArray();
        controller.shockwave1 = Inactive("Shockwave1");
        controller.shockwave2 = Inactive("Shockwave2");
        controller.Score1 = Label("Score1", "");
        controller.Score2 = Label("Score2", "");
        controller.player = players.Select(p => p.transform).ToArray();
        controller.AI = opponents.Select(o => o.transform).ToArray();
        controller.restartDisplay = Inactive("Countdown");
        controller.wait = Label("Wait", "");

        Timer timer = Add<Timer>("Timer");
        timer.neige = Inactive("Snow");
        timer.time = Label("Time", "");
        timer.end = Inactive("End");
        timer.winner = Label("Winner", "");
        backButton = Add<Button>("Back");
        backButton.transform.parent = timer.end.transform;
        backButton.onClick.AddListener(backButton.gameObject.AddComponent<Back>().GoBack);
        Add<PauseMenu>("PauseMenu").pauseMenu = Inactive("Pause");
        Fill(Add<LanguageSolo>("LanguageSolo"), field => "");
    }

    static void Multi()
    {
        // A new player waits frozen until NetworkGameManager wakes it.
        GameObject playerPrefab = EngineHost.Prefab("Player");
        playerPrefab.tag = "Player";
        playerPrefab.AddComponent<Collider>();
        playerPrefab.AddComponent<Rigidbody>().isKinematic = true;
        playerPrefab.AddComponent<PlayerStatus>();
        Child(playerPrefab, "Kick").AddComponent<kickMulti>();
        Add<NetworkGameManager>("NetworkManager").playerPrefab = playerPrefab;

        GameObject ballPrefab = EngineHost.Prefab("Ball");
        ballPrefab.tag = "ball";
        ballPrefab.AddComponent<Collider>();
        ballPrefab.AddComponent<Rigidbody>();
        Add<ballSpawner>("BallSpawner").ballPrefab = ballPrefab;

        GameObject[] flames = Enumerable.Range(0, 4).Select(i => Inactive("Flame")).ToArray();
        Text score1 = Label("Score1", ""), score2 = Label("Score2", "");
        foreach (string tag in new[] { "But1", "But2" })
        {
            Goal goal = Touching(tag, tag, new Vector3(0, 0, tag == "But1" ? -10 : 10)).AddComponent<Goal>();
            goal.ballPrefab = ballPrefab;
            goal.flames = flames;
            goal.score1 = score1;
            goal.score2 = score2;
        }

        Fill(Add<LanguageMulti>("LanguageMulti"), field => "");
        infoPanel = Inactive("LobbyInfoPanel").AddComponent<LobbyInfoPanel>();
        Fill(infoPanel, field => "");
        infoPanel.singleButton = Add<Button>("InfoButton");
        Fill(Add<LobbyCountdownPanel>("LobbyCountdownPanel"), field => "");
        Add<DraggablePanel>("DraggablePanel");
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>An object with a Collider, so that the host can deliver the physics engine's messages to it.</summary>
    static GameObject Touching(string name, string tag, Vector3 position)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        go.AddComponent<Collider>();
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.AddComponent<Collider>();
        return child;
    }

    static Text Label(string name, string text)
    {
        Text label = Add<Text>(name);
        label.text = text;
        return label;
    }

    static Dropdown Choice(params string[] options)
    {
        Dropdown dropdown = Add<Dropdown>("Dropdown");
        dropdown.AddOptions(options.ToList());
        return dropdown;
    }

    static Button Click(string name, UnityAction onClick)
    {
        Button button = Add<Button>(name);
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>Gives each Text and TMP_Text field of a script its own label, named after the field.</summary>
    static void Fill(Component script, System.Func<string, string> text)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(Text)) field.SetValue(script, Label(field.Name, text(field.Name)));
            if (field.FieldType != typeof(TMP_Text)) continue;
            TMP_Text label = Add<TextMeshPro>(field.Name);
            label.text = text(field.Name);
            field.SetValue(script, label);
        }
    }
}
