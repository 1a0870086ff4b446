// Stand-in for Mathfx, the community interpolation helper: only Hermite, which ADS.cs calls.
using UnityEngine;

public static class Mathfx
{
    /// <summary>Eases in and out from start to end: Lerp with value² (3 − 2 value).</summary>
    public static Vector2 Hermite(Vector2 start, Vector2 end, float value)
    {
        return Vector2.Lerp(start, end, value * value * (3.0f - 2.0f * value));
    }
}
