// Stand-in for Unity.
namespace UnityEngine;

public class AudioSource : Component
{
    public float volume = 1.0f;

    // The sound device: a line on standard output.
    public static void PlayClipAtPoint(AudioClip _clip, Vector3 _position) => System.Console.WriteLine("PlayClipAtPoint " + _clip.name + " " + _position);
}
