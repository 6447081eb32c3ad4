// Stand-in for the Unity player loop (no registry serves Unity): loads a scene built in code, runs
// frames and quits, calling the scripts' messages by name as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class StandIn
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double next;
            public float rate;
        }

        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static bool loading;
        /// <summary>Names of the clips and animations played, oldest first.</summary>
        public static List<string> Played = new List<string>();
        public static bool HasQuit { get; private set; }
        /// <summary>Frames a second: Application.targetFrameRate, or 60 while it is unset.</summary>
        public static int FrameRate => Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;

        /// <summary>Builds the scene, then wakes its active objects in the order they were made.</summary>
        public static void Load(Action buildScene)
        {
            loading = true;
            buildScene();
            loading = false;
            foreach (MonoBehaviour behaviour in behaviours.ToList()) Wake(behaviour);
        }

        /// <summary>
        /// One frame: the clock steps, Start runs once before an object's first Update, Update runs for
        /// every active object, then the repeating invokes that are due, then Destroy takes effect.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = 1f / FrameRate;
            Time.timeAsDouble += Time.deltaTime;
            List<MonoBehaviour> active = behaviours.Where(b => b.gameObject.activeInHierarchy).ToList();
            foreach (MonoBehaviour behaviour in active.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in active) Send(behaviour, "Update");
            foreach (Invocation invocation in invokes.ToList())
            {
                while (invokes.Contains(invocation) && invocation.next <= Time.timeAsDouble + 1e-6)
                {
                    invocation.next += invocation.rate;
                    Send(invocation.target, invocation.method);
                }
            }
            foreach (GameObject obj in destroyed.ToList()) Remove(obj);
            destroyed.Clear();
        }

        /// <summary>Sends OnApplicationQuit to every script, once.</summary>
        public static void Quit()
        {
            if (HasQuit) return;
            HasQuit = true;
            foreach (MonoBehaviour behaviour in behaviours.ToList()) Send(behaviour, "OnApplicationQuit");
        }

        internal static void Send(MonoBehaviour target, string methodName)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(target, null);
                    return;
                }
            }
        }

        /// <summary>Awake for each script of obj and its children that is active and not yet awake.</summary>
        internal static void Awaken(GameObject obj)
        {
            if (loading || !obj.activeInHierarchy) return;
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList()) Wake(behaviour);
            foreach (Transform child in obj.transform) Awaken(child.gameObject);
        }

        static void Wake(MonoBehaviour behaviour)
        {
            if (behaviour.awoken || !behaviour.gameObject.activeInHierarchy) return;
            behaviour.awoken = true;
            Send(behaviour, "Awake");
        }

        /// <summary>
        /// Copies obj and its children. Each component is a new instance, so its field initializers run,
        /// taking the original's public and [SerializeField] field values.
        /// </summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { activeSelf = original.activeSelf };
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Skip(1))
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType());
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly) field.SetValue(clone, field.GetValue(component));
                    }
                }
                copy.Attach(clone);
            }
            foreach (Transform child in original.transform) Copy(child.gameObject, copy.transform);
            return copy;
        }

        static void Remove(GameObject obj)
        {
            obj.transform.SetParent(null);
            behaviours.RemoveAll(b => b.gameObject == obj);
            invokes.RemoveAll(i => i.target.gameObject == obj);
            foreach (Transform child in obj.transform) Remove(child.gameObject);
        }
    }
}
