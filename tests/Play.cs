using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test plays the game through the host, with its own data folder.</summary>
public abstract class Play : IDisposable
{
	protected readonly string data = Directory.CreateTempSubdirectory ("runner").FullName;

	protected Play ()
	{
		Environment.SetEnvironmentVariable ("RUNNER_DATA", data);
	}

	public void Dispose ()
	{
		Directory.Delete (data, true);
	}

	/// <summary>Runs the commands and returns the last screen.</summary>
	protected static string Run (params string[] commands)
	{
		string screen = "";
		foreach (string command in commands) {
			screen = Host.Run (command);
			Assert.DoesNotContain ("error:", screen);
		}
		return screen;
	}

	/// <summary>Unlocks the levels before it, then plays that level from the menu.</summary>
	protected static string Level (int level = 1)
	{
		for (int i = 1; i < level; i++)
			FileManager.UpdateLevel (i, 1000);
		Host.Boot ();
		return Run ("SettingManager.clickPlay", "LevelManager.OnLevelCLick " + level, "wait 0.1");
	}

	/// <summary>Plays level 1 with a target score that waiting for random spawns will not reach.</summary>
	protected static string Endless ()
	{
		FileManager.UpdateLevel (1, 1000000);
		return Level ();
	}

	protected static T Get<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	/// <summary>Waits until an object of that name is active.</summary>
	protected static void WaitFor (string name)
	{
		for (int i = 0; i < 200 && !Shown (name); i++)
			Run ("wait 0.5");
		Assert.True (Shown (name), name);
	}

	/// <summary>Lets ground pieces leave the check trigger until coins are out, then takes one.</summary>
	protected static string Coin ()
	{
		while (!Shown ("Coins"))
			Run ("map.OnTriggerExit2D check");
		return Run ("playercontrols.OnTriggerEnter2D Coins");
	}
}
