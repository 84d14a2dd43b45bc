/// <summary>
/// Saved flags of the one-time social rewards; a missing flag reads as not given.
/// </summary>
public class RewardData
{
	static readonly string rewardData_key = "rewardData";

	public static bool FacebookPostReward
	{
		get { return getData("FacebookPostReward"); }
		set { saveData("FacebookPostReward", value); }
	}

	public static bool LikeReward
	{
		get { return getData("LikeReward"); }
		set { saveData("LikeReward", value); }
	}

	public static bool TwitterPostReward
	{
		get { return getData("TwitterPostReward"); }
		set { saveData("TwitterPostReward", value); }
	}

	static bool getData(string key)
	{
		return SaveData.data[rewardData_key][key].AsBool;
	}

	static void saveData(string key, bool value)
	{
		SaveData.data[rewardData_key][key] = value.ToString();
		SaveData.save();
	}
}
