// Stand-in for Unity's engine (UnityEngine): Object and GameObject, a plain object model with no
// scene files and no rendering, and only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T FindObjectOfType<T>() where T : Component
        {
            return GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        public static void Destroy(Object obj)
        {
            // Takes effect at once and calls neither OnDisable nor OnDestroy; Unity's Destroy runs
            // both and delays the destruction until after the current Update loop.
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            go.Kill();
            go.transform.SetParent(null);
        }

        /// <summary>
        /// Copies a GameObject (or a component's GameObject) with its children and components.
        /// References into the copied tree point at the copy; others stay.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>();
            var copy = CopyTree(source, map);
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    for (var type = from.GetType(); type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                    {
                        // Copies every instance field, private and unserialized ones too, where
                        // Unity's Instantiate copies only the fields it serializes.
                        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            field.SetValue(pair.Value, Map(field.GetValue(from), map));
                        }
                    }
                }
            }
            copy.SetActive(source.activeSelf);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            // Every copy keeps its source's name; Unity's Instantiate adds (Clone) to the name of
            // the root copy.
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActiveQuietly(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var made = (Component)Activator.CreateInstance(c.GetType());
                if (made is Behaviour b) b.on = ((Behaviour)c).on;
                copy.Attach(made, false);
                map[c] = made;
            }
            foreach (Transform child in source.transform)
            {
                var childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform);
                childCopy.SetActiveQuietly(child.gameObject.activeSelf);
            }
            return copy;
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (map.TryGetValue(value, out var mapped)) return mapped;
            if (value is Object) return value;
            if (value is Array array)
            {
                var arrayCopy = (Array)array.Clone();
                for (int i = 0; i < arrayCopy.Length; i++) arrayCopy.SetValue(Map(array.GetValue(i), map), i);
                return arrayCopy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var listCopy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) listCopy.Add(Map(item, map));
                return listCopy;
            }
            if (!value.GetType().IsDefined(typeof(SerializableAttribute), false) || value is IEnumerable) return value;
            var plain = RuntimeHelpers.GetUninitializedObject(value.GetType());
            foreach (var field in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                field.SetValue(plain, Map(field.GetValue(value), map));
            }
            return plain;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>
        /// Any string is accepted here, where setting a tag not defined in the project throws in
        /// Unity.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform, false);
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            transform.SyncTree();
        }

        internal void SetActiveQuietly(bool value) { active = value; }

        internal void Attach(Component c, bool sync)
        {
            c.gameObject = this;
            components.Add(c);
            if (sync && c is Behaviour b) b.Sync();
        }

        internal void Kill()
        {
            foreach (Transform child in transform) child.gameObject.Kill();
            foreach (var c in components) c.destroyed = true;
            destroyed = true;
            all.Remove(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var c = Activator.CreateInstance<T>();
            Attach(c, true);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>Calls the named method, with or without the value, on every script of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.OfType<Behaviour>().ToList()) c.Call(methodName, value, true);
        }

        public void SendMessageUpwards(string methodName, object value = null)
        {
            for (var t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value);
        }

        public void BroadcastMessage(string methodName, object value = null)
        {
            SendMessage(methodName, value);
            foreach (Transform child in transform) child.gameObject.BroadcastMessage(methodName, value);
        }
    }
}
