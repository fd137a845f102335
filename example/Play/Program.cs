using System;
using UnityEngine;

namespace Play
{
	/// <summary>
	/// Starts the game at MainMenu or the scene named on the command line, then reads commands.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			Scenes.Start(args.Length > 0 ? args[0] : "MainMenu", PlayerPrefs.path);
			Shell.Run(Console.In);
		}
	}
}
