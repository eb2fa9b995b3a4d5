// Stand-in for Unity's Social API as used for the Play Games sign-in, leaderboard and achievements, written from the game's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    /// <summary>Sign-in always succeeds. Reports are kept, and answered true, only once signed in.
    /// Callbacks run at once.</summary>
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Console.Out.WriteLine("Social: signed in");
                callback?.Invoke(true);
            }
        }

        static readonly LocalUser user = new LocalUser();
        public static ILocalUser localUser => user;

        /// <summary>Leaderboard id to every score reported to it, in order.</summary>
        public static readonly Dictionary<string, List<long>> Scores = new Dictionary<string, List<long>>();
        /// <summary>Achievement id to the highest progress reported (100 = unlocked).</summary>
        public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated)
            {
                if (!Scores.TryGetValue(board, out var list)) Scores[board] = list = new List<long>();
                list.Add(score);
            }
            callback?.Invoke(user.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated)
                Achievements[achievementID] = Achievements.TryGetValue(achievementID, out var old) ? Math.Max(old, progress) : progress;
            callback?.Invoke(user.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            Console.Out.WriteLine("Leaderboards:" + (Scores.Count == 0 ? " none" : ""));
            foreach (var kv in Scores.OrderBy(kv => kv.Key, StringComparer.Ordinal))
                Console.Out.WriteLine($"  {kv.Key}: best {kv.Value.Max()}, last {kv.Value[kv.Value.Count - 1]}");
        }

        public static void ShowAchievementsUI()
        {
            Console.Out.WriteLine("Achievements:" + (Achievements.Count == 0 ? " none" : ""));
            foreach (var kv in Achievements.OrderBy(kv => kv.Key, StringComparer.Ordinal))
                Console.Out.WriteLine($"  {kv.Key}: {kv.Value}%");
        }

        /// <summary>For tests: signs out and forgets every report.</summary>
        public static void Reset() { user.authenticated = false; Scores.Clear(); Achievements.Clear(); }
    }
}
