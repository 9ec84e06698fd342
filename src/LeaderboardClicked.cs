/*
 * On leaving its animator state, clears the clicked flag and opens the Google Play Games high
 * score leaderboard.
 */
using UnityEngine;

public class LeaderboardClicked : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
    {
        animator.SetBool("clicked", false);
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_highscores);
    }
}
