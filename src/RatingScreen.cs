/*
 * On its first Start in a session it counts app launches in PlayerPrefs. The rating screen stays
 * active only from the fifth launch and only while dontremind is unset.
 */
using UnityEngine;

public class RatingScreen : MonoBehaviour
{
	static private bool initialized = false;
	
	void Start()
	{
		if (initialized)
		{
			gameObject.SetActive(false);
			return;
		}
		
		initialized = true;
		
		// There is no return here, so the launch count still rises.
		if (PlayerPrefs.HasKey("dontremind"))
		{
			gameObject.SetActive(false);
		}
		
		int num = PlayerPrefs.GetInt("appstarted", 0);
		num++;
		
		PlayerPrefs.SetInt("appstarted", num);
		
		if (num < 5)
		{
			gameObject.SetActive(false);
		}
	}
	
	public void PermaDisable()
	{
		PlayerPrefs.SetInt("dontremind", 1);
		gameObject.SetActive(false);
	}
}
