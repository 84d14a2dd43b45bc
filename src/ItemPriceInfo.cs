/// <summary>
/// A store product's id and its price text as the market reports it.
/// </summary>
[System.Serializable]
public class ItemPriceInfo
{
	public string ItemId;
	public string Price;
}
