// Stand-in for the engine's object model: only the members that src/ and the example host call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        bool destroyed;

        public static implicit operator bool(Object _object)
        {
            return !ReferenceEquals(_object, null) && !_object.destroyed;
        }

        public static void Destroy(Object _object)
        {
            // The object tests false right away here, whereas Unity leaves it alive until the end
            // of the current frame.
            _object.destroyed = true;
            if (_object is GameObject gameObject)
            {
                gameObject.components.ForEach(component => component.destroyed = true);
            }
            else if (_object is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string _name)
        {
            name = _name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool _value)
        {
            // This only sets the flag, whereas Unity also sends OnEnable or OnDisable to the
            // object's scripts.
            activeSelf = _value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.components.Find(component => component is T) as T;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class MonoBehaviour : Component { }
    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class ScriptableObject : Object { }
    public class Texture2D : Object { }

    public class SerializeField : Attribute { }

    public static class Time
    {
        public static float deltaTime;
    }
}
