/// <summary>
/// PlayerPrefs keys.
/// </summary>
public class GameEnums
{
	/// <summary>
	/// Each string matches its constant's name; changing a string stops reads of values saved under
	/// the old key.
	/// </summary>
	public const string Distance = "Distance";
	public const string Coins = "Coins";
	public const string IsAppStart = "IsAppStart";
	public const string Keys = "Keys";
	public const string TotalUnlockedChars = "TotalUnlockedChars";
}
