/*
 * A serializable record of one level: its id, the score TextManager must reach, gold, and a
 * completion flag. FileManager stores and returns these records.
 */
using UnityEngine;
using System;

[System.Serializable]
public class LevelComplete
{
	//define
	public int idLevelComplete;
	public int hightScore;
	public int gold;
	public bool isLevelComplete;
	public LevelComplete (int idLevelComplete, int hightScore, int gold, bool isLevelComplete)
	{
		this.idLevelComplete = idLevelComplete;
		this.hightScore = hightScore;
		this.gold = gold;
		this.isLevelComplete = isLevelComplete;
	}
}
