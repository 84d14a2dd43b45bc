/*
 * Plays the hero's equipment change when EquipUpgradeCell raises newEquipShow, then stores the new
 * equipment. SetHeroNewEquip swaps to the mirror hero, shakes it for four seconds and loads the
 * new sprites. A chain of Invoke calls then runs ChangeComplete after 4 seconds, EndEffect 2
 * seconds later and Deactive 2 seconds after that, which saves the equipment through EquipData and
 * raises newEquipMake.
 */
using UnityEngine;
public class HeroTypeSetting : MonoBehaviour
{
	public SpriteRenderer[] HeroSprites;
	public SpriteRenderer[] HeroOriginSprites;

	public Animator HeroAnim;

	public GameObject HeroObjects;


	public delegate void EquipMakeEvent();
	public static event EquipMakeEvent newEquipMake;


	public GameObject HeroOrigin;
	public GameObject HeroMirror;


	public EquipData.EquipType equipType;

	public GameObject newEquipObject;
	public Animator EquipAnim;


	void OnEnable()
	{ 
		
		EquipUpgradeCell.newEquipShow += SetHeroNewEquip;
	}

	void OnDisable()
	{
         
		EquipUpgradeCell.newEquipShow -= SetHeroNewEquip;
	}

	void SetHeroOrigin()
	{
		Sprite[] sprites = EquipData.Instance.getHeroSprites(equipType);

		for (int i = 0; i < HeroOriginSprites.Length; i++)
		{
			SpriteRenderer R = HeroOriginSprites[i];
			Sprite result = null;


			// Renderers 6 and 7 take sprites 5 and 6, so renderers 5 and 6 share sprite 5, while
			// every other renderer takes the sprite at its own index.
			if (i == 6)
			{
				result = sprites[5];
			}
			else if (i == 7)
			{
				result = sprites[6];
			}
			else
			{
				result = sprites[i];
			}
			R.sprite = result;
		}
	}




	void SetHeroNewEquip(EquipData.EquipType equip)
	{
		newEquipObject.SetActive(true);
		EquipAnim.SetTrigger("NewEquipShow");
		HeroOrigin.SetActive(false);
		HeroMirror.SetActive(true);

		equipType = equip;

		iTween.Stop(HeroObjects);
		iTween.ShakePosition(HeroObjects, iTween.Hash("x", 0.1f, "time", 4f));
		SetHeroType(Color.white);
		SetHeroOrigin();
		Invoke("ChangeComplete", 4f);
	}

	void ChangeComplete()
	{
		HeroOrigin.SetActive(true);
		HeroMirror.SetActive(false);

		SoundControl.Attack();
		HeroAnim.SetTrigger("Attack1");
		Invoke("EndEffect", 2.0f);

	}
	void EndEffect()
	{
		EquipAnim.SetTrigger("NewEquip");
		Invoke("Deactive", 2.0f);

		ChatControl.EquipChatFire(equipType);

	}
	void Deactive()
	{
		newEquipObject.SetActive(false);

		EquipData.Instance.SetCurrentEquip(equipType);
        

		SoundControl.EquipUp();
		if (newEquipMake != null)
			newEquipMake();
	}


	/// <summary>
	/// Uses the same index mapping as SetHeroOrigin and also tints every renderer with equipColor.
	/// </summary>
	public void SetHeroType(Color equipColor)
	{
		Sprite[] sprites = EquipData.Instance.getHeroSprites(equipType);

		for (int i = 0; i < HeroSprites.Length; i++)
		{
			SpriteRenderer R = HeroSprites[i];
			Sprite result = null;


			if (i == 6)
			{
				result = sprites[5];
			}
			else if (i == 7)
			{
				result = sprites[6];
			}
			else
			{
				result = sprites[i];
			}
			R.sprite = result;
			R.color = equipColor;
		}
	}

}
