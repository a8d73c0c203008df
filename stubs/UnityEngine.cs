// Stand-in of the Unity engine, which does not run here: the plain members the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float timeScale = 1f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The max is left out.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Input
    {
        public static bool GetKeyDown(string name)
        {
            return name == Engine.key;
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public bool mute;
        public AudioClip clip { get; private set; }
        public bool isPlaying { get; private set; }
        public bool paused { get; private set; }

        /// <summary>
        /// This stub stores the clip in clip, unlike Unity, where PlayOneShot leaves the clip
        /// property unchanged.
        /// </summary>
        public void PlayOneShot(AudioClip audioClip)
        {
            clip = audioClip;
            isPlaying = true;
            paused = false;
        }

        public void Stop()
        {
            isPlaying = false;
            paused = false;
        }

        public void Pause()
        {
            paused = isPlaying || paused;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = isPlaying || paused;
            paused = false;
        }
    }

    public class Animator : Component
    {
        public string lastTrigger { get; private set; }

        /// <summary>
        /// This stub only remembers the last name set, unlike Unity, where the trigger also drives
        /// the animator's state machine.
        /// </summary>
        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color;
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Load(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.Purchasing
{
    // GameManager only imports this namespace; a namespace needs a type to exist in an assembly.
    internal class Placeholder
    {
    }
}
