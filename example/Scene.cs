// The example host: does the engine's part for the scripts in src/. It builds objects, sets the
// scripts' serialized fields by name and sends them the engine's messages by name.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Scene
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    readonly List<Component> components = new List<Component>();
    readonly HashSet<(BoxCollider, BoxCollider)> overlaps = new HashSet<(BoxCollider, BoxCollider)>();

    public GameObject Add(string _name, Vector3 _position)
    {
        GameObject gameObject = new GameObject(_name);
        gameObject.transform.position = _position;
        objects.Add(_name, gameObject);
        return gameObject;
    }

    /// <summary>
    /// Adds a component and sets its serialized fields, given as name, value pairs.
    /// </summary>
    public T Add<T>(GameObject _gameObject, params object[] _fields) where T : Component, new()
    {
        T component = _gameObject.AddComponent<T>();
        for (int i = 0; i < _fields.Length; i += 2)
        {
            typeof(T).GetField((string)_fields[i], Members).SetValue(component, _fields[i + 1]);
        }
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Sends a message to the scripts of active objects, or to those of one object.
    /// </summary>
    public void Send(string _message, GameObject _to = null, Collider _other = null)
    {
        foreach (Component component in components.ToList())
        {
            if (component && (_to == null ? component.gameObject.activeSelf : component.gameObject == _to))
            {
                MethodInfo method = component.GetType().GetMethod(_message, Members);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { _other });
            }
        }
    }

    public void Start()
    {
        Send("Awake");
        Send("Start");
    }

    /// <summary>
    /// Update, then trigger messages to each box collider that starts or stops overlapping another.
    /// </summary>
    public void Frame(float _deltaTime)
    {
        Time.deltaTime = _deltaTime;
        Send("Update");
        List<BoxCollider> colliders = components.OfType<BoxCollider>()
            .Where(collider => collider && collider.gameObject.activeSelf).ToList();
        foreach (BoxCollider a in colliders)
        {
            foreach (BoxCollider b in colliders)
            {
                bool overlapping = Overlap(a, b);
                if (a != b && overlapping != overlaps.Contains((a, b)))
                {
                    if (overlapping) { overlaps.Add((a, b)); } else { overlaps.Remove((a, b)); }
                    Send(overlapping ? "OnTriggerEnter" : "OnTriggerExit", a.gameObject, b);
                }
            }
        }
    }

    static bool Overlap(BoxCollider _a, BoxCollider _b)
    {
        Vector3 distance = _a.transform.position - _b.transform.position;
        return System.Math.Abs(distance.x) * 2 < _a.size.x + _b.size.x
            && System.Math.Abs(distance.y) * 2 < _a.size.y + _b.size.y
            && System.Math.Abs(distance.z) * 2 < _a.size.z + _b.size.z;
    }

    public void Destroy(GameObject _gameObject)
    {
        Send("OnDestroy", _gameObject);
        Object.Destroy(_gameObject);
    }

    public void Unload()
    {
        foreach (GameObject gameObject in objects.Values)
        {
            Destroy(gameObject);
        }
    }
}
