// Stand-in for Unity.
namespace UnityEngine;

public static class Random
{
    static readonly System.Random random = new System.Random();

    /// <summary>
    /// Never reaches 1 here; Unity's Random.value can.
    /// </summary>
    public static float value => (float)random.NextDouble();
    public static int Range(int _min, int _max) => random.Next(_min, _max);
    public static float Range(float _min, float _max) => _min + value * (_max - _min);

    public static Vector3 insideUnitSphere => new Vector3(Range(-1.0f, 1.0f), Range(-1.0f, 1.0f), Range(-1.0f, 1.0f)).normalized * value;
}
