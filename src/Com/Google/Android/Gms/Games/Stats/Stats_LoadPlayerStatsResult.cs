/*
 * Result type that carries a PlayerStats object in addition to its status.
 */
namespace Com.Google.Android.Gms.Games.Stats
{
    using Result = global::Com.Google.Android.Gms.Common.Api.Result;

    public interface Stats_LoadPlayerStatsResult : Result
    {
        PlayerStats getPlayerStats();
    }
}
