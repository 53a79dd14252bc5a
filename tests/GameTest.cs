// The game as the start runs it: the example's scenes on the player, driven by typed commands, from cleared PlayerPrefs.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTest {
	protected StringWriter output = new StringWriter();

	/// <summary>
	/// Launches to the start screen, with one turn played so that help stays away.
	/// </summary>
	public GameTest() {
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		GlobalController.turnCount = 1;
		Scenes.Register();
		Player.Load("Boot");
		Run("wait 0.1");
	}

	static protected void Run(params string[] commands) {
		foreach(string command in commands)
			Program.Run(command);
	}

	/// <summary>
	/// Opens Main by name, with coins dropped straight down.
	/// </summary>
	static protected void StartTurn() {
		Player.Load("Main");
		GameManager.instance.isTest = true;
	}

	/// <summary>
	/// Ends the turn with that many coins: the falling coin is dragged off the side until the
	/// game-over screen shows.
	/// </summary>
	static protected void EndTurn(int coins) {
		GameManager.instance.coinEffective = coins;
		for(int i = 0; i < 300 && GameObject.Find("GameOver") == null; i++)
			Run("drag 300");
	}

	static protected T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	static protected Transform Child(string parent, string name) {
		Transform transform = GameObject.Find(parent).transform;
		for(int i = 0; i < transform.childCount; i++) {
			if(transform.GetChild(i).gameObject.name == name)
				return transform.GetChild(i);
		}
		return null;
	}
}
