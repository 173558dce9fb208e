/*
 * Drives the multiplayer scene, the lobby UI and a text benchmark through the GameTest helpers.
 * Multi() goes from the menu to build index 2, where starting the NetworkGameManager as host
 * spawns the ball held by ballSpawner. Players are added and removed by calling the server
 * callbacks directly with new NetworkConnection objects. Contact is produced with Enter and Exit,
 * which send trigger messages, and goals are judged by their score text, their flame objects and
 * the respawned ball.
 */
using System.Linq;
using Prototype.NetworkLobby;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class MultiplayerTests : GameTest
{
    /// <summary>
    /// Returns the Rigidbody of every object tagged Player, in the order FindGameObjectsWithTag
    /// gives them.
    /// </summary>
    static Rigidbody[] Players() => GameObject.FindGameObjectsWithTag("Player").Select(p => p.GetComponent<Rigidbody>()).ToArray();

    [Fact]
    public void TwoPlayersWakeAGoalScoresAndALeaverSendsTheOtherToSleep()
    {
        Multi();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        NetworkGameManager manager = Find<NetworkGameManager>();
        manager.StartHost();
        GameObject ball = ballSpawner.ball;
        // After StartHost exactly one ball exists, and it is the one ballSpawner holds.
        Assert.Equal("ball", GameObject.FindGameObjectsWithTag("ball").Single().tag);
        Assert.Same(ball, GameObject.FindGameObjectsWithTag("ball")[0]);

        NetworkConnection first = new NetworkConnection(), second = new NetworkConnection();
        manager.OnServerAddPlayer(first, 0);
        // A lone player is kinematic, and adding the second player makes both players
        // non-kinematic.
        Assert.True(Players().Single().isKinematic);
        manager.OnServerAddPlayer(second, 0);
        Assert.All(Players(), p => Assert.False(p.isKinematic));

        EngineHost.RunFrame(Frame);
        // The second player's first child is used as its kick trigger, and the static
        // kickMulti.inCollision follows enter and exit.
        GameObject kick = Players()[1].transform.GetChild(0).gameObject;
        Enter(kick, ball);
        Assert.True(kickMulti.inCollision);
        Exit(kick, ball);
        Assert.False(kickMulti.inCollision);

        Goal goal = Tagged("But1").GetComponent<Goal>();
        Enter(goal.gameObject, ball);
        // But1 scores for Team 1 and lights the last two of the four flames.
        Assert.Equal("Team 1 : 1", goal.score1.text);
        Assert.Equal(new[] { false, false, true, true }, goal.flames.Select(f => f.activeSelf));
        // Unity's overloaded == reports the destroyed ball as null, and a single new ball is then
        // spawned at the origin.
        Assert.True(ball == null);
        Assert.Same(ballSpawner.ball, GameObject.FindGameObjectsWithTag("ball").Single());
        Close(Vector3.zero, ballSpawner.ball.transform.position);
        // After three seconds of game time every flame is off again.
        EngineHost.Run(3f);
        Assert.All(goal.flames, f => Assert.False(f.activeSelf));

        // The remaining player is given a velocity first, so the check shows that the disconnect
        // both freezes it and zeroes its velocity.
        Players()[1].velocity = new Vector3(1, 0, 0);
        manager.OnServerDisconnect(first);
        Rigidbody left = Players().Single();
        Assert.Equal((true, Vector3.zero), (left.isKinematic, left.velocity));
    }

    [Fact]
    public void OnlyTheServerScoresBut2ScoresForTeam2AndLeavingDoesNotThrow()
    {
        Multi();
        Goal goal = Tagged("But2").GetComponent<Goal>();
        GameObject clientBall = Object.Instantiate(goal.ballPrefab, Vector3.zero, Quaternion.identity);
        Enter(goal.gameObject, clientBall);
        // Before StartHost the goal ignores the ball: score2 stays empty and the ball is not
        // destroyed.
        Assert.Equal(("", false), (goal.score2.text, clientBall == null));

        NetworkGameManager manager = Find<NetworkGameManager>();
        manager.StartHost();
        Enter(goal.gameObject, ballSpawner.ball);
        Assert.Equal("Team 2 : 1", goal.score2.text);
        // But2 lights the first two flames, the mirror of But1.
        Assert.Equal(new[] { true, true, false, false }, goal.flames.Select(f => f.activeSelf));

        manager.OnServerAddPlayer(new NetworkConnection(), 0);
        manager.OnServerAddPlayer(new NetworkConnection(), 0);
        // Record.Exception returns null only if reloading the menu with two players connected
        // throws nothing.
        Assert.Null(Record.Exception(() => SceneManager.LoadScene(0)));
    }
}

public class LobbyTests : GameTest
{
    /// <summary>
    /// An empty LobbyHook subclass, so that the base OnLobbyServerSceneLoadedForPlayer can be
    /// called.
    /// </summary>
    class DefaultHook : LobbyHook { }

    [Fact]
    public void TheLobbyIsTranslatedAndItsPanelsWork()
    {
        PlayerPrefs.SetInt("Language", 1);
        Multi();
        LanguageMulti lobby = Find<LanguageMulti>();
        Assert.Equal(new[] { "Salon", "CONNEXION...", "CONNEXION...", "RETOUR", "JOUER ET HÉBERGER" }, new[] { lobby.L.text, lobby.CO1.text, lobby.CO2.text, lobby.B2.text, lobby.PH.text });
        Assert.Equal(new[] { "JOUEUR", "hôte local", "REJOINDRE", "Erreur de client : " }, new[] { LanguageMulti.P, LanguageMulti.H2, LanguageMulti.J1, LanguageMulti.CE });

        LobbyInfoPanel info = Scenes.infoPanel;
        int calls = 0;
        // LanguageMulti.Cl holds the translated close label, which reads Fermer in French.
        info.Display("Kicked", LanguageMulti.Cl, () => calls += 1);
        Assert.Equal((true, "Kicked", "Fermer"), (info.gameObject.activeSelf, info.infoText.text, info.buttonText.text));
        // A second Display replaces the first callback, so the click adds only 10, and the panel
        // hides.
        info.Display("Again", "OK", () => calls += 10);
        info.singleButton.onClick.Invoke();
        Assert.Equal((10, false), (calls, info.gameObject.activeSelf));
        // With a null callback the button still closes the panel without throwing, and calls stays
        // at 10.
        info.Display("Closing", "OK", null);
        info.singleButton.onClick.Invoke();
        Assert.Equal((10, false), (calls, info.gameObject.activeSelf));

        DraggablePanel panel = Find<DraggablePanel>();
        Vector3 at = panel.transform.position;
        // A drag moves the panel by its delta: (3, -4) shifts it 3 in x and -4 in y.
        panel.OnDrag(new PointerEventData { delta = new Vector2(3, -4) });
        Close(at + new Vector3(3, -4, 0), panel.transform.position);

        GameObject lobbyPlayer = new GameObject("Lobby player") { tag = "Player" }, gamePlayer = new GameObject("Game player");
        new GameObject("Hook").AddComponent<DefaultHook>().OnLobbyServerSceneLoadedForPlayer(Find<NetworkGameManager>(), lobbyPlayer, gamePlayer);
        // The default hook leaves the game player's name and tag unchanged, so the lobby player's
        // Player tag is not copied over.
        Assert.Equal(("Game player", "Untagged"), (gamePlayer.name, gamePlayer.tag));
    }
}

public class BenchmarkTests : GameTest
{
    [Fact]
    public void Benchmark03SpawnsYellowLabelsOfEitherKind()
    {
        // The first Benchmark03 keeps its default SpawnType and makes 5 TextMeshPro labels; the
        // second uses SpawnType 1 and a font and makes 3 TextMesh labels.
        new GameObject("Benchmark").AddComponent<Benchmark03>().NumberOfNPC = 5;
        Benchmark03 textMesh = new GameObject("Benchmark").AddComponent<Benchmark03>();
        textMesh.SpawnType = 1;
        textMesh.NumberOfNPC = 3;
        textMesh.TheFont = new Font();
        EngineHost.RunFrame(Frame);

        TextMeshPro[] labels = Object.FindObjectsOfType<TextMeshPro>();
        Assert.Equal(5, labels.Length);
        Assert.All(labels, l => Assert.Equal(("@", 96f, TextAlignmentOptions.Center, new Color(1, 1, 0, 1)), (l.text, l.fontSize, l.alignment, l.color)));
        TextMesh[] meshes = Object.FindObjectsOfType<TextMesh>();
        Assert.Equal(3, meshes.Length);
        // TextMesh labels use the given font, and their renderers use that font's material.
        Assert.All(meshes, m => Assert.Equal(("@", 96, new Color(1, 1, 0, 1), textMesh.TheFont, textMesh.TheFont.material), (m.text, m.fontSize, m.color, m.font, m.GetComponent<Renderer>().sharedMaterial)));
    }
}
