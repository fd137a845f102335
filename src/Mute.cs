/*
 * Toggles the shared mute flag that TransitionFade reads, showing sprite2 while muted and sprite1
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mute : MonoBehaviour 
{
	private Image img;
	
	[SerializeField]
	private Sprite sprite1;
	[SerializeField]
	private Sprite sprite2;
	
	void Start()
	{
		img = GetComponent<Image>();
	}
	
	public void Click()
	{
		TransitionFade.mute = !TransitionFade.mute;
		
		if (TransitionFade.mute)
		{
			img.sprite = sprite2;
		}
		else
		{
			img.sprite = sprite1;
		}
	}
}
