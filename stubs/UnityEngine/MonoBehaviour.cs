// Stand-in for Unity.
namespace UnityEngine;

public class MonoBehaviour : Component
{
}
