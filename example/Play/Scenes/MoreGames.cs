/*
 * Builds the MoreGames scene. A game icon prefab and a "Loading..." TextMesh go to the MoreGames
 * list script. A FlipPanel gets front and back Image children. A PollGames object gets a "New
 * games!" Text that starts disabled, plus the address of an XML list.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	public static partial class Scenes
	{
		static partial void RegisterMoreGames()
		{
			Player.Register("MoreGames", MoreGames);
		}

		/// <summary>
		/// The maker's other games from the promo server: the list of icons, a panel flipping
		/// through the promo icons and the text that tells of new games.
		/// </summary>
		static void MoreGames()
		{
			MainCamera();

			// The icon shows through a MeshRenderer, which is also passed as its image; its
			// collider is 3 by 3 and its Name TextMesh sits 1.2 units below.
			GameObject game = Make("Game", Vector3.zero, typeof(MeshRenderer), typeof(BoxCollider2D), typeof(GameIcon));
			game.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
			Child(game, "Name", new Vector3(0, -1.2f, 0), typeof(TextMesh));
			Player.Set(game.GetComponent<GameIcon>(), "image", game.GetComponent<MeshRenderer>());
			Player.Prefab(game);

			GameObject text = Make("Text", Vector3.zero, typeof(TextMesh));
			text.GetComponent<TextMesh>().text = "Loading...";
			MoreGames list = Make("MoreGames", Vector3.zero, typeof(MoreGames)).GetComponent<MoreGames>();
			Player.Set(list, "gameprefab", game);
			Player.Set(list, "text", text);

			GameObject panel = Make("FlipPanel", Vector3.zero, typeof(RectTransform), typeof(FlipPanel));
			Player.Set(panel.GetComponent<FlipPanel>(), "frontImage", Child(panel, "Front", Vector3.zero, typeof(RectTransform), typeof(Image)).GetComponent<Image>());
			Player.Set(panel.GetComponent<FlipPanel>(), "backImage", Child(panel, "Back", Vector3.zero, typeof(RectTransform), typeof(Image)).GetComponent<Image>());

			GameObject poll = Make("PollGames", Vector3.zero, typeof(RectTransform), typeof(Text), typeof(PollGames));
			poll.GetComponent<Text>().text = "New games!";
			// The text starts disabled, and nothing in this builder enables it.
			poll.GetComponent<Text>().enabled = false;
			Player.Set(poll.GetComponent<PollGames>(), "url", "http://vps.promo.example/games.xml");
		}
	}
}
