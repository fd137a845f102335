using UnityEngine;

namespace Play
{
	public static partial class Scenes
	{
		static partial void RegisterMenus()
		{
			Player.Register("MainMenu", MainMenu);
		}

		static void MainMenu()
		{
			MainCamera();
			Fade();
		}
	}
}
