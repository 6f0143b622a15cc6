// Stand-in for Unity's engine, not Unity: components that show or play something describe it in a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => _parameters[name] = value;
        public void SetBool(string name, bool value) => _parameters[name] = value;
        public float GetFloat(string name) => _parameters.TryGetValue(name, out var v) ? (float)v : 0f;
        public bool GetBool(string name) => _parameters.TryGetValue(name, out var v) && (bool)v;

        public override string ToString() => "Animator" + string.Concat(_parameters.Select(p => $" {p.Key}={p.Value}"));
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;

        public override string ToString() => $"SpriteRenderer {sprite?.name ?? "none"} {color}";
    }

    public class AudioClip : Object
    {
    }

    // The speaker: each sound and each track started is a line.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("music: " + clip.name);
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"sound: {clip.name} pitch {pitch}");

        public override string ToString() => $"AudioSource {clip?.name ?? "none"}{(isPlaying ? " playing" : "")}";
    }
}
