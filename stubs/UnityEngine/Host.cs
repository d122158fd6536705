// The host's control surface over the engine stand-in (not a Unity type): frames, scenes, the pointer and the keyboard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public static float FrameTime = 0.02f;            // game seconds per frame (Time.deltaTime at timeScale 1)
        public static string ResourcesPath;                // folder Resources.Load reads (the repo's Resources/)
        public static Action<int> SceneBuilder;            // creates the objects of scene N (called on Application.LoadLevel)

        // One frame: Start, FixedUpdate, Update, coroutines, invokes, then pending Destroy and LoadLevel.
        public static void Frame() => Engine.Frame();

        // Frames until that much game time has passed (counted in frames of FrameTime, whatever Time.timeScale is).
        public static void Run(float seconds)
        {
            int n = (int)System.Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < n; i++) Engine.Frame();
        }

        // Destroys every object (OnDestroy called) and clears all engine state; FrameTime, ResourcesPath and SceneBuilder stay.
        public static void Reset() => Engine.Reset();

        // All live scene objects, inactive ones included: each root, then its subtree depth-first.
        public static IEnumerable<GameObject> Objects => Engine.AllObjects();

        public static void Press(GameObject target) => Input.Press(target);
        public static void Release(GameObject target = null) => Input.Release(target);
        public static void Drag(Vector3 delta) => Input.Drag(delta);
        public static void Type(string text) => TouchScreenKeyboard.Type(text);
    }
}
