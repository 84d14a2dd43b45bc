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
    /// Each call drops the hide an earlier message scheduled and schedules its own, so a newer
    /// message shows its full 14 seconds.
    /// </summary>
    void Deactive()
    {
        CancelInvoke("DeactiveNotification");
        Invoke("DeactiveNotification", 14f);
    }

    void DeactiveNotification()
    {
        Notification.SetActive(false);
    }
}
