using System.IO;
using Play;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Starts the game afresh at a scene of the example, with PlayerPrefs in a file of its own.
	/// </summary>
	public static class World
	{
		public static readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");

		public static void Start(string scene, bool keepPrefs = false)
		{
			if (!keepPrefs)
				File.Delete(Prefs);
			Player.Output = null;
			Random.InitState(7);
			Scenes.Start(scene, Prefs);
		}

		public static GameObject Find(string name) { return Player.Find(name); }
	}
}
