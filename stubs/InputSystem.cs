// Stand-in for Unity's Input System package (UnityEngine.InputSystem), written from what the game's
// scripts call. The host makes a context for each press or release.
namespace UnityEngine.InputSystem
{
    public enum InputActionPhase { Started, Performed, Canceled }

    public class InputAction
    {
        public struct CallbackContext
        {
            readonly InputActionPhase phase;
            readonly float value;

            public CallbackContext(InputActionPhase phase, float value)
            {
                this.phase = phase;
                this.value = value;
            }

            public bool started => phase == InputActionPhase.Started;
            public bool canceled => phase == InputActionPhase.Canceled;

            public T ReadValue<T>() => (T)(object)value;
        }
    }
}
