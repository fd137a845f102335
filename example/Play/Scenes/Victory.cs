using UnityEngine;

namespace Play
{
	public static partial class Scenes
	{
		static partial void RegisterVictory()
		{
			Player.Register("Victory", Victory);
		}

		/// <summary>
		/// The victory effects: objects rising from below the view, a fairy flying across, fireworks,
		/// and the small scripts that scenes place here and there.
		/// </summary>
		static void Victory()
		{
			MainCamera();
			GameObject sparkly = Player.Prefab(Make("Sparkly", Vector3.zero, typeof(ParticleSystem), typeof(ParticleSystemAutoDestroy)));
			sparkly.GetComponent<ParticleSystem>().startLifetime = 1;
			AudioClip[] chimes = { Clip("chime1", 0.5f), Clip("chime2", 0.5f) };

			// Bounce lifts a victory object (its Fairy keeps only x on the wave) and sends it sideways on a tap.
			GameObject balloon = Player.Prefab(Make("Balloon", Vector3.zero, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(VictoryObject), typeof(Fairy), typeof(Bounce)));
			Sprite[] images = { Art("balloon"), Art("star"), Art("heart") };
			balloon.GetComponent<SpriteRenderer>().sprite = images[0];
			Player.Set(balloon.GetComponent<VictoryObject>(), "victoryImages", images);
			Player.Set(balloon.GetComponent<Fairy>(), "fairySounds", chimes);
			Player.Set(balloon.GetComponent<Fairy>(), "sparklyPrefab", sparkly);
			Player.Set(Make("VictoryObjectSpawner", Vector3.zero, typeof(VictoryObjectSpawner)).GetComponent<VictoryObjectSpawner>(), "victoryObject", new[] { balloon });

			GameObject fairy = Make("Fairy", new Vector3(10, 2, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Fairy), typeof(Bounce));
			fairy.GetComponent<SpriteRenderer>().sprite = Art("fairy");
			Fairy flying = fairy.GetComponent<Fairy>();
			flying.moveSpeed = 2;
			flying.waveLength = 2;
			flying.waveHeight = 1;
			Player.Set(flying, "fairySounds", chimes);
			Player.Set(flying, "sparklyPrefab", sparkly);

			// A rocket a second, each living 2.5 s: a whistle as one goes up, an explosion as one ends.
			GameObject fireworks = Make("Fireworks", new Vector3(0, 3, 0), typeof(ParticleSystem), typeof(FireworksSound));
			fireworks.GetComponent<ParticleSystem>().emissionRate = 1;
			fireworks.GetComponent<ParticleSystem>().startLifetime = 2.5f;
			Player.Set(fireworks.GetComponent<FireworksSound>(), "explosions", new[] { Clip("explosion1"), Clip("explosion2") });
			Player.Set(fireworks.GetComponent<FireworksSound>(), "whistles", new[] { Clip("whistle") });

			Make("Flower", new Vector3(-6, -4, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Flower)).GetComponent<SpriteRenderer>().sprite = Art("flower");
			GameObject bell = Make("Bell", new Vector3(6, -4, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(PlaySoundWhenClicked));
			bell.GetComponent<SpriteRenderer>().sprite = Art("bell");
			bell.GetComponent<AudioSource>().clip = Clip("ding");
			bell.GetComponent<AudioSource>().playOnAwake = false;
			Make("Sign", new Vector3(-6, 4, 0), typeof(SpriteRenderer), typeof(HideOneFrame)).GetComponent<SpriteRenderer>().sprite = Art("sign");
			Make("SpawnPoint", new Vector3(6, 4, 0), typeof(SpriteRenderer), typeof(Assembly.Spawn)).GetComponent<SpriteRenderer>().sprite = Art("marker");
			Make("Sunbeams", new Vector3(0, 0, 1), typeof(SpriteRenderer), typeof(Counting.RotateSunbeams)).GetComponent<SpriteRenderer>().sprite = Art("sunbeams", 400, 400);
		}
	}
}
