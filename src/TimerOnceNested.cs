/*
 * Repeats an outer period and restarts an inner one-shot timer at each wrap. With the defaults it
 * reports false for the first subDuration of every period, then true.
 */
using UnityEngine;

public class TimerOnceNested : Timer
{
    private TimerOnce timerOnce;

    public TimerOnceNested(float _duration = 1.0f, float _subDuration = 1.0f, bool _afterTriggerVal = true) : base(_duration, false)
    {
        this.timerOnce = new TimerOnce(_subDuration, _afterTriggerVal);
    }

    public override bool Tick(float _amount)
    {
        if(base.Tick(_amount))
        {
            timerOnce.Reset();
        }

        return timerOnce.Tick(_amount);
    }
}
