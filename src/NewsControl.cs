using UnityEngine;
using UnityEngine.UI;

public class NewsControl : MonoBehaviour {

    public enum NewsText
    {
        thankFairyA,
        sendFariyStone,
        fairyStoneJoke,
    }
    public GameObject Notification;
    public Text Dailynews;
    public Text Shadow;


    /// <summary>
    /// current must be set before NewsFire is called, otherwise the static call throws.
    /// </summary>
    void Awake()
    {
        current = this;
    }

    public static NewsControl current;

    public static string val(NewsText news)
    {
        return TextParser.GetNews(news.ToString());
    }


    /// <summary>
    /// Shows the same text on the label and on its shadow copy.
    /// </summary>
    public static void NewsFire(string news)
    {
        current.Notification.SetActive(true);
        current.Dailynews.text = news;
        current.Shadow.text = news;
        current.Deactive();
    }

    /// <summary>
    /// Each call schedules its own hide and never cancels an earlier one. A newer message can
    /// therefore be hidden before its 14 seconds pass.
    /// </summary>
    void Deactive()
    {
        Invoke("DeactiveNotification", 14f);
    }

    void DeactiveNotification()
    {
        Notification.SetActive(false);
    }
}
