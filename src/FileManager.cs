using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the level records in levels.txt under Application.persistentDataPath, one line per level:
/// id,hightScore,gold,isLevelComplete.
/// </summary>
public class FileManager
{
	public static string KEY_CURRENT_LEVEL = "CURRENT_LEVEL";

	static string FilePath { get { return Path.Combine (Application.persistentDataPath, "levels.txt"); } }

	/// <summary>
	/// The records of levels 1 to 12 in level order. The first call makes and saves them: level 1
	/// playable, the others locked, each ending at a score of 1000.
	/// </summary>
	public static List<LevelComplete> GetAllLevelComplete ()
	{
		List<LevelComplete> list = new List<LevelComplete> ();
		if (!File.Exists (FilePath)) {
			for (int i = 1; i <= 12; i++) {
				list.Add (new LevelComplete (i, 1000, 0, i == 1));
			}
			Save (list);
			return list;
		}
		foreach (string line in File.ReadAllLines (FilePath)) {
			string[] f = line.Split (',');
			list.Add (new LevelComplete (int.Parse (f [0]), int.Parse (f [1]), int.Parse (f [2]), f [3] == "1"));
		}
		return list;
	}

	/// <summary>
	/// Records the score of a finished level and unlocks the next one; the last level has no next.
	/// </summary>
	public static void UpdateLevel (int level, int score)
	{
		List<LevelComplete> list = GetAllLevelComplete ();
		list [level - 1].hightScore = score;
		if (level < list.Count) {
			list [level].isLevelComplete = true;
		}
		Save (list);
	}

	static void Save (List<LevelComplete> list)
	{
		List<string> lines = new List<string> ();
		foreach (LevelComplete l in list) {
			lines.Add (l.idLevelComplete + "," + l.hightScore + "," + l.gold + "," + (l.isLevelComplete ? 1 : 0));
		}
		File.WriteAllLines (FilePath, lines);
	}
}
