/*
 * One shop cell for a manager costume. SetCell works out whether the costume is equipped, owned or
 * buyable, fills its body sprites and name, and shows either an equip label, an equipped label or
 * a price. Hidden cells are marked, deactivated and returned from immediately.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerCostumeCell : MonoBehaviour
{
    public SpriteRenderer Head;
    public SpriteRenderer Body;
    public SpriteRenderer RightArm;
    public SpriteRenderer LeftArm;
    public SpriteRenderer Leg1;
    public SpriteRenderer Leg2;

    public Text CostumeName;
    public Text BtnText;
    public GameObject CostObject;

    public Text CostText;
    public int CostumeCost
    {
        // Looked up on every read from currentCostume, so it follows the last SetCell call.
        get { return ManagerCostumeData.GetCostumePrice(currentCostume); }
    }

    public MC_CellStatus status;
    public ManagerCostumeData.ManagerCostume currentCostume;

    public enum MC_CellStatus
    {
        unEquip,
        nowEquip,
        canBuy,
        hidden
    }
    
    public void SetCell(ManagerCostumeData.ManagerCostume costume, bool hidden)
    {
        if(hidden)
        {
            status = MC_CellStatus.hidden;
            this.gameObject.SetActive(false);
            return;
        }

        currentCostume = costume;

        // Equipped takes precedence over purchased, which takes precedence over buyable.
        if (currentCostume == ManagerCostumeData.currentCostume)
            status = MC_CellStatus.nowEquip;

        else if (ManagerCostumeData.CheckPurchasedCostume(costume))
            status = MC_CellStatus.unEquip;

        else
            status = MC_CellStatus.canBuy;

        // Expected order is head, body, right arm, left arm and leg. Both legs use index 4, so at
        // least five sprites are needed.
        Sprite[] sp = ManagerCostumeControl.current.GetHeadAndBodySprites(currentCostume);
        Head.sprite = sp[0];
        Body.sprite = sp[1];
        RightArm.sprite = sp[2];
        LeftArm.sprite = sp[3];
        Leg1.sprite = sp[4];
        Leg2.sprite = sp[4];

        CostumeName.text = ManagerCostumeText.CostumeName(currentCostume);

        if(status == MC_CellStatus.unEquip)
        {
            CostObject.SetActive(false);
            BtnText.gameObject.SetActive(true);
            BtnText.text = ManagerCostumeText.getStr(ManagerCostumeText.MCText.equip);
        }
        if(status == MC_CellStatus.nowEquip)
        {
            CostObject.SetActive(false);
            BtnText.gameObject.SetActive(true);
            BtnText.text = ManagerCostumeText.getStr(ManagerCostumeText.MCText.nowEquip);
        }
        
        if(status == MC_CellStatus.canBuy)
        {
            // Only buyable cells show the price, and the button label is hidden for them.
            CostObject.SetActive(true);
            BtnText.gameObject.SetActive(false);
            CostText.text = CostumeCost.ToString();
        }
        if(status == MC_CellStatus.hidden)
        {
            CostObject.SetActive(false);
            BtnText.gameObject.SetActive(false);
            BtnText.text = string.Empty;
        }
       
        
    }
}
