// Stand-in for NGUI's tweens, which no registry serves: while enabled, a tween moves or turns its
// transform from `from` to `to` over `duration` seconds, forward or back.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1f;
    float factor;
    float direction = 1;

    public void PlayForward()
    {
        direction = 1;
        enabled = true;
    }

    public void PlayReverse()
    {
        direction = -1;
        enabled = true;
    }

    void Update()
    {
        factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
        Apply(from + (to - from) * factor);
    }

    protected abstract void Apply(Vector3 value);
}

public class TweenPosition : UITweener
{
    protected override void Apply(Vector3 value) => transform.localPosition = value;
}

public class TweenRotation : UITweener
{
    protected override void Apply(Vector3 value) => transform.localEulerAngles = value;
}
