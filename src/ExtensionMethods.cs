using UnityEngine;

public static class ExtensionMethods
{
    /// <summary>
    /// Maps value linearly from the range from1..to1 onto from2..to2. For example, -1 in -1..0.1
    /// becomes 0 in 0..0.99.
    /// </summary>
    public static float Map(this float value, float from1, float to1, float from2, float to2)
    {
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }
}
