/*
 * Each Update moves the camera off its Start position by a random vector no longer than the shake
 * amount, then lowers that amount by the frame time, never below zero; AddScreenshake adds to it.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    Vector3 restPosition;
    float screenshake;

    void Start()
    {
        this.restPosition = this.transform.position;
    }

    void Update()
    {
        this.transform.position = this.restPosition + Random.insideUnitSphere * this.screenshake;
        this.screenshake = Mathf.Max(this.screenshake - Time.deltaTime, 0.0f);
    }

    public void AddScreenshake(float _amount)
    {
        this.screenshake += _amount;
    }
}
