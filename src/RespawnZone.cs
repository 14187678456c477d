/*
 * Keeps a list of asteroid and debris objects currently inside this trigger and hands out one of
 * their positions as a respawn point. The chosen object is destroyed so it cannot be reused, and
 * the zero vector comes back when none are inside.
 */
using System.Collections.Generic;
using UnityEngine;

public class RespawnZone : MonoBehaviour
{
    List<GameObject> spawnList;
    void Start()
    {
        spawnList = new List<GameObject>();
    }

    void Update()
    {
    }

    public Vector3 FindSpawnPosition()
    {
        Vector3 spawn = new Vector3(0, 0, 0);
        // Entries whose objects were destroyed elsewhere compare equal to null in Unity and are
        // dropped before picking.
        spawnList.RemoveAll(_go => _go == null);
        if (spawnList.Count == 0)
            return spawn;

        int index = Random.Range(0, spawnList.Count);
        GameObject go = spawnList[index];
        spawn = go.transform.position;
        Destroy(go);
        spawnList.RemoveAt(index);
        return spawn;
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.name.StartsWith("Asteroid") || other.name.StartsWith("Debris"))
        {
            spawnList.Add(other.gameObject);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.name.StartsWith("Asteroid") || other.name.StartsWith("Debris"))
        {
            spawnList.Remove(other.gameObject);
        }
    }
}
