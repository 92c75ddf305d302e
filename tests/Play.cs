using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh run at the splash, with no prefs, and the player's output kept.</summary>
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Engine.Output = output;
		Player.Start();
	}

	protected string Said { get { return output.ToString(); } }

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Player.Run(line);
	}

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	protected static T Script<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

	/// <summary>Opens a level scene as Level Selection leaves it: "Level" and "Vehicle" set, one frame run.</summary>
	protected static void Level(int level, int vehicle = 1, string scene = null)
	{
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("Vehicle", vehicle);
		Run("load " + (scene ?? "Level" + level), "wait 0.02");
	}

	/// <summary>The level ended with this result and Game Over is open.</summary>
	protected static void Ended(string result)
	{
		Assert.Equal("Game Over", Engine.Scene);
		Assert.Equal(result, PlayerPrefs.GetString("GameOver"));
	}

	protected static void GameOver(string result, int level)
	{
		PlayerPrefs.SetString("GameOver", result);
		PlayerPrefs.SetInt("Level", level);
		Run("load Game Over");
	}
}
