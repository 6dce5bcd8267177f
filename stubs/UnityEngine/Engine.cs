// Stand-in for Unity's player loop and for the player's hand: frames, coroutines, scene loads, and the
// taps, drags, back key and touches that a host hands in. What changes is printed as the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static float time;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static int? pendingScene;
        internal static KeyCode key;
        internal static bool mouseUp;
        internal static Vector3 mouse;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static bool quiet;

        class Routine { public MonoBehaviour owner; public IEnumerator steps; public float at; }

        public static void RegisterScene(int buildIndex, Action build) { scenes[buildIndex] = build; }

        /// <summary>Destroys every object, kept ones too, and starts the game time again.</summary>
        public static void Reset()
        {
            Quietly(() => { foreach (var root in roots.ToArray()) root.Remove(false); });
            routines.Clear();
            pendingScene = null;
            time = 0;
        }

        /// <summary>One frame of 0.1 s of game time.</summary>
        public static void Frame()
        {
            // A frame always adds 0.1 s of game time, where Unity's frame time varies, so Wait
            // rounds seconds to whole frames: 0.25 gives Math.Round(2.5), which is 2 frames.
            time += 0.1f;
            // Every Awake of the frame comes first, then each Start, then each Update, as in Unity.
            Each(b => !b.awoken && (b.awoken = true), "Awake");
            Each(b => b.awoken && !b.started && b.enabled && (b.started = true), "Start");
            Each(b => b.started && b.enabled, "Update");
            foreach (var r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (time >= r.at - 0.001f) Step(r);
            }
            if (pendingScene is int index)
            {
                pendingScene = null;
                Quietly(() =>
                {
                    foreach (var root in roots.ToArray()) if (!root.kept) root.Remove(false);
                    scenes[index]();
                });
                Print(null, "scene " + index + " loaded");
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds * 10)); i > 0; i--) Frame();
        }

        public static void Back()
        {
            key = KeyCode.Escape;
            Frame();
            key = KeyCode.None;
        }

        public static void Touch(float x, float y)
        {
            mouse = new Vector3(x, y, 0);
            mouseUp = true;
            Frame();
            mouseUp = false;
        }

        public static void Tap(string name)
        {
            var go = Named(name);
            var button = go?.GetComponent<Button>();
            if (go == null) Print(null, "nothing is named " + name);
            else if (!go.activeInHierarchy) Print(go, "cannot be tapped: hidden");
            else if (button == null || !button.enabled) Print(go, "cannot be tapped: not a button");
            else if (!button.interactable) Print(go, "cannot be tapped: locked");
            else
            {
                Print(go, "tapped");
                Catch(go, button.onClick);
            }
            Frame();
        }

        public static void Drag(string name, string targetName)
        {
            var go = Named(name);
            var target = Named(targetName);
            if (go == null || target == null) Print(null, "nothing is named " + (go == null ? name : targetName));
            else if (!go.activeInHierarchy || !target.activeInHierarchy) Print(go, "cannot be dragged: hidden");
            else if (!Handlers<IDragHandler>(go).Any()) Print(go, "cannot be dragged");
            else
            {
                var data = new PointerEventData { position = target.transform.position };
                foreach (var h in Handlers<IBeginDragHandler>(go)) Catch(go, () => h.OnBeginDrag(data));
                foreach (var h in Handlers<IDragHandler>(go)) Catch(go, () => h.OnDrag(data));
                // Unity sends trigger messages from physics overlaps; here OnTriggerEnter2D goes
                // out only when a drag is dropped on the target, and OnTriggerExit2D only if the
                // dragged object is not left at the target's position.
                Trigger(go, target, "OnTriggerEnter2D");
                foreach (var h in Handlers<IEndDragHandler>(go)) Catch(go, () => h.OnEndDrag(data));
                if (!go.transform.position.Equals(target.transform.position)) Trigger(go, target, "OnTriggerExit2D");
            }
            Frame();
        }

        static List<T> Handlers<T>(GameObject go)
        {
            return go.components.OfType<T>().Where(h => h is Behaviour b && b.enabled).ToList();
        }

        static void Trigger(GameObject a, GameObject b, string message)
        {
            var ca = a.GetComponent<Collider2D>();
            var cb = b.GetComponent<Collider2D>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled) return;
            foreach (var m in a.components.OfType<MonoBehaviour>().ToList()) Send(m, message, cb);
            foreach (var m in b.components.OfType<MonoBehaviour>().ToList()) Send(m, message, ca);
        }

        // An object shown on screen comes first, so a hidden one is named only when nothing shown is.
        static GameObject Named(string name)
        {
            return All().OrderBy(g => !g.activeInHierarchy).FirstOrDefault(g => g.name == name);
        }

        internal static IEnumerable<GameObject> All()
        {
            return roots.ToList().SelectMany(Tree);
        }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
        }

        static void Each(Func<MonoBehaviour, bool> when, string message)
        {
            foreach (var b in All().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (b && b.gameObject.activeInHierarchy && when(b)) Send(b, message);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more = false;
            Catch(r.owner, () => more = r.steps.MoveNext());
            // Unity gives other yield instructions waits of their own; here anything but
            // WaitForSeconds, null included, resumes one frame later, and the seconds count in
            // this fixed game time.
            if (more) r.at = time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0f);
            else routines.Remove(r);
        }

        // Awake, Start, Update, OnDestroy and the trigger messages are found by name, as Unity does.
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && b) Catch(b, () => m.Invoke(b, args));
        }

        // An exception from a script is printed, as Unity's console does, and the game goes on.
        static void Catch(Object o, Action act)
        {
            try { act?.Invoke(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException t) e = t.InnerException;
                Print(o, e.GetType().Name + ": " + e.Message);
            }
        }

        internal static void Quietly(Action act)
        {
            bool was = quiet;
            quiet = true;
            try { act(); } finally { quiet = was; }
        }

        internal static void Print(Object o, string what)
        {
            if (!quiet) Console.WriteLine(FormattableString.Invariant($"{time,6:0.0} {((object)o == null ? "" : o.name + ": ")}{what}"));
        }
    }
}
