// Stand-in for the game's ad glue, not rebuilt: it shows no ad, and LoadLevelAds loads its scene.
using UnityEngine;

public static class AddControllerScript
{
	public static void Splash() { }
	public static void MainMenuAdds() { }
	public static void LevelSelectionAds() { }
	public static void GameOverAds() { }
	public static void hudScriptAdd() { }
	public static void ShowChartBoost() { }
	public static void LoadLevelAds(string scene) { Application.LoadLevel(scene); }
}
