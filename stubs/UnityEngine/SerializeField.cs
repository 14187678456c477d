// Stand-in for Unity.
namespace UnityEngine;

public class SerializeField : System.Attribute
{
}
