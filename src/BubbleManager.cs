/*
 * Holds the level's colors and the single registered Bubble, and judges goal contact. When Bubble
 * calls CheckBubbleGoal, the bubble's color is compared with the goal color. OnChangeStatus is
 * then raised with the result, followed by OnSuccess on a match or a bubble reset on a miss.
 */
using System;
using UnityEngine;

public class BubbleManager : Singleton<BubbleManager>
{
    public static Action<bool> OnChangeStatus;
    public static Action OnSuccess;
    public Color _initialColor = Color.white;
    public Color _goalColor = Color.white;
    public Color _successColor = Color.green;
    public Color _errorColor = Color.red;
    private Bubble _bubble;
    public static Color InitialColor => Instance._initialColor;
    public static Color GoalColor => Instance._goalColor;
    public static Color SuccessColor => Instance._successColor;

    public static Color ErrorColor => Instance._errorColor;
    public static void SetBubble(Bubble bubble)
    {
        Instance._bubble = bubble;
    }

    public static void CheckBubbleGoal()
    {
        
        // This needs SetBubble to have run first. The colors must be exactly equal, and since the
        // bubble starts at InitialColor, the default white for both means the first contact counts
        // as a win.
        if (Instance._bubble.CurrentColor == Instance._goalColor)
        {
            Debug.Log("Win");
            OnChangeStatus?.Invoke(true);
            OnSuccess?.Invoke();
        }
        else
        {

            Debug.Log("Error");
            OnChangeStatus?.Invoke(false);
            Instance._bubble.ResetBubble();
        }

    }
}
