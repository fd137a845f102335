/*
 * Loads the configured scene through the fade transition after the button has been held for three
 * seconds. The text shows while the button is held, and releasing early resets the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeSceneButton : MonoBehaviour 
{
	
	[SerializeField] 
	private string scene;
	
	[SerializeField]
	private Text text;
	private float timer;
	private bool isMouseDown;
	
	
	void Update()
	{
		if (isMouseDown)
		{
			timer += Time.deltaTime;
			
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
		// The name "last", in any letter case, returns to the scene that the previous
		// FadeAndLoadScene call recorded.
		if (scene.ToLower() == "last")
			TransitionFade.FadeAndLoadScene(TransitionFade.lastScene);
		else
			TransitionFade.FadeAndLoadScene(scene);
		
	}
}
