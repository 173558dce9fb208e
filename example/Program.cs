using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the host's part: loads the menu and walks through the game on the engine stand-in, printing
/// what the game's own objects show at each step.
/// </summary>
public static class Program
{
    const float Frame = 0.02f;

    public static void Main()
    {
        Scenes.Install();
        SceneManager.LoadScene(0);
        EngineHost.RunFrame(Frame);

        LanguageMenu language = Object.FindObjectOfType<LanguageMenu>();
        language.languageDropdown.value = 1;
        Console.WriteLine($"1. In French: solo '{language.S.text}', multiplayer '{language.M.text}', play '{language.P.text}'");

        SelectorMenu selector = Object.FindObjectOfType<SelectorMenu>();
        selector.teamnameInput.text = "Les Bleus";
        Scenes.soloButton.onClick.Invoke();
        selector.Selector(3);
        Scenes.playButton.onClick.Invoke();
        BallController ball = Object.FindObjectOfType<BallController>();
        List<string> countdown = new List<string>();
        do
        {
            EngineHost.RunFrame(Frame);
            if (ball.restartDisplay.activeSelf && countdown.LastOrDefault() != ball.wait.text) countdown.Add(ball.wait.text);
        } while (!Timer.InGame);
        Console.WriteLine($"2. Scene {SceneManager.GetActiveScene().buildIndex}, {Object.FindObjectOfType<PlayerControllerSolo>().tag} against {SpawnAI.AI.name}; countdown {string.Join(", ", countdown)}, then play");

        Transform player = Object.FindObjectOfType<PlayerControllerSolo>().transform;
        Vector3 before = player.position;
        EngineHost.Press(InputManager.forward);
        EngineHost.Run(1f, Frame);
        EngineHost.Release(InputManager.forward);
        Console.WriteLine($"3. Forward for one second: {before} -> {player.position}");

        ball.gameObject.SendMessage("OnTriggerEnter", GameObject.FindGameObjectsWithTag("But1")[0].GetComponent<Collider>());
        Console.WriteLine($"4. Ball in But1: '{ball.Score2.text}', '{ball.Score1.text}'");

        Timer timer = Object.FindObjectOfType<Timer>();
        while (!timer.end.activeSelf) EngineHost.RunFrame(0.1f);
        Console.WriteLine($"5. Time's up ({timer.time.text}): '{timer.winner.text}'");

        Scenes.backButton.onClick.Invoke();
        EngineHost.RunFrame(Frame);
        Console.Write($"6. Back: scene {SceneManager.GetActiveScene().buildIndex}; ");
        Scenes.multiButton.onClick.Invoke();
        Scenes.playButton.onClick.Invoke();
        EngineHost.RunFrame(Frame);
        NetworkGameManager manager = Object.FindObjectOfType<NetworkGameManager>();
        manager.StartHost();
        Console.Write($"scene {SceneManager.GetActiveScene().buildIndex}, hosting: ball at {ballSpawner.ball.transform.position}; ");
        NetworkConnection first = new NetworkConnection(), second = new NetworkConnection();
        manager.OnServerAddPlayer(first, 0);
        Console.Write($"one player: {States()}; ");
        manager.OnServerAddPlayer(second, 0);
        Console.WriteLine($"two players: {States()}");
        GameObject.FindGameObjectsWithTag("But1")[0].SendMessage("OnTriggerEnter", ballSpawner.ball.GetComponent<Collider>());
        Console.Write($"   Ball in But1: '{Object.FindObjectOfType<Goal>().score1.text}'; ");
        manager.OnServerDisconnect(first);
        Console.WriteLine($"one player left, the other: {States()}");
    }

    static string States() => string.Join(", ", GameObject.FindGameObjectsWithTag("Player").Select(p => p.GetComponent<Rigidbody>().isKinematic ? "asleep" : "awake"));
}
