// The start: does the host's part that Unity does for the game. It loads scene 0, then reads the
// player's input as typed commands, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    // The one input actions asset that every level's PlayerInput is given.
    public static readonly InputActionAsset Actions =
        new InputActionAsset("Move", "Look", "Pause", "Sprint", "Interact", "InitBubbleButton", "ResetLevelButton");

    static Host()
    {
        Scenes.Register();
    }

    public static void Main()
    {
        Load(0);
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    // Loads the scene and runs its first frame, so that its buttons listen.
    public static void Load(int scene)
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(scene);
        SceneManager.ApplyPendingLoad();
        Application.RunFrame();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                Frames(int.Parse(words[1]));
                break;
            case "press":
                Press(words[1]);
                break;
            case "move":
                Move(new Vector2(Number(words[1]), Number(words[2])), int.Parse(words[3]), words.Contains("sprint"));
                break;
            case "click":
                Click(words[1]);
                break;
            case "show":
                foreach (var go in UnityEngine.Object.FindObjectsOfType<GameObject>())
                {
                    Console.WriteLine(go);
                }
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Application.RunFrame();
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // The action goes down for one frame.
    static void Press(string actionName)
    {
        InputAction action = Actions.FindAction(actionName);
        if (action == null)
        {
            Console.WriteLine("unknown action: " + actionName);
            return;
        }
        action.Hold(true);
        Application.RunFrame();
        action.Hold(false);
    }

    static void Move(Vector2 direction, int frames, bool sprint)
    {
        InputAction move = Actions.FindAction("Move"), sprintAction = Actions.FindAction("Sprint");
        move.value = direction;
        sprintAction.Hold(sprint);
        Frames(frames);
        move.value = Vector2.zero;
        sprintAction.Hold(false);
    }

    static void Click(string objectName)
    {
        Button button = GameObject.Find(objectName)?.GetComponent<Button>();
        if (button == null)
        {
            Console.WriteLine("no active button: " + objectName);
            return;
        }
        button.onClick.Invoke();
        Application.RunFrame();
    }
}
