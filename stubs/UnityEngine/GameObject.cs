// Stand-in for Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal float? destroyTime;

    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;

    public GameObject(string _name)
    {
        this.name = _name;
        this.transform = this.AddComponent<Transform>();
        PlayerLoop.scene.Add(this);
    }

    public void SetActive(bool _value)
    {
        this.activeSelf = _value;
        this.components.ToList().ForEach(_c => _c.Awaken());
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        this.components.Add(component);
        component.Awaken();
        return component;
    }

    public T GetComponent<T>() => this.GetComponentsInChildren<T>().FirstOrDefault();
    /// <summary>
    /// Only this object's own components are searched in this stub, which has no child objects;
    /// Unity also searches the children.
    /// </summary>
    public T[] GetComponentsInChildren<T>() => this.components.OfType<T>().ToArray();

    public void SendMessage(string _methodName, object _value) => this.components.ToList().ForEach(_c => _c.Call(_methodName, _value));
}
