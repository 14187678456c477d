/*
 * Moves the ship toward the sum of the pulls made since its last Update, eases position with Lerp,
 * banks the roll by the sideways pull, then clears the pulls.
 */
using UnityEngine;

public class ShipMovement : MonoBehaviour
{
    [SerializeField] float shipSpeed = 1.0f;
    Vector3 movement;

    public void Update()
    {
        Vector3 destination = transform.position + movement;
        transform.position = Vector3.Lerp(transform.position, destination, Time.deltaTime * shipSpeed);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0.0f, 0.0f, -movement.x * 20.0f), Time.deltaTime * 2.0f);
        movement.Set(0.0f, 0.0f, 0.0f);
    }

    public void PullShip(Vector3 _pullPosition)
	{
        Vector3 delta = _pullPosition - transform.position;
        // The projection drops the part along the ship's facing, so pulls move it only across that
        // plane.
        Vector3 towards = Vector3.ProjectOnPlane(delta.normalized, transform.forward);
        movement += towards * shipSpeed;
    }
}
