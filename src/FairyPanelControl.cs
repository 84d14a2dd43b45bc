/*
 * Shows the player's fairy stone count and sets up the shop cells each time the panel is enabled.
 * Cells are found once among CellContainer's children and typed by their order, so child i becomes
 * FairyCellType i. While enabled, the count label follows ItemData.FairyStoneAdded. A one-time tax
 * notice can pop up for Korean players.
 */
using UnityEngine;
using UnityEngine.UI;

public class FairyPanelControl : MonoBehaviour
{	
	public Text StoneAmountLabel;
    int StoneAmount;

    public GameObject CellContainer;
    FairyCell[] cells;

    private readonly string taxKey = "taxNoti";

    // Use this for initialization
    void Start()
    {
                
    }

    // Update is called once per frame
    void Update()
    {
    }


    void OnEnable()
    {
        SetStoneAmount();
        SetScrollView();
        ShowTaxNotificate();
        ItemData.FairyStoneAdded += SetStoneAmount;
    }

    void ShowTaxNotificate(){
        // The key is saved only when OK is pressed, so the notice comes back on each enable until
        // confirmed. It applies only to Korean and to versions below 1.62.
        bool shown = PlayerPrefsX.GetBool(taxKey);
        if (shown == false)
        {
            if (LocalizedString.currentLanguage == LocalizedString.Language.Korean)
            {
                if (GameControl.Instance.CurrentVersion < 1.62f)
                {
                    PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.TaxNotificate), LocalizedString.val(LocalizedString.TextKey.OK), () =>
                                      {
                                          PlayerPrefsX.SetBool(taxKey, true);
                                      });
                }
            }
        }
    }

    void OnDisable()
    {
        ItemData.FairyStoneAdded -= SetStoneAmount;
    }

    void SetStoneAmount()
    {

        StoneAmount = ItemData.CurrentFairyStone;
        StoneAmountLabel.text = StoneAmount.ToString();

    }

    void GetCell(){
        // Lookup runs only when nothing is cached yet, so later enables reuse the same array.
        if(cells == null || cells.Length == 0){
            cells = CellContainer.GetComponentsInChildren<FairyCell>();
        }
    }

    void SetScrollView(){
        GetCell();
        for (int i = 0; i < cells.Length; i++)
        {
            FairyCell cell = cells[i];
            // Type comes from hierarchy order, so child order under CellContainer must follow the
            // FairyCellType order.
            cell.type = (FairyCell.FairyCellType)i;
            cell.SetCell();
        }
    }
	
}
