/*
 * A timer that completes once: Tick latches at the end of its duration instead of wrapping. It
 * then keeps returning the after-trigger value until Reset or Decay clears the latch.
 */
using UnityEngine;

public class TimerOnce : Timer
{
    public bool triggered { get; private set; }
    private readonly bool afterTriggerVal;

    public TimerOnce(float _duration = 1.0f, bool _afterTriggerVal = false) : base(_duration)
    {
        this.triggered = false;
        this.afterTriggerVal = _afterTriggerVal;
    }

    public override bool Tick(float _amount)
    {
        if (!started)
            return false;

        if (triggered)
            return afterTriggerVal;

        // Time is not wrapped, so progression stays at 1 after triggering.
        this.time += _amount;

        if (this.time >= this.duration)
        {
            triggered = true;
            return true;
        }
        else
            return false;
    }

    public override bool Decay(float _amount)
    {
        this.triggered = false;
        return base.Decay(_amount);
    }

    public override void Reset()
    {
        base.Reset();
        this.triggered = false;
    }
}
