using UnityEngine;

namespace GoogleMobileAds.Api
{
    // Types

    public enum AdPosition {
        /// <summary>
        /// Values are fixed explicitly from 0 to 6, and passed numbers depend on them.
        /// </summary>
        Top = 0, // 0x00000000
        Bottom = 1, // 0x00000001
        TopLeft = 2, // 0x00000002
        TopRight = 3, // 0x00000003
        BottomLeft = 4, // 0x00000004
        BottomRight = 5, // 0x00000005
        Center = 6, // 0x00000006
    }
}
