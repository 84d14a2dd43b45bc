/*
 * Builds and refreshes the leaderboard list and the player's own rank label. SetCells parses a
 * JSON array whose entries carry rank, userId and score. It reuses existing rows by index and
 * instantiates new ones under ScrollViewPanel only when the array is longer. The rank label
 * follows TournamentData.rankChangeEvent only while this object is enabled. The static current is
 * set in Awake so that callers can reach the list without a reference.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using System;

public class RankScrollControl : MonoBehaviour {

    public RankCell rankCell;
    public List<RankCell> cells;
    public Transform ScrollViewPanel;


    private readonly string rank_key = "rank";
    private readonly string userId_key = "userId";
    private readonly string score_key = "score";

    public Text UserRankText;
    public static RankScrollControl current;

    void Awake()
    {
        current = this;
    }

    void OnEnable()
    {
        TournamentData.rankChangeEvent += SetRankText;
    }

    void OnDisable()
    {
        TournamentData.rankChangeEvent -= SetRankText;
    }

    /// <summary>
    /// Shows the server's rank (1 is the top); none before a first score.
    /// </summary>
    void SetRankText()
    {
        Debug.Log("setRankText");
        if (TournamentData.currentRank > 0)
        {
            // The MyRank text is used as a format string, and its {0} receives the rank number.
            UserRankText.text = string.Format(LocalizedString.val(LocalizedString.TextKey.MyRank), TournamentData.currentRank);
        }
        else
        {
            UserRankText.text = string.Empty;
        }
    }

    public void SetCells(string dataStr)
    {
        var item = JSONNode.Parse(dataStr);
    
        if (item is JSONArray)
        {
            int count = item.Count;
            
            // An empty list means nothing has been built yet, so one row is created per entry.
            if (cells.Count == 0 || cells == null)
            {
                cells = new List<RankCell>();

                for(int i = 0; i <count; i++)
                {
                    RankCell cell = Instantiate(rankCell) as RankCell;
                    cell.transform.SetParent(ScrollViewPanel);
                    // SetParent keeps the world scale by default, which can leave the row scaled
                    // by the panel. Resetting the local scale to one shows it at prefab size.
                    cell.transform.localScale = Vector3.one;
                    JSONNode data = item[i];
                    cell.SetData(data[rank_key].AsInt, data[userId_key].Value, data[score_key].AsInt);
                    cells.Add(cell);
                }
            }
            else
            {
                // Example: with 5 rows and 8 entries, rows 0 to 4 are rewritten and 3 rows are
                // added. With 3 entries, rows 3 and 4 keep their earlier text.
                for (int i = 0; i < count; i++)
                {
                    if(i < cells.Count)
                    {
                        RankCell cell = cells[i];
                        // A row whose object has been destroyed is skipped rather than replaced,
                        // so that entry is not shown.
                        if (cell != null)
                        {
                            JSONNode data = item[i];
                            cell.SetData(data[rank_key].AsInt, data[userId_key].Value, data[score_key].AsInt);
                        }
                    }
                    else
                    {
                        RankCell cell = Instantiate(rankCell) as RankCell;
                        cell.transform.SetParent(ScrollViewPanel);
                        cell.transform.localScale = Vector3.one;
                        JSONNode data = item[i];
                        cell.SetData(data[rank_key].AsInt, data[userId_key].Value, data[score_key].AsInt);
                        cells.Add(cell);
                    }
                }
            }
        }
        else
        {
            Debug.Log("Rank Data Must be Array");
        }
    }
}
