/*
 * Spawns waves of orbiting asteroids and debris in a ring around this object, on a timer that runs
 * only while the game is in play. Each wave first culls earlier objects. It then shortens the
 * interval and makes new rocks faster and larger before placing them at Poisson-disc samples.
 */
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public float width;
    public float height;
    public float radius;
    public float innerRadius;
    public float cameraSpeedModifier;

    public GameObject[] asteroids = new GameObject[] { };

    public GameObject debris;

    public float minAsteroidScale = 0.5f;
    public float maxAsteroidScale = 1.0f;

    public float spawnChanceAsteroid = 0.5f;
    public float spawnChanceDebris = 0.5f;

    [SerializeField] float minSpeed = 10;
    [SerializeField] float maxSpeed = 40;

    List<OrbitMovement> objects = new List<OrbitMovement>();

    [SerializeField] float spawnRate = 5.0f;
    TimerOnce spawnTimer;

    void Start()
    {
        spawnTimer = new TimerOnce(spawnRate);
        Spawn();
    }

    void Spawn()
    {
        for (int i = objects.Count - 1; i >= 0; i--)
        {
            bool delete = true;
            OrbitMovement orbitMovement = objects[i];
            if (orbitMovement != null)
            {
                // Objects are kept if a locator holds them or they lie outside the quadrant where
                // both x and z are non-positive; the others and destroyed entries are removed.
                // Walking backwards keeps indices valid during removal.
                if (orbitMovement.locator != null ||
                orbitMovement.transform.position.x > 0 ||
                orbitMovement.transform.position.z > 0)
                {
                    delete = false;
                }
            }

            if (delete)
            {
                if (orbitMovement != null)
                {
                    Destroy(orbitMovement.gameObject);
                }
                
                objects.RemoveAt(i);
            }
        }

        // The interval drops by 5 seconds per wave down to a floor of 10, so a spawnRate of 30
        // gives 25, 20, 15, 10, 10. SetDuration also resets the TimerOnce, rearming it so Update
        // can fire again.
        spawnTimer.SetDuration(Mathf.Max(spawnTimer.duration - 5.0f, 10.0f));
        minSpeed *= 1.05f;
        maxSpeed *= 1.05f;
        minAsteroidScale *= 1.05f;
        maxAsteroidScale *= 1.05f;

        PoissonDiscSampler sampler = new PoissonDiscSampler(width, height,  radius);
        foreach (Vector2 sample in sampler.Samples())
        {
            Vector3 point = new Vector3(sample.x - width, 0.0f, sample.y - height);
            float magnitude = point.magnitude;
            float maxSpawnRadius = this.width;
            // Samples are shifted by width and height, and only those beyond innerRadius and
            // within width spawn anything.
            if (magnitude <= maxSpawnRadius && magnitude > innerRadius)
            {
                GameObject selected = null;
                Vector3 scale = Vector3.one;
                float speed = Mathf.Lerp(minSpeed, maxSpeed, 0.5f);

                // Debris is rolled only when the asteroid roll fails, so the defaults give 50%
                // asteroid, 25% debris and 25% nothing.
                if (Random.value < this.spawnChanceAsteroid)
                {
                    speed = Random.Range(minSpeed, maxSpeed);
                    selected = asteroids[Random.Range(0, asteroids.Length)];
                    scale = Vector3.one * Random.Range(minAsteroidScale, maxAsteroidScale);
                }
                else
				if (Random.value < this.spawnChanceDebris)
				{
                    selected = debris;
                    scale *= 0.3f;
				}

                if(selected != null)
				{
                    GameObject obj = Instantiate(selected, point, Quaternion.identity);
                    obj.transform.localScale = scale;
                    // Every spawned prefab needs an OrbitMovement component.
                    OrbitMovement orbitMovement = obj.GetComponent<OrbitMovement>();
                    orbitMovement.speed = speed;
                    orbitMovement.SetPivot(transform);
                    objects.Add(orbitMovement);
                }
            }
        }
    }
    void Update()
    {
        if (GameLogic.gameState != GameLogic.GameState.IN_GAME)
            return;

        if (spawnTimer.Tick(Time.deltaTime))
        {
            Spawn();
        }
    }
}
