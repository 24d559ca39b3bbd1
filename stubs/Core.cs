// Stand-in for the Unity engine: objects, components and the transform hierarchy, kept in memory.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A placeholder's clone is blank too.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.SetParent(parent);
            return clone;
        }

        /// <summary>
        /// Unity's Destroy removes the object at the end of the frame; this stub only detaches and
        /// deactivates it, so the object stays in the scene list and Find can still return it.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.transform.SetParent(null);
            obj.SetActive(false);
        }
    }

    public class GameObject : Object
    {
        private static List<GameObject> _scene = new List<GameObject>();

        private List<Component> _components = new List<Component>();
        private bool _activeSelf = true;

        public Transform transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
            _scene.Add(this);
        }

        public bool activeSelf
        {
            get { return this._activeSelf; }
        }

        /// <summary>Makes a blank one where the missing scene would hold it.</summary>
        public static GameObject Find(string name)
        {
            // Unity's GameObject.Find returns only active objects, and null when none match; this
            // loop also returns inactive and destroyed ones.
            foreach (GameObject go in _scene)
            {
                if (go.name == name)
                {
                    return go;
                }
            }
            return new GameObject(name);
        }

        public void SetActive(bool value)
        {
            // Unity also calls OnEnable or OnDisable on the components; this stub only stores the
            // flag.
            this._activeSelf = value;
        }

        /// <summary>Adds a T where the object has none.</summary>
        public T GetComponent<T>() where T : Component, new()
        {
            foreach (Component component in this._components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            // Unity returns null here and adds nothing.
            return this.AddComponent<T>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            this._components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in this._components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component, new()
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>Positions and angles are world values; nothing is inherited from the parent.</summary>
    public class Transform : Component
    {
        private Transform _parent;
        private List<Transform> _children = new List<Transform>();

        public Vector3 position;
        public Vector3 eulerAngles;

        public int childCount
        {
            get { return this._children.Count; }
        }

        public Transform GetChild(int index)
        {
            return this._children[index];
        }

        public void SetParent(Transform parent)
        {
            if (this._parent != null)
            {
                this._parent._children.Remove(this);
            }
            this._parent = parent;
            if (parent != null)
            {
                parent._children.Add(this);
            }
        }

        /// <summary>Makes blank children where the missing prefab would hold them.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current._children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(current);
                }
                current = next;
            }
            return current;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }
    }
}
