// Stand-in for the Google Play Games plug-in, whose sign-in and leaderboard service cannot be had
// here: no sign-in (every player has one name) and no service; each board keeps its scores in
// memory, and showing a board prints them.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new();
        public readonly Dictionary<string, List<long>> scores = new();

        public string GetUserDisplayName() => "Player";

        public void ReportScore(long score, string board, string metadata, Action<bool> callback)
        {
            if (!scores.ContainsKey(board)) scores[board] = new List<long>();
            scores[board].Add(score);
            callback(true);
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine($"Leaderboard {board}: {string.Join(", ", scores.GetValueOrDefault(board, new List<long>()))}");
        }
    }
}
