/*
 * A speech balloon that shows one line of text. While nowTalk is set, it copies TalkPosition's
 * position every frame; CommunicationControl sets both the text and the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkBalloonControl : MonoBehaviour {

    public Transform TalkPosition;
    public Text Talk;
    private Transform ThisTransform;

    private bool _nowTalk;
    [HideInInspector]
    public bool nowTalk
    {
        get
        {
            return _nowTalk;
        }
        set
        {
            _nowTalk = value;
        }
    }
    void Awake()
    {
        ThisTransform = transform;
    }

    // Use this for initialization
    void Start () {
	}

    public void ShowTalk(string val)
    {
        Talk.text = val;
    }

    // Update is called once per frame
    void Update () {
        if (nowTalk)
        {
            ThisTransform.position = TalkPosition.position;
        }
    }
}
