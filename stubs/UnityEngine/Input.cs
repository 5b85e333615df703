// Stand-in for the engine's key and mouse input (Input, KeyCode). The host presses a key (KeyCode.Mouse0
// for a tap or left click, mouse button 0) with PressKey; it is down during the next frame Engine.RunFrame runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, A, D, W, Escape, Mouse0 }

    public static partial class Input
    {
        static readonly Dictionary<KeyCode, int> s_DownFrame = new Dictionary<KeyCode, int>();

        public static void PressKey(KeyCode key) { s_DownFrame[key] = Time.frameCount + 1; }

        public static bool GetKeyDown(KeyCode key)
        {
            int frame;
            return s_DownFrame.TryGetValue(key, out frame) && frame == Time.frameCount;
        }

        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
    }
}
