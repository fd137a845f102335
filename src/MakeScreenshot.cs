/*
 * Keeps one instance alive across scenes. Every frame that S is held, it saves a screenshot named
 * after the scene and the screen resolution.
 */
using UnityEngine;

public class MakeScreenshot : MonoBehaviour 
{
	static private bool initialized;
	
	void Awake()
	{
		if (initialized)
		{
			Destroy(gameObject);
			return;
		}

		initialized = true;

		DontDestroyOnLoad(gameObject);
	}

	void Update () 
	{
		if (Input.GetKey(KeyCode.S))
		{
			Application.CaptureScreenshot(Application.loadedLevelName + " " + Screen.width + " x " + Screen.height + ".png", 1);
			print("Capturing Screenshot");
		}
	}
}
