// A stand-in for the Unity engine, which is not rebuilt here: vectors, input, randomness, saved
// preferences, quitting, logging and the animator, as far as the game's scripts and the example
// use them. Input.SetAxis, Input.PressButton and PlayerPrefs.path are not the engine's; the example
// and the tests use them in place of a keyboard and a player's profile.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0) {
        }

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
            t = System.Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>
        /// Degrees, turned about z, then x, then y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) {
            double hx = x * System.Math.PI / 360, hy = y * System.Math.PI / 360, hz = z * System.Math.PI / 360;
            double cx = System.Math.Cos(hx), sx = System.Math.Sin(hx), cy = System.Math.Cos(hy), sy = System.Math.Sin(hy), cz = System.Math.Cos(hz), sz = System.Math.Sin(hz);
            return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz), (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
        }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
        }
    }

    public static class Mathf {
        public static float Round(float f) {
            return (float)System.Math.Round(f);
        }
    }

    public static class Random {
        internal const int seed = 1;
        internal static System.Random generator = new System.Random(seed);

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int min, int max) {
            return generator.Next(min, max);
        }
    }

    public static class Input {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<string> pressed = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>();

        public static float GetAxis(string axisName) {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        /// <summary>
        /// True for the one step after the button was pressed.
        /// </summary>
        public static bool GetButtonDown(string buttonName) {
            return down.Contains(buttonName);
        }

        public static void SetAxis(string axisName, float value) {
            axes[axisName] = value;
        }

        public static void PressButton(string buttonName) {
            pressed.Add(buttonName);
        }

        internal static void NextStep() {
            down = pressed;
            pressed = new HashSet<string>();
        }

        internal static void Clear() {
            axes.Clear();
            pressed.Clear();
            down.Clear();
        }
    }

    /// <summary>
    /// Kept in memory, written to one file by Save and by Application.Quit, and read from it when
    /// the program starts. Each value keeps its type: GetInt of a float gives 0, as in the engine.
    /// </summary>
    public static class PlayerPrefs {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        static PlayerPrefs() {
            path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "turn-based-rpg", "PlayerPrefs.txt");
        }

        /// <summary>
        /// Setting it reads that file afresh, as a new run of the program would.
        /// </summary>
        public static string path {
            get => file;
            set {
                file = value;
                values.Clear();
                if (File.Exists(file)) {
                    foreach (string line in File.ReadAllLines(file)) {
                        string[] parts = line.Split('\t');
                        values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : float.Parse(parts[2], CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        public static void SetInt(string key, int value) {
            values[key] = value;
        }

        public static void SetFloat(string key, float value) {
            values[key] = value;
        }

        public static int GetInt(string key) {
            return values.TryGetValue(key, out object value) && value is int found ? found : 0;
        }

        public static float GetFloat(string key) {
            return values.TryGetValue(key, out object value) && value is float found ? found : 0;
        }

        public static bool HasKey(string key) {
            return values.ContainsKey(key);
        }

        public static void Save() {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values) {
                lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, lines);
        }
    }

    public static class Application {
        /// <summary>
        /// Saves PlayerPrefs and ends the frame loop.
        /// </summary>
        public static void Quit() {
            PlayerPrefs.Save();
            FrameLoop.quit = true;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            System.Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Plays nothing: it keeps what it was last told, for the example to show.
    /// </summary>
    public class Animator : Behaviour {
        public float speed = 1;
        public string state;
        public float normalizedTime;
        public string trigger;
        public string integer;

        public void Play(string stateName) {
            Play(stateName, -1, 0);
        }

        public void Play(string stateName, int layer, float normalizedTime) {
            state = stateName;
            this.normalizedTime = normalizedTime;
        }

        public void SetTrigger(string name) {
            trigger = name;
        }

        public void SetInteger(string name, int value) {
            integer = name + " " + value;
        }
    }
}
