/// <summary>
/// Saved state of the native social logins.
/// </summary>
public class NativeData
{
	static readonly string nativeData_key = "nativeData";
	static readonly string FacebookLogined_key = "FacebookLogined";

	public static bool FacebookLogined
	{
		get
		{
			return SaveData.data[nativeData_key][FacebookLogined_key].AsBool;
		}
		set
		{
			SaveData.data[nativeData_key][FacebookLogined_key] = value.ToString();
			SaveData.save();
		}
	}
}
