/*
 * Opens the MoreGames scene through the fade transition once the button has been held for three
 * seconds, with the text counting down 3, 2, 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGamesButton : MonoBehaviour 
{
	private bool isMouseDown;
	private float timer;
	
	[SerializeField]
	private Text text;

	
	void Update()
	{
		if (isMouseDown)
		{
			timer += Time.deltaTime;
			
			// Ceil rounds up. For example, 1.2 s held leaves 1.8, shown as 2.
			float countTimer = 3.0f - timer;
			
			text.text = Mathf.Ceil(countTimer).ToString();
			
			if (timer >= 3.0f)
			{
				text.enabled = false;
				Click();
				isMouseDown = false;
				timer = 0.0f;
			}
			
		}
		
	}
	
	public void MouseDown()
	{
		text.enabled = true;
		isMouseDown = true;
		timer = 0.0f;
	}
	
	public void MouseUp()
	{
		text.enabled = false;
		isMouseDown = false;
		timer = 0.0f;
	}
	
	public void Click()
	{
		TransitionFade.FadeAndLoadScene("MoreGames");
		
	}
}
