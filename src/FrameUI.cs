/*
 * Shows the average frame rate on a Text on the same GameObject, refreshing and recoloring it
 * every updateInterval seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrameUI : MonoBehaviour
{
    public float updateInterval = 0.5F;

    private Text frameText;
    private float accum;
    private int frames;
    private float timeleft;

    void Awake()
    {
        frameText = gameObject.GetComponent<Text>();
    }

    void Start()
    {
        // Without a Text the component disables itself, so Update never runs.
        if (!frameText)
        {
            Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Sums each frame's instantaneous rate scaled by timeScale. For example, 30 frames at
        // deltaTime 1/60 with timeScale 1 add up to 1800, which gives 60 FPS and a green label.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            frameText.text = System.String.Format("{0:F2} FPS", fps);

            // Below 10 is red, 10 up to 30 is yellow, and 30 or above is green.
            if (fps < 10)
                frameText.color = Color.red;
            else
                if (fps < 30)
                    frameText.color = Color.yellow;
                else
                    frameText.color = Color.green;
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
