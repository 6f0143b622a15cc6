/*
 * Drives the game's scenes through a scripted host and checks their effects: each test loads a
 * scene by build index, feeds text commands to Host.Run in order, then inspects objects found by
 * name, the active build index and the lines written to the console. The constructor redirects
 * Console output into this instance's writer, and Lines reads that writer back. Scene, Find and
 * Run are small helpers shared by the tests. A few tests call AudioManager, InputManager,
 * ChangeSceneManager or SerializableDictionary directly instead of through commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Xunit;

// The scenes share static state (singletons, Time.timeScale), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the start's own scenes and plays them with the start's commands, reading back
// the stand-in's output lines.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this writer holds only the current test's
    /// output.
    /// </summary>
    private readonly StringWriter _output = new StringWriter();

    public GameTests() => Console.SetOut(_output);

    /// <summary>
    /// Empty entries are dropped so the trailing newline adds no blank line.
    /// </summary>
    private List<string> Lines => _output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).ToList();

    private static int Scene => SceneManager.GetActiveScene().buildIndex;

    private static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    /// <summary>
    /// GameObject.Find gives null for a missing name, so the GetComponent call then throws and
    /// fails the test at the lookup.
    /// </summary>
    private static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    [Fact]
    public void MenuFadesInAndPlayLoadsTheFirstLevelAfterTheFade()
    {
        Host.Load(0);
        // After the fade-in the overlay is fully transparent. Play sounds at once, but the scene
        // changes only when the fade-out ends: after 10 waits it is still scene 0, and after 30 in
        // all it is scene 1.
        Run("wait 30");
        Assert.Equal(0f, Find<Image>("Fade").color.a);
        Run("click Play", "wait 10");
        Assert.Contains("sound: BUBBLEBUTTON pitch 1", Lines);
        Assert.Equal(0, Scene);
        Run("wait 20");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void ExitQuits()
    {
        Host.Load(0);
        Run("click Exit");
        // Last holds only if quitting is the final thing the click writes.
        Assert.Equal("quit", Lines.Last());
    }

    [Fact]
    public void FadeInOutCallsBackAtBlackAndChangeSceneLoadsAfterTheFade()
    {
        Host.Load(0);
        Run("wait 30");
        Image fade = Find<Image>("Fade");
        Color atCallback = default;
        // The callback records the overlay colour at the moment it runs: opaque black is expected
        // there, and a transparent overlay once the fade back has finished within 70 waits.
        ChangeSceneManager.Instance.FadeInOut(() => atCallback = fade.color);
        Run("wait 70");
        Assert.Equal(Color.black, atCallback);
        Assert.Equal(new Color(0, 0, 0, 0), fade.color);

        // ChangeScene takes a name, and "Level3" is expected to end at build index 3.
        // IsChagingScene is already true while the old scene is still active.
        ChangeSceneManager.ChangeScene("Level3");
        Run("wait 10");
        Assert.True(ChangeSceneManager.IsChagingScene);
        Assert.Equal(0, Scene);
        Run("wait 20");
        Assert.Equal(Color.black, fade.color);
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void PlayerWalksAndSprintsWithItsFacingFedToTheAnimator()
    {
        Host.Load(1);
        Transform player = GameObject.Find("Player").transform;
        Animator animator = player.GetComponent<Animator>();
        // Walking left for 25 waits moves the player one unit, to -1. Sprinting for the same time
        // moves it two more, to -3. Xspeed reads -0.5 when walking and -1 when sprinting. One wait
        // with no move brings it to -0.1.
        Run("move -1 0 25");
        Assert.Equal(-1f, player.position.x, 3);
        Assert.Equal(-0.5f, animator.GetFloat("Xspeed"));
        Run("move -1 0 25 sprint");
        Assert.Equal(-3f, player.position.x, 3);
        Assert.Equal(-1f, animator.GetFloat("Xspeed"));
        Run("wait 1");
        Assert.Equal(-0.1f, animator.GetFloat("Xspeed"), 3);
    }

    [Fact]
    public void InteractAtTheSwitchFlipsItAndEachLinkedObjectButNotFromAfar()
    {
        Host.Load(1);
        // From the start position Interact reaches nothing: the switch stays off, the spike stays
        // solid and Air does not exist yet.
        Run("press Interact");
        Assert.Equal("SwitchOff", Find<SpriteRenderer>("Switch").sprite.name);
        Assert.True(Find<BoxCollider2D>("Spike").enabled);
        Assert.Null(GameObject.Find("Air"));

        Run("move 1 0 50", "press Interact");
        // Single checks that only the second press, made next to the switch, played the switch
        // sound.
        Assert.Single(Lines, "sound: SWITCH pitch 1");
        Assert.Equal("SwitchOn", Find<SpriteRenderer>("Switch").sprite.name);
        Assert.False(Find<BoxCollider2D>("Spike").enabled);
        Assert.False(Find<BoxCollider2D>("Block").enabled);
        Assert.Equal(0.3f, Find<SpriteRenderer>("Block").color.a);
        Assert.False(Find<BoxCollider2D>("Bridge").enabled);
        Assert.True(Find<Animator>("BridgeDoor1").GetBool("IsOpen"));
        Assert.True(Find<Animator>("BridgeDoor2").GetBool("IsOpen"));
        Assert.NotNull(GameObject.Find("Air"));
    }

    [Fact]
    public void InitButtonLaunchesTheBubbleFansBlowItAndTheSpikePopsItBack()
    {
        Host.Load(1);
        Rigidbody2D bubble = Find<Rigidbody2D>("Bubble");
        // A second press while the bubble is moving leaves its velocity unchanged. After 20 more
        // waits the bubble moves at (5, 0); after 60 more it rests at the origin. By then two pop
        // sounds are expected. A press after that launches it again at speed 5.
        Run("press InitBubbleButton");
        Vector2 launch = bubble.linearVelocity;
        Assert.Equal(5f, launch.magnitude, 3);
        Run("press InitBubbleButton");
        Assert.Equal(launch, bubble.linearVelocity);
        Run("wait 20");
        Assert.Equal(new Vector2(5, 0), bubble.linearVelocity);
        Run("wait 60");
        Assert.Equal(Vector2.zero, bubble.linearVelocity);
        Assert.Equal(Vector2.zero, (Vector2)bubble.transform.position);
        Assert.Equal(2, Lines.Count(l => l == "sound: BUBBLEPOP pitch 1"));
        Run("press InitBubbleButton");
        Assert.Equal(5f, bubble.linearVelocity.magnitude, 3);
    }

    [Fact]
    public void GoalColourOpensTheDoorTurnsTheStatusGreenAndTheUnbounceWallStopsTheBubble()
    {
        Host.Load(1);
        // The player walks to the switch, turns it on, launches the bubble, then waits long enough
        // for it to reach the receptor with the level's own goal colour.
        Run("move 1 0 50", "press Interact", "press InitBubbleButton", "wait 120");
        Assert.Contains("log: Win", Lines);
        Assert.Contains("sound: SUCCES pitch 1", Lines);
        // The test reads the door's _animator, _boxTrigger and _boxCollider fields directly.
        WinDoor door = Find<WinDoor>("Door");
        Assert.True(door._animator.GetBool("IsOpen"));
        Assert.True(door._boxTrigger.enabled);
        Assert.False(door._boxCollider.enabled);
        Assert.Equal(Color.green, Find<Tilemap>("ReceptorStatus").color);
        Assert.Equal(Vector2.zero, Find<Rigidbody2D>("Bubble").linearVelocity);
    }

    [Fact]
    public void AnotherColourAtTheGoalTurnsTheStatusRedAndResetsTheBubble()
    {
        // The goal colour is set before the level's first frame, as its inspector would.
        Host.Load(0);
        // ApplyPendingLoad makes the queued load take effect at once, so BubbleManager.Instance
        // belongs to level 1 when _goalColor is changed.
        SceneManager.LoadScene(1);
        SceneManager.ApplyPendingLoad();
        BubbleManager.Instance._goalColor = Color.red;
        Run("move 1 0 50", "press Interact", "press InitBubbleButton", "wait 100");
        Assert.Equal(Color.red, Find<Tilemap>("ReceptorColor").color);
        Assert.Contains("log: Error", Lines);
        Assert.Equal(Color.red, Find<Tilemap>("ReceptorStatus").color);
        Assert.False(Find<WinDoor>("Door")._boxTrigger.enabled);
        Assert.Equal(Vector2.zero, (Vector2)GameObject.Find("Bubble").transform.position);
        Assert.Equal(Vector2.zero, Find<Rigidbody2D>("Bubble").linearVelocity);
    }

    /// <summary>
    /// Level 3 should lead to 4, and level 5 back to 2.
    /// </summary>
    [Theory]
    [InlineData(3, 4)]
    [InlineData(5, 2)]
    public void PlayerEnteringTheOpenDoorLoadsTheNextLevel(int level, int next)
    {
        Host.Load(level);
        // The final sprint carries the player into the opened door.
        Run("move 1 0 50", "press Interact", "press InitBubbleButton", "wait 100", "move 1 0 50 sprint");
        Assert.Contains("log: Player Win", Lines);
        Run("wait 40");
        Assert.Equal(next, Scene);
    }

    [Fact]
    public void ResetReloadsTheLevelThroughTheFadeOnce()
    {
        Host.Load(2);
        Image fade = Find<Image>("Fade");
        // The second reset press comes during the first reset's fade. Only the line from Host.Load
        // exists so far; after the fade a second "scene: 2 Level2" line appears, showing one
        // reload, and the player is back at x 0.
        Run("move 1 0 10", "press ResetLevelButton", "wait 5", "press ResetLevelButton");
        Assert.Single(Lines, "scene: 2 Level2");
        Run("wait 40");
        Assert.Equal(Color.black, fade.color);
        Assert.Equal(2, Lines.Count(l => l == "scene: 2 Level2"));
        Assert.Equal(0f, GameObject.Find("Player").transform.position.x);
    }

    [Fact]
    public void PauseFreezesTimeAndShowsThePanelUntilPressedAgainOrResumed()
    {
        Host.Load(1);
        // With timeScale at 0 the move command leaves the player at x 0, and the panel puts Resume
        // in the event system's selection.
        Run("press Pause", "move 1 0 10");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(GameObject.Find("PausePanel"));
        Assert.Equal("Resume", EventSystem.current.currentSelectedGameObject.name);
        Assert.Equal(0f, GameObject.Find("Player").transform.position.x);
        Run("press Pause");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("PausePanel"));
        Run("press Pause", "click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("PausePanel"));
    }

    [Fact]
    public void PauseMenuGoesBackToTheMainMenuOrQuits()
    {
        Host.Load(1);
        Run("press Pause", "click MainMenu", "wait 30");
        Assert.Equal(0, Scene);
        Host.Load(1);
        Run("press Pause", "click Quit");
        Assert.Equal("quit", Lines.Last());
        // Quit also restores timeScale to 1, so the paused level does not leave time frozen.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PlaySoundUsesItsPitchAndPlayMusicIgnoresTheTrackAlreadyPlaying()
    {
        Host.Load(0);
        AudioManager.PlaySound(eSFXLIST.SWITCH, 1.5f);
        AudioManager.PlayMusic(eMUSICLIST.MENU);
        AudioManager.PlayMusic(eMUSICLIST.MENU);
        AudioManager.PlayMusic(eMUSICLIST.LEVEL);
        // Skip(1) leaves out the one line written by the load. The repeated MENU request writes
        // nothing.
        Assert.Equal(new[] { "sound: SWITCH pitch 1.5", "music: MENU", "music: LEVEL" }, Lines.Skip(1));
    }

    [Fact]
    public void IsMouseSchemeRaisesOnMouseSchemeChangeOncePerChange()
    {
        Host.Load(1);
        PlayerInput playerInput = Find<PlayerInput>("InputManager");
        // This first call records the current scheme before anything is subscribed. After the
        // subscription, each of the two scheme changes raises once, and the repeated Gamepad check
        // raises nothing.
        InputManager.IsMouseScheme();
        var raised = new List<bool>();
        InputManager.OnMouseSchemeChange += raised.Add;
        playerInput.currentControlScheme = "Gamepad";
        Assert.False(InputManager.IsMouseScheme());
        InputManager.IsMouseScheme();
        playerInput.currentControlScheme = "Keyboard&Mouse";
        Assert.True(InputManager.IsMouseScheme());
        Assert.Equal(new[] { false, true }, raised);
    }

    [Fact]
    public void SingletonDestroysASecondInstanceAndCreatesOneWhenNoneExists()
    {
        Host.Load(0);
        AudioManager first = AudioManager.Instance;
        var second = new GameObject("Second");
        second.AddComponent<AudioManager>();
        // The comparison relies on Unity's overloaded ==, which is true for a destroyed object
        // even though the reference is still held.
        Assert.True(second == null);
        Assert.Same(first, AudioManager.Instance);

        // Reading Instance with no PlayerManager in the scene creates one, and it must survive
        // reloading scene 0. It is destroyed afterwards because the singletons are static and
        // shared with later tests.
        PlayerManager created = PlayerManager.Instance;
        Host.Load(0);
        Assert.True(created != null);
        UnityEngine.Object.Destroy(created.gameObject);
    }

    [Fact]
    public void SerializableDictionaryRebuildsFromItsEntriesKeepingTheLaterOfEqualKeysAndUpdates()
    {
        // The entries list holds key "a" twice; rebuilding keeps the later value, 3.
        var dictionary = new SerializableDictionary<string, int>().Set("entries", new List<SerializableDictionaryEntry<string, int>>
        {
            new SerializableDictionaryEntry<string, int> { Key = "a", Value = 1 },
            new SerializableDictionaryEntry<string, int> { Key = "b", Value = 2 },
            new SerializableDictionaryEntry<string, int> { Key = "a", Value = 3 },
        });
        dictionary.OnAfterDeserialize();
        Assert.Equal(3, dictionary["a"]);
        Assert.Equal(2, dictionary["b"]);
        Assert.Throws<KeyNotFoundException>(() => dictionary["c"]);

        // The rebuild keeps 4, so a value set through the indexer is not lost to the older
        // entries.
        dictionary["a"] = 4;
        dictionary.OnAfterDeserialize();
        Assert.Equal(4, dictionary["a"]);
    }
}
