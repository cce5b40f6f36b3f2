// Stand-in for the Unity engine, which can't be had here: only the types and members that src/
// and example/ call. Nothing is drawn or played; objects, components, messages and PlayerPrefs
// work as the scripts expect.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class GameObject : Object
    {
        public Transform transform;
        private List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
        }

        public bool activeSelf { get; private set; }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }

        // Calls the method, public or not, on each MonoBehaviour of the object, in the order they
        // were added, as the engine does for Start, Update and a UI button's click.
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (component is MonoBehaviour && method != null)
                {
                    method.Invoke(component, null);
                    received = true;
                }
            }
            if (!received)
            {
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        // Objects have no parents here, so the local position is the world position.
        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }
    }

    public class Camera : Behaviour
    {
        public int cullingMask;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        // There is no sound device: playing is silent.
        public void Play()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        public Color color;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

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
    }

    public struct Quaternion
    {
        public System.Numerics.Quaternion value;

        public static Quaternion identity
        {
            get { return new Quaternion { value = System.Numerics.Quaternion.Identity }; }
        }

        // Angles in degrees, turned about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            float degree = MathF.PI / 180;
            return new Quaternion { value = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * degree, x * degree, z * degree) };
        }
    }

    // Kept in a plain text file, one key=value a line, named by PLAYERPREFS_FILE (default
    // PlayerPrefs.txt in the working directory), so that saved progress is there at the next start.
    public static class PlayerPrefs
    {
        private static string file()
        {
            return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
        }

        private static Dictionary<string, string> load()
        {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            if (File.Exists(file()))
            {
                foreach (string line in File.ReadAllLines(file()))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                    {
                        prefs[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                    }
                }
            }
            return prefs;
        }

        public static bool HasKey(string key)
        {
            return load().ContainsKey(key);
        }

        // A value that is not a number reads as 0, as the engine's default.
        public static float GetFloat(string key)
        {
            float value;
            float.TryParse(load()[key], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public static void SetFloat(string key, float value)
        {
            Dictionary<string, string> prefs = load();
            prefs[key] = value.ToString(CultureInfo.InvariantCulture);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pref in prefs)
            {
                lines.Add(pref.Key + "=" + pref.Value);
            }
            File.WriteAllLines(file(), lines);
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static float value
        {
            get { return (float)generator.NextDouble(); }
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return MathF.Floor(f);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
