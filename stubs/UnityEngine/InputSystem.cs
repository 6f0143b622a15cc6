// Stand-in for Unity's engine and Input System package, not Unity: actions whose state the host sets.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public class PlayerInput : MonoBehaviour
    {
        public InputActionAsset actions;
        public string currentControlScheme;
    }

    public class InputActionAsset
    {
        private readonly List<InputAction> _actions;

        public InputActionAsset(params string[] actionNames) => _actions = actionNames.Select(n => new InputAction(n)).ToList();

        public InputAction FindAction(string actionNameOrId) => _actions.Find(a => a.name == actionNameOrId);
    }

    public class InputAction
    {
        private bool _held;
        private int _pressedFrame = -1;
        public Vector2 value;

        public InputAction(string name) => this.name = name;

        public string name { get; }

        // The host holds the action down before a frame, or lets it go.
        public void Hold(bool held)
        {
            if (held && !_held)
                _pressedFrame = Time.frameCount;
            _held = held;
        }

        public TValue ReadValue<TValue>() where TValue : struct => (TValue)(object)value;

        public bool IsPressed() => _held;

        public bool WasPressedThisFrame() => _held && _pressedFrame == Time.frameCount;
    }
}
