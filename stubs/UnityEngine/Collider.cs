// Stand-in for Unity.
namespace UnityEngine;

// A sphere of radius x localScale.x.
public class Collider : Component
{
    public bool enabled = true;
    public float radius = 0.5f;
}
