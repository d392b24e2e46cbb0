using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    // Types

    public enum DataSource {
        /// <summary>
        /// Zero, the default, reads from the cache or the network.
        /// </summary>
        ReadCacheOrNetwork = 0, // 0x00000000
        ReadNetworkOnly = 1, // 0x00000001
    }
}
