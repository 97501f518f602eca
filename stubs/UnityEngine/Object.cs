// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game calls, not a rebuild of Unity. The frame
// loop, the scene registry and what the host supplies are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model in plain C#: a GameObject registers itself and each attached
    /// component with Host, components reach everything through their owner, and transforms form a
    /// tree that positions and searches walk.
    /// </summary>
    public class Object
    {
        private string objectName = string.Empty;
        internal bool isDestroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // A destroyed object compares equal to null and is false in a bool test, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.isDestroyed;
            bool bNull = ReferenceEquals(b, null) || b.isDestroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        /// <summary>
        /// Equals only compares references, so a destroyed object's Equals(null) is false here,
        /// while Unity's Equals treats it as null the way == does.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        /// <summary>
        /// Gives the bare name, where Unity appends the type in parentheses.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        // Destroy takes effect at the end of the frame, DestroyImmediate at once.
        public static void Destroy(Object obj)
        {
            Host.Destroy(obj, false);
        }

        public static void DestroyImmediate(Object obj)
        {
            Host.Destroy(obj, true);
        }

        public static Object Instantiate(Object original)
        {
            return Host.Instantiate((GameObject)original);
        }

        /// <summary>
        /// Ignores the rotation and casts the original to GameObject, so passing a component throws
        /// InvalidCastException; Unity applies the rotation and can clone a component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Host.Instantiate((GameObject)original);
            copy.transform.position = position;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelfValue = true;
        private readonly Transform ownTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            Host.Register(this);
            Attach(ownTransform);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (ReferenceEquals(ownTransform.parent, null) || ownTransform.parent.gameObject.activeInHierarchy); }
        }

        public bool active
        {
            get { return activeSelfValue; }
            set { SetActive(value); }
        }

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable reaches the scripts, as Unity sends when
        /// activity changes.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelfValue = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                    return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            Host.Register(component);
        }

        // The object itself first, then its children in order; inactive objects are left out.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            CollectInChildren(found);
            return found.ToArray();
        }

        private void CollectInChildren<T>(List<T> found)
        {
            if (!activeInHierarchy)
                return;
            foreach (Component component in components)
            {
                if (component is T match)
                    found.Add(match);
            }
            foreach (Transform child in ownTransform)
                child.gameObject.CollectInChildren(found);
        }

        // The object and all below it, inactive ones included.
        internal List<GameObject> Hierarchy()
        {
            List<GameObject> all = new List<GameObject> { this };
            foreach (Transform child in ownTransform)
                all.AddRange(child.gameObject.Hierarchy());
            return all;
        }

        // The first active object of the loaded scenes with that name, or null.
        public static GameObject Find(string name)
        {
            foreach (GameObject obj in Host.Objects())
            {
                if (obj.name == name && obj.activeInHierarchy)
                    return obj;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool started;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    // Positions and scales compose through the parents; there is no rotation.
    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        // The world position is kept, as Unity's parent setter does.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            SetParentKeepingLocal(newParent);
            position = world;
        }

        internal void SetParentKeepingLocal(Transform newParent)
        {
            if (!ReferenceEquals(parentTransform, null))
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (!ReferenceEquals(newParent, null))
                newParent.children.Add(this);
        }

        public Vector3 lossyScale
        {
            get { return ReferenceEquals(parentTransform, null) ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get
            {
                if (ReferenceEquals(parentTransform, null))
                    return localPosition;
                return parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
            }
            set
            {
                if (ReferenceEquals(parentTransform, null))
                {
                    localPosition = value;
                    return;
                }
                Vector3 scale = parentTransform.lossyScale;
                Vector3 offset = value - parentTransform.position;
                localPosition = new Vector3(Unscale(offset.x, scale.x), Unscale(offset.y, scale.y), Unscale(offset.z, scale.z));
            }
        }

        private static float Unscale(float offset, float scale)
        {
            return scale == 0f ? offset : offset / scale;
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // The direct child of that name, or null.
        public Transform Find(string childName)
        {
            foreach (Transform child in children)
            {
                if (child.name == childName)
                    return child;
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}
