using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the game as the host does, from the menu, on typed commands.
/// </summary>
static class Play {
	public static List<string> Printed = new List<string> ();

	public static void Start () {
		Engine.Reset ();
		Printed.Clear ();
		Engine.Print = Printed.Add;
		Host.Start ();
	}

	/// <summary>
	/// From the menu into level n, with every level unlocked.
	/// </summary>
	public static void Level (int n) {
		Start ();
		Run ("click ChooseLevel ChooseLevel.PlayBT", "click ChooseCharacter ChooseCharacter.PoliceChar", "wait 0.1",
			"pref unlockLevel 30", "click ShopScene ShopScene.Level_" + n, "wait 0.1");
	}

	public static void Run (params string[] lines) {
		foreach (string line in lines) {
			Host.Run (line);
		}
	}

	public static T Get<T> (string path) {
		return Engine.Find (path, true).GetComponent<T> ();
	}
}
