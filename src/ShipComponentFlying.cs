/*
 * Moves a loose ship fragment in a straight line away from an origin while it tumbles; it stays
 * still until SetOrigin sets direction and spin.
 */
using UnityEngine;

public class ShipComponentFlying : MonoBehaviour
{
    Vector3 origin;
    Vector3 direction;
    float rotateSpeed;
    Vector3 rotateAxis;

    float moveSpeed;

    void Start()
    {

    }

    void Update()
    {
        transform.position += direction * Time.deltaTime;
        // Spin is rotateSpeed times moveSpeed, so between 15 and 120 degrees per second.
        transform.Rotate(rotateAxis, rotateSpeed * moveSpeed * Time.deltaTime);
    }

    public void SetOrigin(Vector3 origin)
    {
        this.origin = origin;
        // Normalizing gives a drift of one unit per second; the random offset scatters the pieces.
        direction = (transform.position - this.origin + Random.insideUnitSphere).normalized;
        rotateAxis = Random.insideUnitSphere;
        rotateSpeed = Random.Range(30.0f, 80.0f);
        moveSpeed = Random.Range(0.5f, 1.5f);
    }
}
