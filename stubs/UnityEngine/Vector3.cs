// Stand-in for Unity.
using Numerics = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float _x, float _y, float _z)
    {
        this.x = _x;
        this.y = _y;
        this.z = _z;
    }

    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);

    internal Numerics.Vector3 N => new Numerics.Vector3(this.x, this.y, this.z);
    internal static Vector3 From(Numerics.Vector3 _v) => new Vector3(_v.X, _v.Y, _v.Z);

    public float magnitude => this.N.Length();
    public Vector3 normalized => this.magnitude > 1E-05f ? this * (1.0f / this.magnitude) : new Vector3();

    public void Set(float _x, float _y, float _z) => this = new Vector3(_x, _y, _z);

    public static Vector3 Lerp(Vector3 _a, Vector3 _b, float _t) => From(Numerics.Vector3.Lerp(_a.N, _b.N, Mathf.Clamp01(_t)));
    /// <summary>
    /// A zero normal divides by zero and gives NaN here; Unity returns the vector unchanged when
    /// the normal is near zero.
    /// </summary>
    public static Vector3 ProjectOnPlane(Vector3 _vector, Vector3 _normal) => _vector - _normal * (Numerics.Vector3.Dot(_vector.N, _normal.N) / _normal.N.LengthSquared());

    public static Vector3 operator +(Vector3 _a, Vector3 _b) => From(_a.N + _b.N);
    public static Vector3 operator -(Vector3 _a, Vector3 _b) => From(_a.N - _b.N);
    public static Vector3 operator *(Vector3 _a, float _d) => From(_a.N * _d);

    public override string ToString() => $"({this.x:F2}, {this.y:F2}, {this.z:F2})";
}
