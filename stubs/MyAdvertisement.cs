// Stand-in for the game's wrapper of its ad service: it shows no ad.
using UnityEngine;

public class MyAdvertisement
{
	public static void ShowFullNormal ()
	{
	}

	/// <summary>Leaves the game.</summary>
	public static void ExitGame ()
	{
		Application.Quit ();
	}
}
