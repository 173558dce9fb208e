using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does: a fresh engine, the example's scenes, scene 0.</summary>
public abstract class GameTest
{
    protected const float Frame = 0.02f;

    protected GameTest()
    {
        EngineHost.Reset();
        SelectorMenu.selected = 0;
        AIController.InCollision = false;
        Scenes.Install();
    }

    protected static void Menu()
    {
        SceneManager.LoadScene(0);
        EngineHost.RunFrame(Frame);
    }

    /// <summary>From the menu into the solo match's first frame, as a player picks it.</summary>
    protected static void Launch(int character = 0, int difficulty = 1, int device = 0, string team = "Blue")
    {
        Menu();
        SelectorMenu selector = Find<SelectorMenu>();
        selector.teamnameInput.text = team;
        Find<LanguageMenu>().difficultyDropdown.value = difficulty;
        Find<LanguageMenu>().deviceDropdown.value = device;
        Scenes.soloButton.onClick.Invoke();
        selector.Selector(character);
        Scenes.playButton.onClick.Invoke();
        EngineHost.RunFrame(Frame);
    }

    /// <summary>Launches the match and waits out its opening countdown.</summary>
    protected static void Match(int character = 0, int difficulty = 1, int device = 0, string team = "Blue")
    {
        Launch(character, difficulty, device, team);
        Until(() => Timer.InGame);
    }

    protected static void Multi()
    {
        Menu();
        Scenes.multiButton.onClick.Invoke();
        Scenes.playButton.onClick.Invoke();
        EngineHost.RunFrame(Frame);
    }

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    protected static GameObject Player => Find<PlayerControllerSolo>().gameObject;
    protected static BallController Ball => Find<BallController>();
    protected static GameObject Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag)[0];
    protected static AudioSource Sound(string name) => Array.Find(Find<AudioManager>().sounds, s => s.name == name).source;
    protected static bool Playing(string state, GameObject go) => go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    /// <summary>The physics engine's trigger messages, as the host delivers them.</summary>
    protected static void Enter(GameObject trigger, GameObject other) => trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
    protected static void Exit(GameObject trigger, GameObject other) => trigger.SendMessage("OnTriggerExit", other.GetComponent<Collider>());

    /// <summary>Runs frames until done, failing after ten minutes of game.</summary>
    protected static void Until(Func<bool> done, float frame = Frame)
    {
        for (int n = 0; !done(); n++)
        {
            Assert.True(n * frame < 600, "it never happened");
            EngineHost.RunFrame(frame);
        }
    }

    /// <summary>Presses a key for one frame.</summary>
    protected static void Tap(KeyCode key)
    {
        EngineHost.Press(key);
        EngineHost.RunFrame(Frame);
        EngineHost.Release(key);
    }

    protected static void Close(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");

    protected static string[] Options(UnityEngine.UI.Dropdown dropdown) => dropdown.options.Select(o => o.text).ToArray();
}
