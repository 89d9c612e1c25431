using UnityEngine;

public static class Utility
{
    // Degrees from 'from' to 'to': 0 to the right, 90 up.
    public static float GetAngleBetweenPos(Vector2 from, Vector2 to)
    {
        return Mathf.Atan2(to.y - from.y, to.x - from.x) * Mathf.Rad2Deg;
    }
}
