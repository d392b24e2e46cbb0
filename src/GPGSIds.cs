/// <summary>
/// Holds one compile-time string constant naming a leaderboard identifier.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_score_open_level_rank = "LEADERBOARD_ID_PLACEHOLDER";
}
