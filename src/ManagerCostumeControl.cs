using UnityEngine;

/// <summary>
/// Holds each costume's sprites (head, body, right arm, left arm, leg) and dresses the helper in
/// the saved costume when the game starts.
/// </summary>
public class ManagerCostumeControl : MonoBehaviour
{
	public Sprite[] nomalSprites;
	public Sprite[] butlerSprites;
	public Sprite[] santaSprites;

	public static ManagerCostumeControl current;

	void Awake()
	{
		current = this;
	}

	void Start()
	{
		setManagerCostume();
	}

	public Sprite[] GetHeadAndBodySprites(ManagerCostumeData.ManagerCostume costume)
	{
		Sprite[] sprites = nomalSprites;

		switch (costume)
		{
		case ManagerCostumeData.ManagerCostume.butler:
			sprites = butlerSprites;
			break;
		case ManagerCostumeData.ManagerCostume.santa:
			sprites = santaSprites;
			break;
		}
		return sprites;
	}

	/// <summary>
	/// The helper's renderers, in child order, are head, body, right arm, left arm and the legs;
	/// every renderer past the fourth takes the leg sprite.
	/// </summary>
	public void setManagerCostume()
	{
		Sprite[] sprites = GetHeadAndBodySprites(ManagerCostumeData.currentCostume);
		SpriteRenderer[] parts = SlaveControl.current.GetComponentsInChildren<SpriteRenderer>(true);

		for (int i = 0; i < parts.Length; i++)
		{
			parts[i].sprite = sprites[Mathf.Min(i, 4)];
		}
	}
}
