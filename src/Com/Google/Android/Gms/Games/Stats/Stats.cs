/*
 * Declares a stats service. Its loadPlayerStats takes an API client and a bool and returns a
 * pending result that yields player stats.
 */
namespace Com.Google.Android.Gms.Games.Stats
{
    using GoogleApiClient = global::Com.Google.Android.Gms.Common.Api.GoogleApiClient;
    using PendingResult = global::Com.Google.Android.Gms.Common.Api.PendingResult<global::Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject>;

    public interface Stats
    {
        PendingResult loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}
