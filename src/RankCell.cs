/*
 * Fills one leaderboard row: the rank and nickname are joined as "rank. nick", so 3 and "nick"
 * give "3. nick", and the score is shown as plain digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankCell : MonoBehaviour {

    public Text RankAndNameText;
    public Text ScoreText;

    public void SetData(int rank, string nick, int score)
    {
        string rankAndName = string.Format("{0}. {1}", rank, nick);
        RankAndNameText.text = rankAndName;
        ScoreText.text = score.ToString();
    }
}
