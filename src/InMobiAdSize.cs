using UnityEngine;

/// <summary>
/// The numbers are fixed codes, not sequential, so keep each value as is; 0 is none of these sizes.
/// </summary>
public enum InMobiAdSize
    {
    Unit_300x250 = 10,  /**< Fixed IAB size for the Medium Rectangle ad, 300X250 pixels */
    Unit_728x90 = 11,  /**< Fixed IAB size for the Leaderboard ad, 728X90 pixels */
    Unit_468x60 = 12,  /**< Fixed IAB size for the Banner ad, 468X60 pixels */
    Unit_320x50 = 15 /**< Fixed IAB size for the Banner ad, 320X50 pixels */
    }
