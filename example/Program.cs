// Unity's part: builds the scene, then plays one match.
using System.Linq;
using UnityEngine;
using static SoundEffects;

new GameObject("GameLogic").AddComponent<GameLogic>();
Sun sun = new GameObject("Sun").AddComponent<Sun>();
AudioSource[] music = { new GameObject("Music0").AddComponent<AudioSource>(), new GameObject("Music1").AddComponent<AudioSource>() };
SoundEffects sounds = new GameObject("SoundEffects").AddComponent<SoundEffects>();
// Only these two types get clips, each a single clip named after its type, so a played sound
// prints that type name after PlayClipAtPoint.
sounds.clipCollections = new[] { ClipType.SHIP_HIT, ClipType.ASTEROID_EXPLODE }
    .Select(_type => new ClipCollection { clipType = _type, clips = new[] { new AudioClip { name = _type.ToString() } } }).ToArray();
sounds.layers = new[] { new MusicLayer { threshold = 0, source = music[0] }, new MusicLayer { threshold = 0.5f, source = music[1] } };
Transform camera = new GameObject("Camera").AddComponent<CameraController>().transform;

// Templates stay inactive, as prefabs; the ship gets its fields before it wakes.
GameObject asteroid = new GameObject("Asteroid"), debris = new GameObject("Debris");
foreach (GameObject template in new[] { asteroid, debris })
{
    template.SetActive(false);
    template.AddComponent<OrbitMovement>();
    template.AddComponent<Collider>();
    template.AddComponent<MeshRenderer>();
}
asteroid.AddComponent<DamageArea>().damage = 1;
asteroid.AddComponent<ParticleSystem>();
Spawner spawner = new GameObject("Spawner").AddComponent<Spawner>();
(spawner.width, spawner.height, spawner.radius, spawner.innerRadius, spawner.asteroids, spawner.debris) = (20, 20, 2.5f, 6, new[] { asteroid }, debris);

GameObject ship = new GameObject("Ship"), damaged = new GameObject("ShipDamaged");
ship.SetActive(false);
ship.transform.position = new Vector3(0, 0, 12);
ship.AddComponent<Collider>().radius = 1.5f;
ship.AddComponent<ShipMovement>();
ShipRepair repair = ship.AddComponent<ShipRepair>();
// SetField finds private fields by exact name; a wrong name gives a null field, and the SetValue
// call then throws a NullReferenceException.
PlayerLoop.SetField(repair, "objectsToHideForRepair", new[] { damaged });
PlayerLoop.SetField(repair, "objectsToShowForRepair", new[] { new GameObject("ShipRepaired") });
// Awake was skipped while the ship was inactive; activating it now runs Awake on each of its
// components in the order they were added.
ship.SetActive(true);
RespawnZone zone = new GameObject("RespawnZone").AddComponent<RespawnZone>();
zone.transform.position = new Vector3(-12, 0, 0);
zone.gameObject.AddComponent<Collider>().radius = 3;

float shake = 0;
for (int frame = 1; GameLogic.gameState == GameLogic.GameState.IN_GAME; frame++)
{
    // At 0.05 s a frame, 20 frames make a second: frame / 20 below gives whole seconds, and frame
    // 200 is the 10 s report.
    PlayerLoop.Step(0.05f);
    // The camera started at the origin and moves only by its shake offset, so its distance from
    // the origin is that offset; the largest since the last report is kept.
    shake = Mathf.Max(shake, camera.position.magnitude);
    if (frame % 200 == 0 || GameLogic.gameState != GameLogic.GameState.IN_GAME)
    {
        // Only asteroids carry a DamageArea while both kinds move by OrbitMovement, so the
        // difference of the two counts is the debris; the inactive templates are not counted.
        int asteroids = Object.FindObjectsOfType<DamageArea>().Length, orbiting = Object.FindObjectsOfType<OrbitMovement>().Length;
        System.Console.WriteLine($"{frame / 20,3}s {GameLogic.gameState} sun {sun.transform.localScale.x:F2} asteroids {asteroids} debris {orbiting - asteroids}"
            + $" repair {repair.repairMeter.GetPercentage():F2} shows {(damaged.activeSelf ? "damaged" : "repaired")} camera {shake:F2} music {music[0].volume:F2} {music[1].volume:F2}");
        shake = 0;
    }
}
