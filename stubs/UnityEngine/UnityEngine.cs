// Stand-in for the Unity engine (not Unity itself): the members of UnityEngine that the game's scripts call.
using System;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            active = value;
        }
    }

    public class Sprite : Object
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>An int from min to max - 1; min when max is not above min.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Resources
    {
        /// <summary>Finds Resources/path.png beside the program; null when there is no such file.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
            {
                return null;
            }
            return new T { name = Path.GetFileName(path) };
        }
    }
}
