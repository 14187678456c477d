// Stand-in for Unity.
namespace UnityEngine;

public class ParticleSystem : Component
{
    public bool isPlaying { get; private set; }

    /// <summary>
    /// Only sets the flag; Unity's Play also emits particles.
    /// </summary>
    public void Play() => this.isPlaying = true;
}
