// Stand-in for the Unity engine's value types, audio, physics and rendering parts that the game
// calls: Vector3, Color, Material, AudioSource, AudioClip, AudioListener, Rigidbody and the
// Inspector's attributes. What would be heard is printed instead.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1); }
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string propertyName, Color color)
        {
            colors[propertyName] = color;
        }

        public Color GetColor(string propertyName)
        {
            return colors.TryGetValue(propertyName, out Color c) ? c : Color.white;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Nothing is played, only printed; isPlaying stays true until Stop, unlike Unity,
            // where it turns false once a non-looping clip ends.
            isPlaying = true;
            Debug.Log("music: " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("music: stopped");
        }

        public void PlayOneShot(AudioClip sound)
        {
            Debug.Log("sound: " + sound.name);
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Only a stored flag here, so setting it has no effect, unlike Unity, where it takes the
        /// body out of physics simulation.
        /// </summary>
        public bool isKinematic;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
