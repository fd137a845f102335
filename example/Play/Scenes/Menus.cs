/*
 * Builds the menu scenes and the Helpers scene. RegisterMenus pairs each scene name with its
 * builder; Scenes.Start calls it, with the other Register methods, before Player.Load, so every
 * name exists by the time the first scene loads. Each builder makes a camera, most also add the
 * shared fade, then lay out buttons and pass values to scripts by member name through Player.Set.
 * Hold is the common path for press-and-hold buttons: it builds the button, its hidden hint and
 * the Ui.Button hooks, then returns the script so the caller can set a scene or links on it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	public static partial class Scenes
	{
		/// <summary>
		/// Every Hold button shows this hint, whichever script it carries; the main menu's Play
		/// button also gets per-language text through a LocalizedText on the same hint child.
		/// </summary>
		const string Hint = "Hold for 3 seconds";

		static partial void RegisterMenus()
		{
			Player.Register("MainMenu", MainMenu);
			Player.Register("CategorySelect", CategorySelect);
			Player.Register("PurchaseScreen", PurchaseScreen);
			Player.Register("GameScene", GameScene);
			Player.Register("Helpers", Helpers);
		}

		/// <summary>
		/// A button worked by holding it: pointer-down and pointer-up reach the script's MouseDown
		/// and MouseUp. Its hint, hidden until then, is a Text or (hintObject) a whole object.
		/// </summary>
		static T Hold<T>(string name, Vector3 position, bool hintObject = false) where T : MonoBehaviour
		{
			GameObject button = Make(name, position, typeof(Image), typeof(T));
			button.GetComponent<Image>().sprite = Art(name);
			GameObject hint = Child(button, name + "Hint", new Vector3(0, 1, 0), typeof(Text));
			Text text = hint.GetComponent<Text>();
			text.text = Hint;
			// A hint object is switched off as a whole, while a Text hint only has its Text
			// disabled, so the script gets either the GameObject or the Text through the same
			// "text" member.
			if (hintObject)
				hint.SetActive(false);
			else
				text.enabled = false;
			// The cast to object gives the conditional a common type; a GameObject and a Text have
			// none, and without the cast this line would not compile.
			Player.Set(button.GetComponent<T>(), "text", hintObject ? (object)hint : text);
			// There is no click handler, only press and release, and SendMessage delivers
			// MouseDown and MouseUp to every script on the button that has such a method.
			Ui.Button(button, null, () => button.SendMessage("MouseDown"), () => button.SendMessage("MouseUp"));
			return button.GetComponent<T>();
		}

		static void MainMenu()
		{
			MainCamera();
			Fade();
			// Marks this as the free build and gives two store ids per platform, listed in the
			// same order for iOS and Android.
			BuildSettings build = Make("BuildSettings", Vector3.zero, typeof(BuildSettings)).GetComponent<BuildSettings>();
			Player.Set(build, "isFree", true);
			Player.Set(build, "storeLinksIOS", new[] { "100000001", "100000002" });
			Player.Set(build, "storeLinksAndroid", new[] { "com.example.slidingpuzzle.free", "com.example.slidingpuzzle" });

			ChangeSceneButton play = Hold<ChangeSceneButton>("Play", new Vector3(0, -2, 0));
			Player.Set(play, "scene", "CategorySelect");
			// The array has one entry for each SystemLanguage value up to Unknown, so those values
			// index inside it; every entry defaults to the English text and only Dutch is
			// replaced.
			string[] texts = new string[(int)SystemLanguage.Unknown + 1];
			for (int i = 0; i < texts.Length; i++)
				texts[i] = "Hold to " + Environment.NewLine + "play";
			texts[(int)SystemLanguage.Dutch] = "Houd vast om " + Environment.NewLine + "te spelen";
			// Hold adds only the hint as a child, so GetChild(0) is that hint and the
			// LocalizedText lands on the Text under Play.
			Player.Set(play.transform.GetChild(0).gameObject.AddComponent<LocalizedText>(), "texts", texts);
			Hold<MoreGamesButton>("MoreGamesButton", new Vector3(6, -3, 0));
			Hold<ShareButton>("Share", new Vector3(-6, -3, 0), true);

			// Mute is built by hand rather than with Hold because it uses a plain click; the
			// sprite already on its Image becomes sprite1, so the first state shown matches
			// sprite1.
			GameObject muteButton = Make("Mute", new Vector3(-7, 4, 0), typeof(Image), typeof(Mute));
			Mute mute = muteButton.GetComponent<Mute>();
			muteButton.GetComponent<Image>().sprite = Art("sound on");
			Player.Set(mute, "sprite1", muteButton.GetComponent<Image>().sprite);
			Player.Set(mute, "sprite2", Art("sound off"));
			Ui.Button(muteButton, mute.Click);

			// global:: is needed because inside Scenes the name MainMenu resolves to the builder
			// method, not to the MainMenu namespace.
			GameObject drawing = Make("ConnectAnimation", new Vector3(0, 2, 0), typeof(LineRenderer), typeof(global::MainMenu.ConnectAnimation));
			// One material serves as the renderer's shared material and as linesMat, so a colour
			// change on it shows in both.
			Material lines = drawing.GetComponent<LineRenderer>().sharedMaterial = new Material(Shader.Find("Sprites/Default"));
			lines.color = Color.black;
			global::MainMenu.ConnectAnimation connect = drawing.GetComponent<global::MainMenu.ConnectAnimation>();
			Player.Set(connect, "linesMat", lines);
			// There are four points, the last at the same spot as the first, so a path through
			// them in order closes a triangle.
			Player.Set(connect, "points", new[] { Child(drawing, "Dot1", new Vector3(-1, -1, 0)), Child(drawing, "Dot2", new Vector3(0, 1, 0)),
				Child(drawing, "Dot3", new Vector3(1, -1, 0)), Child(drawing, "Dot4", new Vector3(-1, -1, 0)) });

			// The rating screen sits at z -1, in front of the menu. Rate is moved under it after
			// Hold; assigning transform.parent keeps its world position, so it stays at (-2, -1,
			// -1).
			GameObject rating = Make("RatingScreen", new Vector3(0, 0, -1), typeof(Image), typeof(RatingScreen));
			BuyNowButton rate = Hold<BuyNowButton>("Rate", new Vector3(-2, -1, -1), true);
			rate.transform.parent = rating.transform;
			Player.Set(rate, "linkToCurGame", true);
			Player.Set(rate, "permadisable", true);
			// Never is a plain Image child whose click calls the screen's PermaDisable.
			Ui.Button(Child(rating, "Never", new Vector3(2, -1, 0), typeof(Image)), rating.GetComponent<RatingScreen>().PermaDisable);

			// These three objects get no settings here; only their presence in the scene matters.
			Make("BannerAd", Vector3.zero, typeof(BannerAd));
			Make("MakeScreenshot", Vector3.zero, typeof(MakeScreenshot));
			Make("GraphicsBenchmark", Vector3.zero, typeof(GraphicsBenchmark));
		}

		static void CategorySelect()
		{
			MainCamera();
			Fade();
			// The padlock goes through Player.Prefab once, and the object returned is what the
			// locked frame receives as lockPrefab.
			GameObject padlock = Player.Prefab(Make("Lock", Vector3.zero, typeof(SpriteRenderer)));
			padlock.GetComponent<SpriteRenderer>().sprite = Art("lock");
			// Frames stand 3 units apart, with i = 0 at x -6 and i = 4 at x 6; 250-pixel art at
			// 100 pixels a unit is 2.5 units, the size of each collider.
			for (int i = 0; i < 5; i++)
			{
				GameObject frame = Make("Frame" + (i + 1), new Vector3(i * 3 - 6, 0, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(global::MainMenu.Frame));
				frame.GetComponent<SpriteRenderer>().sprite = Art("category " + (i + 1), 250, 250);
				frame.GetComponent<BoxCollider2D>().size = new Vector2(2.5f, 2.5f);
				Player.Set(frame.GetComponent<global::MainMenu.Frame>(), "category", (Category)i);
				Player.Set(frame.GetComponent<global::MainMenu.Frame>(), "loadScene", true);
				// Only the fifth frame (i = 4) gets a FrameLock, which is looked up by its full
				// name in the assembly that holds Category.
				if (i < 4)
					continue;
				Component frameLock = frame.AddComponent(typeof(Category).Assembly.GetType("MainMenu.FrameLock"));
				Player.Set(frameLock, "game", "category5");
				Player.Set(frameLock, "locked", true);
				Player.Set(frameLock, "lockPrefab", padlock);
				Player.Set(frameLock, "thumbnail", frame.GetComponent<SpriteRenderer>());
			}

			// The shop is in front of the frames; its buttons do their own hit test.
			GameObject shop = Make("Shop", new Vector3(0, 0, -1), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ShopController));
			shop.GetComponent<SpriteRenderer>().sprite = Art("shop", 500, 300);
			// The 5 by 3 collider matches the 500 by 300 pixel shop art.
			shop.GetComponent<BoxCollider2D>().size = new Vector2(5, 3);
			// Close and Restore each get their named flag set to true; Buy passes null, so no flag
			// is set on its PopupButton.
			ShopButton(shop, "Close", new Vector3(2, 1, 1), "destroyButton");
			ShopButton(shop, "Buy", new Vector3(-1, -1, 1), null);
			ShopButton(shop, "Restore", new Vector3(1, -1, 1), "restoreButton");

			// Back is given the scene name "last", as in PurchaseScreen; GameScene's Back names
			// CategorySelect directly.
			Player.Set(Hold<ChangeSceneButton>("Back", new Vector3(-7, 4, 0)), "scene", "last");
		}

		static void ShopButton(GameObject shop, string name, Vector3 localPosition, string kind)
		{
			// Children sit at local z 1 under the shop at z -1, which puts them at world z 0
			// because the shop is not scaled.
			GameObject button = Child(shop, name, localPosition, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(PopupButton));
			button.GetComponent<SpriteRenderer>().sprite = Art(name);
			if (kind != null)
				Player.Set(button.GetComponent<PopupButton>(), kind, true);
		}

		static void PurchaseScreen()
		{
			MainCamera();
			Fade();
			Hold<PurchaseScreenButton>("Purchase", new Vector3(0, 1, 0));
			BuyNowButton paid = Hold<BuyNowButton>("BuyPaid", new Vector3(-4, -2, 0), true);
			Player.Set(paid, "linkToPaidVersion", true);
			// Each DisableIf is added after Hold, so it sits beside the BuyNowButton; BuyPaid uses
			// enableIfFree and OtherGame uses enableIfCategory.
			Player.Set(paid.gameObject.AddComponent<DisableIf>(), "enableIfFree", true);
			BuyNowButton other = Hold<BuyNowButton>("OtherGame", new Vector3(4, -2, 0), true);
			Player.Set(other, "androidLink", "market://details?id=com.example.horsepuzzle");
			Player.Set(other.gameObject.AddComponent<DisableIf>(), "enableIfCategory", true);
			Make("BannerShow", Vector3.zero, typeof(BannerShow));
			Player.Set(Hold<ChangeSceneButton>("Back", new Vector3(-7, 4, 0)), "scene", "last");
		}

		static void GameScene()
		{
			MainCamera();
			Fade();
			Player.Set(Hold<ChangeSceneButton>("Back", new Vector3(-7, 4, 0)), "scene", "CategorySelect");
		}

		static void Helpers()
		{
			MainCamera();
			// DemoScript's public guiSkin gets a new, empty GUISkin.
			Make("Demo", Vector3.zero, typeof(DemoScript)).GetComponent<DemoScript>().guiSkin = new GUISkin();
			Make("Panel", new Vector3(0, -3, 0), typeof(SpriteRenderer), typeof(Panel)).GetComponent<SpriteRenderer>().sprite = Art("panel", 200, 300);
			GameObject button = Make("Vibrate", new Vector3(0, 2, 0), typeof(Image), typeof(Vibrate));
			Vibrate vibrate = button.GetComponent<Vibrate>();
			// Vibrate uses all three Ui.Button hooks: Vib on click, StartVibrate on press and
			// StopVibrate on release.
			Ui.Button(button, vibrate.Vib, vibrate.StartVibrate, vibrate.StopVibrate);
		}
	}
}
