/// <summary>
/// Ids of the game's Play Games resources, as the Play Games setup generates them.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_highscores = "leaderboard_highscores";
}
