// Stand-in of the Unity engine, which does not run here: objects, behaviours, coroutines and invokes, and
// Engine, the one entry a host uses to register scenes and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed;
            bool bGone = (object)b == null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// This marks the object as gone at once and calls no OnDestroy. Unity delays the
        /// destruction until after the current Update loop and then calls OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here: no OnEnable or OnDisable is called, and the object's
            // coroutines keep running. Unity calls those methods and stops the coroutines of a
            // deactivated GameObject.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Awake runs as the component is added.
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool stopped;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal object Call(string method)
        {
            if (!methods.TryGetValue((GetType(), method), out MethodInfo info))
            {
                info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(GetType(), method)] = info;
            }
            return info?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        // The routine runs to its first yield at once.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine, null);
        }

        // As in Unity, only a coroutine started by its method's name can be stopped by that name.
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Call(methodName), methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            Coroutine coroutine = new Coroutine { owner = this, methodName = methodName, routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Step(coroutine);
            return coroutine;
        }

        // Stops that very enumerator only: one made fresh for the call matches nothing.
        public void StopCoroutine(IEnumerator routine)
        {
            Engine.coroutines.ForEach(c => c.stopped |= c.owner == this && c.routine == routine);
        }

        // Stops every coroutine of this behaviour started by that name.
        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.ForEach(c => c.stopped |= c.owner == this && c.methodName == methodName);
        }

        public void StopAllCoroutines()
        {
            Engine.coroutines.ForEach(c => c.stopped |= c.owner == this);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.invokes.Exists(i => i.owner == this && i.method == methodName);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }
    }

    // What a host needs to drive the stand-in: the scenes by build index, a frame of a given length,
    // the key pressed this frame, and whether the game asked to quit.
    public static class Engine
    {
        internal static double time;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();

        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static int scene = -1;
        public static string key;
        public static bool quit;

        internal static void Step(Coroutine coroutine)
        {
            if (coroutine.stopped || coroutine.owner == null || !coroutine.routine.MoveNext() || coroutine.stopped)
            {
                coroutine.stopped = true;
                coroutines.Remove(coroutine);
                return;
            }
            // Only WaitForSeconds delays a coroutine; any other yield, a Coroutine included,
            // resumes on the next frame. Unity waits for a yielded Coroutine to finish.
            coroutine.resumeAt = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        // Destroys every GameObject not kept by DontDestroyOnLoad, then builds the scene registered for the index.
        internal static void Load(int buildIndex)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (!gameObject.kept)
                {
                    Object.Destroy(gameObject);
                }
            }
            objects.RemoveAll(o => o.destroyed);
            coroutines.RemoveAll(c => c.owner == null);
            invokes.RemoveAll(i => i.owner == null);
            scene = buildIndex;
            if (scenes.TryGetValue(buildIndex, out Action build))
            {
                build();
            }
        }

        // Time moves on by seconds times Time.timeScale; Start, then Update for each live behaviour;
        // then the due coroutines and invokes.
        public static void Frame(float seconds)
        {
            time += seconds * Time.timeScale;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour behaviour && !behaviour.destroyed && gameObject.activeSelf)
                    {
                        live.Add(behaviour);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (!behaviour.started && behaviour != null)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour != null)
                {
                    behaviour.Call("Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.stopped || time >= coroutine.resumeAt)
                {
                    Step(coroutine);
                }
            }
            foreach ((MonoBehaviour owner, string method, double at) invoke in invokes.ToArray())
            {
                if (time >= invoke.at && invokes.Remove(invoke) && invoke.owner != null)
                {
                    invoke.owner.Call(invoke.method);
                }
            }
        }
    }
}
