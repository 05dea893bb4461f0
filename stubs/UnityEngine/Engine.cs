// Stand-in for the Unity engine's player loop: scene loading, Awake and Start, coroutines on scaled
// time, and Time, Application, Debug and SceneManager. Engine is the host's side of it (the one
// addition to Unity's surface): the start registers its scene builder and advances the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builds the named scene's objects, as Unity loads them from the scene file.</summary>
        public static Action<string> buildScene;

        /// <summary>The scenes in the build, by build index.</summary>
        public static string[] scenes;

        /// <summary>Set when the game asks to quit.</summary>
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static string activeScene;
        internal static string loading;
        static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        static List<MonoBehaviour> awaking;

        /// <summary>While a scene builds its behaviours wait; later ones wake at once. Each starts before the next frame.</summary>
        internal static void Added(Component c)
        {
            var behaviour = c as MonoBehaviour;
            if (behaviour == null)
            {
                return;
            }
            starting.Add(behaviour);
            if (awaking != null)
            {
                awaking.Add(behaviour);
            }
            else
            {
                behaviour.Call("Awake");
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var r = new Routine { owner = owner, routine = routine, name = name };
            routines.Add(r);
            r.Step();
        }

        /// <summary>One frame of the given seconds: pending Starts, then the coroutines due, then a scene load asked for.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && Time.time >= r.until)
                {
                    r.Step();
                }
            }
            if (loading != null)
            {
                Load();
            }
        }

        static void Load()
        {
            string scene = loading;
            loading = null;
            foreach (GameObject o in objects.ToArray())
            {
                Object.Destroy(o);
            }
            routines.Clear();
            starting.Clear();
            activeScene = scene;
            awaking = new List<MonoBehaviour>();
            buildScene(scene);
            List<MonoBehaviour> built = awaking;
            awaking = null;
            foreach (MonoBehaviour b in built)
            {
                b.Call("Awake");
            }
            RunStarts();
        }

        static void RunStarts()
        {
            while (starting.Count > 0)
            {
                MonoBehaviour b = starting[0];
                starting.RemoveAt(0);
                if (b != null)
                {
                    b.Call("Start");
                }
            }
        }
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator routine;
        public string name;
        public float until;

        public void Step()
        {
            if (owner == null || !routine.MoveNext())
            {
                Engine.routines.Remove(this);
                return;
            }
            var wait = routine.Current as WaitForSeconds;
            until = Time.time + (wait != null ? wait.seconds : 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public static class Application
    {
        /// <summary>Where the save is kept; the host may point it elsewhere.</summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "cargame");

        public static string identifier = "com.example.cargame";

        public static void Quit()
        {
            Debug.Log("application: quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.loading = sceneName;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(Engine.scenes[sceneBuildIndex]);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}

namespace UnityEngine.EventSystems
{
}
