// Stand-in for Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

// The scene; Step runs one frame.
public static class PlayerLoop
{
    internal static readonly List<GameObject> scene = new List<GameObject>();
    internal static float time;
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    public static void Clear()
    {
        scene.Clear();
        touching.Clear();
    }

    // As Unity's scene loader does.
    public static void SetField(object _target, string _field, object _value) => _target.GetType().GetField(_field, Component.members).SetValue(_target, _value);

    public static void Step(float _dt)
    {
        Time.deltaTime = _dt;
        time += _dt;
        foreach (MonoBehaviour component in Object.FindObjectsOfType<MonoBehaviour>().Where(_c => !_c.started))
        {
            component.started = true;
            component.Call("Start");
        }
        foreach (MonoBehaviour component in Object.FindObjectsOfType<MonoBehaviour>().Where(_c => _c.started))
            component.Call("Update");

        Collider[] colliders = Object.FindObjectsOfType<Collider>().Where(_c => _c.enabled).ToArray();
        // Both orders, so that both objects hear of it.
        HashSet<(Collider, Collider)> now = colliders.SelectMany(_a => colliders.Where(_b => Overlap(_a, _b)).Select(_b => (_a, _b))).ToHashSet();
        foreach ((Collider a, Collider b) in now.Except(touching))
            a.gameObject.SendMessage("OnTriggerEnter", b);
        // A pair also drops out of now when a collider is disabled, deactivated or destroyed, so
        // OnTriggerExit is sent here; Unity sends no exit when a collider is deactivated or
        // destroyed.
        foreach ((Collider a, Collider b) in touching.Except(now))
            a.gameObject.SendMessage("OnTriggerExit", b);
        touching = now;

        foreach (GameObject obj in scene.Where(_go => _go.destroyTime <= time).ToList())
        {
            scene.Remove(obj);
            obj.destroyed = true;
        }
    }

    static bool Overlap(Collider _a, Collider _b)
    {
        float reach = _a.radius * _a.transform.localScale.x + _b.radius * _b.transform.localScale.x;
        return _a.gameObject != _b.gameObject && (_a.transform.position - _b.transform.position).magnitude < reach;
    }
}
