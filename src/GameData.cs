/// <summary>
/// The saved game that DataManager keeps: gold, best score, highest cleared stage, and for each of
/// the 16 heroes whether it is owned and its level.
/// </summary>
public class GameData {
	public int gold;
	public int maxscore;
	public int maxclearstage;
	public bool[] Char_Have = new bool[16];
	public int[] Char_Lv = new int[16];
}
