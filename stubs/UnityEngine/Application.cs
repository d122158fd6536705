// Stand-in for UnityEngine.Application, Time, Screen and Debug: level loading at the frame's end, the fixed-step frame clock, a fixed screen, log lines on stderr.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform => RuntimePlatform.Android;
        // Carried out at the end of the current frame (Engine.Frame).
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
    }

    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Screen
    {
        public static int width => 960;
        public static int height => 640;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.Error.WriteLine("Exception: " + e);
    }
}
