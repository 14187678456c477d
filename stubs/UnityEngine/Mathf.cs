// Stand-in for Unity.
using System;

namespace UnityEngine;

public static class Mathf
{
    public const float Deg2Rad = MathF.PI / 180.0f;

    public static float Min(float _a, float _b) => MathF.Min(_a, _b);
    public static float Max(float _a, float _b) => MathF.Max(_a, _b);
    public static float Clamp01(float _value) => Min(Max(_value, 0.0f), 1.0f);
    public static float Lerp(float _a, float _b, float _t) => _a + (_b - _a) * Clamp01(_t);
}
