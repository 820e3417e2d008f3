// A plain stand-in for the engine, written from the game's calls: the host side.
using System;

namespace UnityEngine
{
    // The engine's part: what the host (example program, tests) calls.
    public static class Host
    {
        public static void RegisterScene(string name, Action build) => Engine.scenes.Add((name, build)); // build index = registration order
        public static void RunFrame() => Engine.RunFrame();
        public static void RunFrames(int count) { for (int i = 0; i < count; i++) Engine.RunFrame(); }
        public static void Press(KeyCode key) => Input.Press(key);
        public static void Release(KeyCode key) => Input.Release(key);
        public static void SetMousePosition(Vector3 position) => Input.mousePosition = position;
        public static void AddAnimationEvent(Animator animator, string parameter, string message, float delay) => animator.events.Add((parameter, message, delay));
        public static void Reset() => Engine.Reset();
    }
}
