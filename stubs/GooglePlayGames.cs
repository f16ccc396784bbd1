// Stand-in for the Google Play Games plug-in (a sign-in, achievements and leaderboard service): the
// local user signs in on Authenticate; achievements unlocked and each leaderboard's best score are
// kept in memory and printed by the two screens. The other types are bare declarations that the
// plug-in files in src/ only name.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        internal static PlayGamesPlatform instance;
        readonly SortedSet<string> achievements = new SortedSet<string>();
        readonly SortedDictionary<string, long> leaderboards = new SortedDictionary<string, long>();

        /// <summary>
        /// This stub ignores the configuration; the real plug-in builds its client from it.
        /// </summary>
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
        {
            if (instance == null)
            {
                instance = new PlayGamesPlatform();
            }
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance;
            return instance;
        }

        public ILocalUser localUser
        {
            get { return this; }
        }

        bool authenticated;

        /// <summary>
        /// In this stub, sign-in succeeds at once and always reports true. The real plug-in signs
        /// in through the Play Games service and can report failure.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        /// <summary>
        /// Progress 100 unlocks the achievement; before sign-in nothing is kept and the answer is
        /// false.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated && progress >= 100.0)
            {
                achievements.Add(achievementID);
            }
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (authenticated && (!leaderboards.TryGetValue(board, out best) || score > best))
            {
                leaderboards[board] = score;
            }
            callback(authenticated);
        }

        /// <summary>
        /// This stub prints the unlocked achievement IDs to the console instead of opening the
        /// plug-in's achievements screen.
        /// </summary>
        public void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements unlocked: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements)));
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards:" + (leaderboards.Count == 0 ? " no scores" : ""));
            foreach (KeyValuePair<string, long> entry in leaderboards)
            {
                Console.WriteLine("  " + entry.Key + ": " + entry.Value);
            }
        }
    }

    public interface TokenClient
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }

    public class PlayerStats
    {
    }

    public enum CommonStatusCodes
    {
        Success = 0
    }

    public enum ResponseStatus
    {
        Success = 1
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }

    public class TurnBasedMatch
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames.OurUtils
{
    public static class Logger
    {
    }
}

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class GoogleApiClient
    {
    }

    public class PendingResult<R>
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
