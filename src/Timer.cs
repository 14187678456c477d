/*
 * A repeating timer: Tick adds time and reports each completed period, carrying any excess into
 * the next, while Decay runs time back toward zero. Both do nothing while paused.
 */
using UnityEngine;

public class Timer
{
    public float time { get; protected set; }
    public float duration { get; protected set; }
    public bool started { get; protected set; }

    public object payload { get; protected set; }

    public Timer(float _duration = 1.0f, bool _firstTick = false)
    {
        // With _firstTick the first Tick reports completion at once.
        this.time = _firstTick ? _duration : 0;
        this.duration = _duration;
        this.Start();
    }

    #region Control
    public void Stop()
    {
        this.Pause();
        this.Reset();
    }

    public void Pause()
    {
        this.started = false;
    }

    public void Start()
    {
        this.started = true;
    }

    public void Start(object _payload)
    {
        this.payload = _payload;
        this.Start();
    }

    #endregion

    public virtual bool Tick(float _amount)
    {
        if (!this.started)
            return false;

        this.time += _amount;

        if (this.time >= this.duration)
        {
            // Excess is kept: with duration 1, time 0.9 and a tick of 0.3, Tick returns true and
            // leaves 0.2.
            this.time -= this.duration;
            return true;
        }
        else
            return false;
    }

    public bool WhileTick(ref float _dt, out bool _isDone)
    {
        // Splits a large step into chunks no longer than one period so a loop can count every
        // completion. A dt of 2.5 with duration 1 ticks 1, 1, then 0.5, and _isDone turns true on
        // the last.
        float tickAmount = Mathf.Min(_dt, this.duration);
        _isDone = (_dt -= tickAmount) <= 0;

        return this.Tick(tickAmount);
    }

    public virtual bool Decay(float _amount)
    {
        if (!this.started)
            return false;

        if (this.time > 0.0f)
            this.time -= _amount;

        if (this.time <= 0.0f)
        {
            this.time = 0.0f;
            return true;
        }
        else
            return false;
    }

    public float GetProgression()
    {
        return Mathf.Clamp01(this.time / this.duration);
    }

    public virtual void Reset()
    {
        this.time = 0;
    }

    public virtual void SetDuration(float _duration)
    {
        this.duration = _duration;
        this.Reset();
    }

    public virtual void Randomize()
    {
        this.SetProgress(Random.value);
    }

    public void SetProgress(float _progress)
    {
        this.time = _progress * this.duration;
    }
}
