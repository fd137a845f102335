using UnityEngine;

public class BuyNowButton : MonoBehaviour 
{
	private bool isMouseDown;
	private float timer;
	
	[SerializeField]
	private GameObject text;
	
	[SerializeField]
	private string androidLink;
	[SerializeField]
	private string appleLink;
	[SerializeField]
	private bool linkToCurGame;
	[SerializeField]
	private bool linkToPaidVersion;
	[SerializeField]
	private bool permadisable;
	
	void Update()
	{
		if (isMouseDown)
		{
			timer += Time.deltaTime;

			if (timer >= 3.0f)
			{
				text.SetActive(false);
				Click();
				isMouseDown = false;
				timer = 0.0f;
			}

		}

	}
	
	public void MouseDown()
	{
		text.SetActive(true);
		isMouseDown = true;
		timer = 0.0f;
	}
	
	public void MouseUp()
	{
		text.SetActive(false);
		isMouseDown = false;
		timer = 0.0f;
	}
	
	public void Click()
	{
		if (permadisable)
		{
			PlayerPrefs.SetInt("dontremind", 1);
		}
		if (linkToCurGame)
#if UNITY_IOS
			Application.OpenURL(BuildSettings.iOSLink);
#else
			Application.OpenURL(BuildSettings.link);
#endif
		else if (linkToPaidVersion)
			Application.OpenURL(BuildSettings.paidLink);
		else
#if UNITY_IOS
			Application.OpenURL(appleLink);
#else
			Application.OpenURL(androidLink);
#endif
	}
}
