// Sign-in stand-in for Social, UnityEngine.SocialPlatforms and GooglePlayGames (Google Play Games services):
// no sign-in service here, so nobody is ever signed in, every callback answers false and no scores are loaded.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
        string formattedValue { get; }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class NoUser : ILocalUser
        {
            public bool authenticated
            {
                get { return false; }
            }

            public void Authenticate(Action<bool> callback)
            {
                callback(false);
            }
        }

        public static ILocalUser localUser { get; } = new NoUser();

        public static void ShowAchievementsUI()
        {
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            callback(false);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            callback(false);
        }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            callback(new IScore[0]);
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public class EventsClient
        {
            /// <summary>
            /// Records nothing, whereas the Play Games plugin adds the steps to the event's count.
            /// </summary>
            public void IncrementEvent(string eventId, uint stepsToIncrement)
            {
            }
        }

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public EventsClient Events { get; } = new EventsClient();

        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        /// <summary>
        /// Opens no leaderboard screen, unlike the Play Games plugin.
        /// </summary>
        public void ShowLeaderboardUI(string leaderboardId)
        {
        }
    }
}
