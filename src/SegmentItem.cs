/*
 * Draws one segment of a toggle group as selected or unselected by swapping its background sprite,
 * its text colour and an optional highlight object. Its two colours are hidden in the Inspector
 * and are set by SegmentControl.Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SegmentItem : MonoBehaviour {

    [HideInInspector]
    public Toggle toggle;
    public Image backImage;
    public Sprite SelectedSprite, UnSelectedSprite;

    [HideInInspector]
    public Color Selected, UnSelected;

    public GameObject SelectedObject;

    public ShadowText sText;
    void Awake()
    {
        toggle = base.gameObject.GetComponent<Toggle>();
    }

    void Start()
    {
        LanguageSelect.languageChangeEvent += LanguageChanged;
    }

    void OnDestroy()
    {
        LanguageSelect.languageChangeEvent -= LanguageChanged;
    }

    void LanguageChanged()
    {
        // Turning the highlight off and on again restarts it after a language change; this happens
        // only for the selected segment.
        if (toggle.isOn)
        {
            SelectedObject.SetActive(false);
            SelectedObject.SetActive(true);
        }
    }

    public void ChangeStatus(bool selected)
    {
        if (selected)
        {
            backImage.sprite = SelectedSprite;
            sText.color = Selected;
        }
        else
        {
            backImage.sprite = UnSelectedSprite;
            sText.color = UnSelected;
        }

        // SelectedObject is optional in this method.
        if (SelectedObject != null)
        {
            SelectedObject.SetActive(selected);
        }
    }

    void Update()
    {

    }
}
