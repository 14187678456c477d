// Stand-in for Unity.
using Numerics = System.Numerics;

namespace UnityEngine;

public struct Quaternion
{
    readonly Numerics.Quaternion value;

    Quaternion(Numerics.Quaternion _value)
    {
        this.value = _value;
    }

    public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

    public static Quaternion Euler(float _x, float _y, float _z) =>
        new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(_y * Mathf.Deg2Rad, _x * Mathf.Deg2Rad, _z * Mathf.Deg2Rad));

    public static Quaternion AngleAxis(float _angle, Vector3 _axis) =>
        new Quaternion(Numerics.Quaternion.CreateFromAxisAngle(_axis.normalized.N, _angle * Mathf.Deg2Rad));

    public static Quaternion Slerp(Quaternion _a, Quaternion _b, float _t) =>
        new Quaternion(Numerics.Quaternion.Slerp(_a.value, _b.value, Mathf.Clamp01(_t)));

    public static Quaternion operator *(Quaternion _a, Quaternion _b) => new Quaternion(_a.value * _b.value);
    public static Vector3 operator *(Quaternion _q, Vector3 _v) => Vector3.From(Numerics.Vector3.Transform(_v.N, _q.value));
}
