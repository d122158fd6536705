// Stand-in for UnityEngine.Input, Touch and TouchScreenKeyboard: the pointer and keyboard the host drives (Host.Press/Release/Drag/Type), one event per frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        struct PointerEvent { internal int kind; internal GameObject target; internal Vector3 delta; }   // kind: 0 down, 1 up, 2 move
        static readonly Queue<PointerEvent> queue = new Queue<PointerEvent>();
        static bool down, up, held;
        static Vector3 frameDelta;
        static GameObject pressed;
        internal static GameObject target;     // the object under the pointer, as the host named it
        static Vector3 pointer = Centre;
        static Vector3 Centre => new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);

        internal static void Press(GameObject go) => queue.Enqueue(new PointerEvent { kind = 0, target = go });
        internal static void Release(GameObject go) => queue.Enqueue(new PointerEvent { kind = 1, target = go });
        internal static void Drag(Vector3 delta) => queue.Enqueue(new PointerEvent { kind = 2, delta = delta });

        internal static void BeginFrame()
        {
            down = up = false;
            frameDelta = Vector3.zero;
            if (queue.Count == 0) return;
            PointerEvent e = queue.Dequeue();
            if (e.kind == 0) { down = held = true; pressed = target = e.target; }
            else if (e.kind == 1) { up = true; held = false; target = e.target ?? pressed; }
            else if (held) { pointer = pointer + e.delta; frameDelta = e.delta; }
        }
        internal static void Reset()
        {
            queue.Clear();
            down = up = held = false;
            frameDelta = Vector3.zero;
            pressed = target = null;
            pointer = Centre;
        }

        public static Vector3 mousePosition => pointer;
        /// <summary>
        /// Only button 0 is ever reported here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? frameDelta.x * 0.1f : axisName == "Mouse Y" ? frameDelta.y * 0.1f : 0f;

        public static int touchCount => held || up ? 1 : 0;
        /// <summary>
        /// The index is ignored here and the touch carries only a phase, whereas Unity returns the
        /// touch at that index with its position and other data.
        /// </summary>
        public static Touch GetTouch(int index) => new Touch
        {
            phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : frameDelta != Vector3.zero ? TouchPhase.Moved : TouchPhase.Stationary,
        };
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
    }

    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    public class TouchScreenKeyboard
    {
        internal static TouchScreenKeyboard current;   // the open keyboard; Host.Type fills it
        public string text { get; set; }
        public bool done { get; internal set; }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) => Open(text, keyboardType, true, false, false);
        /// <summary>
        /// keyboardType, autocorrection, multiline and secure are ignored here; nothing is typed
        /// until Host.Type fills and closes the returned keyboard.
        /// </summary>
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure)
        {
            current = new TouchScreenKeyboard { text = text ?? "" };
            return current;
        }

        internal static void Type(string s)
        {
            if (current == null) { Debug.LogError("Host.Type: no keyboard is open"); return; }
            current.text = s;
            current.done = true;
            current = null;
        }
    }
}
