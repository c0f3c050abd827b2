// Stand-in for Unity's engine (UnityEngine): Component, Behaviour, MonoBehaviour and Transform,
// with messages by method name, Invoke on simulated time and the script lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
        public void SendMessageUpwards(string methodName, object value = null) { gameObject.SendMessageUpwards(methodName, value); }
        public void BroadcastMessage(string methodName, object value = null) { gameObject.BroadcastMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        internal bool on = true, awoken, live, started;

        public bool enabled
        {
            get { return on; }
            set { if (on == value) return; on = value; Sync(); }
        }

        internal bool running { get { return live && !destroyed; } }

        // Awake the first time the object is active; OnEnable and OnDisable as the script turns on
        // and off in an active object.
        internal void Sync()
        {
            if (destroyed) return;
            if (gameObject.activeInHierarchy && !awoken)
            {
                awoken = true;
                Call("Awake");
            }
            bool now = on && gameObject.activeInHierarchy;
            if (now == live) return;
            live = now;
            Call(now ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// Calls the named method of this script, private ones too. A message passes its value to a
        /// method that takes one; Invoke finds only methods without parameters, as Unity does.
        /// </summary>
        internal void Call(string methodName, object value = null, bool message = false)
        {
            if (!methods.TryGetValue((GetType(), methodName), out var found))
            {
                var list = new List<MethodInfo>();
                for (var type = GetType(); type != null; type = type.BaseType)
                {
                    list.AddRange(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == methodName && m.GetParameters().Length <= 1));
                }
                methods[(GetType(), methodName)] = found = list.ToArray();
            }
            var method = found.FirstOrDefault(m => message && value != null && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (method == null)
            {
                // A message that no method here takes is dropped silently; Unity's SendMessage,
                // which requires a receiver by default, logs an error when no script on the object
                // has the method.
                if (!message && found.Length > 0) Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(GetType().Name + "." + methodName + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Schedule(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Host.invokes.RemoveAll(i => ReferenceEquals(i.target, this)); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        Vector3 eulerAngles;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        /// <summary>Moves this object under another, keeping its local position.</summary>
        public void SetParent(Transform newParent)
        {
            // Unity's one-argument SetParent keeps the world position instead, changing the local
            // position to match.
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            SyncTree();
        }

        // Angles are kept within 0–360, as Unity reports them.
        public Vector3 localEulerAngles
        {
            get { return eulerAngles; }
            set { eulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }

        Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        // World position: translation and scale down the parent chain (rotation is left out).
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
            set
            {
                if (parent == null) { localPosition = value; return; }
                var scale = parent.lossyScale;
                var offset = value - parent.position;
                localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        internal void SyncTree()
        {
            foreach (var b in gameObject.components.OfType<Behaviour>().ToList()) b.Sync();
            foreach (var child in children.ToList()) child.SyncTree();
        }
    }
}
