// Stand-in for Unity.
using System.Linq;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; }

    // A destroyed object, or a component of one, equals null.
    public static bool operator ==(Object _a, Object _b) => IsNull(_a) ? IsNull(_b) : ReferenceEquals(_a, _b);
    public static bool operator !=(Object _a, Object _b) => !(_a == _b);
    static bool IsNull(Object _obj) => _obj is null || _obj.destroyed || _obj is Component component && component.gameObject.destroyed;

    public static T[] FindObjectsOfType<T>() => PlayerLoop.scene.Where(_go => _go.activeSelf).SelectMany(_go => _go.GetComponentsInChildren<T>()).ToArray();
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

    public static void Destroy(GameObject _obj, float _delay = 0.0f) => _obj.destroyTime = PlayerLoop.time + _delay;

    public static GameObject Instantiate(GameObject _original, Vector3 _position, Quaternion _rotation)
    {
        GameObject copy = new GameObject(_original.name + "(Clone)");
        (copy.transform.position, copy.transform.rotation, copy.transform.localScale) = (_position, _rotation, _original.transform.localScale);
        foreach (Component component in _original.components.Skip(1))
        {
            Component clone = (Component)component.MemberwiseClone();
            (clone.gameObject, clone.awoken, clone.started) = (copy, false, false);
            copy.components.Add(clone);
        }
        // The clone is always activated here; in Unity a copy of an inactive original stays
        // inactive.
        copy.SetActive(true);
        return copy;
    }
}
