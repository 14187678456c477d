// Stand-in for Unity.
namespace UnityEngine;

public class HideInInspector : System.Attribute
{
}
