/*
 * Keeps a text and its shadow copy showing the same string, while their colours are set
 * separately. The text setter writes both labels, and the getter returns the last value set rather
 * than reading the labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShadowText : MonoBehaviour {

    public Text OriginText;
    public Text shadowT;
    string _text;
    public string text
    {
        get
        {
            return _text;
        }
        set
        {
            _text = value;
            OriginText.text = _text;
            shadowT.text = _text;
        }
    }

    public Color color
    {
        set
        {
            OriginText.color = value;
        }
    }

    public Color shadowColor
    {
        set
        {
            shadowT.color = value;
        }
    }
}
