/*
 * Each Update turns the object about the pivot's up axis through the pivot by speed degrees a
 * second, keeping its distance; Update reads the pivot, so SetPivot must come first.
 */
using UnityEngine;

public class OrbitMovement : MonoBehaviour
{
    public float speed;
    public Transform locator;

    Transform pivot;

    public void SetPivot(Transform _pivot)
    {
        this.pivot = _pivot;
    }

    void Update()
    {
        Quaternion turn = Quaternion.AngleAxis(this.speed * Time.deltaTime, this.pivot.rotation * Vector3.up);
        this.transform.position = this.pivot.position + turn * (this.transform.position - this.pivot.position);
    }
}
