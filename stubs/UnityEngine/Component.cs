// Stand-in for Unity.
using System.Reflection;

namespace UnityEngine;

public class Component : Object
{
    // Messages and fields are found by name, public or private.
    internal const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    internal bool awoken;
    internal bool started;

    public GameObject gameObject { get; internal set; }
    public Transform transform => this.gameObject.transform;
    public override string name { get => this.gameObject.name; set => this.gameObject.name = value; }

    public T GetComponent<T>() => this.gameObject.GetComponent<T>();

    /// <summary>
    /// This stub sends only Awake; Unity also sends OnEnable right after Awake when the component
    /// is enabled.
    /// </summary>
    internal void Awaken()
    {
        if (!this.awoken && this.gameObject.activeSelf)
        {
            this.awoken = true;
            this.Call("Awake");
        }
    }

    internal void Call(string _methodName, params object[] _args) => this.GetType().GetMethod(_methodName, members)?.Invoke(this, _args);
}
