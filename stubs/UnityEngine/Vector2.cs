// Stand-in for Unity.
namespace UnityEngine;

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float _x, float _y)
    {
        this.x = _x;
        this.y = _y;
    }
}
