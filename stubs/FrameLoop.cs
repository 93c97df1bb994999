// A stand-in for the Unity engine, which is not rebuilt here: the frame loop at a fixed step, its
// coroutines and the 2D box contacts. FrameLoop itself is not the engine's; the example drives it.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

    public static class FrameLoop {
        public const float step = 0.02f;
        public static bool quit;
        internal static long frame;
        /// <summary>
        /// Every live object, active or not, in the order it was made.
        /// </summary>
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

        class Routine {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long wakeFrame;
        }

        /// <summary>
        /// Empties the scene and starts time, input and the random generator afresh.
        /// </summary>
        public static void Clear() {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            frame = 0;
            quit = false;
            Input.Clear();
            Random.generator = new System.Random(Random.seed);
        }

        /// <summary>
        /// Runs as many steps as the seconds take, stopping early once Application.Quit is called.
        /// </summary>
        public static void Run(float seconds) {
            for (int i = (int)System.Math.Round(seconds / step); i > 0 && !quit; i--) {
                Step();
            }
        }

        public static void Step() {
            frame++;
            Input.NextStep();
            foreach (MonoBehaviour script in Scripts()) {
                if (!script.started && Live(script.gameObject)) {
                    script.started = true;
                    Send(script, "Start", null);
                }
            }
            foreach (MonoBehaviour script in Scripts()) {
                Send(script, "FixedUpdate", null);
            }
            Contacts();
            foreach (MonoBehaviour script in Scripts()) {
                Send(script, "Update", null);
            }
            foreach (Routine routine in routines.ToArray()) {
                if (routine.owner.gameObject.destroyed) {
                    routines.Remove(routine);
                }
                else if (frame >= routine.wakeFrame) {
                    routines.Remove(routine);
                    Resume(routine);
                }
            }
            foreach (GameObject gameObject in doomed) {
                gameObject.destroyed = true;
                objects.Remove(gameObject);
            }
            doomed.Clear();
        }

        /// <summary>
        /// Runs the routine to its first yield at once; a yielded WaitForSeconds resumes it once that
        /// much game time has passed, anything else on the next step.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
            Resume(new Routine { owner = owner, body = body });
        }

        static void Resume(Routine routine) {
            if (routine.body.MoveNext()) {
                float seconds = routine.body.Current is WaitForSeconds wait ? wait.seconds : 0;
                routine.wakeFrame = frame + System.Math.Max(1, (long)System.Math.Ceiling(seconds / step - 0.001));
                routines.Add(routine);
            }
        }

        static bool Live(GameObject gameObject) {
            return !gameObject.destroyed && gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Scripts() {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects) {
                if (Live(gameObject)) {
                    foreach (Component component in gameObject.components) {
                        if (component is MonoBehaviour script) {
                            scripts.Add(script);
                        }
                    }
                }
            }
            return scripts;
        }

        static void Send(Component component, string message, object argument) {
            if (!Live(component.gameObject)) {
                return;
            }
            if (!messages.TryGetValue((component.GetType(), message), out MethodInfo method)) {
                method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(component.GetType(), message)] = method;
            }
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }

        /// <summary>
        /// Two active boxes that begin to overlap on this step get one message each way, a trigger
        /// one where either box is a trigger; nothing more until they have parted.
        /// </summary>
        static void Contacts() {
            List<BoxCollider2D> boxes = new List<BoxCollider2D>();
            foreach (GameObject gameObject in objects) {
                if (Live(gameObject)) {
                    boxes.AddRange(gameObject.GetComponents<BoxCollider2D>());
                }
            }
            HashSet<(BoxCollider2D, BoxCollider2D)> overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++) {
                for (int j = i + 1; j < boxes.Count; j++) {
                    if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j])) {
                        overlapping.Add((boxes[i], boxes[j]));
                        if (!touching.Contains((boxes[i], boxes[j]))) {
                            Enter(boxes[i], boxes[j]);
                            Enter(boxes[j], boxes[i]);
                        }
                    }
                }
            }
            touching = overlapping;
        }

        static void Enter(BoxCollider2D own, BoxCollider2D other) {
            foreach (Component component in own.gameObject.components.ToArray()) {
                if (own.isTrigger || other.isTrigger) {
                    Send(component, "OnTriggerEnter2D", other);
                }
                else {
                    Send(component, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
                }
            }
        }
    }

    public static class Time {
        /// <summary>
        /// Always the fixed step, as inside FixedUpdate.
        /// </summary>
        public static float deltaTime => FrameLoop.step;
    }

    public class WaitForSeconds {
        internal float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public class Collider2D : Behaviour {
        public bool isTrigger;
    }

    /// <summary>
    /// Centred on the object's position.
    /// </summary>
    public class BoxCollider2D : Collider2D {
        public Vector3 size = new Vector3(1, 1);

        internal bool Overlaps(BoxCollider2D other) {
            return System.Math.Abs(transform.position.x - other.transform.position.x) < (size.x + other.size.x) / 2
                && System.Math.Abs(transform.position.y - other.transform.position.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Collision2D {
        public GameObject gameObject;
    }
}
