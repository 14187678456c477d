/*
 * Plays one-shot clips chosen by type and optionally by player, and fades in music layers as the
 * match clock advances. Each layer starts silent, switches on once the sun's match progress
 * reaches its threshold, then ramps its volume over its own five-second timer.
 */
using UnityEngine;

public class SoundEffects : MonoBehaviour
{
    public enum ClipType
	{
        PLAYER_HIT,
        PLAYER_GRAB,
        PLAYER_DELIVERED,
        PLAYER_REPAIRING,
        SHIP_HIT,
        SHIP_REPAIR,
        ASTEROID_EXPLODE
    }

    [System.Serializable]
    public class ClipCollection
    {
        public ClipType clipType;
        public AudioClip[] clips = new AudioClip[] { };
        public AudioClip[] clipsPlayer1 = new AudioClip[] { };
        public AudioClip[] clipsPlayer2 = new AudioClip[] { };
    }

    [System.Serializable]
    public class MusicLayer
    {
        public float threshold;
        public AudioSource source;
        [HideInInspector] public bool enabled;

        /// <summary>
        /// Its after-trigger value is true, so once the fade ends Tick keeps returning true and the
        /// volume stops changing.
        /// </summary>
        public TimerOnce timer = new TimerOnce(5.0f, true);
    }

    public ClipCollection[] clipCollections = new ClipCollection[] { };
    public MusicLayer[] layers = new MusicLayer[] { };

    Sun sun;

    void Start()
    {
        this.sun = FindObjectOfType<Sun>();

        for(int i = 0; i < layers.Length; i++)
		{
            MusicLayer layer = layers[i];
            layer.source.volume = 0.0f;
            layer.enabled = false;
        } 
    }

    public void Update()
    {
        for (int i = 0; i < layers.Length; i++)
        {
            MusicLayer layer = layers[i];
            if (layer != null)
            {
                // The threshold is a fraction of match time: 0.5 in a 180-second match starts the
                // layer at 90 seconds.
                if(!layer.enabled && sun.matchTimer.GetProgression() >= layer.threshold)
				{
                    layer.enabled = true;
				}

                if (layer.enabled && !layer.timer.Tick(Time.deltaTime))
                {
                    // Volume climbs from 0 toward 0.3 and is last written on the frame before the
                    // timer completes.
                    layer.source.volume = layer.timer.GetProgression() * 0.3f;
                }
            }
        }
    }

    public void PlaySound(ClipType _type, Vector3 _position, int _playerIndex = -1)
	{
        for (int i=0; i< clipCollections.Length;i++)
		{
            ClipCollection clipCollection = clipCollections[i];

            // Only the first collection of a matching type is used, and the method returns even
            // when it played no clip.
            if(clipCollection.clipType == _type)
			{
                AudioClip[] clips = null;
                
                // Players 0 and 1 use only their own arrays, with no fallback to the shared clips.
                if(_playerIndex == 0)
                    clips = clipCollection.clipsPlayer1;
                else if(_playerIndex == 1)
                    clips = clipCollection.clipsPlayer2;
                else if(clipCollection.clips.Length > 0)
                    clips = clipCollection.clips;
                
                if(clips != null && clips.Length > 0)
                AudioSource.PlayClipAtPoint(clips[Random.Range(0, clips.Length)], _position);
                                
                return;
            }
        }
	}
}
