/*
 * Builds small scenes from the UnityEngine classes of this program, steps them in fixed 0.1 s
 * frames and checks the game components through positions, scales, meter fractions, activity and
 * the PlayClipAtPoint lines written to standard output. xUnit makes a new instance for each test,
 * whose constructor empties the static scene and contacts, resets the static state to IN_GAME and
 * points Console output at a fresh writer, so each test reads only its own sound lines.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static SoundEffects;

// One static scene: each test starts from an empty one.
public class GameTests
{
    readonly StringWriter heard = new StringWriter();

    public GameTests()
    {
        PlayerLoop.Clear();
        GameLogic.gameState = GameLogic.GameState.IN_GAME;
        System.Console.SetOut(this.heard);
    }

    /// <summary>
    /// The object is active, so Awake runs inside AddComponent while it is still at the origin;
    /// Start, in the first Step, sees the given position.
    /// </summary>
    static T Add<T>(string _name, Vector3 _position) where T : Component, new()
    {
        T component = new GameObject(_name).AddComponent<T>();
        component.transform.position = _position;
        return component;
    }

    static void Run(float _seconds)
    {
        // Round turns seconds into a whole frame count, e.g. 7.5 s into 75 frames and 5.1 s into
        // 51, so float error in the product cannot add or drop a frame.
        for (int i = 0; i < System.Math.Round(_seconds * 10); i++)
            PlayerLoop.Step(0.1f);
    }

    static AudioClip[] Clips(string _name) => new[] { new AudioClip { name = _name } };

    static SoundEffects AddSounds()
    {
        SoundEffects sounds = Add<SoundEffects>("SoundEffects", default);
        sounds.clipCollections = new[]
        {
            new ClipCollection { clipType = ClipType.SHIP_HIT, clips = Clips("hit"), clipsPlayer1 = Clips("one"), clipsPlayer2 = Clips("two") },
            new ClipCollection { clipType = ClipType.ASTEROID_EXPLODE, clips = Clips("boom") },
            new ClipCollection { clipType = ClipType.PLAYER_HIT }
        };
        return sounds;
    }

    /// <summary>
    /// FindObjectsOfType skips inactive objects, so the two templates are left out.
    /// </summary>
    static OrbitMovement[] Spawned() => Object.FindObjectsOfType<OrbitMovement>();

    static Spawner AddSpawner()
    {
        GameObject[] templates = { Add<OrbitMovement>("Asteroid", default).gameObject, Add<OrbitMovement>("Debris", default).gameObject };
        templates.ToList().ForEach(_template => _template.SetActive(false));
        Spawner spawner = Add<Spawner>("Spawner", default);
        (spawner.width, spawner.height, spawner.radius, spawner.innerRadius) = (20, 20, 3, 4);
        (spawner.asteroids, spawner.debris, spawner.minAsteroidScale, spawner.maxAsteroidScale) = (templates[..1], templates[1], 1, 1);
        return spawner;
    }

    [Fact]
    public void SpawnerStartFillsTheQuarterDiscWithOrbitingAsteroidsAndDebris()
    {
        AddSpawner();
        Run(0.1f);
        OrbitMovement[] spawned = Spawned();
        Vector3 before = spawned[0].transform.position;
        // Each object must lie in the x ≤ 0, z ≤ 0 quarter between the inner radius 4 and 20 out,
        // and exactly one object, itself at distance 0, may be nearer than the radius 3.
        Assert.Contains(spawned, _o => _o.name == "Debris(Clone)" && _o.transform.localScale.x == 0.3f && _o.speed == 26.25f);
        Assert.All(spawned, _o => Assert.True(_o.transform.position is { x: <= 0, z: <= 0, magnitude: > 4 and <= 20 }
            && spawned.Count(_other => (_other.transform.position - _o.transform.position).magnitude < 3) == 1));
        // A full 40 x 40 area holds over 90 samples 3 apart.
        Assert.True(new PoissonDiscSampler(40, 40, 3).Samples().Count() > 90);
        Run(1);
        Assert.True(spawned[0].transform.position.x != before.x);
        Assert.Equal(before.magnitude, spawned[0].transform.position.magnitude, 3);
    }

    [Fact]
    public void WaveRemovesFreeObjectsLeftInTheQuarterAndComesLarger()
    {
        Spawner spawner = AddSpawner();
        Run(0.1f);
        OrbitMovement[] first = Spawned();
        first.ToList().ForEach(_o => _o.speed = 0);
        // first[0] gets a locator and first[1] leaves the x ≤ 0 quarter, so the test expects these
        // two to outlast the wave while first[2], with neither, is destroyed.
        first[0].locator = spawner.transform;
        first[1].transform.position = new Vector3(5, 0, 0);
        Run(10);
        // == null also holds for a component of a destroyed object.
        Assert.True(first[0] != null && first[1] != null && first[2] == null);
        Assert.Contains(Spawned(), _o => _o.transform.localScale.x is > 1.1f and < 1.11f);
        GameLogic.gameState = GameLogic.GameState.GAME_OVER;
        Run(20);
        Assert.DoesNotContain(Spawned(), _o => _o.transform.localScale.x > 1.11f);
    }

    [Fact]
    public void SunGrowsUntilTheMatchEnds()
    {
        new GameObject("GameLogic").AddComponent<GameLogic>();
        Sun sun = Add<Sun>("Sun", default);
        sun.matchTimer = new TimerOnce(10);
        Run(5);
        // Halfway through the 10 s timer the scale is expected halfway from the default 1 to the
        // final 4.
        Assert.True(GameLogic.gameState == GameLogic.GameState.IN_GAME && sun.transform.localScale.x is > 2.49f and < 2.51f);
        Run(5.1f);
        Assert.Equal((GameLogic.GameState.GAME_OVER, 4f), (GameLogic.gameState, sun.transform.localScale.x));
    }

    [Fact]
    public void AsteroidHitDamagesShakesSoundsAndBreaks()
    {
        AddSounds();
        Transform camera = Add<CameraController>("Camera", default).transform;
        ShipRepair ship = Add<ShipRepair>("Ship", new Vector3(1, 0, 2));
        ship.gameObject.AddComponent<Collider>();
        GameObject asteroid = Add<Collider>("Asteroid", new Vector3(1, 0, 2)).gameObject;
        asteroid.AddComponent<DamageArea>().damage = 10;
        asteroid.AddComponent<MeshRenderer>();
        asteroid.AddComponent<ParticleSystem>();
        // Ship and asteroid share a position with default radii 0.5, so reach 1 exceeds distance 0
        // and they touch in the first frame; each sound is still expected only once.
        Run(0.2f);
        Assert.Equal("PlayClipAtPoint hit (1.00, 0.00, 2.00)\nPlayClipAtPoint boom (1.00, 0.00, 2.00)\n", this.heard.ToString());
        Assert.True(asteroid.GetComponent<ParticleSystem>().isPlaying && !asteroid.GetComponent<MeshRenderer>().enabled
            && !asteroid.GetComponent<Collider>().enabled && camera.position.magnitude is > 0 and <= 0.5f && ship.repairMeter.GetPercentage() == 0.4f);
        // The test expects the shake to be used up within these 2 s, and a zero amount gives a
        // zero offset, so the camera is exactly at rest.
        Run(2);
        Assert.True(camera.position.magnitude == 0 && asteroid == null);
    }

    [Fact]
    public void RepairKeepsTheMeterInBoundsAndSwitchesTheParts()
    {
        GameObject[] parts = { new GameObject("Damaged0"), new GameObject("Damaged1"), new GameObject("Repaired0"), new GameObject("Repaired1") };
        ShipRepair ship = Add<ShipRepair>("Ship", default);
        PlayerLoop.SetField(ship, "objectsToHideForRepair", parts[..2]);
        PlayerLoop.SetField(ship, "objectsToShowForRepair", parts[2..]);
        int raised = 0;
        ship.OnShipRepairChanged += _ship => raised++;
        string Shown(float _delta)
        {
            ship.AddRepairValue(_delta);
            return (int)(ship.repairMeter.GetPercentage() * 100) + " " + string.Concat(parts.Select(_part => _part.activeSelf ? 1 : 0));
        }
        // Tuple items evaluate left to right, so raised is read after all three calls; each string
        // is the meter percent and the activity of Damaged0, Damaged1, Repaired0 and Repaired1: at
        // 50 one part of each list is switched, 50 + 80 is held at 100, -500 at 0, and all three
        // calls raise the event.
        Assert.Equal(("50 0110", "100 0011", "0 1100", 3), (Shown(0), Shown(80), Shown(-500), raised));
    }

    [Fact]
    public void PullMovesTheShipAcrossItsForwardPlaneAndBanks()
    {
        ShipMovement ship = Add<ShipMovement>("Ship", default);
        ship.PullShip(new Vector3(10, 0, 10));
        // Forward is +z at the identity rotation, so the move is expected on z = 0 toward +x, with
        // the up vector tipped toward +x.
        Run(0.1f);
        Vector3 moved = ship.transform.position;
        Assert.True(moved is { x: > 0, z: 0 } && (ship.transform.rotation * Vector3.up).x > 0);
        Run(0.1f);
        Assert.Equal(moved, ship.transform.position);
    }

    [Fact]
    public void FlyingPartMovesAwayFromTheOriginSpinning()
    {
        ShipComponentFlying part = Add<ShipComponentFlying>("Part", new Vector3(1, 0, 0));
        part.SetOrigin(default);
        Run(1);
        Assert.True(part.transform.position.magnitude > 1 && part.transform.forward.z < 1);
    }

    [Fact]
    public void RespawnZoneGivesPositionsOfAsteroidsAndDebrisInside()
    {
        RespawnZone zone = Add<RespawnZone>("RespawnZone", default);
        zone.gameObject.AddComponent<Collider>().radius = 5;
        Collider asteroid = Add<Collider>("Asteroid(Clone)", new Vector3(1, 0, 0));
        Collider debris = Add<Collider>("Debris(Clone)", new Vector3(0, 0, 2));
        Add<Collider>("Ship", new Vector3(0, 0, -1));
        // Destroy after 0.15 s takes effect at the end of the second frame, when time reaches 0.2,
        // after that frame's trigger pass.
        Object.Destroy(Add<Collider>("Asteroid", new Vector3(0, 0, 3)).gameObject, 0.15f);
        Run(0.1f);
        // At z = 20 the debris is beyond the reach of 5 + 0.5, so the next frame sends its
        // OnTriggerExit.
        debris.transform.position = new Vector3(0, 0, 20);
        Run(0.1f);
        // The first call is expected to give the asteroid clone's position and the second the zero
        // vector, with no candidate left.
        Assert.Equal(new Vector3(1, 0, 0), zone.FindSpawnPosition());
        Assert.Equal(new Vector3(), zone.FindSpawnPosition());
        Run(0.1f);
        Assert.True(asteroid == null && debris != null);
    }

    [Fact]
    public void PlaySoundTakesThePlayersOrTheCommonClips()
    {
        SoundEffects sounds = AddSounds();
        // Players -1, 0 and 1 are expected to get the common, first and second player's clip for
        // SHIP_HIT, and nothing for PLAYER_HIT.
        for (int player = -1; player < 2; player++)
        {
            sounds.PlaySound(ClipType.SHIP_HIT, default, player);
            sounds.PlaySound(ClipType.PLAYER_HIT, default, player);
        }
        Assert.Equal("hit one two ", this.heard.ToString().Replace("PlayClipAtPoint ", "").Replace(" (0.00, 0.00, 0.00)\n", " "));
    }

    [Fact]
    public void MusicLayersFadeInOnceTheMatchReachesThem()
    {
        Add<Sun>("Sun", default).matchTimer = new TimerOnce(10);
        AudioSource[] music = { Add<AudioSource>("Music0", default), Add<AudioSource>("Music1", default) };
        AddSounds().layers = new[] { new MusicLayer { threshold = 0, source = music[0] }, new MusicLayer { threshold = 0.5f, source = music[1] } };
        Run(7.5f);
        Assert.True(music[0].volume is > 0.29f and <= 0.3f && music[1].volume is > 0.14f and < 0.16f);
    }

    [Fact]
    public void TimerTicksEachDurationAndIsControlled()
    {
        Timer timer = new Timer(1);
        // Timer(1) fires on the tick that brings 0.6 + 0.6 = 1.2 past its duration; built with
        // true as second argument, it fires even on a zero tick.
        Assert.True(!timer.Tick(0.6f) && timer.Tick(0.6f) && new Timer(1, true).Tick(0));
        timer.Pause();
        Assert.False(timer.Tick(5));
        timer.Start("payload");
        Assert.True(timer.Tick(0.9f) && timer.payload is "payload" && !timer.Decay(0.05f) && timer.Decay(1));
        float dt = 2.5f;
        int ticks = 0;
        // dt is passed by ref so each WhileTick call can use part of it, and the loop runs until
        // done is set; 2.5 s is expected to give 2 ticks.
        for (bool done = false; !done;)
            ticks += timer.WhileTick(ref dt, out done) ? 1 : 0;
        timer.Stop();
        timer.SetProgress(0.25f);
        Assert.True(ticks == 2 && !timer.Tick(5) && timer.GetProgression() == 0.25f);
    }

    [Fact]
    public void OneShotTimersGiveTheirAfterTriggerValue()
    {
        TimerOnce once = new TimerOnce(1);
        TimerOnce held = new TimerOnce(1, true);
        Assert.True(!once.Tick(0.6f) && once.Tick(0.6f) && !once.Tick(5) && held.Tick(1) && held.Tick(0));
        once.SetDuration(2);
        held.Reset();
        Assert.True(!once.Tick(1) && once.Tick(1) && !held.Tick(0.5f));
        // A period's last tick counts into the next.
        TimerOnceNested nested = new TimerOnceNested(2, 0.5f, true);
        // Sixteen 0.25 s ticks cover two 2 s periods: 0 is expected at 0.25 s and at each 2 s end,
        // and the second period starts with 1.
        Assert.Equal("0111111011111110", string.Concat(Enumerable.Range(0, 16).Select(_ => nested.Tick(0.25f) ? 1 : 0)));
    }
}
