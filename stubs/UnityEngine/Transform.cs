// Stand-in for Unity.
namespace UnityEngine;

public class Transform : Component
{
    /// <summary>
    /// No parenting here, so position is always the world position.
    /// </summary>
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;

    public Vector3 forward => this.rotation * Vector3.forward;

    public void Rotate(Vector3 _axis, float _angle) => this.rotation = this.rotation * Quaternion.AngleAxis(_angle, _axis);
}
