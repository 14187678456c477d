/*
 * Holds a value that Add keeps between 0 and max, and gives it as a fraction of max; e.g. max 100,
 * start 50, Add(80) leaves 1.0.
 */
using UnityEngine;

public class Meter
{
    readonly float max;
    float value;

    public Meter(float _max, float _start)
    {
        this.max = _max;
        this.value = _start;
    }

    public void Add(float _delta)
    {
        this.value = Mathf.Min(Mathf.Max(this.value + _delta, 0.0f), this.max);
    }

    public float GetPercentage()
    {
        return this.value / this.max;
    }
}
