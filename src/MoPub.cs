/*
 * Two enums: location-awareness levels starting at zero, and seven screen anchor positions for
 * ads.
 */
using UnityEngine;

public enum MoPubLocationAwareness
{
    TRUNCATED = 0,
    DISABLED,
    NORMAL,
}

public enum MoPubAdPosition
{
    TopLeft = 0,
    TopCenter,
    TopRight,
    Centered,
    BottomLeft,
    BottomCenter,
    BottomRight
}
