// The host's part of the Unity engine stand-in, not Unity's code: the one scene, the frame loop
// with its messages, coroutines and mouse, and a loop of typed commands that drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const float FrameLength = 1 / 60f, FixedStep = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        private static int frames, steps;
        private static bool pressing, releasing, held;
        private static GameObject pressed;

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal double due;
        }

        internal static double time => frames / 60.0;

        /// <summary>
        /// Starts again from an empty scene.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            frames = steps = 0;
            pressing = releasing = held = false;
            pressed = null;
        }

        internal static GameObject Find(string name) => objects.Find(o => o.name == name);

        internal static object Invoke(MonoBehaviour target, string method, params object[] arguments) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, arguments);

        /// <summary>
        /// Runs a coroutine up to its next yield and keeps it until its wait is over.
        /// </summary>
        internal static void Step(Routine routine)
        {
            if (!routine.body.MoveNext() || !routine.owner.gameObject.activeInHierarchy) return;
            routine.due = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0) - 1e-6;
            routines.Add(routine);
        }

        public static void Wait(double seconds)
        {
            for (int end = frames + (int)Math.Round(seconds * 60); frames < end;) Frame();
        }

        public static void Down(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y);
            pressing = true;
            Frame();
        }

        public static void Move(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y);
            Frame();
        }

        public static void Up()
        {
            releasing = true;
            Frame();
        }

        private static void Send(GameObject target, string message)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
                if (behaviour.enabled && !target.destroyed && target.activeInHierarchy) Invoke(behaviour, message);
        }

        private static void SendAll(string message)
        {
            foreach (var target in objects.ToList()) Send(target, message);
        }

        /// <summary>
        /// One frame calls these in order: Start on behaviours not yet started, FixedUpdate enough
        /// times to keep 50 steps a second (120 frames give 100 steps), Update, at most one mouse
        /// message, due coroutines, and then the destroys. Unity also sends Awake, OnEnable and
        /// LateUpdate, which are never sent here.
        /// </summary>
        private static void Frame()
        {
            frames++;
            Time.deltaTime = FrameLength;
            foreach (var behaviour in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy && !behaviour.gameObject.destroyed)
                {
                    behaviour.started = true;
                    Invoke(behaviour, "Start");
                }
            Time.deltaTime = FixedStep;
            for (; steps < frames * 5 / 6; steps++) SendAll("FixedUpdate");
            Time.deltaTime = FrameLength;
            SendAll("Update");
            if (pressing)
            {
                var hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                pressed = hit ? hit.collider.gameObject : null;
                held = true;
                if (pressed != null) Send(pressed, "OnMouseDown");
            }
            else if (releasing && pressed != null) Send(pressed, "OnMouseUp");
            else if (held && pressed != null) Send(pressed, "OnMouseDrag");
            if (releasing) held = false;
            pressing = releasing = false;
            foreach (var routine in routines.Where(r => r.due <= time).ToList())
                if (routines.Remove(routine)) Step(routine);
            foreach (var gone in doomed)
            {
                gone.destroyed = true;
                if (gone is GameObject target) objects.Remove(target);
                else if (gone is Component component) component.gameObject.components.Remove(component);
            }
            doomed.Clear();
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
        }

        /// <summary>
        /// Runs the scene's first frame, then reads a command a line until the input ends, and
        /// answers each on standard output.
        /// </summary>
        public static void Run(TextReader input)
        {
            Frame();
            for (string line; (line = input.ReadLine()) != null;)
                Console.WriteLine(Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
        }

        private static string Now => string.Format(CultureInfo.InvariantCulture, "time {0:F2} s", time);

        private static bool Number(string[] words, int index, out float number) =>
            float.TryParse(words.ElementAtOrDefault(index), NumberStyles.Float, CultureInfo.InvariantCulture, out number);

        private static string Command(string[] words)
        {
            switch (words.FirstOrDefault())
            {
                case "wait" when Number(words, 1, out var seconds):
                    Wait(seconds);
                    return Now;
                case "down" when Number(words, 1, out var x) && Number(words, 2, out var y):
                    Down(x, y);
                    return "mouse down; " + Now;
                case "move" when Number(words, 1, out var x) && Number(words, 2, out var y):
                    Move(x, y);
                    return "mouse moved; " + Now;
                case "up":
                    Up();
                    return "mouse up; " + Now;
                case "call" when words.Length == 3 || words.Length == 4 && int.TryParse(words[3], out _):
                    return Call(words[1], words[2], words.Skip(3).Select(n => (object)int.Parse(n)).ToArray());
                case "show":
                    return string.Join(Environment.NewLine, objects.Where(o => o.activeInHierarchy).Select(Show).Append(Now));
                case "wait": case "down": case "move": case "call":
                    return "missing or wrong number: " + string.Join(" ", words);
                default:
                    return "unknown command: " + string.Join(" ", words) + " (wait S, down X Y, move X Y, up, call OBJECT METHOD [N], show)";
            }
        }

        /// <summary>
        /// What a UI button or an animation event does: calls a public method on the behaviours of
        /// the object of that name, active or not.
        /// </summary>
        private static string Call(string name, string method, object[] arguments)
        {
            var target = Find(name);
            if (target == null) return "no object " + name;
            var types = arguments.Select(a => a.GetType()).ToArray();
            var called = target.components.OfType<MonoBehaviour>().Select(b => (b, m: b.GetType().GetMethod(method, types))).Where(p => p.m != null).ToList();
            foreach (var (behaviour, found) in called) found.Invoke(behaviour, arguments);
            return called.Count == 0 ? $"no public {method} taking {types.Length} number(s) on {name}" : $"called {name}.{method}";
        }

        private static string Show(GameObject o)
        {
            var renderer = o.GetComponent<SpriteRenderer>();
            var sprite = renderer != null && renderer.enabled ? renderer.sprite?.name : null;
            return $"{o.name} at {o.transform.position} screen {Camera.main?.WorldToScreenPoint(o.transform.position)} sprite {sprite ?? "-"} animation {o.GetComponent<Animation>()?.playing?.name ?? "-"}";
        }
    }
}
