using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does: a fresh engine, the example's scenes, scene 0.</summary>
public abstract class GameTest
{
    protected const float Frame = 0.02f;

    protected GameTest()
    {
        EngineHost.Reset();
        SelectorMenu.i = 0;
        Scenes.Install();
    }

    protected static void Menu()
    {
        SceneManager.LoadScene(0);
        EngineHost.RunFrame(Frame);
    }

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
}
