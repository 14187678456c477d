// Stand-in for Unity.
namespace UnityEngine;

public class MeshRenderer : Component
{
    public bool enabled = true;
}
