// Stand-in for the Unity engine, not the engine: the scene's objects and the frame loop. It calls
// Awake, Start and Update by name, runs Invoke, coroutines and Destroy, and prints what a player
// would see or hear change, one line each with the game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameStep = 0.02f;
        public static int frame { get; private set; }
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Every line printed since the scene was built.</summary>
        public static readonly List<string> lines = new List<string>();
        internal static bool loaded;
        internal static System.Random random = new System.Random(1);
        static readonly List<(float due, Object owner, Action action)> delayed = new List<(float, Object, Action)>();
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
            public bool done;
        }

        /// <summary>Empties the scene and starts a new run: time 0, no input, the same seed.</summary>
        public static void Reset(int seed = 1)
        {
            frame = 0;
            loaded = false;
            objects.Clear();
            lines.Clear();
            delayed.Clear();
            routines.Clear();
            PlayerPrefs.ints.Clear();
            Input.mousePosition = Vector3.zero;
            random = new System.Random(seed);
        }

        public static void Log(string text)
        {
            string line = Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s " + text;
            lines.Add(line);
            Console.WriteLine(line);
        }

        public static GameObject Find(string name) => objects.Find(o => o.name == name);

        /// <summary>The components of type T on objects active in the hierarchy.</summary>
        public static IEnumerable<T> Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());

        /// <summary>Sets a field as a scene file does, private serialized ones too; an enum may be given by name.</summary>
        public static void SetField(object target, string field, object value)
        {
            var info = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info.SetValue(target, value is string name && info.FieldType.IsEnum ? Enum.Parse(info.FieldType, name) : value);
        }

        /// <summary>Loads the built scene: Awake of every script active in the hierarchy.</summary>
        public static void Load()
        {
            loaded = true;
            foreach (var script in Scripts(objects.ToList()))
                if (script.isActiveAndEnabled && !script.awoken) Wake(script);
        }

        public static void Press(Vector3 screen)
        {
            Input.mousePosition = screen;
            Input.down = true;
            Frame();
        }

        public static void Move(Vector3 screen)
        {
            Input.mousePosition = screen;
            Frame();
        }

        public static void Release()
        {
            Input.up = true;
            Frame();
        }

        /// <summary>One frame: Start of new scripts, Update, then the invokes, coroutines and destroys that are due.</summary>
        public static void Frame()
        {
            frame++;
            var live = Scripts(objects).Where(s => s.isActiveAndEnabled).ToList();
            foreach (var script in live)
            {
                if (!script.started && script.isActiveAndEnabled)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (var script in live)
                if (script.isActiveAndEnabled) Call(script, "Update");
            foreach (var item in delayed.ToList())
            {
                if (Time.time < item.due - 1e-4f) continue;
                delayed.Remove(item);
                if (!item.owner.destroyed) item.action();
            }
            foreach (var routine in routines.ToList())
                if (!routine.done && frame > routine.frame && Time.time >= routine.resumeAt - 1e-4f) Step(routine);
            routines.RemoveAll(r => r.done);
            Input.down = Input.up = false;
        }

        static IEnumerable<MonoBehaviour> Scripts(IEnumerable<GameObject> list) => list.SelectMany(o => o.components.OfType<MonoBehaviour>());

        internal static void Wake(MonoBehaviour script)
        {
            script.awoken = true;
            Call(script, "Awake");
        }

        /// <summary>Called when an object becomes active or inactive in the hierarchy.</summary>
        internal static void Activated(GameObject root, bool active)
        {
            var scripts = Scripts(root.Tree()).ToList();
            if (!active)
                routines.ForEach(r => r.done |= scripts.Contains(r.owner));
            else
                foreach (var script in scripts.Where(s => s.isActiveAndEnabled && !s.awoken)) Wake(script);
        }

        internal static void Later(float delay, Object owner, Action action) => delayed.Add((Time.time + delay, owner, action));

        internal static void Remove(GameObject gameObject)
        {
            gameObject.transform.parent = null;
            foreach (var o in gameObject.Tree().ToList())
            {
                o.destroyed = true;
                objects.Remove(o);
            }
        }

        internal static object Call(object target, string method, params object[] args)
        {
            var info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return info?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, string name, object value)
        {
            if (!owner.isActiveAndEnabled) return;
            var body = (IEnumerator)Call(owner, name, value == null ? new object[0] : new[] { value });
            var routine = new Routine { owner = owner, name = name, body = body };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopRoutines(MonoBehaviour owner, string name) => routines.ForEach(r => r.done |= r.owner == owner && r.name == name);

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routine.done = true;
                return;
            }
            routine.frame = frame;
            routine.resumeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }
}
