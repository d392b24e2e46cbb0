/*
 * Describes player statistics values, a loader that returns them through a PendingResult, and the
 * result type that wraps them.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface PlayerStats {
        float getAverageSessionLength();
        float getChurnProbability();
        int getDaysSinceLastPlayed();
        int getNumberOfPurchases();
        int getNumberOfSessions();
        float getSessionPercentile();
        float getSpendPercentile();
        float getSpendProbability();
        float getHighSpenderProbability();
        float getTotalSpendNext28Days();
    }

    public interface Stats {
        
        /// <summary>
        /// The answer arrives later through the returned PendingResult rather than as a direct
        /// return value.
        /// </summary>
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient apiClient, bool forceReload);
    }

    /// <summary>
    /// Extends Result, so a loaded stats result carries both its Status and the PlayerStats.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Result {

        PlayerStats getPlayerStats();
    }
}
