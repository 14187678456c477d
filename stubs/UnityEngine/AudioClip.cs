// Stand-in for Unity.
namespace UnityEngine;

public class AudioClip : Object
{
}
