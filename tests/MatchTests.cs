using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

public class MatchStartTests : GameTest
{
    [Fact]
    public void TheMatchStartsAfterAFrozenCountdown()
    {
        Launch(character: 1);
        SpawnPlayer spawn = Find<SpawnPlayer>();
        // Character 1 is chosen, so only the second of SpawnPlayer's four characters is active,
        // and the opponent here is SpawnAI's character at that same index.
        Assert.Equal(new[] { false, true, false, false }, spawn.charac.Select(c => c.activeSelf));
        Assert.Same(Find<SpawnAI>().charac[1], SpawnAI.AI);
        Assert.True(SpawnAI.AI.activeSelf);
        Assert.Equal((false, true), (Sound("Theme").isPlaying, Sound("Game").isPlaying));
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));

        List<string> shown = new List<string>();
        // The countdown text is sampled every frame until play begins; timeScale stays 0
        // throughout, so the countdown advances while scaled time is stopped, and the 1000-frame
        // guard fails rather than loops forever.
        while (!Timer.InGame)
        {
            Assert.True(shown.Count < 1000, "the countdown never ended");
            Assert.Equal(0f, Time.timeScale);
            shown.Add(Ball.wait.text);
            EngineHost.RunFrame(Frame);
        }
        // Distinct keeps first appearances in order, so frames reading 3, 3, 2, 2, 1 reduce to 3,
        // 2, 1; any other digit or order fails.
        Assert.Equal(new[] { "3", "2", "1" }, shown.Distinct());
        Assert.Equal((1f, false), (Time.timeScale, Ball.restartDisplay.activeSelf));
    }

    [Fact]
    public void TheClockStandsStillDuringTheCountdownThenRuns()
    {
        Launch();
        Timer timer = Find<Timer>();
        string frozen = timer.time.text;
        EngineHost.Run(2f);
        Assert.Equal(frozen, timer.time.text);
        Until(() => Timer.InGame);
        // Only play time moves the clock, which reads 2 : 57 after 2.5 s of play.
        EngineHost.Run(2.5f);
        Assert.Equal("2 : 57", timer.time.text);
    }
}

public class PlayerControlTests : GameTest
{
    [Fact]
    public void TheKeyboardWalksTurnsJumpsAndEmotes()
    {
        Match(character: 0);
        GameObject player = Player;
        Rigidbody body = player.GetComponent<Rigidbody>();
        Vector3 start = player.transform.position;
        // Character 0 holding forward for 1 s ends 2.5 units along Vector3.back, the way it faces
        // here, and WalkFront clears in the first frame after release.
        EngineHost.Press(InputManager.forward);
        EngineHost.Run(1f);
        Assert.True(player.GetComponent<Animator>().GetBool("WalkFront"));
        EngineHost.Release(InputManager.forward);
        EngineHost.RunFrame(Frame);
        Assert.False(player.GetComponent<Animator>().GetBool("WalkFront"));
        Close(start + Vector3.back * 2.5f, player.transform.position);

        // One frame of Mouse X at 1 turns the player 4 degrees off Vector3.back, checked to 3
        // decimal places; resetting the axis at once keeps later frames from turning it further.
        EngineHost.SetAxis("Mouse X", 1);
        EngineHost.RunFrame(Frame);
        EngineHost.SetAxis("Mouse X", 0);
        Assert.Equal(4f, Vector3.Angle(Vector3.back, player.transform.forward), 3);

        // With the key held, velocity.y is 200 at once and still 200 after 0.6 s, then 400 by 0.9
        // s, so character 0 jumps again between 0.6 and 0.9 s.
        EngineHost.Press(InputManager.jumpkey);
        EngineHost.RunFrame(Frame);
        Assert.True(Playing("Jump", player));
        Assert.Equal(200f, body.velocity.y);
        EngineHost.Run(0.6f);
        Assert.Equal(200f, body.velocity.y);
        EngineHost.Run(0.3f);
        Assert.Equal(400f, body.velocity.y);
        EngineHost.Release(InputManager.jumpkey);

        // For character 0, Alpha2 plays the Troll emote, Mouse1 Pass and the special key
        // PowerKick.
        Tap(KeyCode.Alpha2);
        Assert.True(Playing("Troll", player));
        Tap(KeyCode.Mouse1);
        Assert.True(Playing("Pass", player));
        Tap(InputManager.specialkey);
        Assert.True(Playing("PowerKick", player));
    }

    /// <summary>
    /// Each row gives a character, the distance it walks in 1 s, its special's animation and the
    /// body speed the special leaves; only character 1's Dash leaves one, 500.
    /// </summary>
    [Theory]
    [InlineData(1, 2.5f, "Dash", 500f)]
    [InlineData(2, 3f, "Lob", 0f)]
    [InlineData(3, 2f, "Punch", 0f)]
    public void EachCharacterHasItsSpeedAndSpecial(int character, float speed, string special, float dash)
    {
        Match(character);
        Vector3 start = Player.transform.position;
        EngineHost.Press(InputManager.forward);
        EngineHost.Run(1f);
        EngineHost.Release(InputManager.forward);
        Assert.Equal(speed, Vector3.Distance(start, Player.transform.position), 3);
        Tap(InputManager.specialkey);
        Assert.True(Playing(special, Player));
        Assert.Equal(dash, Player.GetComponent<Rigidbody>().velocity.magnitude, 3);
    }

    [Fact]
    public void LilJumpsAgainSooner()
    {
        // Character 1 already shows the second jump's 400 after 0.54 s, while character 0 still
        // had 200 at 0.6 s.
        Match(character: 1);
        EngineHost.Press(InputManager.jumpkey);
        EngineHost.Run(0.54f);
        EngineHost.Release(InputManager.jumpkey);
        Assert.Equal(400f, Player.GetComponent<Rigidbody>().velocity.y);
    }

    [Fact]
    public void TheGamepadWalksTurnsJumpsAndEmotes()
    {
        // Device 1 is the gamepad: VerticalJoyLeft at -1 walks the same 2.5 units in 1 s as the
        // forward key, and horizontalright turns 4 degrees in a frame like Mouse X.
        Match(character: 0, device: 1);
        GameObject player = Player;
        Vector3 start = player.transform.position;
        EngineHost.SetAxis("VerticalJoyLeft", -1);
        EngineHost.Run(1f);
        EngineHost.SetAxis("VerticalJoyLeft", 0);
        Close(start + Vector3.back * 2.5f, player.transform.position);

        EngineHost.SetAxis(InputManager.horizontalright, 1);
        EngineHost.RunFrame(Frame);
        EngineHost.SetAxis(InputManager.horizontalright, 0);
        Assert.Equal(4f, Vector3.Angle(Vector3.back, player.transform.forward), 3);

        Tap(InputManager.jumpjoy);
        Assert.Equal(200f, player.GetComponent<Rigidbody>().velocity.y);
        EngineHost.SetAxis(InputManager.verticalarrow, -1);
        EngineHost.RunFrame(Frame);
        EngineHost.SetAxis(InputManager.verticalarrow, 0);
        Assert.True(Playing("Dab", player));
        Tap(InputManager.shoot);
        Assert.True(Playing("Shoot", player));
        Tap(InputManager.specialjoy);
        Assert.True(Playing("PowerKick", player));
    }
}

public class KickTests : GameTest
{
    /// <summary>
    /// The player's first child is taken as its kick area; its second child, used below, as its
    /// head.
    /// </summary>
    static GameObject KickOf(GameObject player) => player.transform.GetChild(0).gameObject;

    [Fact]
    public void ShotsPassesAndHeadersMoveTheBallTheyTouch()
    {
        Match(character: 0);
        Rigidbody ball = Ball.GetComponent<Rigidbody>();
        GameObject kick = KickOf(Player);
        // The kick area is never exited, so the shot, the pass and the header below all meet the
        // ball; a shot gives 300 up and 650 forward, scaled by Frame / 0.1f.
        Enter(kick, Ball.gameObject);
        Tap(KeyCode.Mouse0);
        Vector3 forward = Player.transform.forward;
        Close((Vector3.up * 300 + forward * 650) * Frame / 0.1f, ball.velocity);
        Assert.True(Sound("Shoot").isPlaying && Sound("Ouila").isPlaying);
        Assert.True(Ball.transform.GetChild(0).gameObject.activeSelf);
        EngineHost.Run(2.5f);
        Assert.False(Ball.transform.GetChild(0).gameObject.activeSelf);

        // Zeroing the velocity before each kick makes each check measure that kick alone; a pass
        // then gives 700 forward with no lift.
        ball.velocity = Vector3.zero;
        Tap(KeyCode.Mouse1);
        Close(forward * 700 * Frame / 0.1f, ball.velocity);

        ball.velocity = Vector3.zero;
        GameObject head = Player.transform.GetChild(1).gameObject;
        // The head's touch alone moves the ball, with no key, giving 200 up and 250 forward.
        Enter(head, Ball.gameObject);
        Close((Vector3.up * 200 + forward * 250) * Frame / 0.1f, ball.velocity);
    }

    [Fact]
    public void NothingIsKickedWithoutContact()
    {
        Match(character: 3);
        GameObject kick = KickOf(Player);
        // A tap before contact and taps after Exit leave the ball still, and character 3's special
        // with nothing touched leaves the opponent kinematic.
        Tap(KeyCode.Mouse0);
        Enter(kick, Ball.gameObject);
        Exit(kick, Ball.gameObject);
        Tap(KeyCode.Mouse0);
        Tap(InputManager.specialkey);
        Assert.Equal(Vector3.zero, Ball.GetComponent<Rigidbody>().velocity);
        Assert.True(SpawnAI.AI.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void TheSpecialsLobShootHardAndPunch()
    {
        Match(character: 2);
        Rigidbody ball = Ball.GetComponent<Rigidbody>();
        Enter(KickOf(Player), Ball.gameObject);
        Tap(InputManager.specialkey);
        // Character 2's lob gives 500 forward and 1500 up, scaled like a shot, and turns on the
        // ball's third child; a second lob 1 s later gives the same velocity.
        Vector3 lob = (Player.transform.forward * 500 + Vector3.up * 1500) * Frame / 0.1f;
        Close(lob, ball.velocity);
        Assert.True(Ball.transform.GetChild(2).gameObject.activeSelf);
        EngineHost.Run(1f);
        Tap(InputManager.specialkey);
        Close(lob, ball.velocity);

        Match(character: 0);
        ball = Ball.GetComponent<Rigidbody>();
        Enter(KickOf(Player), Ball.gameObject);
        Tap(InputManager.specialkey);
        // Character 0's power kick is 40000 forward and 15000 up times Frame, without the 0.1f
        // divisor; the ball keeps mass 1 until 0.5 s later, when it reads 0.1.
        Close((Player.transform.forward * 40000 + Vector3.up * 15000) * Frame, ball.velocity);
        Assert.Equal(1f, ball.mass);
        EngineHost.Run(0.5f);
        Assert.Equal(0.1f, ball.mass);

        Match(character: 3);
        Rigidbody opponent = SpawnAI.AI.GetComponent<Rigidbody>();
        // Character 3's punch lands on the opponent: its body turns dynamic, moves 12000 forward
        // times Frame, and is kinematic again by 1 s.
        Enter(KickOf(Player), SpawnAI.AI);
        Tap(InputManager.specialkey);
        Assert.False(opponent.isKinematic);
        Close(Player.transform.forward * 12000 * Frame, opponent.velocity);
        EngineHost.Run(1f);
        Assert.True(opponent.isKinematic);
    }
}

public class OpponentTests : GameTest
{
    /// <summary>A match at that difficulty, the opponent touching the ball placed at z, facing +z, for one frame.</summary>
    static NavMeshAgent Play(int difficulty, float z)
    {
        // Quaternion.identity faces the opponent along +z, so its shots and passes below are
        // expected purely in y and z.
        Match(difficulty: difficulty);
        Enter(SpawnAI.AI.transform.GetChild(0).gameObject, Ball.gameObject);
        Ball.transform.position = new Vector3(0, -0.135f, z);
        SpawnAI.AI.transform.rotation = Quaternion.identity;
        EngineHost.RunFrame(Frame);
        return SpawnAI.AI.GetComponent<NavMeshAgent>();
    }

    [Fact]
    public void TheOpponentChasesAndShootsTheBallOnItsHalf()
    {
        NavMeshAgent agent = Play(1, -5);
        Assert.True(AIController.InCollision);
        Assert.Equal(Ball.transform.position, agent.destination);
        Assert.True(Playing("Shoot", SpawnAI.AI));
        // Facing +z, the opponent's shot is 300 up and 400 forward, scaled by Frame / 0.1f,
        // against 650 forward for the player's shot.
        Close(new Vector3(0, 300, 400) * Frame / 0.1f, Ball.GetComponent<Rigidbody>().velocity);
        Exit(SpawnAI.AI.transform.GetChild(0).gameObject, Ball.gameObject);
        Assert.False(AIController.InCollision);
    }

    [Fact]
    public void EachDifficultyPlaysItsBranches()
    {
        // Easy, ball on its half: chases it and passes flat.
        NavMeshAgent agent = Play(0, -5);
        Assert.Equal(Ball.transform.position, agent.destination);
        Assert.True(Playing("Pass", SpawnAI.AI));
        Close(new Vector3(0, 0, 400) * Frame / 0.1f, Ball.GetComponent<Rigidbody>().velocity);

        // Easy, ball on the far half: lines up behind it on its line to goal3, too far to kick.
        agent = Play(0, 5);
        // The point sits 0.25 before the ball's z of 5 and 0.00675 below its y of -0.135; at z of
        // -3 below it sits 0.65 before, at -3.65.
        Close(new Vector3(0, -0.135f - 0.00675f, 4.75f), agent.destination);
        Assert.True(SpawnAI.AI.GetComponent<Animator>().GetBool("WalkFront"));
        Assert.Equal(Vector3.zero, Ball.GetComponent<Rigidbody>().velocity);

        // Hard, ball on its half but not deep: lines up and shoots with lift.
        agent = Play(2, -3);
        Close(new Vector3(0, -0.135f - 0.00675f, -3.65f), agent.destination);
        Assert.True(Playing("Shoot", SpawnAI.AI));
        Close(new Vector3(0, 300, 400) * Frame / 0.1f, Ball.GetComponent<Rigidbody>().velocity);

        // Hard, ball deep in its half: falls back to guard goal1.
        agent = Play(2, -8);
        // A ball at z of -8 gives a point within 2 of the centre line between z of -10 and -9, and
        // the opponent does not walk in that frame.
        Assert.InRange(agent.destination.x, -2f, 2f);
        Assert.InRange(agent.destination.z, -10f, -9f);
        Assert.False(SpawnAI.AI.GetComponent<Animator>().GetBool("WalkFront"));
    }
}

public class GoalTests : GameTest
{
    [Fact]
    public void ABallInBut1ScoresForThePlayersTeamAndWallsShowShockwaves()
    {
        Match(team: "Blue");
        BallController ball = Ball;
        Player.transform.position = new Vector3(3, 0, 3);
        Enter(ball.gameObject, Tagged("But1"));
        // Score2 holds the player's team and Score1 the AI; a goal in But1 lights flames 0 and 1
        // and freezes the ball.
        Assert.Equal(("Blue : 1", "AI : 0", true), (ball.Score2.text, ball.Score1.text, Sound("Goal").isPlaying));
        Assert.Equal(new[] { true, true, false, false }, ball.flames.Select(f => f.activeSelf));
        Assert.True(ball.GetComponent<Rigidbody>().isKinematic);
        // After 3 s the flames are out, the player moved to (3, 0, 3) is back at (0, -0.24, 1),
        // and a countdown from 3 holds time at 0 with the ball free; 3 s more resumes play.
        EngineHost.Run(3f);
        Assert.All(ball.flames, f => Assert.False(f.activeSelf));
        Close(new Vector3(0, -0.24f, 1), Player.transform.position);
        Assert.Equal((0f, false, "3", false), (Time.timeScale, Timer.InGame, ball.wait.text, ball.GetComponent<Rigidbody>().isKinematic));
        EngineHost.Run(3f);
        Assert.True(Timer.InGame);

        ball.transform.position = new Vector3(1, 0, 9);
        // SendMessage delivers the wall collision as physics would; shockwave1 appears at the ball
        // and is gone after 2 s.
        ball.gameObject.SendMessage("OnCollisionEnter", new Collision(Tagged("wall")));
        Assert.True(ball.shockwave1.activeSelf);
        Close(new Vector3(1, 0, 9), ball.shockwave1.transform.position);
        EngineHost.Run(2f);
        Assert.False(ball.shockwave1.activeSelf);
    }

    [Fact]
    public void ABallInBut2ScoresForTheAIAndSideWallsShowTheOtherShockwave()
    {
        Match(team: "Blue");
        BallController ball = Ball;
        // A goal in But2 counts for the AI and lights flames 2 and 3; a side wall shows shockwave2
        // instead of shockwave1.
        Enter(ball.gameObject, Tagged("But2"));
        Assert.Equal(("Blue : 0", "AI : 1"), (ball.Score2.text, ball.Score1.text));
        Assert.Equal(new[] { false, false, true, true }, ball.flames.Select(f => f.activeSelf));
        ball.gameObject.SendMessage("OnCollisionEnter", new Collision(Tagged("wallside")));
        Assert.Equal((false, true), (ball.shockwave1.activeSelf, ball.shockwave2.activeSelf));
    }
}

public class TimerTests : GameTest
{
    static void RunOut()
    {
        Until(() => Find<Timer>().end.activeSelf, 0.1f);
    }

    [Fact]
    public void TheClockRunsOutAndNamesTheWinner()
    {
        Match(team: "Blue");
        Enter(Ball.gameObject, Tagged("But1"));
        // Six seconds cover the 3 s after the goal and the 3 s countdown.
        EngineHost.Run(6f, 0.1f);
        Timer timer = Find<Timer>();
        Until(() => timer.neige.activeSelf, 0.1f);
        Assert.False(timer.end.activeSelf);
        string[] last = { "3", "2", "1", "0" };
        // Stopping the last four count sounds first means their playing afterwards proves the
        // final seconds started them.
        foreach (string sound in last) Find<AudioManager>().Stop(sound);
        RunOut();
        Assert.All(last, sound => Assert.True(Sound(sound).isPlaying));
        Assert.Equal("Blue has won the game!", timer.winner.text);
        Assert.Equal((0f, false, CursorLockMode.None, true), (Time.timeScale, Timer.InGame, Cursor.lockState, Cursor.visible));
    }

    [Fact]
    public void ADrawOrTheAIsWinIsShownInTheSavedLanguage()
    {
        // The language is saved before Match so the match reads it; value 1 gives the French
        // texts, and a match with no goal is a draw.
        PlayerPrefs.SetInt("Language", 1);
        Match();
        RunOut();
        Assert.Equal("Egalité !", Find<Timer>().winner.text);

        Match();
        Enter(Ball.gameObject, Tagged("But2"));
        RunOut();
        Assert.Equal("AI a gagné la partie !", Find<Timer>().winner.text);
    }
}

public class PauseTests : GameTest
{
    [Fact]
    public void EscapePausesAndResumesAndQuitGoesBackToTheMenu()
    {
        Match();
        PauseMenu pause = Find<PauseMenu>();
        Tap(KeyCode.Escape);
        Assert.Equal((true, 0f, true, CursorLockMode.None), (pause.pauseMenu.activeSelf, Time.timeScale, Sound("Pause").isPlaying, Cursor.lockState));
        Tap(KeyCode.Escape);
        Assert.Equal((false, 1f, true, CursorLockMode.Locked), (pause.pauseMenu.activeSelf, Time.timeScale, Sound("ButtonSound").isPlaying, Cursor.lockState));

        // Quit is called while paused, so the asserts below show leaving restores timeScale to 1
        // and swaps the Game music for the Theme.
        Tap(KeyCode.Escape);
        pause.Quit();
        Assert.Equal((0, 1f), (SceneManager.GetActiveScene().buildIndex, Time.timeScale));
        Assert.Equal((false, true, true), (Sound("Game").isPlaying, Sound("Theme").isPlaying, Sound("ConfirmButton").isPlaying));

        // The next match's first Escape pauses it.
        Match();
        Tap(KeyCode.Escape);
        Assert.True(Find<PauseMenu>().pauseMenu.activeSelf);
    }

    [Fact]
    public void ThePadsPauseKeyPausesOnlyDuringPlay()
    {
        Launch(device: 1);
        PauseMenu pause = Find<PauseMenu>();
        // Launch leaves the match in its countdown, where the pad's pause key opens nothing; in
        // play, Escape does nothing for device 1 while the pause key toggles the menu.
        Tap(InputManager.pause);
        Assert.False(pause.pauseMenu.activeSelf);
        Until(() => Timer.InGame);
        Tap(KeyCode.Escape);
        Assert.False(pause.pauseMenu.activeSelf);
        Tap(InputManager.pause);
        Assert.True(pause.pauseMenu.activeSelf);
        Tap(InputManager.pause);
        Assert.False(pause.pauseMenu.activeSelf);
    }

    [Fact]
    public void BackLeavesTheEndedMatchForTheMenuAndDiesWithIt()
    {
        Match();
        Until(() => Find<Timer>().end.activeSelf, 0.5f);
        Back back = Scenes.backButton.GetComponent<Back>();
        Scenes.backButton.onClick.Invoke();
        Assert.Equal((0, 1f), (SceneManager.GetActiveScene().buildIndex, Time.timeScale));
        // The stub's Object equality treats a destroyed object as null, so this proves the Back
        // component or its object was destroyed; a LanguageMenu shows the menu scene was built.
        Assert.True(back == null);
        Assert.NotNull(Find<LanguageMenu>());
    }
}
