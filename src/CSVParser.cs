using SimpleJSON;

/// <summary>
/// Reads the CSV text files in Resources. The upgrade tables have a header row, then one row a
/// step: "step,item,amount[,item,amount...]", served as an array of rows, each an array of
/// {"key": item, "value": amount}.
/// </summary>
public class CSVParser
{
	public static readonly string EquipUpgradeFile = "Upgrade - equip";
	public static readonly string DealUpgradeFile = "Upgrade - deal";

	public static string getCSVData(string fileName)
	{
		return FileSystem.ReadResourceOriginalFile(fileName);
	}

	/// <summary>
	/// Row r is the cost of making equipment tier r + 1 from tier r.
	/// </summary>
	public static JSONNode EquipUpgradeData
	{
		get { return getTable(EquipUpgradeFile); }
	}

	/// <summary>
	/// Row r is the cost of raising the deal skill from level r + 1.
	/// </summary>
	public static JSONNode DealUpgradeData
	{
		get { return getTable(DealUpgradeFile); }
	}

	static JSONNode getTable(string fileName)
	{
		JSONArray table = new JSONArray();
		string[] lines = getCSVData(fileName).Split('\n');
		for (int i = 1; i < lines.Length; i++)
		{
			string[] cells = lines[i].Trim().Split(',');
			if (cells.Length < 3)
			{
				continue;
			}
			JSONArray row = new JSONArray();
			for (int c = 1; c + 1 < cells.Length; c += 2)
			{
				JSONClass item = new JSONClass();
				item["key"] = cells[c];
				item["value"] = cells[c + 1];
				row.Add(item);
			}
			table.Add(row);
		}
		return table;
	}
}
