/*
 * Shares a promotional message through the plugin after the button is held for three seconds,
 * showing a text object while held. Releasing earlier hides the text and resets the timer, so
 * nothing is shared.
 */
using UnityEngine;

public class ShareButton : MonoBehaviour {

	private bool isMouseDown;
	private float timer;

	[SerializeField]
	private GameObject text;

	void Update () {
		if(isMouseDown) {
			timer += Time.deltaTime;
			if(timer >= 3) {
				text.SetActive(false);
				Click();
				isMouseDown = false;
				timer = 0;
			}
		}
	}

	public void MouseDown() {
		text.SetActive(true);
		isMouseDown = true;
		timer = 0;
	}

	public void MouseUp() {
		text.SetActive(false);
		isMouseDown = false;
		timer = 0;
	}

	public void Click() {
		UberPlugin.instance.ShareText("Share the Kids Sliding puzzle", "I love the Kids Sliding puzzle! Download for iPhone/iPad: " + BuildSettings.iOSLink +  " or Android: " + BuildSettings.androidLink);
	}
}
