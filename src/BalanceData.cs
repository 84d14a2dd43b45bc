/// <summary>
/// Balance figures for the dev logs, from the same formulas the game uses.
/// </summary>
public class BalanceData
{
	/// <summary>
	/// Gold from selling what one enemy of the stage drops on average, at the current item tier
	/// (the dev switch sets GameData.CurrentStage first).
	/// </summary>
	public static long GetGoldFromEnemy(int stage)
	{
		int count = (int)(UpgradeData.EnemyMinItemCount + (UpgradeData.EnemyIncreaseItemCountRate * stage)) * 4;
		int maxCount = 400;
		if (stage % 10 == 0)
		{
			maxCount = 480;
			count = (int)(count * UpgradeData.BossItemRate);
		}
		if (count > maxCount)
		{
			count = maxCount;
		}

		ItemData itemData = ItemData.Instance;
		long weightedPrice = 0;
		long totalChance = 0;
		for (int i = 0; i < ItemData.ItemTier; i++)
		{
			int chance = itemData.getItemChance(i);
			weightedPrice += chance * itemData.getItemPrice(((ItemData.ItemSort)i).ToString());
			totalChance += chance;
		}
		if (totalChance == 0)
		{
			return 0;
		}
		return count * weightedPrice / totalChance;
	}

	/// <summary>
	/// Total gold to raise the attack from level 1 to lv.
	/// </summary>
	public static long AttackGoldCalculate(int lv)
	{
		long total = 0;
		for (int i = 1; i < lv; i++)
		{
			total += UpgradeData.HeroAttackUpgradeCost(i);
		}
		return total;
	}
}
