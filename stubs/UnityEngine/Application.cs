// Stand-in for Unity's engine, not Unity: the frame loop, time, log, randomness and attributes.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying { get; private set; } = true;

        public static void Quit()
        {
            Console.WriteLine("quit");
            isPlaying = false;
        }

        // The host runs one frame: Start where due, FixedUpdate and the physics step while time runs,
        // Update, the coroutines, then the scene load asked for during the frame.
        public static void RunFrame()
        {
            MonoBehaviour.WakeAll();
            MonoBehaviour.ForEachActive(b =>
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            });
            if (Time.timeScale > 0f)
            {
                MonoBehaviour.ForEachActive(b => b.Send("FixedUpdate"));
                Rigidbody2D.Simulate();
            }
            MonoBehaviour.ForEachActive(b => b.Send("Update"));
            MonoBehaviour.ForEachActive(b => b.RunRoutines());
            Time.frameCount++;
            SceneManager.ApplyPendingLoad();
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        // One frame is 0.02 s of scaled time.
        public static float deltaTime => 0.02f * timeScale;
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)_random.NextDouble() * (maxInclusive - minInclusive);
    }

    // There is no editor here, so nothing is drawn.
    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }
}
