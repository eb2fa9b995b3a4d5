/*
 * Holds three UI Text references for a player's name, rank and score.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardTabScript : MonoBehaviour
{
    public Text PlayerNameText;
    public Text PlayerRankText;
    public Text PlayerScoreText;
}
