using UnityEngine;

namespace GoogleMobileAds.Api
{
    // Types

    public enum Gender {
        /// <summary>
        /// Unknown is 0, so a default value reads as unknown.
        /// </summary>
        Unknown = 0, // 0x00000000
        Male = 1, // 0x00000001
        Female = 2, // 0x00000002
    }
}
