using UnityEngine;
using System.Collections;

public class TransitionFade : MonoBehaviour 
{

	static public bool initialized;
	
	
	// public booleans to see what state the fade is currently in
	static public bool fadingOut;
	static public bool fadingIn;
	static public bool isMainMenu = true; // used to chose which music to play
	
	// fade boolean
	static private bool fade;
	
	// track the scene that will be loaded next
	static private string sceneToLoad;
	
	// timer for fading
	static private float timer;
	
	// async object to asynchronously load a scene
	private AsyncOperation async;
	
	static private bool startLoad;
	
	[SerializeField]
	private Material mat;
	
	private bool waitFade;

	public static string lastScene;
	public static bool mute;

	void Awake()
	{
		// don't destroy the fading objects
		if (initialized)
		{
			Destroy(gameObject);
			return;
		}

		initialized = true;

		DontDestroyOnLoad(gameObject);
		
		// 1 is the resting cutoff; fading out drives it to 0 and fading in back to 1.
		mat.SetFloat("_Cutoff", 1.0f);
	}
	
	// start fading out
	static public void FadeAndLoadScene(string scene)
	{
		lastScene = Application.loadedLevelName;
		fadingOut = true;
		
		// Without the persistent fader the scene loads at once, with no fade.
		if (!initialized)
		{
			Application.LoadLevel(scene);
			return;
		}
		
		// A request during a running fade is ignored, though lastScene and fadingOut are still
		// overwritten.
		if (!fade)
		{
			sceneToLoad = scene;
			fade = true;
			fadingIn = false;
			timer = 0.0f;
			
			startLoad = true;
		}
	}
	
	void OnLevelWasLoaded(int level)
	{	
		// start fade and prepare to switch scenes when loading process finished
		if (waitFade)
		{
			fadingOut = false;
			fadingIn = true;
			waitFade = false;
		}
	}
	
	IEnumerator Load()
	{
		async = Application.LoadLevelAsync(sceneToLoad);
		// The new scene waits here until the fade-out ends and Update allows activation.
		async.allowSceneActivation = false;
		
		yield return async;
	}
	
	void Update()
	{
		if (mute)
		{
			GetComponent<AudioSource>().enabled = false;
		}
		else
		{
			GetComponent<AudioSource>().enabled = true;
		}
		
		if (fade)
		{
			if (startLoad)
			{
				StartCoroutine("Load");
				startLoad = false;
				
				// play sound when returning to the game scene
				if (sceneToLoad == "CategorySelect" && Application.loadedLevelName == "GameScene")
				{
					GetComponent<AudioSource>().Play();
				}
			}
			// fade out
			timer += Time.deltaTime/1.3f;
			
			mat.SetFloat("_Cutoff", Mathf.SmoothStep(1.0f, 0.0f, timer));

			// Fades the music out on the way into GameScene and back in on the way from it to
			// CategorySelect.
			if (sceneToLoad == "GameScene")
			{
				GetComponent<AudioSource>().volume -= Time.deltaTime;
			}
			else if (sceneToLoad == "CategorySelect" && Application.loadedLevelName == "GameScene")
			{
				GetComponent<AudioSource>().volume += Time.deltaTime;
			}
			
			if (timer >= 1.0f)
			{
				if (sceneToLoad == "GameScene")
				{
					GetComponent<AudioSource>().volume = 0.0f;
					GetComponent<AudioSource>().time = 0.0f;
					GetComponent<AudioSource>().Stop();
				}
				
				timer = 0.0f;
				
				// stop fading and assume loading finished now
				fade = false;
				// Tells OnLevelWasLoaded to switch from fading out to fading in once the scene
				// arrives.
				waitFade = true;
				
				if (sceneToLoad == "MainMenu" || sceneToLoad == "MoreGames")
					isMainMenu = true;
				else
					isMainMenu = false;
				
				async.allowSceneActivation = true;
			}
		}
		
		if (fadingIn)
		{
			timer += Time.deltaTime/1.3f;
			mat.SetFloat("_Cutoff", Mathf.SmoothStep(0.0f, 1.0f, timer));
			
			if (timer >= 1.0f)
			{
				timer = 0.0f;
				mat.SetFloat("_Cutoff", 1.0f);
				fadingIn = false;
			}
			
		}
		
			
		if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
		
	}
}
