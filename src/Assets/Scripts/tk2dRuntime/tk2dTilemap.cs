using System;

using UnityEngine;

/// <summary>
/// Tilemap flags.
/// </summary>
[Flags]
public enum tk2dTileFlags
{
    /// <summary>
    /// No additional flags.
    /// </summary>
	None = 0,

    /// <summary>
    /// Flip on X.
    /// </summary>
    FlipX  = 0x01000000,

    /// <summary>
    /// Flip on Y.
    /// </summary>
    FlipY   = 0x02000000,

    /// <summary>
    /// Rotate 90 degrees.
    /// </summary>
    Rot90   = 0x04000000,
}
