/*
 * Gives the PlayerInput on its own object a set of static queries. SetActions looks up the named
 * actions into static fields, and the getters read values or presses from this frame.
 * IsMouseScheme also raises OnMouseSchemeChange when the control scheme flips to or from
 * Keyboard&Mouse.
 */
using System;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(PlayerInput))]
public class InputManager : Singleton<InputManager>
{
    private static PlayerInput _pi;
    private static InputAction _move;
    private static InputAction _look;
    private static InputAction _pause;
    private static InputAction _sprint;
    private static InputAction _interact;
    private static InputAction _initBubbleButton;
    private static InputAction _resetLevelButton;


    private static bool _isMouse;
    public static Action<bool> OnMouseSchemeChange;
    protected override void Awake()
    {
        // Reading Instance fills the cache if it is empty. Both calls read through Instance, so
        // the action fields point at the surviving manager's PlayerInput even when base.Awake
        // destroys this one.
        if (Instance != null)
        {
            SetActions();
        }
        base.Awake();
        SetActions();
    }

    protected override void OnSceneUnloaded(Scene currentScene)
    {

        // Listeners on the static event are dropped on every scene unload, so subscribers from the
        // old scene aren't called.
        OnMouseSchemeChange = null;
        base.OnSceneUnloaded(currentScene);

    }
    static void SetActions()
    {
        // FindAction returns null for a name missing from the asset, and the matching getter then
        // throws.
        _pi = Instance.GetComponent<PlayerInput>();
        _pause = _pi.actions.FindAction("Pause");
        _look = _pi.actions.FindAction("Look");
        _sprint = _pi.actions.FindAction("Sprint");
        _move = _pi.actions.FindAction("Move");
        _interact = _pi.actions.FindAction("Interact");
        _initBubbleButton = _pi.actions.FindAction("InitBubbleButton");
        _resetLevelButton = _pi.actions.FindAction("ResetLevelButton");


    }

    public static Vector2 MovementVector()
    {

        return _move.ReadValue<Vector2>();
    }

    public static Vector2 LookVector()
    {

        return _look.ReadValue<Vector2>();
    }

    public static bool PauseButtonPressed()
    {
        return _pause.WasPressedThisFrame();
    }
    public static bool InteractButtonPressed()
    {
        return _interact.WasPressedThisFrame();
    }
    public static bool InitBubbleButtonPressed()
    {
        return _initBubbleButton.WasPressedThisFrame();
    }
    public static bool ResetLevelButtonPressed()
    {
        return _resetLevelButton.WasPressedThisFrame();
    }
    

    public static bool IsMouseScheme()
    {
        string scheme = _pi.currentControlScheme;
        // Only this exact scheme name counts as mouse. _isMouse starts false, so the first mouse
        // call raises the event with true.
        bool IsMouseScheme = scheme == "Keyboard&Mouse";
        if (_isMouse != IsMouseScheme)
        {
            _isMouse = IsMouseScheme;
            OnMouseSchemeChange?.Invoke(_isMouse);
        }
        return IsMouseScheme;
    }

    public static string GetCurrentScheme()
    {
        return _pi.currentControlScheme;
    }

    public static bool SprintPressed()
    {
        return _sprint.IsPressed();
    }
    
}
