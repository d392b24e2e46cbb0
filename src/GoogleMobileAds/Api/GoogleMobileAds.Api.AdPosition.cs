/*
 * Lists the seven screen anchors an ad view can use, numbered zero to six.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
    }
}
