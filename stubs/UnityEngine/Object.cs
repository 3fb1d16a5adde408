// Stands in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour):
// plain objects in a list that PlayerLoop runs. No rendering, physics, audio or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Copies a GameObject with copies of its components into the scene, and wakes them.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = source.transform.position;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                copy.components.Add(component.Clone(copy));
            }
            copy.SetActive(source.activeSelf);
            copy.Awake();
            return copy;
        }

        /// <summary>
        /// A GameObject leaves the scene and the loop; a component leaves only its GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                PlayerLoop.objects.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            else
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        /// <summary>
        /// The components of type T on the active GameObjects of the scene.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return PlayerLoop.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool m_Active = true;
        bool m_InScene;

        public Transform transform { get; }
        public bool activeSelf { get { return m_Active; } }

        public GameObject(string name) : this(name, true)
        {
        }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            m_InScene = inScene;
            if (inScene)
            {
                PlayerLoop.objects.Add(this);
            }
        }

        /// <summary>
        /// Stands in for a prefab asset: out of every scene, so nothing of it wakes or runs until
        /// Instantiate copies it in.
        /// </summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name, false);
        }

        public void SetActive(bool value)
        {
            m_Active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (m_InScene && m_Active)
            {
                (component as MonoBehaviour)?.Call("Awake");
            }
            return component;
        }

        internal void Awake()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call("Awake");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        List<(IEnumerator routine, float resumeAt)> m_Coroutines = new List<(IEnumerator, float)>();

        /// <summary>
        /// Runs the named IEnumerator method up to its first yield; the loop runs the rest.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            Step((IEnumerator)Call(methodName));
        }

        void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // A plain yield waits one frame.
                float wait = routine.Current is WaitForSeconds seconds ? seconds.m_Seconds : 0;
                m_Coroutines.Add((routine, Time.time + Math.Max(wait, Time.deltaTime)));
            }
        }

        internal void RunCoroutines()
        {
            List<(IEnumerator routine, float resumeAt)> due = m_Coroutines.Where(c => c.resumeAt <= Time.time).ToList();
            m_Coroutines.RemoveAll(c => due.Contains(c));
            due.ForEach(c => Step(c.routine));
        }

        internal object Call(string methodName, params object[] arguments)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        internal override Component Clone(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.Clone(owner);
            copy.started = false;
            copy.m_Coroutines = new List<(IEnumerator, float)>();
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }
}
